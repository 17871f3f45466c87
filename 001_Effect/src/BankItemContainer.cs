/*
 * Holds references to one bank page's ten BankItem slots.
 */
using UnityEngine;

public class BankItemContainer : MonoBehaviour
{
    [HideInInspector]
    public BankItem[] m_PageItems = new BankItem[10];

}
