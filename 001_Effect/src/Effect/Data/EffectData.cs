/*
 * Defines the data types used by effect scripts. There are sprite-frame and emotion records in
 * paired class and struct forms, with Copy overloads that convert between the two.
 * ScriptCollections is a registry that groups SCRIPT entries by owner id, and within each owner by
 * a sorted id. It keeps a separate map from sorted id to EffectShell. Both kinds of id are
 * assigned as the smallest free value starting at 1. DestroyAll destroys the registered game
 * objects and empties both maps.
 */
using UnityEngine;
using Solleren.Tasks.Base;
using Effect.Data;
using Solleren.Characters;

namespace Effect.Data
{
	/// <summary>
	/// Holds the same four values as ML_SPRITE_FRAME, and the Copy overloads move them field for
	/// field in either direction.
	/// </summary>
	[System.Serializable()]
	public class MaterialSpriteFrame
	{
	    public Rect m_uvs;
	    public float m_fDislayTime;
		public int m_nMaterialListID = 0;
		public string m_pFrameName = string.Empty;
		
		public MaterialSpriteFrame() {}
		public MaterialSpriteFrame(MaterialSpriteFrame msf) { Copy(msf); }
		public MaterialSpriteFrame(ML_SPRITE_FRAME msf) { Copy(msf); }
		
		public void Copy(MaterialSpriteFrame msf)
		{
			m_uvs = msf.m_uvs;
			m_pFrameName = msf.m_pFrameName;
			m_fDislayTime = msf.m_fDislayTime;
			m_nMaterialListID = msf.m_nMaterialListID;
		}
		public void Copy(ML_SPRITE_FRAME msf)
		{
			m_uvs = msf.uvs;
			m_pFrameName = msf.frameName;
			m_fDislayTime = msf.dislayTime;
			m_nMaterialListID = msf.materialListID;
		}
	}
	
	[System.Serializable()]
	public struct ML_SPRITE_FRAME
	{
	    public Rect uvs;
	    public float dislayTime;
		public int materialListID;
		public string frameName;
		
		/// <summary>
		/// The parameter is never read. It provides a constructor that sets every field explicitly,
		/// because this struct cannot declare a parameterless one.
		/// </summary>
		public ML_SPRITE_FRAME(float dummy)
		{
			uvs = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
			dislayTime = 0;
			materialListID = 0;
			frameName = string.Empty;
		}
		public void Copy(MaterialSpriteFrame msf) 
		{
			uvs = msf.m_uvs;
			dislayTime = msf.m_fDislayTime;
			materialListID = msf.m_nMaterialListID;
			frameName = msf.m_pFrameName;
		}
	}
	
	public class EmotionData
	{
		public Vector2 m_offet = new Vector2(0.0f, 0.0f);
		public Vector2 m_size = new Vector2(0.0f, 0.0f);
		public string m_pName = string.Empty;
		
		public EmotionData(){}
		public EmotionData(EmotionData emotionInfo) { Copy(emotionInfo);}
		public EmotionData(EMOTION_DATA emotionInfo) {Copy(emotionInfo);}
		
		public void Copy(EmotionData emotionInfoClass) {
			m_offet = emotionInfoClass.m_offet;
			m_size = emotionInfoClass.m_size;
			m_pName = emotionInfoClass.m_pName; }
		/// <summary>
		/// displayTime from the struct is not carried over, because the class has no field for it.
		/// </summary>
		public void Copy(EMOTION_DATA emotionInfoStruct) {
			m_offet = emotionInfoStruct.offet;
			m_size = emotionInfoStruct.size;
			m_pName = emotionInfoStruct.name; }
	}
	
	public struct EMOTION_DATA
	{
	    public Vector2 offet;
	    public Vector2 size;
		public float displayTime;
		public string name;
		
		public EMOTION_DATA(float dummy)
		{
			offet = new Vector2(0.0f, 0.0f);
			size = new Vector2(0.0f, 0.0f);
			displayTime = 0;
			name = string.Empty;
		}
	}
	
	public class ScriptCollections
	{
		/// <summary>
		/// Replaced by a new SCRIPT_DATA on every AddScript or GetScript call, so each value handed
		/// back is a separate object.
		/// </summary>
		protected SCRIPT_DATA m_CurrnetScript;
		
		/// <summary>
		/// The outer key is the owner id. The inner key is a per-owner sorted id starting at 1.
		/// </summary>
		private System.Collections.Generic.SortedDictionary < uint, System.Collections.Generic.SortedDictionary <uint, SCRIPT> > m_Scripts;
		private System.Collections.Generic.SortedDictionary < uint, EffectShell > m_EffectDisplayers;
		
		public ScriptCollections()
		{
			m_Scripts = new System.Collections.Generic.SortedDictionary < uint, System.Collections.Generic.SortedDictionary <uint, SCRIPT> >();
			m_EffectDisplayers = new System.Collections.Generic.SortedDictionary <uint, EffectShell >();
		}
		
