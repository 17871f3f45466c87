/*
 * Bubble kept over an NPCCharacter in GUI space that removes itself two seconds after Reset; until
 * Reset runs it never expires. Its position is recomputed in Start and in every LateUpdate, after
 * the frame's movement.
 */
using UnityEngine;
using System;

using Solleren.Characters;
using Solleren.FieldTasks;
using Oblefen.GameData;

public class EmotChat : MonoBehaviour
{
   public uint[] m_uEmotString = { 3059, //嗨
									 3056, //哈哈(笑臉)
									 3057, //哭哭(哭泣)
                                     3063, //抓抓(專程)
                                     3061, //羞羞(害羞)
                                     3060, //噗噗(臭臉)
                                     3058, //歡呼
                                     3062}; //吼吼(發火)
    public SimpleSprite BackGround;
    public SpriteText SpeakContext;
    public NPCCharacter follow = null;

    private int m_fDeleayTime = 2;
    private long m_lReceivedTime = 0;
    private FieldTask field = null;
    // Use this for initialization
	void Start ()
	{
        changeposition();

	}
    void changeposition() // 人物位置調整 
    {
        if (follow != null)
        {
            if(field == null)
                field = (FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);

            // World to main-camera clip space, then back through the GUI camera's inverse
            // projection and view, so a point on the character lands where it appears on screen.
            Matrix4x4 math = GData.gameMainObject.guiController.guiCamera.worldToCameraMatrix.inverse *
                            GData.gameMainObject.guiController.guiCamera.projectionMatrix.inverse *
                            field.MainCamera.camera.projectionMatrix*
                            field.MainCamera.camera.worldToCameraMatrix ;

            Vector3 look = follow.GetPosition();
            look.y-=(0.3f);
            Vector3 result = math.MultiplyPoint(look);
            // Lowered by 0.3 in world units and 10 in GUI units, with z pinned at 3.
            result.y-= (10);
            result.z = (3);

            transform.position = result;
        }
    }
	
	// Update is called once per frame
	void Update () 
	{
        // Zero ticks means Reset hasn't run yet; a Reset at time t removes the bubble on the first
        // frame at or after t + 2 s.
        if(m_lReceivedTime != 0)
        {
            DateTime dt1 =  DateTime.Now;
            DateTime dt2 = new DateTime(m_lReceivedTime);
            TimeSpan ts = dt1-dt2;
            if (ts.Seconds >= m_fDeleayTime)
            Destroy(gameObject);
        }
	}

    void LateUpdate()
    {
        changeposition();
    }

    public void Reset()
    {
        m_lReceivedTime = DateTime.Now.Ticks;
    }
}
