/*
 * On Start, adds a BoxCollider if the object has none and sets its center and size from the
 * inspector floats. pType and nStringID are not read in this class.
 */
using UnityEngine;

//공개 설명서.
public class TooltipAdder : MonoBehaviour
{
    #region CONST

    public enum Type
    { 
        NORMAL_STRING,  //STRING ID로 가면 됨..
        HP            , 
        MP            ,
        OCP           ,
        EXP           ,
        JEXP          ,
        QUICK_BTN1    ,
        QUICK_BTN2    ,
        QUICK_BTN3    ,
        QUICK_BTN4    ,
        QUICK_BTN5    ,
        QUICK_BTN6    ,
        QUICK_BTN7    ,
        QUICK_BTN8    ,
        ITEM_STORE_ITEMWND,
        QUICK_WND
    }

    #endregion

    #region VARIABLE

    public Type pType;
    public float collider_center_x;
    public float collider_center_y;
    public float collider_center_size_x;
    public float collider_center_size_y;

    public int nStringID;

    #endregion

    #region CONSTRUCTER

    #endregion

    #region SOURCE BODY
    
    // Use this for initialization
	void Start () 
    {
        if (gameObject.transform.gameObject.GetComponent<BoxCollider>() == null)
        {
            this.transform.gameObject.AddComponent<BoxCollider>();
        }

        // Fetched again after the possible add, so one reference covers both an existing and a
        // newly added collider.
        BoxCollider pBoxCollider = this.transform.gameObject.GetComponent<BoxCollider>();

        // The collider has zero depth on z, and its center sits 0.1 units toward negative z from
        // the object's origin.
        pBoxCollider.center  = new Vector3(collider_center_x, collider_center_y, -0.1f);
        pBoxCollider.size    = new Vector3(collider_center_size_x, collider_center_size_y, 0.0f);

	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    #endregion
}
