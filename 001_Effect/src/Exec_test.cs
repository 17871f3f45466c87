/*
 * MonoBehaviour exposing six GameObject fields and an elapsed-time field, with a Start that does
 * nothing.
 */
using Solleren.Utils;
using UnityEngine;

public class Exec_test : MonoBehaviour
{
    float elapsedTime;

    public GameObject baseObject;
    public GameObject skirtObject;
    public GameObject bodyObject;
    public GameObject mantObject;
    public GameObject testObject;
    public GameObject test2Object;
    void Start()
    {
    }


}
