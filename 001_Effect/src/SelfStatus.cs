/*
 * Holds the status bar's UI references: bars for HP, SP, OCP, EXP, CEXP and AP, their level and
 * value texts, a portrait sprite, and the quest buttons and window, with no behaviour of its own.
 */
using Oblefen.GameData;
using Solleren.FieldTasks;
using Solleren.Tasks.Base;
using Solleren.NetworkTasks;
using Solleren.Network.Protocols.GameClient.GameServer;
using UnityEngine;

/// <summary>
/// With no methods, every field is set in the Inspector or read and written by other scripts.
/// </summary>
public class SelfStatus : MonoBehaviour
{
	#region Member
	//底下為StatusBar
	public UIProgressBar m_BarHP = null;//HP
	public UIProgressBar m_BarSP = null;//SP
	public UIProgressBar m_BarOCP = null;//OCP
	public UIProgressBar m_BarEXP = null;//EXP
	public UIProgressBar m_BarCEXP = null;//CEXP
	public UIProgressBar m_BarAP = null;//AP
	
	public SpriteText m_TextLV = null;//Lv感
	public SpriteText m_TextCLV = null;//Lv感
	public SpriteText m_TextVIP = null;//Lv感
	public SpriteText m_TextSubset = null;//Lv感
	public SpriteText m_TextHP = null;//文字
	public SpriteText m_TextSP = null;//文字
	public SpriteText m_TextOCP = null;//文字
	
	public SimpleSprite m_Pic = null;
	
	public UIButton m_QuestRecommendBtn = null;

	public GameObject m_StaticVIP = null;
	public GameObject m_StaticSubset = null;

	public QuestSimpleWnd m_QuestSimpleWnd = null;
	public UIButton m_QuestSimpleBtn = null;
	#endregion	
	
}