		public SCRIPT_DATA AddScript( uint uOwner, ScriptInfo scriptContainer )
		{
			// This dictionary is used only when the owner is new; otherwise the owner's existing
			// one replaces it.
			System.Collections.Generic.SortedDictionary <uint, SCRIPT> sortedScriptDictionary = new System.Collections.Generic.SortedDictionary <uint, SCRIPT>();
			
	    	SCRIPT newScript;
			newScript = new SCRIPT();
			
			m_CurrnetScript = new SCRIPT_DATA();
			
			if(!m_Scripts.ContainsKey(uOwner))
			{
				newScript.uSortedID = 1;
				newScript.ScriptContainer = scriptContainer;
				
				sortedScriptDictionary.Add(newScript.uSortedID,newScript);
				m_Scripts.Add(uOwner,sortedScriptDictionary);
			}
			else
			{
				sortedScriptDictionary = m_Scripts[uOwner];
				// Ids 1 to Count can hold at most Count entries, so scanning up to Count + 1
				// always finds a free id. For example, with ids {1,2,4} (Count 3), the loop checks
				// 1, 2 and 3 and picks 3, which fills the gap.
				for(uint i = 1; i <= sortedScriptDictionary.Count + 1; i++)
				{
					if(!sortedScriptDictionary.ContainsKey(i))
					{
						newScript.uSortedID = i;
						break;
					}
				}
				newScript.ScriptContainer = scriptContainer;
				sortedScriptDictionary.Add(newScript.uSortedID,newScript);
			}
			
			m_CurrnetScript.uOwner = uOwner;
			m_CurrnetScript.Script = newScript;
			
			return m_CurrnetScript;
		}
		
		public void AddEffect(EffectShell EffectObject)
		{
			// Uses the same smallest-free-id scan as AddScript. The id is also written to
			// m_SortedID so the shell can later be passed to RemoveEffect or GetEffect.
			for(uint i = 1; i <= m_EffectDisplayers.Count + 1; i++)
			{
				if(!m_EffectDisplayers.ContainsKey(i))
				{
					m_EffectDisplayers.Add(i, EffectObject);
					EffectObject.m_SortedID = i;
					break;
				}
			}
		}
						
		/// <summary>
		/// Only sets Break on every effect whose owner has the same Id; the effects stay
		/// registered.
		/// </summary>
		public void BreakEffectByOwner(Solleren.Characters.NPCCharacter owner)
		{
			foreach(EffectShell eff in m_EffectDisplayers.Values)
			{
				if(eff.m_Owner.Id == owner.Id)
				{
					eff.Break = true;
				}
			}
		}
		
		public bool RemoveScript(uint dwOwner,uint nScriptId)
		{
			if(m_Scripts.ContainsKey(dwOwner))
			{
				// Remove only fails on a missing key; an owner then left with no scripts is dropped.
				if(!m_Scripts[dwOwner].Remove(nScriptId))
				{
					if(m_Scripts[dwOwner].Count < 1)
					{
						RemoveScripts(dwOwner);
						return true;
					}
				}
			}
			return false;
		}
		
		public bool RemoveScripts( uint dwOwner )
		{
			// Forgets the owner's whole inner dictionary without destroying any game objects.
			return m_Scripts.Remove(dwOwner);
		}
		
		public bool RemoveEffect( uint SortedID )
		{
			if(m_EffectDisplayers.ContainsKey(SortedID))
			{
				while(!m_EffectDisplayers.Remove(SortedID))
				{
					if(m_EffectDisplayers.Count < 1)
					{
						RemoveEffects();
						return true;
					}
				}
			}
			return false;
		}
		
		public void RemoveEffects()
		{
			// Only forgets the entries; the EffectShell objects are left in the scene.
			m_EffectDisplayers.Clear();	
		}
		
		public SCRIPT_DATA GetScript(uint uOwner, uint uScriptID)
		{
			// On a miss, the result has uOwner 0 and a default SCRIPT with a null ScriptContainer
			// and uSortedID 0. Real ids start at 1, so 0 marks "not found".
			m_CurrnetScript = new SCRIPT_DATA();
			
			if(m_Scripts.ContainsKey(uOwner))
			{
				System.Collections.Generic.SortedDictionary < uint, SCRIPT> scripts = m_Scripts[uOwner];
				if(scripts.ContainsKey(uScriptID)) {
					m_CurrnetScript.uOwner = uOwner;
					m_CurrnetScript.Script = scripts[uScriptID];
				}
			}
			return m_CurrnetScript;
		}
		
		public EffectShell GetEffect(uint uSortedID)	
		{
			if(m_EffectDisplayers.ContainsKey(uSortedID)) {
				return m_EffectDisplayers[uSortedID];
			}
			// Returns null when no effect holds this id.
			return null;
		}
		
