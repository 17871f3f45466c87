/*
 * Emote panel: each numbered handler picks an emote id from 1 to 21 and a WrapMode and calls
 * EmotFunction, which posts a RequestEmot carrying that id to the server. The two-argument
 * overload fills in GData.Self as the character, and the packet carries neither the wrap mode nor
 * the character.
 */
using UnityEngine;

using Solleren.Characters;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.NetworkTasks;

public class EmotWnd : MonoBehaviour {

	public UIButton[] EmotBtns;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void EmotFunction(byte num, WrapMode wrapMode)
    {
        EmotFunction(num, wrapMode, GData.Self);
    }

    public void EmotFunction(byte num, WrapMode wrapMode, NPCCharacter npcCharacter)
    {
        NetworkTask.PostPacket(new RequestEmot { cEmotID = num });
    }


    /// <summary>
    /// Each handler takes no arguments and passes the number in its name as the emote id, e.g.
    /// EmotFunction12 sends 12.
    /// </summary>
    public void EmotFunction01()
    {
        EmotFunction(01 , WrapMode.ClampForever);
    }

    public void EmotFunction02()
    {
        EmotFunction(02, WrapMode.ClampForever);
    }

    public void EmotFunction03()
    {
        EmotFunction(03, WrapMode.ClampForever);
    }

    /// <summary>
    /// Emotes 4, 7, 19 and 21 pass WrapMode.Loop; every other handler passes ClampForever.
    /// </summary>
    public void EmotFunction04()
    {
        EmotFunction(04, WrapMode.Loop);
    }

    public void EmotFunction05()
    {
        EmotFunction(05, WrapMode.ClampForever);
    }

    public void EmotFunction06()
    {
        EmotFunction(06, WrapMode.ClampForever);
    }

    public void EmotFunction07()
    {
        EmotFunction(07, WrapMode.Loop);
    }


    public void EmotFunction08()
    {
        EmotFunction(08, WrapMode.ClampForever);
    }

    public void EmotFunction09()
    {
        EmotFunction(09, WrapMode.ClampForever);
    }

    public void EmotFunction10()
    {
        EmotFunction(10, WrapMode.ClampForever);
    }

    public void EmotFunction11()
    {
        EmotFunction(11, WrapMode.ClampForever);
    }

    public void EmotFunction12()
    {
        EmotFunction(12, WrapMode.ClampForever);
    }

    public void EmotFunction13()
    {
        EmotFunction(13, WrapMode.ClampForever);
    }

    public void EmotFunction14()
    {
        EmotFunction(14, WrapMode.ClampForever);
    }

    public void EmotFunction15()
    {
        EmotFunction(15, WrapMode.ClampForever);
    }

    public void EmotFunction16()
    {
        EmotFunction(16, WrapMode.ClampForever);
    }

    public void EmotFunction17()
    {
        EmotFunction(17, WrapMode.ClampForever);
    }

    public void EmotFunction18()
    {
        EmotFunction(18, WrapMode.ClampForever);
    }

    public void EmotFunction19()
    {
        EmotFunction(19, WrapMode.Loop);
    }

    public void EmotFunction20()
    {
        EmotFunction(20, WrapMode.ClampForever);
    }

    public void EmotFunction21()
    {
        EmotFunction(21, WrapMode.Loop);
    }
}
