/*
 * Offers AddController, which takes a SimplifyData and returns without changing state.
 */
using UnityEngine;

//直接制御はやめる!
//必ずCamera.mainにattachするように。
public class SimplifyCamera : MonoBehaviour
{
    public void AddController( SimplifyData controller )
    {
    }
}