		public void DestroyAll()
		{
			if(m_Scripts.Count != 0)
			{
				foreach(System.Collections.Generic.KeyValuePair < uint, System.Collections.Generic.SortedDictionary <uint, SCRIPT> >  kvp in m_Scripts)
				{
					if(kvp.Value.Count != 0)
					{
						// Each inner dictionary is cleared only after its enumeration ends, and
						// the outer one after the outer loop ends. Changing a SortedDictionary
						// while it is being enumerated throws.
						foreach(System.Collections.Generic.KeyValuePair < uint, SCRIPT > kv in kvp.Value)
						{
						    UnityEngine.Object.Destroy(kv.Value.ScriptContainer.m_GameObject);
						}
						
						kvp.Value.Clear();
					}
				}
				m_Scripts.Clear();
			}
			
			if(m_EffectDisplayers.Count != 0)
			{
				foreach(System.Collections.Generic.KeyValuePair < uint, EffectShell >  kvp in m_EffectDisplayers)
				{
					// The owner is flagged for deletion before the effect's game object is
					// destroyed.
					if(kvp.Value.m_Owner != null){ kvp.Value.m_Owner.Deletion = true; }
					GameObject.Destroy(kvp.Value.gameObject);
				}
				RemoveEffects();
			}
		}
	}
	
	/// <summary>
	/// Carries one script's context: the characters involved, the magic data, the hit position and
	/// the game object that DestroyAll destroys.
	/// </summary>
	public class ScriptInfo
	{
		public Oblefen.Defines.SCRIPT_TYPE m_CurrentShow;
		public SCRIPT_DATA m_ScriptData;
		public Solleren.Characters.NPCCharacter m_Owner;
		public Solleren.Characters.NPCCharacter m_Attacker;
		public Solleren.Characters.NPCCharacter m_Defender;
		public Oblefen.GameData._MAGICDATA_ m_MagicData;
		public GameObject m_GameObject;
		public Vector3 m_hitPosition;
		public float m_fAnimSpeedRate;
		public string m_pScriptName;
		public uint m_uGroupID;
	}
	
    /// <summary>
    /// Holds the motion state for an effect: self-rotation, orbiting around a target, linear
    /// movement with acceleration, and an offset added to the set position.
    /// </summary>
    public class AttributeData
    {
        public Vector3 m_WatchAtPosition = Vector3.zero;   //回転する目標座標を保持
        public GameObject m_Target = null;	//回転目標オブジェクト
		public Solleren.Characters.NPCCharacter m_Attacker; // 攻撃者。エフェクト作成のために包含する。
		public Solleren.Characters.NPCCharacter m_Defender; // 防御者。エフェクト作成のために包含する。
		public Oblefen.GameData._MAGICDATA_ m_MagicData; // 魔法。エフェクト作成のために包含する。
		public float		m_fCollideRange = 0.0f;	//対象の衝突範囲(半径)
		
		public Transform	m_WatchAt = null; //対象のTransform
		
		public float		m_fSelfAngle = 0.0f; //自分の回転角度
		public Vector3		m_SelfAxis = Vector3.one;	//自分の回転軸
		public float		m_fSelfRotationSpeed = 0.0f; //自分の回転速度
		
		public float		m_fTargetAngle = 0.0f;	//目標のまわる角度
		public Vector3		m_TargetAxis = Vector3.up;//目標のまわる軸（ベクトル）
		public float		m_fTargetRotationSpeed = 0.0f; //目標のまわる速度
		
		public float		m_fMoveSpeed = 0.0f;		//移動速度
		public Vector3		m_MoveStart = Vector3.zero;//移動処理開始時の座標
		public Vector3		m_MoveDirect = Vector3.zero;	//移動方向ベクトル
		public Vector3		m_MovePosition = Vector3.zero; //移動座標
		public Vector3		m_PositionOffset = Vector3.zero; //セット座標にプラスしたい座標量
		public Vector3		m_MoveAcc = Vector3.zero; //移動加速度
		
		public SkillShell   m_Mehaviour = null; //スキルビヘビア
    }


    /** 単一のスクリプトを保持する構造体 */
    public struct SCRIPT
    {
        /// <summary>
        /// This is null in a default SCRIPT and is allocated only by the float constructor.
        /// </summary>
        public ScriptInfo ScriptContainer;
        //ソートされるＩＤ
        public uint uSortedID;
        //コンストラクタ 特に意味はない
        public SCRIPT(float fvalue)
        {
            ScriptContainer = new ScriptInfo();
            uSortedID = 0;
        }
    }

    public class SCRIPT_DATA
    {
        public SCRIPT Script;
        public uint uOwner;
        /// <summary>
        /// Starts with a default SCRIPT, so Script.ScriptContainer is null and uSortedID is 0 until
        /// it is filled in.
        /// </summary>
        public SCRIPT_DATA() { Script = new SCRIPT(); uOwner = 0; }
    }
}
