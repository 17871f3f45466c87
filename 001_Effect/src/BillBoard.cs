/*
 * Turns this object every frame so it faces the main camera. The camera is cached in Start, so a
 * main camera must exist by then.
 */
using UnityEngine;
using Oblefen.GameData;
using System.Collections;
public class BillBoard : MonoBehaviour {
 
    public GameObject cameraObject;
    IEnumerator Test()
    {
        yield return new WaitForSeconds(0.4f);
        Destroy(gameObject);
    }
    public bool onlyAxis = true;
    void  Start (){
        cameraObject = Camera.main.gameObject;	//MainCamera 에서 transform 을 얻는다.
    }
    void  Update (){
        // With onlyAxis set, the object aligns with the camera's view direction instead of aiming
        // at the camera's position; both branches keep the camera's up vector.
        if(onlyAxis){
            transform.LookAt(
                transform.position + cameraObject.transform.rotation*Vector3.back,
                cameraObject.transform.rotation*Vector3.up);
        }else{
            transform.LookAt(
                cameraObject.transform.position, 
                cameraObject.transform.rotation*Vector3.up);
        }
    }
}
