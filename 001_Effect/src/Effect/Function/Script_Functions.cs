/*
 * Gives effect and skill scripts static helpers to spawn, attach, animate, move, tint and fade
 * GameObjects around NPC characters. CreateScript adds a shell component by the type name in
 * GData.g_ScriptData.SCRIPTTYPES, registers it in GData.g_ScriptCollections and fills in owner,
 * magic data and delegates; the obj* helpers then work on objects those shells create. Many
 * helpers keep per-object state in an EffectAttributes component, added on demand, so flags, the
 * playing clip name, animation speed, logical parent and child links and movement data in
 * m_ActionDatas carry over between calls. Timed fades run as coroutines on a MonoBehaviour the
 * caller passes, turning ticks into seconds by dividing by 60.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Oblefen.GameData;
using Oblefen.Defines;

using Solleren.Characters;
using Solleren.FieldTasks;
using Effect.Data;

namespace Effect.Function
{
	public static class Script_Functions
	{
		/// <summary>
		/// Builds an effect shell. A new GameObject gets the component whose type name SCRIPTTYPES
		/// holds for scriptType, and the component is registered with GData.g_ScriptCollections. It
		/// is then named and given its owner, start position, display value, effect name and magic
		/// data. Only SCRIPT_TYPE.EFFECT produces a shell; any other type returns null. The method
		/// also returns null when the named component cannot be added.
		/// </summary>
		public static EffectShell CreateScript(NPCCharacter Owner, SCRIPT_TYPE scriptType, string FunctionName, Vector3 DisplayPosition, string DisplayValue, _MAGICDATA_ magicdata)
		{
			// The shared builder is cleared first because other code writes to the same
			// GData.dataLoadManager buffer; here it holds only the type name string that
			// AddComponent looks up.
			GData.dataLoadManager.ResetStringBuilder();
			GData.dataLoadManager.m_DataLoadStringBuilder.Append(GData.g_ScriptData.SCRIPTTYPES[(int)scriptType]);
            GameObject effectobj = new GameObject();
            effectobj.gameObject.tag = "EFFECTOBJ";
			// AddComponent with a string resolves the component type by name and gives null when
			// none matches; the cast assumes that any type it does find derives from EffectShell.
			EffectShell effectCollection = (EffectShell)(effectobj.AddComponent(GData.dataLoadManager.m_DataLoadStringBuilder.ToString()));
			if(effectCollection == null)
			{
                // Destroying the bare object on failure keeps an empty GameObject from staying in
                // the scene.
                Object.Destroy(effectobj);
				return null;
			}

            // Registration comes before the type check, so each branch below that rejects the
            // shell undoes it with RemoveEffect under the same m_SortedID.
            GData.g_ScriptCollections.AddEffect(effectCollection);

            switch (scriptType)
			{
				case SCRIPT_TYPE.EFFECT:
				{
					// The object name joins the owner's display name, the type string, "_F" plus
					// the function name and "_S" plus the sorted id; e.g. owner "Orc", type string
					// T, function "Blast" and sorted id 7 give "OrcT_FBlast_S7".
					GData.dataLoadManager.ResetStringBuilder();
					GData.dataLoadManager.m_DataLoadStringBuilder.Append(Owner.DisplayName);
					GData.dataLoadManager.m_DataLoadStringBuilder.Append(GData.g_ScriptData.SCRIPTTYPES[(int)scriptType]);
					GData.dataLoadManager.m_DataLoadStringBuilder.Append("_F" + FunctionName);
                    GData.dataLoadManager.m_DataLoadStringBuilder.Append("_S" + effectCollection.m_SortedID.ToString());
                    effectCollection.gameObject.name = GData.dataLoadManager.m_DataLoadStringBuilder.ToString();
                    // Cleared after use so the next caller of the shared buffer starts empty.
                    GData.dataLoadManager.ResetStringBuilder();

					effectCollection.m_Owner = Owner;
					effectCollection.m_StartPosition = DisplayPosition;
					effectCollection.m_DisplayValue = DisplayValue;
					effectCollection.m_EffectName = FunctionName;
                    effectCollection.m_Magicdata = magicdata;
                    // The effect function is looked up by name only when one is given; an empty
                    // name takes the other branch, which drops the registration made above.
                    if (FunctionName != string.Empty)
                    {
                        effectCollection.m_EffectScript = GData.g_EffectScripts.GetEffectFunction(FunctionName);
                    }
                    else
                    {
                        GData.g_ScriptCollections.RemoveEffect(effectCollection.m_SortedID);
                    }
					break;
				}
				// Every type other than EFFECT is refused here: the registration is undone, the
				// buffer cleared and null returned.
				default :
                    GData.g_ScriptCollections.RemoveEffect(effectCollection.m_SortedID);
					GData.dataLoadManager.ResetStringBuilder();
					return null;
			}
			return effectCollection;
		}
		/// <summary>
		/// Builds a skill shell for the charge, cast or hit stage of a magic. After frame-rate and
		/// argument checks it adds the SkillShell named by SCRIPTTYPES and registers a new
		/// ScriptInfo under the owner's id. It fills the script container with owner, attacker,
		/// defender, hit position, animation rate and magic data, then chooses the cast, magic and
		/// hit delegates. Finally it makes the result the owner's current script data. Returns true
		/// only when all of that succeeds.
		/// </summary>
		public static bool CreateScript( NPCCharacter Owner, SCRIPT_TYPE scriptType, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, _MAGICDATA_ pMagicData)
		{
            // SKILL frame rate scales dynamically.

            if(GData.gameMainObject.GetComponent<FPSDisplay>().fpsRate < 10)
                return false;
            // After the check above drops every skill below 10 frames per second, the range from
            // 10 up to 20 drops about half of them. Random.Range(0, 100) with integers returns 0
            // to 99, and the values 51 to 99 (49 of 100) return false.
            if(GData.gameMainObject.GetComponent<FPSDisplay>().fpsRate < 20 && Random.Range(0, 100) > 50)
                return false;

			// These checks follow the frame-rate test and come before any object is created, so a
			// missing owner, attacker, view or magic data costs nothing and leaves no GameObject
			// behind.
			if(Owner == null || Owner.View == null || Attacker == null || Attacker.View == null || pMagicData == null)
				return false;

            // Only the two SELF_PLUS_TARGET kinds require a live defender; for other target kinds
            // Defender may be null and is stored as null in the container.
            if (pMagicData.cTarget == _MAGICDATA_.Target.SELF_PLUS_TARGET ||
                pMagicData.cTarget == _MAGICDATA_.Target.SELF_PLUS_TARGET_SPREAD)
            {
                if (Defender == null || Defender.View == null)
                {
                    return false;
                }
            }

			GData.dataLoadManager.ResetStringBuilder();
			GData.dataLoadManager.m_DataLoadStringBuilder.Append(GData.g_ScriptData.SCRIPTTYPES[(int)scriptType]);
            GameObject effectobj = new GameObject();
            effectobj.tag = "EFFECTOBJ";
            // The effect root starts at the owner's position with no rotation.
            effectobj.transform.position = Owner.GetPosition();
            effectobj.transform.rotation = Quaternion.identity;

			// Cast only to MonoBehaviour here; the cast to SkillShell waits until the type is
			// known to be a skill stage, since other types are refused below.
			MonoBehaviour effectCollection = (MonoBehaviour)(effectobj.AddComponent(GData.dataLoadManager.m_DataLoadStringBuilder.ToString()));
			if(effectCollection == null)
			{
                Object.Destroy(effectobj);
				return false;
			}
            // AddScript files a fresh ScriptInfo under Owner.Id and returns its SCRIPT_DATA; its
            // Script.uSortedID is used below both in the object name and to undo the registration.
            SCRIPT_DATA TempContainer = GData.g_ScriptCollections.AddScript(Owner.Id, new ScriptInfo());

            switch (scriptType)
            {
                // All three skill stages share one setup; m_CurrentShow records which stage this
                // shell plays.
                case SCRIPT_TYPE.CHARGE:
                case SCRIPT_TYPE.CAST:
                case SCRIPT_TYPE.HIT:
                    {
                        SkillShell newShell = (SkillShell)effectCollection;
                        newShell.m_ScriptInfos = TempContainer;
                        GData.dataLoadManager.ResetStringBuilder();
                        // The name is the owner view name, the type string, "_M" plus the magic
                        // id, "_E" plus the effect id and "_S" plus the sorted id; e.g. view
                        // "Hero", type string T, id 12, effect 3 and sorted id 2 give
                        // "HeroT_M12_E3_S2".
                        GData.dataLoadManager.m_DataLoadStringBuilder.Append(Owner.View.name);
                        GData.dataLoadManager.m_DataLoadStringBuilder.Append(GData.g_ScriptData.SCRIPTTYPES[(int)scriptType]);
                        GData.dataLoadManager.m_DataLoadStringBuilder.Append("_M" + pMagicData.id.ToString());
                        GData.dataLoadManager.m_DataLoadStringBuilder.Append("_E" + pMagicData.uEffect.ToString());
                        GData.dataLoadManager.m_DataLoadStringBuilder.Append("_S" + TempContainer.Script.uSortedID.ToString());
                        effectobj.name = GData.dataLoadManager.m_DataLoadStringBuilder.ToString();
                        // The same string becomes the container's script name, so the GameObject
                        // name and m_pScriptName match for this shell.
                        TempContainer.Script.ScriptContainer.m_pScriptName = GData.dataLoadManager.m_DataLoadStringBuilder.ToString();
                        TempContainer.Script.ScriptContainer.m_Owner = Owner;
                        TempContainer.Script.ScriptContainer.m_GameObject = newShell.gameObject;
                        TempContainer.Script.ScriptContainer.m_Attacker = Attacker;
                        TempContainer.Script.ScriptContainer.m_Defender = Defender;
                        TempContainer.Script.ScriptContainer.m_hitPosition = hitPosition;
                        TempContainer.Script.ScriptContainer.m_fAnimSpeedRate = fAnimRate;
                        TempContainer.Script.ScriptContainer.m_MagicData = pMagicData;
                        TempContainer.Script.ScriptContainer.m_CurrentShow = scriptType;
                        GData.dataLoadManager.ResetStringBuilder();

                        // An effect id of 0 falls back to the delegates filed under effect 1; any
                        // other id uses its own cast, magic and hit delegates.
                        if (pMagicData.uEffect != 0)
                        {
                            newShell.SkillCastDelegateShell = GData.g_SkillScripts.GetCastDelegate(pMagicData.uEffect);
                            newShell.SkillMagicDelegateShell = GData.g_SkillScripts.GetMagicDelegate(pMagicData.uEffect);
                            newShell.SkillHitDelegateShell = GData.g_SkillScripts.GetHitDelegate(pMagicData.uEffect);
                        }
                        else
                        {
                            newShell.SkillCastDelegateShell = GData.g_SkillScripts.GetCastDelegate(1);
                            newShell.SkillMagicDelegateShell = GData.g_SkillScripts.GetMagicDelegate(1);
                            newShell.SkillHitDelegateShell = GData.g_SkillScripts.GetHitDelegate(1);
                        }
                        // The owner keeps only the latest container, so a newer skill shell
                        // replaces whatever m_CurrentScriptData pointed to.
                        Owner.m_CurrentScriptData = TempContainer;
                        break;
                    }
                default:
                    // Non-skill types undo AddScript using the owner id and sorted id stored in
                    // the container, then clear the buffer.
                    GData.g_ScriptCollections.RemoveScript(TempContainer.uOwner, TempContainer.Script.uSortedID);
                    GData.dataLoadManager.ResetStringBuilder();
                    return false;
            }
			return true;
		}

        /// <summary>
        /// Self를 기준으로 그림자의 크기를 반환합니다.
        /// </summary>
        /// <param name="Self">판별할 대상 객체</param>
        /// <returns>Self의 그림자 의 크기</returns>
        public static float objGetShadowSize(NPCCharacter Self)
        {
            // Characters without MonsterData fall back to a shadow size of 0.5; objSetTraceTo uses
            // the same fallback as its arrival range.
            Oblefen.GameData._MONSTERDATA_ data = Self.MonsterData;
            if (data == null)
                return 0.5f;

            return data.fShadow;
        }

        /// <summary>
        /// Self의 머리 위치를 반환합니다.
        /// </summary>
        /// <param name="Self">판별할 대상 객체</param>
        /// <returns>캐릭터의 머리 위치</returns>
        public static Vector3 objGetHeadPosition(NPCCharacter Self)
        {
            // Only x and z follow the character; the head height is a fixed world y of 2.0,
            // whatever the model's size or the ground height.
            return  new Vector3(Self.GetPosition().x, 2.0f, Self.GetPosition().z);
        }

        /// <summary>
		/// Self가 나 자신이면 true 그렇지 않으면 false
		/// </summary>
		/// <param name="Self">판별할 대상 객체</param>
		/// <returns></returns>
		public static bool objIsSelf( NPCCharacter Self )
		{
            // The field task's controlled NPC id decides the result; outside a field task the
            // result is false.
            FieldTask task = (FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);
            return (task != null && task.ContorolNPCID == Self.Id);
		}

		/// <summary>
		/// Links two objects as logical parent and child inside their EffectAttributes components,
		/// without touching the Transform hierarchy, and adds the component to either object that
		/// lacks it. The link is refused, returning false, when the child is already listed under
		/// this parent or already has any parent. On success the parent refreshes its child data,
		/// the child's flags are reset and AddType is applied as add flags. The trail helper here
		/// passes 1; the default is 3.
		/// </summary>
		public static bool objAddChild(GameObject ObjSelf, GameObject ObjParent, uint AddType = 3)
		{
            if(ObjSelf == null)
                return false;
            
            if (ObjParent == null)
                return false;

            EffectAttributes ComBehaviourSelf = ObjSelf.GetComponent<EffectAttributes>();
            if (ComBehaviourSelf == null)
                ComBehaviourSelf = ObjSelf.AddComponent<EffectAttributes>();

            EffectAttributes ComBehaviourParent = ObjParent.GetComponent<EffectAttributes>();
            if (ComBehaviourParent == null)
                ComBehaviourParent = ObjParent.AddComponent<EffectAttributes>();

            if (ComBehaviourParent.m_ChildTransforms.Contains(ObjSelf.transform))
                return false;

            if (ComBehaviourSelf.m_ParentTransform != null)
                return false;

            // The list entry and the back-pointer are set together; objRemoveChild,
            // objRemoveChilds and objRemoveParent each clear both sides to keep them in step.
            ComBehaviourParent.m_ChildTransforms.Add(ObjSelf.transform);
            ComBehaviourSelf.m_ParentTransform = ObjParent.transform;

            // The child's flags are reset before AddType is applied, so child flags from an
            // earlier link do not carry over.
            ComBehaviourParent.ChildDataReset();
            ComBehaviourSelf.ResetChildModify();
            ComBehaviourSelf.ChildModify(AddType, 0);
			return true;
		}

		/// <summary>
		/// Unlinks every child of ObjSelf: each child with an EffectAttributes loses its
		/// back-pointer and child flags, then the list is emptied. Children without the component
		/// are simply dropped from the list. Returns true whenever ObjSelf has the component, even
		/// with no children, and false otherwise.
		/// </summary>
		public static bool objRemoveChilds(GameObject ObjSelf)
		{
            if (ObjSelf == null)
                return false;

            EffectAttributes ComBehaviourSelf = ObjSelf.GetComponent<EffectAttributes>();
            if (ComBehaviourSelf != null)
            {
                foreach (Transform ObjChild in ComBehaviourSelf.m_ChildTransforms)
                {
                    EffectAttributes ObjChildBehaviour = ObjChild.GetComponent<EffectAttributes>();
                    if (ObjChildBehaviour != null)
                    {
                        ObjChildBehaviour.m_ParentTransform = null;
                        ObjChildBehaviour.ResetChildModify();
                    }
                }
                ComBehaviourSelf.m_ChildTransforms.Clear();
                return true;
            }
			return false;
		}

        /// <summary>
        /// Unlinks one child. Both objects must carry EffectAttributes and the target must be in
        /// ObjSelf's child list; otherwise nothing changes and false is returned.
        /// </summary>
        public static bool objRemoveChild(GameObject ObjSelf, GameObject ObjTarget)
        {
            if (ObjSelf == null)
                return false;

            if (ObjTarget == null)
                return false;

            EffectAttributes ComBehaviourSelf = ObjSelf.GetComponent<EffectAttributes>();
            if (ComBehaviourSelf == null)
                return false;

            EffectAttributes ComBehaviourTarget = ObjTarget.GetComponent<EffectAttributes>();
            if (ComBehaviourTarget == null)
                return false;

            if (ComBehaviourSelf.m_ChildTransforms.Contains(ObjTarget.transform))
            {
                ComBehaviourSelf.m_ChildTransforms.Remove(ObjTarget.transform);
                ComBehaviourTarget.m_ParentTransform = null;
                ComBehaviourTarget.ResetChildModify();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns a copy of the logical child list, and an empty array rather than null when the
        /// object or its component is missing, so callers can loop over the result directly.
        /// </summary>
        public static Transform[] objGetChildTransform(GameObject ObjSelf)
        {
            if (ObjSelf == null)
                return new Transform[0];

            EffectAttributes ComBehaviourSelf = ObjSelf.GetComponent<EffectAttributes>();
            if (ComBehaviourSelf == null)
                return new Transform[0];

            return ComBehaviourSelf.m_ChildTransforms.ToArray();

        } 

		/// <summary>
		/// Unlinks ObjSelf from its logical parent. The result is what List.Remove reports, so it
		/// is false when there is no parent, when the parent has no EffectAttributes, or when
		/// ObjSelf is not in the parent's list.
		/// </summary>
		public static bool objRemoveParent(GameObject ObjSelf)
		{
            if (ObjSelf == null)
                return false;

            bool RemoveContinew = false;
            EffectAttributes ComBehaviourSelf = ObjSelf.GetComponent<EffectAttributes>();
            if (ComBehaviourSelf != null && ComBehaviourSelf.m_ParentTransform != null)
            {
                EffectAttributes ObjParent = ComBehaviourSelf.m_ParentTransform.GetComponent<EffectAttributes>();
                if (ObjParent == null)
                    return false;
                
                if (ObjParent.m_ChildTransforms.Contains(ObjSelf.transform))
                {
                    RemoveContinew = ObjParent.m_ChildTransforms.Remove(ObjSelf.transform);
                    ComBehaviourSelf.m_ParentTransform = null;
                    ComBehaviourSelf.ResetChildModify();
                }
            }

            return RemoveContinew;
		}

		
		/// <summary>
		/// Sets playback so the current clip finishes in nTick ticks. Ticks become seconds by
		/// dividing by 60, and the clip speed is clip length over that time: a 2-second clip with
		/// nTick 30 gets Speed 0.5 seconds and speed 4, so it lasts 2 / 4 = 0.5 seconds. Billboard
		/// effects get the seconds value through ResetSpeed instead. Returns true only when an
		/// EffectBillBoard is present.
		/// </summary>
		public static bool objSetAnimaSpeed(GameObject ObjSelf, int nTick)
		{
			if(ObjSelf == null)
				return false;
			
			float Speed;
			if(nTick == 0)
				Speed = 0.0f;
			else
				Speed = (float)nTick / (float)60;
					
			EffectBillBoard ComBehaviourSelf = ObjSelf.GetComponent<EffectBillBoard>();
            EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();
            if (ComBehaviour == null)
                ComBehaviour = ObjSelf.AddComponent<EffectAttributes>();

            // An object whose recorded clip name is "ds" is left as it is, and the call returns
            // false.
            if (ComBehaviour.m_PlayingClipName == "ds")
                return false;

            if (ObjSelf.animation != null)
            {
                float currentSpeed;
                // nTick 0 stops the clip rather than dividing by a zero duration.
                if (Speed == 0)
                {
                    currentSpeed = 0;
                }
                else
                {
                    // m_PlayingClipName must name a clip on this Animation, as recorded by
                    // objSetAnimation or the create helpers.
                    currentSpeed = ObjSelf.animation[ComBehaviour.m_PlayingClipName].length / Speed;
                }

                // A frozen object keeps speed 0, but the computed speed is still stored in
                // m_fAnimaSpeed, which objGetAnimaTime divides by.
                if (!ComBehaviour.GetAttributeType(Oblefen.Defines.EFFECTATTRIBUTES.SP_ATTRIB_FREEZE))
                {
                    ObjSelf.animation[ComBehaviour.m_PlayingClipName].speed = currentSpeed;
                }
                else
                {
                    ObjSelf.animation[ComBehaviour.m_PlayingClipName].speed = 0;
                }
                ComBehaviour.m_fAnimaSpeed = currentSpeed;
            }
			if(ComBehaviourSelf != null)
			{
				// The billboard receives the duration in seconds (Speed), not the clip-length
				// ratio used for the Animation.
				ComBehaviourSelf.ResetSpeed(Speed);
				return true;
			}
			return false;
		}

    	public static void objSetAnimationNormalizedTime(NPCCharacter Self, string ClipName, float normalizedTime )
		{
            // A clip name missing from the character's Animation yields a null state, and the call
            // does nothing.
            AnimationState animState = Self.Animation[ ClipName ];

            if( animState != null )
				animState.normalizedTime = normalizedTime;
		}

		/// <summary>
		/// Reports how far the current clip has played, reading the clip recorded in
		/// EffectAttributes; -1 is the sentinel for a missing component or clip. For looping clips
		/// normalizedTime keeps growing past 1, e.g. 2.25 a quarter of the way into the third loop.
		/// </summary>
		public static float objGetAnimationNormalizedTime(NPCCharacter Self)
		{
            EffectAttributes ComBehaviour = Self.NPCObjectView.gameObject.GetComponent<EffectAttributes>();
            if (ComBehaviour == null)
            {
                return -1.0f;
            }

            AnimationState animState = Self.Animation[ ComBehaviour.m_PlayingClipName];

            if( animState == null )
				return -1.0f;

			return animState.normalizedTime;
		}

        /// <summary>
        /// 현재 재생중인 클립 이름을 얻어 옵니다.
        /// </summary>
        public static string objGetAnimationName(NPCCharacter Self)
        {
            // Empty string when the character's view has no EffectAttributes, so no clip name has
            // been recorded on it.
            EffectAttributes ComBehaviour = Self.NPCObjectView.gameObject.GetComponent<EffectAttributes>();
            if (ComBehaviour == null)
            {
                return string.Empty;
            }
            return ComBehaviour.m_PlayingClipName;
        }

        /// <summary>
        /// 캐릭터의 애니메이션을 실행 시킵니다.
        /// </summary>
        /// <param name="Self">대상객체</param>
        /// <param name="anim">재생시킬 클립 애니메이션</param>
        /// <param name="Mode">재생 방식</param>
        /// <returns>재생 여부</returns>
        // Left out, the mode is Loop, the one most calls with a PLAY_ANIME pass.
        public static bool objSetAnimation(NPCCharacter Self, PLAY_ANIME anim, WrapMode Mode = WrapMode.Loop)
        {
            // The PLAY_ANIME value indexes the character's playAnimeList to get a clip name, which
            // then goes through the string overload with a 0.3-second cross-fade.
            return objSetAnimation(Self, Self.playAnimeList[(int)anim], Mode, 0.3f);
        }
       
        /// <summary>
        /// 캐릭터의 애니메이션을 실행 시킵니다.
        /// </summary>
        /// <param name="Self">대상객체</param>
        /// <param name="anim">재생시킬 클립 애니메이션</param>
        /// <param name="Mode">재생 방식</param>
        /// <param name="FadeTime">블랜딩 타임</param>
        /// <returns>재생 여부</returns>
        public static bool objSetAnimation(NPCCharacter Self, PLAY_ANIME anim, WrapMode Mode, float FadeTime)
        {
            // The same lookup through playAnimeList, with the caller's fade time; a fade of 0 or
            // less plays without blending.
            return objSetAnimation(Self, Self.playAnimeList[(int)anim], Mode, FadeTime);
        }
        
        /// <summary>
        /// 캐릭터의 애니메이션을 실행 시킵니다.
        /// </summary>
        /// <param name="Self">대상객체</param>
        /// <param name="ClipName">재생시킬 클립 애니메이션 이름</param>
        /// <param name="Mode">재생 방식</param>
        /// <returns>재생 여부</returns>
        // Left out, the mode is ClampForever, the one most calls with a clip name pass.
        public static bool objSetAnimation(NPCCharacter Self, string ClipName, WrapMode Mode = WrapMode.ClampForever)
        {
            // Defaults to a 0.3-second cross-fade.
            return objSetAnimation(Self, ClipName, Mode, 0.3f);
        }

        public static bool objSetAnimation(GameObject ObjSelf, string ClipName, WrapMode Mode)
        {
            // A fade of 0 makes the GameObject overload start the clip with Play rather than
            // CrossFade.
            return objSetAnimation(ObjSelf, ClipName, Mode, 0f);
        }

        /// <summary>
        /// 캐릭터의 애니메이션을 실행 시킵니다.
        /// </summary>
        /// <param name="Self">대상객체</param>
        /// <param name="ClipName">재생시킬 클립 애니메이션이름</param>
        /// <param name="Mode">재생 방식</param>
        /// <param name="FadeTime">블랜딩 타임</param>
        /// <returns>재생 여부</returns>
        public static bool objSetAnimation(NPCCharacter Self, string ClipName, WrapMode Mode, float FadeTime)
        {
            // Dead characters never switch animation. For living ones the clip name is resolved
            // per weapon and job, loaded if missing, then played with the speed and freeze
            // handling below.
            if (Self == null || Self.IsDead())
                return false;

            GameObject ObjSelf = Self.NPCObjectView.gameObject;
			if(ObjSelf == null)
				return false;

            string LocalClipName;

            // The resolved name depends on the equipped look: the weapon slot item is used, or the
            // shield slot item when the weapon slot is empty, together with the job id cast to
            // byte and the character type. Characters without job or avatar data resolve with no
            // item and job 0.
            if (Self.JobData != null && Self.AvatarRoot != null)
            {
                LocalClipName = GData.dataLoadManager.SpecialAnimationAnalysis((Self.AvatarRoot.m_OutLookEquipmentItem[(int)EQUIPMENT_PART_INDEX._WEAPON_SLOT] != null ? Self.AvatarRoot.m_OutLookEquipmentItem[(int)EQUIPMENT_PART_INDEX._WEAPON_SLOT] : Self.AvatarRoot.m_OutLookEquipmentItem[(int)EQUIPMENT_PART_INDEX._SHIELD_SLOT]), 
                    (byte)Self.JobData.id, ClipName, Self.type);
            }
            else
            {
                LocalClipName = GData.dataLoadManager.SpecialAnimationAnalysis(null, 0, ClipName, Self.type);
            }

            // A clip not yet on the Animation is loaded by objAddClipAnim and added under the
            // resolved name so the lookups below find it; when nothing loads, the call returns
            // false.
            if (ObjSelf.animation[LocalClipName] == null)
            {
                AnimationClip AddClip = Script_Functions.objAddClipAnim(Self, LocalClipName);
                if (AddClip != null)
                {
                    ObjSelf.animation.AddClip(AddClip, LocalClipName);
                }
                else
                    return false;
            }

            if (ObjSelf.animation[LocalClipName] != null)
            {
                EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();
                if (ComBehaviour == null)
                    ComBehaviour = ObjSelf.AddComponent<EffectAttributes>();

                // The previously recorded clip is set back to speed 1 and m_fAnimaSpeed to 1, so a
                // speed set by objSetAnimaSpeed does not carry over to the new clip. When no
                // previous clip is recorded or it is gone, m_fAnimaSpeed keeps its earlier value,
                // and the assignment below applies that value to the new clip.
                if (ComBehaviour.m_PlayingClipName != string.Empty && ObjSelf.animation[ComBehaviour.m_PlayingClipName] != null)
                {
                    ObjSelf.animation[ComBehaviour.m_PlayingClipName].speed = 1;
                    ComBehaviour.m_fAnimaSpeed = 1f;
                }

                ComBehaviour.m_PlayingClipName = LocalClipName;
                ObjSelf.animation[ComBehaviour.m_PlayingClipName].speed = 1f;

                // Without freeze the new clip runs at m_fAnimaSpeed; with freeze that speed is
                // overwritten by the 1 just set, and the clip is paused at 0.
                if (!ComBehaviour.GetAttributeType(Oblefen.Defines.EFFECTATTRIBUTES.SP_ATTRIB_FREEZE))
                {
                    ObjSelf.animation[ComBehaviour.m_PlayingClipName].speed = ComBehaviour.m_fAnimaSpeed;
                }
                else
                {
                    ComBehaviour.m_fAnimaSpeed = ObjSelf.animation[ComBehaviour.m_PlayingClipName].speed;
                    ObjSelf.animation[ComBehaviour.m_PlayingClipName].speed = 0.0f;
                }
                // The wrap mode is set on the state before playing, so Loop or ClampForever
                // applies from the first frame.
                ObjSelf.animation[LocalClipName].wrapMode = Mode;

                // CrossFade blends from the current clip over FadeTime seconds; 0 or less switches
                // at once with Play.
                if (FadeTime > 0.0f)
                {
                    ObjSelf.animation.CrossFade(LocalClipName, FadeTime);
                }
                else
                {
                    ObjSelf.animation.Play(LocalClipName);
                }
                return true;
            }
			return false;
		}

        /// <summary>
        /// 오브젝트에 애니메이션을 실행시킵니다
        /// 이미 재생중인 클립의 경우 리셋후 플레이 합니다.
        /// </summary>
        /// <param name="ObjSelf">대상객체</param>
        /// <param name="ClipName">재생시킬 클립 애니메이션 이름</param>
        /// <param name="Mode">재생 방식</param>
        /// <param name="FadeTime">블랜딩 타임</param>
        /// <returns></returns>
		public static bool objSetAnimation(GameObject ObjSelf, string ClipName, WrapMode Mode, float FadeTime)
		{
			// For plain objects the clip must already be on the Animation: there is no name
			// resolution or loading, and an empty name or missing clip returns false. Speed,
			// freeze and fade handling match the character overload.
			if(ObjSelf == null)
				return false;

            if (ClipName == string.Empty)
                return false;

			if(ObjSelf.animation[ClipName] == null)
				return false;
			
			if(ObjSelf.animation[ClipName] != null)
			{
				EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();
				if(ComBehaviour == null)
					ComBehaviour = ObjSelf.AddComponent<EffectAttributes>();
				
                // As in the character overload, the old clip returns to speed 1 and m_fAnimaSpeed
                // to 1 before the new name is recorded.
                if (ComBehaviour.m_PlayingClipName != string.Empty && ObjSelf.animation[ComBehaviour.m_PlayingClipName] != null)
                {
                    ObjSelf.animation[ComBehaviour.m_PlayingClipName].speed = 1;
                    ComBehaviour.m_fAnimaSpeed = 1f;
                }
				ComBehaviour.m_PlayingClipName = ClipName;
                ObjSelf.animation[ComBehaviour.m_PlayingClipName].speed = 1f;

                if (!ComBehaviour.GetAttributeType(Oblefen.Defines.EFFECTATTRIBUTES.SP_ATTRIB_FREEZE))
                {
                    ObjSelf.animation[ComBehaviour.m_PlayingClipName].speed = ComBehaviour.m_fAnimaSpeed;
                }
                else
                {
                    ComBehaviour.m_fAnimaSpeed = ObjSelf.animation[ComBehaviour.m_PlayingClipName].speed;
                    ObjSelf.animation[ComBehaviour.m_PlayingClipName].speed = 0.0f;
                }
				ObjSelf.animation[ClipName].wrapMode = Mode;

                if (FadeTime > 0.0f)
                {
                    ObjSelf.animation.CrossFade(ClipName, FadeTime);
                }
                else
				{
                    ObjSelf.animation.Play(ClipName);
				}
				return true;
			}
			return false;
		}

        /// <summary>
        /// 오브젝트에 불투명도를 만들어줍니다
        /// </summary>
        /// <param name="ObjSelf">대상객체</param>
        /// <param name="fMixer">불투명도</param>
		public static void objSetMixerLevel( GameObject ObjSelf, float fMixer)
		{
            if (ObjSelf == null)
                return;

            // Mixer levels run 0 to 255 and become alpha 0 to 1, e.g. 128 gives about 0.502.
            // Values are not clamped here; MixerFade clamps them before calling.
            float fAlpha = fMixer / 255f;
            EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();
            if (ComBehaviour == null)
                ComBehaviour = ObjSelf.AddComponent<EffectAttributes>();

            ComBehaviour.SetAlpha(fAlpha);
		}

        /// <summary>
        /// 오브젝트에 컬러에 컬러값을 지정합니다
        /// </summary>
        /// <param name="ObjSelf">대상객체</param>
        /// <param name="fMixer">컬러값</param>
		public static bool objSetColorLevel(GameObject ObjSelf, float fMixer)
		{
            if (ObjSelf == null)
			    return false;
            
            // The level sets all four channels alike, so 255 gives opaque white and 0 gives fully
            // transparent black; ColorFade calls this every frame.
            float colorValue = fMixer / 255f;
			return objSetColor(ObjSelf, new Color(colorValue, colorValue, colorValue, colorValue));
		}

        /// <summary>
        /// 16진수 형태로 RGBA 값으로 컬러 값을 세팅 합니다.
        /// </summary>
        /// <param name="ObjSelf"></param>
        /// <param name="uColor"></param>
        /// <returns></returns>
		public static bool objSetColor(GameObject ObjSelf, uint uColor)
		{
			// uColor is packed as 0xRRGGBBAA, and each division by 0x100 shifts one byte down;
			// e.g. 0xFF800040 gives r 1.0, g about 0.502, b 0 and a about 0.251. A value of 0
			// returns false without touching the object, so this overload cannot set transparent
			// black.
			Color c = Color.white;
			if(uColor != 0)
			{
				c.r = (float)((uColor&0xff000000)/0x100/0x100/0x100) / 255;
				c.g = (float)((uColor&0xff0000)/0x100/0x100) / 255;
				c.b = (float)((uColor&0xff00)/0x100) / 255;
				c.a = (float)(uColor & 0xff) / 255;
			}
			else
				return false;

			return objSetColor(ObjSelf, c);
		}

        /// <summary>
        /// Color 값으로 RGBA값을 조정 합니다.
        /// </summary>
        /// <param name="ObjSelf"></param>
        /// <param name="ColorTarget"></param>
        /// <returns></returns>
		public static bool objSetColor( GameObject ObjSelf, Color ColorTarget)
		{
			if(ObjSelf == null)
				return false;
			
			// The color goes through EffectAttributes.SetColor, and the component is added first
			// if it is missing.
			EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();
			if(ComBehaviour == null)
				ComBehaviour = ObjSelf.AddComponent<EffectAttributes>();
			
            ComBehaviour.SetColor(ColorTarget);
			return false;
		}

        public static bool objChangeShader(GameObject ObjSelf, string ShderName)
        {
            if(ObjSelf == null)
                return false;

            // Includes inactive children. GetComponentsInChildren returns an empty array rather
            // than null, so any non-null object reaches the true branch.
            Renderer[] arrayRenderer = ObjSelf.GetComponentsInChildren<Renderer>(true);
            if(arrayRenderer != null)
            {
                foreach(Renderer renderer in arrayRenderer)
                {
                    // Reading renderer.material gives the renderer its own material instance, so
                    // shader changes do not reach other objects sharing the asset. Renderers
                    // without a main texture are skipped.
                    if(renderer.material == null)
                        continue;

                    if(renderer.material.mainTexture == null)
                        continue;

                    // The shader is looked up only when the current shader's name does not already
                    // contain ShderName, which also skips renderers whose shader name merely
                    // includes it.
                    if(!renderer.material.shader.name.Contains(ShderName))
                    {
                        renderer.material.shader = Shader.Find(ShderName);
                    }
                }
                return true;
            }
            return false;
        }

        public static GameObject CloneObject(Transform ObjTransform, GameObject CloneTarge)
        {
            // Clones are activated explicitly because the objAttachToTag helpers call
            // SetActive(false) on objects returned by LoadObject. Assigning parent keeps the
            // clone's world position, and a null ObjTransform leaves it at the scene root.
            GameObject CloneObject = (GameObject)(Object.Instantiate(CloneTarge));
            CloneObject.SetActive(true);
            CloneObject.transform.parent = ObjTransform;

            // Interrupt Object인지 보장하지 못함.
            if (CloneObject.GetComponent<InterruptShell>() == null)
                CloneObject.AddComponent<InterruptShell>();

            return CloneObject;
        }

        public static GameObject CloneObject(Transform ObjTransform, GameObject CloneTarge, Vector3 Position)
        {
            // The clone takes Position with the template's own rotation before being parented.
            GameObject CloneObject = (GameObject)(Object.Instantiate(CloneTarge, Position, CloneTarge.transform.rotation));
            CloneObject.SetActive(true);
            CloneObject.transform.parent = ObjTransform;

            // Interrupt Object인지 보장하지 못함.
            if (CloneObject.GetComponent<InterruptShell>() == null)
                CloneObject.AddComponent<InterruptShell>();

            // DestroyImmediate is used because Destroy is deferred to the end of the frame;
            // callers such as objCreateObjectRelative add a new EffectAttributes right away, and a
            // later GetComponent must not return the copy taken from the template.
            EffectAttributes ComBehaviour = CloneObject.GetComponent<EffectAttributes>();
            if (ComBehaviour != null)
                Object.DestroyImmediate(ComBehaviour);

            return CloneObject;
        }

        /// <summary>
        /// Makes a visual copy of a character from its prefabobject. The shadow child,
        /// EffectAttributes and FilController are stripped at once, so the copy carries none of the
        /// character's shadow object, effect state or flash controller.
        /// </summary>
        public static GameObject CloneObject(Transform ObjTransform, NPCCharacter Self, Vector3 Position)
        {
            GameObject CloneObject = Script_Functions.CloneObject(ObjTransform, Self.prefabobject, Position);
            CharacterShadowComponent ShadowObjects = CloneObject.GetComponentInChildren<CharacterShadowComponent>();
            if (ShadowObjects != null)
            {
                Object.DestroyImmediate(ShadowObjects.gameObject);
            }

            EffectAttributes ComBehaviour = CloneObject.GetComponent<EffectAttributes>();
            if (ComBehaviour != null)
            {
                Object.DestroyImmediate(ComBehaviour);
            }

            FilController CpmFilController = CloneObject.GetComponent<FilController>();
            if(CpmFilController != null)
            {
                Object.DestroyImmediate(CpmFilController);
            }

            return CloneObject;
        }

        public static GameObject CloneObject(Transform ObjTransform, NPCCharacter Self)
        {
            // The two-argument CloneObject keeps components copied from the template, so the
            // EffectAttributes removal below is what strips it in this overload.
            GameObject CloneObject = Script_Functions.CloneObject(ObjTransform, Self.prefabobject);
            CharacterShadowComponent ShadowObjects = CloneObject.GetComponentInChildren<CharacterShadowComponent>();
            if (ShadowObjects != null)
            {
                Object.DestroyImmediate(ShadowObjects.gameObject);
            }

            EffectAttributes ComBehaviour = CloneObject.GetComponent<EffectAttributes>();
            if (ComBehaviour != null)
            {
                Object.DestroyImmediate(ComBehaviour);
            }

            FilController CpmFilController = CloneObject.GetComponent<FilController>();
            if (CpmFilController != null)
            {
                Object.DestroyImmediate(CpmFilController);
            }

            return CloneObject;
        }

        public static Transform objSearchBone(Solleren.Roots.AvatarRoot SearchRoot, string SearchName)
        {
            if (SearchRoot == null)
                return null;

            return SearchRoot.GetTransformofDummy(SearchName);
        }


        /// <summary>
        /// 스크립트 명에 Hit와 ClipName이 존재할경우 전경 흔들기를 실행 시킬 하드코딩 
        /// </summary>
        public static void objCheckHitQuake(Transform ObjTransform, uint uObjectID)
        {
            // Shakes the field camera when a skill whose attacker is GData.Self creates one of
            // five listed object ids. ObjTransform must belong to a SkillShell; otherwise nothing
            // happens. Each listed id uses a 0.03-second quake with y amplitude 0.07 or 0.03 and a
            // y frequency of 16.666668 × 2π, about 104.7.
            SkillShell mEffectShell = ObjTransform.gameObject.GetComponent<SkillShell>();
            if (mEffectShell == null)
                return;

            if (mEffectShell.m_ScriptInfos.Script.ScriptContainer.m_Attacker == GData.Self)
            {
                if (uObjectID == 700310)
                {
                    Script_Functions.objEarthQuake(0.03f, new Vector2(0.000f, 0.07f), new Vector2(0f, 16.666668f) * 2.0f * Mathf.PI);
                }
                else if (uObjectID == 700020)
                {
                    Script_Functions.objEarthQuake(0.03f, new Vector2(0.000f, 0.03f), new Vector2(0f, 16.666668f) * 2.0f * Mathf.PI);
                }
                else if (uObjectID == 700017)
                {
                    Script_Functions.objEarthQuake(0.03f, new Vector2(0.000f, 0.03f), new Vector2(0f, 16.666668f) * 2.0f * Mathf.PI);
                }
                else if (uObjectID == 700503)
                {
                    Script_Functions.objEarthQuake(0.03f, new Vector2(0.000f, 0.07f), new Vector2(0f, 16.666668f) * 2.0f * Mathf.PI);
                }
                else if (uObjectID == 700015)
                {
                    Script_Functions.objEarthQuake(0.03f, new Vector2(0.000f, 0.07f), new Vector2(0f, 16.666668f) * 2.0f * Mathf.PI);
                }
            }
        }

		// 오브젝트 추가
		public static GameObject objCreateObject(Transform ObjTransform, uint uObjectID, Vector3 Position)
		{
			// Loads object uObjectID, clones it under ObjTransform and places it at Position in
			// world space; a null ObjTransform returns null before anything loads.
			if (ObjTransform == null)
				return null;

            GameObject CreateObject = CloneObject(ObjTransform, GData.dataLoadManager.LoadObject(uObjectID));
			if(CreateObject == null)
				return null;
			
			CreateObject.transform.position = Position;
			// The default clip's name is recorded so objSetAnimaSpeed and objGetAnimaTime can
			// index the Animation by it.
			EffectAttributes ComBehaviour = CreateObject.AddComponent<EffectAttributes>();
            if (CreateObject.animation != null && CreateObject.animation.clip != null)
			    ComBehaviour.m_PlayingClipName = CreateObject.animation.clip.name;
			CreateObject.AddComponent<InterruptShell>();

            // Each creation checks for a camera quake, so spawning a listed object from a skill
            // shell whose attacker is GData.Self shakes the camera once per object.
            objCheckHitQuake(ObjTransform, uObjectID);
			return CreateObject;
		}

        // 상대좌표
		public static GameObject objCreateObjectRelative(Transform ObjTransform, uint uObjectID, GameObject ObjRef, Vector3 Position, bool IsBaseObWorld = false)
		{
            // Places a clone of uObjectID at ObjRef's position and then moves it by Position,
            // along world axes or along the clone's own axes, which start as the template's
            // rotation. E.g. Position (0, 0, 1) with IsBaseObWorld false moves it one unit along
            // its own forward.
            if (ObjTransform == null)
                return null;
            
            if (ObjRef == null)
                return null;

            GameObject CreateObject = CloneObject(ObjTransform, GData.dataLoadManager.LoadObject(uObjectID), ObjRef.transform.position);
			if(CreateObject == null)
				return null;
			
			if(IsBaseObWorld)
				CreateObject.transform.Translate(Position, Space.World);
			else
				CreateObject.transform.Translate(Position, Space.Self);

			EffectAttributes ComBehaviour = CreateObject.AddComponent<EffectAttributes>();
            if(CreateObject.animation != null && CreateObject.animation.clip != null)
			    ComBehaviour.m_PlayingClipName = CreateObject.animation.clip.name;
			CreateObject.AddComponent<InterruptShell>();

            objCheckHitQuake(ObjTransform, uObjectID);
			return CreateObject;
		}

        // Slot으로 생성후 상대좌표 
		public static GameObject objCreateEmptyRelative(Transform ObjTransform, GameObject ObjRef, Vector3 Position, bool IsBaseObWorld)
		{
            // Works like objCreateObjectRelative, but uses the empty slot object from LoadSlot and
            // skips the camera-quake check.
            if (ObjTransform == null)
				return null;
			
			if(ObjRef == null)
				return null;
			
            GameObject CreateObject = CloneObject(ObjTransform,GData.dataLoadManager.LoadSlot(), ObjRef.transform.position);
			if(CreateObject == null)
				return null;
			
			if(IsBaseObWorld)
				CreateObject.transform.Translate(Position, Space.World);
			else
				CreateObject.transform.Translate(Position, Space.Self);

			EffectAttributes ComBehaviour = CreateObject.AddComponent<EffectAttributes>();
            if (CreateObject.animation != null && CreateObject.animation.clip != null)
			    ComBehaviour.m_PlayingClipName = CreateObject.animation.clip.name;				
			CreateObject.AddComponent<InterruptShell>();

            return CreateObject;
		}

        public static GameObject objGetParent(GameObject ObjSelf)
        {
            // Returns the Transform parent's GameObject, not the logical parent kept by
            // objAddChild; a root object gives null.
            if(ObjSelf == null)
                return null;

            if(ObjSelf.transform == null)
                return null;

            if(ObjSelf.transform.parent == null)
                return null;

            return ObjSelf.transform.parent.gameObject;
        }	

        public static GameObject objCreateEmptyObject()
        {
            // Creates the slot object at the scene root without an EffectAttributes, unlike the
            // overload that takes a parent.
            GameObject CreateObject = CloneObject(null, GData.dataLoadManager.LoadSlot());

            CreateObject.AddComponent<InterruptShell>();
            return CreateObject;
        }

        public static GameObject objCreateEmptyObject(Transform ObjTransform)
        {
                if (ObjTransform == null)
                return null;

            GameObject CreateObject = CloneObject(ObjTransform, GData.dataLoadManager.LoadSlot());

            CreateObject.AddComponent<InterruptShell>();
            EffectAttributes ComBehaviour = CreateObject.AddComponent<EffectAttributes>();
            if (CreateObject.animation != null && CreateObject.animation.clip != null)
                ComBehaviour.m_PlayingClipName = CreateObject.animation.clip.name;

            return CreateObject;
        }

        /// <summary>
        /// 대상 NPC의 태그 포인트에 오브젝트를 생성합니다
        /// </summary>
        /// <param name="TargetCharacter">생성될 NPC객체</param>
        /// <param name="ObjID">생성될 오브젝트 ID</param>
        /// <param name="AttachTag">부착될 대상의 태그 포인트</param>
        /// <returns>오브젝트</returns>
        public static GameObject objAttachToTagEx(NPCCharacter TargetCharacter, uint ObjID, MODELTAGINDEX_PC AttachTag)
        {
            // Attaches a new copy of ObjID at a PC tag point found on the character's avatar, or
            // returns null when the tag is missing.
            if (TargetCharacter == null)
                return null;

            if (TargetCharacter.AvatarRoot == null)
                return null;

            EffectAttributes ComBehaviour = TargetCharacter.NPCObjectView.gameObject.GetComponent<EffectAttributes>();
            if (ComBehaviour == null)
                ComBehaviour = TargetCharacter.NPCObjectView.gameObject.AddComponent<EffectAttributes>();
            
            
            Transform TargetTag = TargetCharacter.AvatarRoot.GetTransformofDummy(GData.g_AvatorData.PCTAGPOINT[(int)AttachTag]);
            if (TargetTag != null)
            {
                // The character's scale is made positive on all axes while the copy is placed,
                // then restored; objGetAngleEx and objPurifyRotation also read the sign of the x
                // scale. E.g. a character at (-1.2, 1.2, 1.2) is treated as (1.2, 1.2, 1.2), so a
                // copy with scale (1, 1, 1) ends at (1.2, 1.2, 1.2).
                Vector3 SaveScale = TargetCharacter.NPCObjectView.gameObject.transform.localScale;
                TargetCharacter.NPCObjectView.gameObject.transform.localScale = new Vector3(Mathf.Abs(TargetCharacter.NPCObjectView.gameObject.transform.localScale.x), Mathf.Abs(TargetCharacter.NPCObjectView.gameObject.transform.localScale.y), Mathf.Abs(TargetCharacter.NPCObjectView.gameObject.transform.localScale.z));

                GameObject CreateObject = GData.dataLoadManager.LoadObject(ObjID);
                // The loaded object is left inactive; each copy is switched on explicitly right
                // after Instantiate.
                CreateObject.SetActive(false);
                GameObject NewObject = (GameObject)(Object.Instantiate(CreateObject));
                NewObject.SetActive(true);
                NewObject.transform.position = TargetTag.position;
                // Copying the template's name drops the "(Clone)" suffix that Instantiate adds.
                NewObject.transform.name = CreateObject.name;
                NewObject.transform.rotation = TargetTag.rotation;
                NewObject.transform.parent = TargetTag;
                // The copy's local scale is its own scale times the character's scale, which is
                // positive at this point.
                NewObject.transform.localScale = new Vector3(TargetCharacter.NPCObjectView.gameObject.transform.localScale.x * NewObject.transform.localScale.x, TargetCharacter.NPCObjectView.gameObject.transform.localScale.y * NewObject.transform.localScale.y, TargetCharacter.NPCObjectView.gameObject.transform.localScale.z * NewObject.transform.localScale.z);
                TargetCharacter.NPCObjectView.gameObject.transform.localScale = SaveScale;
                NewObject.AddComponent<InterruptShell>();
                return NewObject;
            }
            return null;
        }
        /// <summary>
        /// 대상 NPC의 태그 포인트에 오브젝트를 생성합니다
        /// </summary>
        /// <param name="TargetCharacter">생성될 NPC객체</param>
        /// <param name="ObjID">생성될 오브젝트 ID</param>
        /// <param name="AttachTag">부착될 대상의 태그 포인트</param>
        /// <returns>오브젝트</returns>
        public static GameObject objAttachToTagEx(NPCCharacter TargetCharacter, uint ObjID, MODELTAGINDEX_NPC AttachTag)
        {
            // Works like the PC overload, but takes the tag name from the NPC tag table.
            if (TargetCharacter == null)
                return null;

            if (TargetCharacter.AvatarRoot == null)
                return null;

            EffectAttributes ComBehaviour = TargetCharacter.NPCObjectView.gameObject.GetComponent<EffectAttributes>();
            if (ComBehaviour == null)
                ComBehaviour = TargetCharacter.NPCObjectView.gameObject.AddComponent<EffectAttributes>();


            Transform TargetTag = TargetCharacter.AvatarRoot.GetTransformofDummy(GData.g_AvatorData.NPCTAGPOINT[(int)AttachTag]);

            if (TargetTag != null)
            {
                Vector3 SaveScale = TargetCharacter.NPCObjectView.gameObject.transform.localScale;
                TargetCharacter.NPCObjectView.gameObject.transform.localScale = new Vector3(Mathf.Abs(TargetCharacter.NPCObjectView.gameObject.transform.localScale.x), Mathf.Abs(TargetCharacter.NPCObjectView.gameObject.transform.localScale.y), Mathf.Abs(TargetCharacter.NPCObjectView.gameObject.transform.localScale.z));

                GameObject CreateObject = GData.dataLoadManager.LoadObject(ObjID);
                CreateObject.SetActive(false);
                GameObject NewObject = (GameObject)(Object.Instantiate(CreateObject));
                NewObject.SetActive(true);
                NewObject.transform.position = TargetTag.position;
                NewObject.transform.name = CreateObject.name;
                NewObject.transform.rotation = TargetTag.rotation;
                NewObject.transform.parent = TargetTag;
                NewObject.transform.localScale = new Vector3(TargetCharacter.NPCObjectView.gameObject.transform.localScale.x * NewObject.transform.localScale.x, TargetCharacter.NPCObjectView.gameObject.transform.localScale.y * NewObject.transform.localScale.y, TargetCharacter.NPCObjectView.gameObject.transform.localScale.z * NewObject.transform.localScale.z);
                TargetCharacter.NPCObjectView.gameObject.transform.localScale = SaveScale;
                NewObject.AddComponent<InterruptShell>();
                return NewObject;
            }
            return null;
        }

        /// <summary>
        /// 플레이어를 기준으로 대상의 태그 포인트에 오브젝트를 생성합니다
        /// 플레이어가 액션 중일경우 오류가 발생할수 있습니다.
        /// 좌 우 확인은 태그 이름으로 확인하도록 수정
        /// </summary>
        /// <param name="TargetCharacter">생성될 객체</param>
        /// <param name="ObjID">생성될 오브젝트 ID</param>
        /// <param name="AttachTag">부착될 대상의 태그 포인트</param>
        /// <returns>오브젝트</returns>
        public static GameObject objAttachToTag(NPCCharacter TargetCharacter, uint ObjID, MODELTAGINDEX_PC AttachTag)
        {
            // Attaches a new copy of ObjID at a PC tag. A right-hand or left-hand tag places it on
            // its weapon-attach child, the hurt tag places it on the tag itself, and any other tag
            // returns null. As in objAttachToTagEx, the character's scale is made positive while
            // placing and restored on every path.
            if (TargetCharacter == null)
                return null;

            if (TargetCharacter.AvatarRoot == null)
                return null;

            EffectAttributes ComBehaviour = TargetCharacter.NPCObjectView.gameObject.GetComponent<EffectAttributes>();
            if (ComBehaviour == null)
                ComBehaviour = TargetCharacter.NPCObjectView.gameObject.AddComponent<EffectAttributes>();

            Transform TargetTag = TargetCharacter.AvatarRoot.GetTransformofDummy(GData.g_AvatorData.PCTAGPOINT[(int)AttachTag]);
            if (TargetTag != null)
            {
                Vector3 SaveScale = TargetCharacter.NPCObjectView.gameObject.transform.localScale;
                TargetCharacter.NPCObjectView.gameObject.transform.localScale = new Vector3(Mathf.Abs(TargetCharacter.NPCObjectView.gameObject.transform.localScale.x), Mathf.Abs(TargetCharacter.NPCObjectView.gameObject.transform.localScale.y),  Mathf.Abs(TargetCharacter.NPCObjectView.gameObject.transform.localScale.z) );

                GameObject CreateObject = GData.dataLoadManager.LoadObject(ObjID);
                CreateObject.SetActive(false);

                // The first matching child wins; a hand tag without its attach child falls through
                // to the hurt check and then returns null.
                for (int i = 0; i < TargetTag.childCount; i++)
                {
                    if (TargetTag.name == "tagrhand" && (TargetTag.GetChild(i).name == "EX_RIGHT_WEAPONATTACH"))
                    {
                        GameObject NewObject = (GameObject)(Object.Instantiate(CreateObject));
                        NewObject.SetActive(true);
                        NewObject.transform.position = TargetTag.GetChild(i).position;
                        NewObject.transform.name = CreateObject.name;
                        NewObject.transform.rotation = TargetTag.GetChild(i).rotation;
                        NewObject.transform.parent = TargetTag.GetChild(i);
                        NewObject.transform.localScale = new Vector3(TargetCharacter.NPCObjectView.gameObject.transform.localScale.x * NewObject.transform.localScale.x, TargetCharacter.NPCObjectView.gameObject.transform.localScale.y * NewObject.transform.localScale.y, TargetCharacter.NPCObjectView.gameObject.transform.localScale.z * NewObject.transform.localScale.z);
                        TargetCharacter.NPCObjectView.gameObject.transform.localScale = SaveScale;
                        NewObject.AddComponent<InterruptShell>();

                        return NewObject;

                    }
                    else if (TargetTag.name == "taglhand" && TargetTag.GetChild(i).name == "EX_LEFT_WEAPONATTACH")
                    {
                        GameObject NewObject = (GameObject)(Object.Instantiate(CreateObject));
                        NewObject.SetActive(true);
                        NewObject.transform.position = TargetTag.GetChild(i).position;
                        NewObject.transform.name = CreateObject.name;
                        NewObject.transform.rotation = TargetTag.GetChild(i).rotation;
                        NewObject.transform.parent = TargetTag.GetChild(i);
                        // On the left-hand child the z scale is negated, mirroring the copy along
                        // z; e.g. scales of 1 on both give z -1.
                        NewObject.transform.localScale = new Vector3(TargetCharacter.NPCObjectView.gameObject.transform.localScale.x * NewObject.transform.localScale.x, TargetCharacter.NPCObjectView.gameObject.transform.localScale.y * NewObject.transform.localScale.y, -TargetCharacter.NPCObjectView.gameObject.transform.localScale.z * NewObject.transform.localScale.z);
                        TargetCharacter.NPCObjectView.gameObject.transform.localScale = SaveScale;
                        NewObject.AddComponent<InterruptShell>();

                        return NewObject;
                    }
                }

                if (TargetTag.name == "taghurt")
                {
                    GameObject NewObject = (GameObject)(Object.Instantiate(CreateObject));
                    NewObject.SetActive(true);
                    NewObject.transform.position = TargetTag.position;
                    NewObject.transform.name = CreateObject.name;
                    NewObject.transform.rotation = TargetTag.rotation;
                    NewObject.transform.parent = TargetTag;
                    NewObject.transform.localScale = new Vector3(TargetCharacter.NPCObjectView.gameObject.transform.localScale.x * NewObject.transform.localScale.x, TargetCharacter.NPCObjectView.gameObject.transform.localScale.y * NewObject.transform.localScale.y, TargetCharacter.NPCObjectView.gameObject.transform.localScale.z * NewObject.transform.localScale.z);
                    TargetCharacter.NPCObjectView.gameObject.transform.localScale = SaveScale;
                    NewObject.AddComponent<InterruptShell>();
                    return NewObject;
                }
                // Restores the character's scale before giving up on a tag that matched none of
                // the cases.
                TargetCharacter.NPCObjectView.gameObject.transform.localScale = SaveScale;
                return null;
            }

            return null;
        }
	
		// 검기 만들기
		public static GameObject objAddTrailTrack(SkillShell objMehaviour, GameObject ObjSelf, float StartWidth, float EndWidth, float FadeTime, bool AutoDestroy, uint color, Material SlashMaterial)
		{
            // Clones trail object 80006 under the script shell at ObjSelf's position and links it
            // to ObjSelf as a logical child with AddType 1. The TrailRenderer's widths, time and
            // self-destruction come from the arguments. A given material is copied, so tinting it
            // leaves the shared asset untouched.
            GameObject newTrail = CloneObject(objMehaviour.transform, GData.dataLoadManager.LoadObject(80006), ObjSelf.transform.position);
            
            TrailRenderer TrailObject = newTrail.GetComponent<TrailRenderer>();
            objAddChild(newTrail, ObjSelf, 1);

			TrailObject.startWidth = StartWidth;
			TrailObject.endWidth = EndWidth;

            if (SlashMaterial != null)
				TrailObject.material = new Material(SlashMaterial);
				
			// The color is packed 0xRRGGBBAA as in objSetColor. It goes to _Color when the shader
			// has that property, otherwise to _TintColor, and 0 leaves the material's color.
			if(TrailObject.material != null && color != 0)
			{
				if(TrailObject.material.HasProperty("_Color"))
					TrailObject.material.SetColor("_Color", new Color((float)((color&0xff000000)/0x100/0x100/0x100) / 255, (float)((color&0xff0000)/0x100/0x100) / 255, (float)((color&0xff00)/0x100) / 255, (float)(color & 0xff) / 255));
				else
					TrailObject.material.SetColor("_TintColor", new Color((float)((color&0xff000000)/0x100/0x100/0x100) / 255, (float)((color&0xff0000)/0x100/0x100) / 255, (float)((color&0xff00)/0x100) / 255, (float)(color & 0xff) / 255));
			}
			
			TrailObject.time = FadeTime;
			TrailObject.autodestruct = AutoDestroy;



            newTrail.AddComponent<InterruptShell>();
			return newTrail;
		}
		
        public static GameObject objAddSwordSlash(NPCCharacter Charater, string TagName, float fStartWidth, float fEndWidth, float fFadeoutTime, bool bAutoDestroy, uint uColor, Material TargetMaterial, Vector3 Axis)
		{
            // Draws a sword trail from a named tag. A trail object is loaded as a child of the
            // tag, and an empty end object is placed fStartWidth along the chosen axis, so
            // LocusTrailSP runs between the tag and that end point. Returns null for a null
            // character, an empty tag name or a missing tag.
            if (Charater == null)
                return null;

            if (TagName == string.Empty)
                return null;

            Transform target = Charater.AvatarRoot.GetTransformofDummy(TagName);

            if (target == null)
                return null;

            // The six unit axes pick the tag's own axes, e.g. Vector3.left becomes -target.right;
            // any other vector is used as a world direction.
            Vector3 forward = Axis;
            if (forward == Vector3.forward)
            {
                forward = target.forward;
            }
            else if (forward == Vector3.back)
            {
                forward = -target.forward;
            }
            else if (forward == Vector3.right)
            {
                forward = target.right;
            }
            else if (forward == Vector3.left)
            {
                forward = -target.right;
            }
            else if (forward == Vector3.up)
            {
                forward = target.up;
            }
            else if (forward == Vector3.down)
            {
                forward = -target.up;
            }

            // The character is set to unit scale while the trail is parented and positioned, so
            // its own scale or sign flip does not distort the offsets; the scale is restored at
            // the end.
            Vector3 SaveScale = Charater.NPCObjectView.transform.localScale;
            Charater.NPCObjectView.transform.localScale = Vector3.one;
            GameObject TrailObject = GData.dataLoadManager.LoadObjectWithCopy(80007);
            TrailObject.transform.parent = target;
            TrailObject.transform.rotation = target.rotation;
            TrailObject.transform.position = target.position;

            GameObject BaseObject = new GameObject();
            BaseObject.name = target.name + "SlashUp";
            BaseObject.transform.parent = TrailObject.transform;
            BaseObject.transform.rotation = TrailObject.transform.rotation;
            // E.g. fStartWidth 0.5 with the tag's up axis puts the end object half a unit from the
            // tag along that axis; normalization keeps a long custom axis from stretching the
            // offset.
            BaseObject.transform.position = TrailObject.transform.position + forward.normalized * fStartWidth;

            LocusTrailSP NewWeaponTrail = TrailObject.GetComponent<LocusTrailSP>();
            NewWeaponTrail.SetStartGameObject(target.gameObject);
            NewWeaponTrail.SetEndGameObject(BaseObject);

            if (TargetMaterial != null)
                NewWeaponTrail.material = new Material(TargetMaterial);

            NewWeaponTrail.m_fStartWidth = fStartWidth;
            NewWeaponTrail.m_fEndWidth = fEndWidth;
            // m_Axis is Vector3.up whatever Axis was passed; Axis only places the end object.
            NewWeaponTrail.m_Axis = Vector3.up;
            NewWeaponTrail.m_fLiveTime = fFadeoutTime;

            if (uColor != 0)
            {
                // The color is packed 0xRRGGBBAA; 0 keeps the trail's existing m_Color.
                NewWeaponTrail.m_Color.r = (float)((uColor & 0xff000000) / 0x100 / 0x100 / 0x100) / 255.0f;
                NewWeaponTrail.m_Color.g = (float)((uColor & 0x00ff0000) / 0x100 / 0x100) / 255.0f;
                NewWeaponTrail.m_Color.b = (float)((uColor & 0x0000ff00) / 0x100) / 255.0f;
                NewWeaponTrail.m_Color.a = (float)(uColor & 0x000000ff) / 255.0f;
            }

            NewWeaponTrail.m_bAutoDestroy = bAutoDestroy;
            Charater.NPCObjectView.transform.localScale = SaveScale;

            TrailObject.AddComponent<InterruptShell>();
			return TrailObject;
		}

        // Without an axis the slash runs along the tag's forward, the axis most calls pass.
        public static GameObject objAddSwordSlash(NPCCharacter Charater, MODELTAGINDEX_NPC TagPoint, float fStartWidth, float fEndWidth, float fFadeoutTime, bool bAutoDestroy, uint uColor, Material TargetMaterial)
        {
            // Vector3.forward maps to the tag's own forward in the full overload.
            return objAddSwordSlash(Charater, TagPoint, fStartWidth, fEndWidth, fFadeoutTime, bAutoDestroy, uColor, TargetMaterial, Vector3.forward);
        }

        public static GameObject objAddSwordSlash(NPCCharacter Charater, MODELTAGINDEX_PC TagPoint, float fStartWidth, float fEndWidth, float fFadeoutTime, bool bAutoDestroy, uint uColor, Material TargetMaterial)
        {
            // Vector3.forward maps to the tag's own forward in the full PC overload.
            return objAddSwordSlash(Charater, TagPoint, fStartWidth, fEndWidth, fFadeoutTime, bAutoDestroy, uColor, TargetMaterial, Vector3.forward);
        }

        public static GameObject objAddSwordSlash(NPCCharacter Charater, MODELTAGINDEX_NPC TagPoint, float fStartWidth, float fEndWidth, float fFadeoutTime, bool bAutoDestroy, uint uColor, Material TargetMaterial, Vector3 Axis)
		{
            // NPC tag version, for monsters and pets. It searches the tag and all its descendants,
            // inactive ones included, for the first transform whose name contains "tagwp", and
            // puts the trail there. Returns null for other character types, a missing tag, or no
            // "tagwp" transform.
            if (Charater == null)
                return null;

            if (Charater.type != NPC_TYPE.MONSTER && Charater.type != NPC_TYPE.PET )
                return null;

            Transform target = Charater.AvatarRoot.GetTransformofDummy(GData.g_AvatorData.NPCTAGPOINT[(int)TagPoint]);

            if (target == null)
                return null;

            Vector3 SaveScale = Charater.NPCObjectView.transform.localScale;
            Charater.NPCObjectView.transform.localScale = Vector3.one;

            // GetComponentsInChildren includes the tag itself, so a tag whose own name contains
            // "tagwp" is used directly.
            Transform[] TagPoints = target.GetComponentsInChildren<Transform>(true);
            foreach (Transform tagWeapon in TagPoints)
            {
                if (tagWeapon.name.Contains("tagwp"))
                {
                    Vector3 forward = Axis;
                    if (forward == Vector3.forward)
                    {
                        forward = tagWeapon.forward;
                    }
                    else if (forward == Vector3.back)
                    {
                        forward = -tagWeapon.forward;
                    }
                    else if (forward == Vector3.right)
                    {
                        forward = tagWeapon.right;
                    }
                    else if (forward == Vector3.left)
                    {
                        forward = -tagWeapon.right;
                    }
                    else if (forward == Vector3.up)
                    {
                        forward = tagWeapon.up;
                    }
                    else if (forward == Vector3.down)
                    {
                        forward = -tagWeapon.up;
                    }

                    GameObject TrailObject = GData.dataLoadManager.LoadObjectWithCopy(80007);
                    TrailObject.transform.parent = tagWeapon;
                    TrailObject.transform.rotation = tagWeapon.rotation;
                    TrailObject.transform.position = tagWeapon.position;

                    GameObject BaseObject = new GameObject();
                    // The end object is named after the tag, not after the "tagwp" transform the
                    // trail hangs on.
                    BaseObject.name = target.name + "SlashUp";
                    BaseObject.transform.parent = TrailObject.transform;
                    BaseObject.transform.rotation = TrailObject.transform.rotation;
                    BaseObject.transform.position = TrailObject.transform.position + forward.normalized * fStartWidth;

                    LocusTrailSP NewWeaponTrail = TrailObject.GetComponent<LocusTrailSP>();
                    NewWeaponTrail.SetStartGameObject(tagWeapon.gameObject);
                    NewWeaponTrail.SetEndGameObject(BaseObject);

                    if (TargetMaterial != null)
                        NewWeaponTrail.material = new Material(TargetMaterial);

                    NewWeaponTrail.m_fStartWidth = fStartWidth;
                    NewWeaponTrail.m_fEndWidth = fEndWidth;
                    NewWeaponTrail.m_Axis = Vector3.up;
                    NewWeaponTrail.m_fLiveTime = fFadeoutTime;

                    if (uColor != 0)
                    {
                        NewWeaponTrail.m_Color.r = (float)((uColor & 0xff000000) / 0x100 / 0x100 / 0x100) / 255.0f;
                        NewWeaponTrail.m_Color.g = (float)((uColor & 0x00ff0000) / 0x100 / 0x100) / 255.0f;
                        NewWeaponTrail.m_Color.b = (float)((uColor & 0x0000ff00) / 0x100) / 255.0f;
                        NewWeaponTrail.m_Color.a = (float)(uColor & 0x000000ff) / 255.0f;
                    }

                    NewWeaponTrail.m_bAutoDestroy = bAutoDestroy;
                    Charater.NPCObjectView.transform.localScale = SaveScale;

                    TrailObject.AddComponent<InterruptShell>();
                    return TrailObject;
                }
            }
            
            // Restores the character's scale when no weapon transform was found.
            Charater.NPCObjectView.transform.localScale = SaveScale;
			return null;
		}

        public static GameObject objAddSwordSlash(NPCCharacter Charater, MODELTAGINDEX_PC TagPoint, float fStartWidth, float fEndWidth, float fFadeoutTime, bool bAutoDestroy, uint uColor, Material TargetMaterial, Vector3 Axis)
		{
            // PC tag version, for avatars only, with the same "tagwp" search as the NPC overload.
            if (Charater == null)
                return null;

            if (Charater.type != NPC_TYPE.AVATAR)
                return null;

            Transform target = Charater.AvatarRoot.GetTransformofDummy(GData.g_AvatorData.PCTAGPOINT[(int)TagPoint]);

            if (target == null)
                return null;

            Vector3 SaveScale = Charater.NPCObjectView.transform.localScale;
            Charater.NPCObjectView.transform.localScale = Vector3.one;

            Transform[] TagPoints = target.GetComponentsInChildren<Transform>(true);
            foreach (Transform tagWeapon in TagPoints)
            {
                if (tagWeapon.name.Contains("tagwp"))
                {
                    Vector3 forward = Axis;
                    if (forward == Vector3.forward)
                    {
                        forward = tagWeapon.forward;
                    }
                    else if (forward == Vector3.back)
                    {
                        forward = -tagWeapon.forward;
                    }
                    else if (forward == Vector3.right)
                    {
                        forward = tagWeapon.right;
                    }
                    else if (forward == Vector3.left)
                    {
                        forward = -tagWeapon.right;
                    }
                    else if (forward == Vector3.up)
                    {
                        forward = tagWeapon.up;
                    }
                    else if (forward == Vector3.down)
                    {
                        forward = -tagWeapon.up;
                    }

                    GameObject TrailObject = GData.dataLoadManager.LoadObjectWithCopy(80007);
                    TrailObject.transform.parent = tagWeapon;
                    TrailObject.transform.rotation = tagWeapon.rotation;
                    TrailObject.transform.position = tagWeapon.position;

                    GameObject BaseObject = new GameObject();
                    BaseObject.name = target.name + "SlashUp";
                    BaseObject.transform.parent = TrailObject.transform;
                    BaseObject.transform.rotation = TrailObject.transform.rotation;
                    // Unlike the NPC overload, forward is not normalized here. The tag's axes are
                    // unit length, but any other Axis scales the offset by its length; e.g. (0, 2,
                    // 0) puts the end object 2 × fStartWidth away.
                    BaseObject.transform.position = TrailObject.transform.position + forward * fStartWidth;

                    LocusTrailSP NewWeaponTrail = TrailObject.GetComponent<LocusTrailSP>();
                    NewWeaponTrail.SetStartGameObject(tagWeapon.gameObject);
                    NewWeaponTrail.SetEndGameObject(BaseObject);

                    if (TargetMaterial != null)
                        NewWeaponTrail.material = new Material(TargetMaterial);

                    NewWeaponTrail.m_fStartWidth = fStartWidth;
                    NewWeaponTrail.m_fEndWidth = fEndWidth;
                    NewWeaponTrail.m_Axis = Vector3.up;
                    NewWeaponTrail.m_fLiveTime = fFadeoutTime;

                    if (uColor != 0)
                    {
                        NewWeaponTrail.m_Color.r = (float)((uColor & 0xff000000) / 0x100 / 0x100 / 0x100) / 255.0f;
                        NewWeaponTrail.m_Color.g = (float)((uColor & 0x00ff0000) / 0x100 / 0x100) / 255.0f;
                        NewWeaponTrail.m_Color.b = (float)((uColor & 0x0000ff00) / 0x100) / 255.0f;
                        NewWeaponTrail.m_Color.a = (float)(uColor & 0x000000ff) / 255.0f;
                    }

                    NewWeaponTrail.m_bAutoDestroy = bAutoDestroy;
                    Charater.NPCObjectView.transform.localScale = SaveScale;

                    TrailObject.AddComponent<InterruptShell>();
                    return TrailObject;
                }
            }

            Charater.NPCObjectView.transform.localScale = SaveScale;
			return null;
		}

        public static void objSetShader(GameObject ObjSelf, string name)
        {
            // Adds an EffectAttributes when one is missing and hands the shader name to it.
            EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();
            if (ComBehaviour == null)
                ComBehaviour = ObjSelf.AddComponent<EffectAttributes>();

            ComBehaviour.SetShader(name);
        }

        public static void objResetMaterial(GameObject ObjSelf)
        {
            // Unlike objSetShader, this does nothing on an object without EffectAttributes instead
            // of adding one.
            if (ObjSelf == null)
                return;

            EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();
            if(ComBehaviour == null)
                return;

            ComBehaviour.ResetMaterial();
        }

        #region CPM Stufff

        /// <summary>
        /// Pulses the avatar's flash shader. After delay, each frame maps elapsed
        /// GData.gameMainTotalTime linearly onto theta between thetabegin and thetaend, and sets
        /// _Intensity to (cos θ / 2 + 0.5) × intensity. With θ from π to 3π over 0.2 s and
        /// intensity 3, the intensity rises from 0 to 3 at 0.1 s and falls back to 0.
        /// </summary>
        static IEnumerator FlashCos(MonoBehaviour shell, NPCCharacter Self, Color color, float intensity, float thetabegin, float thetaend, float time, float delay)
        {
            yield return new WaitForSeconds(delay);

            float begin = GData.gameMainTotalTime;

            while(true)
            {
                // While the avatar shows FY/DiffuseAlphaBlend the pulse stops at once and leaves
                // that shader in place.
                if(Self.AvatarRoot.ShaderName == "FY/DiffuseAlphaBlend")
                    yield break; // Tooltip view 때문.

                // E.g. thetabegin π, thetaend 3π, time 0.2 and 0.05 s elapsed give θ = π + 0.25 ×
                // 2π = 1.5π.
                float theta = thetabegin + (GData.gameMainTotalTime - begin) / time * (thetaend - thetabegin);

                if(theta >= thetaend) 
                    break;

                float c = (Mathf.Cos(theta) / 2.0f + 0.5f);

                // The shader and both parameters are set every frame, so a different shader set
                // elsewhere mid-pulse is replaced on the next frame.
                Self.AvatarRoot.SetShader("FY/Flash");
                Self.AvatarRoot.SetColor("_FlashColor", color);
                Self.AvatarRoot.SetFloat("_Intensity", c * intensity);
                
                yield return null;
            }

            if(Self.AvatarRoot.ShaderName == "FY/Flash")
            {
                // 이펙트 끝나고. Flash 쉐이더였다면 Normal로 돌려준다.
                Self.AvatarRoot.RemoveShader();
            }
            else if(Self.AvatarRoot.ShaderName.EndsWith("Flash"))
            {
                // A name ending in "Flash" loses that word, e.g. "FY/OutlineFlash" becomes
                // "FY/Outline"; any other shader is left as it is.
                Self.AvatarRoot.SetShader(Self.AvatarRoot.ShaderName.Replace("Flash", string.Empty));
            }
        }
        // A bare call flashes white at strength 3, once for 0.2 seconds: what most calls pass.
        public static void objFlashCos(MonoBehaviour shell, NPCCharacter Self)
        {
            objFlashCos(shell, Self, Color.white, 3.0f);
        }
        public static void objFlashCos(MonoBehaviour shell, NPCCharacter Self, Color color, float intensity, float thetabegin, float thetaend, float time, float delay)
        {
			// Runs the pulse on the character's FilController, so it belongs to the character
			// rather than to the calling shell; a character without one gets no flash. This
			// overload takes the theta bounds directly and does not check that the prefab is
			// active.
			FilController fitController = Self.prefabobject.GetComponent<FilController>();
			if(fitController)
			{
				fitController.StartCoroutine(FlashCos(shell, Self, color, intensity, thetabegin, thetaend, time, delay));
			}
        }
        /// <summary>
        /// CIRCLE은 반드시 추가로 줘야한다. FlashCos와 다른점.
        /// 1) count라는 정수를 넣어준다.
        /// 2) thetabegin - (2 * count + 1) * PI
        /// </summary>
        /// <param name="Self"></param>
        /// <param name="color"></param>
        /// <param name="intensity"></param>
        /// <param name="count"></param>
        /// <param name="time"></param>
        public static void objFlashCos(MonoBehaviour shell, NPCCharacter Self, Color color, float intensity, int count = 1, float time = 0.2f, float delay = 0.0f)
        {
			// The prefab must be active because coroutines cannot start on an inactive GameObject.
			// θ runs from π to (2 × count + 1)π, which is count full cosine periods, each a rise
			// from 0 to the peak and back. E.g. count 2 with time 0.2 gives two pulses of 0.1 s
			// each.
			FilController fitController = Self.prefabobject.GetComponent<FilController>();
			if(fitController && Self.prefabobject.activeInHierarchy)
			{
				fitController.StartCoroutine(FlashCos(shell, Self, color, intensity, Mathf.PI, (2 * count + 1) * Mathf.PI, time, delay));
			}
        }

        public static void objEarthQuake(float time, Vector2 amplitude, Vector2 frequency)
        {
            // Does nothing outside a field task or when the field has no camera.
            FieldTask currentTask = (FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);
            if (currentTask != null && currentTask.FieldCamera != null)
            {
                currentTask.FieldCamera.SetEarthQuake(time, amplitude, frequency);
            }
        }

        /// <summary>
        /// MOTION_BLUR팩에 있음. 아직 테스트는 못해봄.
        /// 일단 FieldTask.FieldCamera가 Null이 아닐때. Canvas에 쓰여진다고 가정.
        /// </summary>
        /// <param name="time"></param>
        /// <param name="BlurAmount"></param>
        public static void objMotionBlur(float time, float BlurAmount)
        {
            // The blur coroutine runs on the field camera, so it ends with that camera; outside a
            // field task nothing happens.
            FieldTask currentTask = (FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);
            if(currentTask != null && currentTask.FieldCamera != null)
            {
                currentTask.FieldCamera.StartCoroutine(currentTask.FieldCamera.MotionBlurCo(time, BlurAmount));
            }
        }

        #endregion

		// ObjTarget 이 null이면 TargetWorldPosition으로 대체
		public static bool objSetForwardTo( GameObject ObjSelf, GameObject ObjTarget, Vector3 TargetWorldPosition )
		{
			// Turns ObjSelf's forward (+z) toward ObjTarget, or toward TargetWorldPosition when
			// ObjTarget is null.
			if(ObjSelf == null)
				return false;

			Vector3 Target;
				
			if(ObjTarget == null)
				Target = TargetWorldPosition;
			else
				Target = ObjTarget.transform.position;
				
			ObjSelf.transform.LookAt(Target);
			return false;
		}
		
		public static bool objSetRightTo(GameObject ObjSelf, GameObject ObjTarget, Vector3 TargetWorldPosition)
		{
			// The direction runs from the target to ObjSelf, so the right axis turns to point away
			// from the target. E.g. ObjSelf at the origin and the target at (1, 0, 0) give (-1, 0,
			// 0), leaving the left side facing the target.
			if(ObjSelf == null)
				return false;

			Vector3 Target;
				
			if(ObjTarget == null)
				Target = ObjSelf.transform.position - TargetWorldPosition;
			else
				Target = ObjSelf.transform.position - ObjTarget.transform.position;
			
			// FromToRotation builds a rotation from the current right axis to the target direction
			// and composes it with the existing rotation.
			ObjSelf.transform.rotation = Quaternion.FromToRotation(ObjSelf.transform.right, Target) * ObjSelf.transform.rotation; 
			return false;
		}
		
		public static bool objSetUpTo(GameObject ObjSelf, GameObject ObjTarget, Vector3 TargetWorldPosition)
		{
			// Works like objSetRightTo, but for the up axis: up ends pointing away from the target
			// position.
			if(ObjSelf == null)
				return false;

			Vector3 Target;
				
			if(ObjTarget == null)
				Target = ObjSelf.transform.position - TargetWorldPosition;
			else
				Target = ObjSelf.transform.position - ObjTarget.transform.position;
			
			ObjSelf.transform.rotation = Quaternion.FromToRotation(ObjSelf.transform.up, Target) * ObjSelf.transform.rotation; 
			return false;
		}


        public static bool objGetTagPosition(ref Vector3 TagPosition, NPCCharacter TargetCharacter, MODELTAGINDEX_PC Tag)
        {
            // TagPosition is written only on success, so on false it keeps whatever the caller
            // passed in.
            if (TargetCharacter == null)
                return false;

            if (TargetCharacter.AvatarRoot == null)
                return false;

            Transform target = TargetCharacter.AvatarRoot.GetTransformofDummy(GData.g_AvatorData.PCTAGPOINT[(int)Tag]);
            if (target != null)
            {
                TagPosition = target.position;
            }
            else
            {
                return false;
            }
            return true;
        }

        public static bool objGetTagPosition(ref Vector3 TagPosition, NPCCharacter TargetCharacter, MODELTAGINDEX_NPC Tag)
        {
            // NPC tag table version; TagPosition is likewise written only on success.
            if (TargetCharacter == null)
                return false;

            if (TargetCharacter.AvatarRoot == null)
                return false;

            Transform target = TargetCharacter.AvatarRoot.GetTransformofDummy(GData.g_AvatorData.NPCTAGPOINT[(int)Tag]);
            
            if (target != null)
            {
                TagPosition = target.position;
            }
            else
            {
                return false;
            }
            return true;
        }

        public static bool objGetBonePosition(ref Vector3 TagPosition, NPCCharacter TargetCharacter, BIPSNAMEINDEX_PC Tag)
        {
            // PC bone table version, limited to AVATAR characters; TagPosition is written only on
            // success.
            if (TargetCharacter == null)
                return false;

            if (TargetCharacter.AvatarRoot == null)
                return false;

            if (TargetCharacter.type != NPC_TYPE.AVATAR)
                return false;

            Transform target = TargetCharacter.AvatarRoot.GetTransformofDummy(GData.g_AvatorData.PCBIPSNAME[(int)Tag]);

            if (target != null)
            {
                TagPosition = target.position;
            }
            else
            {
                return false;
            }
            return true;
        }

        public static bool objGetBonePosition(ref Vector3 TagPosition, NPCCharacter TargetCharacter, BIPSNAMEINDEX_PCEX Tag)
        {
            // Extended PC bone table version, limited to AVATAR characters; TagPosition is written
            // only on success.
            if (TargetCharacter == null)
                return false;

            if (TargetCharacter.AvatarRoot == null)
                return false;

            if (TargetCharacter.type != NPC_TYPE.AVATAR)
                return false;

            Transform target = TargetCharacter.AvatarRoot.GetTransformofDummy(GData.g_AvatorData.PCBIPSNAMEEX[(int)Tag]);

            if (target != null)
            {
                TagPosition = target.position;
            }
            else
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 원하는 클립을 저장 시킨후 컴포넌트에서 재생할수 있도록 애니메이션 클립을 추가시킵니다.
        /// </summary>
        /// <param name="Self">재생시킬 객체</param>
        /// <param name="ClipName">원본 애니메이션 클립 이름</param>
        /// <param name="AnimationNewClipName">컴포넌트에 저장시킬 클립 이름</param>
        /// <param name="fStart">클립의 시작 시간 (초)</param>
        /// <param name="fEnd">클립의 끝 시간 (초)</param>
        /// <param name="bSetLoop">루프할것인당 여부</param>
        /// <returns>저장된 클립의 AnimationClip </returns>
        public static AnimationClip objAddClipAnim(NPCCharacter Self, string ClipName, string AnimationNewClipName, float fStart, float fEnd, bool bSetLoop = false)
        {
            // Adds a section of a character clip under a new name, with fStart and fEnd in seconds
            // of playback at the state's current speed. Without job or avatar data the name is
            // used as given, without going through SpecialAnimationAnalysis as the other character
            // overloads do.
            if (Self == null)
                return null;

            GameObject ObjSelf = Self.NPCObjectView.gameObject;
            if (ObjSelf == null)
                return null;

            if (ClipName == string.Empty)
                return null;

            string LocalClipName;

            if (Self.JobData != null && Self.AvatarRoot != null)
            {
                LocalClipName = GData.dataLoadManager.SpecialAnimationAnalysis((Self.AvatarRoot.m_OutLookEquipmentItem[(int)EQUIPMENT_PART_INDEX._WEAPON_SLOT] != null ? Self.AvatarRoot.m_OutLookEquipmentItem[(int)EQUIPMENT_PART_INDEX._WEAPON_SLOT] : Self.AvatarRoot.m_OutLookEquipmentItem[(int)EQUIPMENT_PART_INDEX._SHIELD_SLOT]),
                    (byte)Self.JobData.id, ClipName, Self.type);
            }
            else
            {
                LocalClipName = ClipName;
            }

            
            if (ObjSelf.animation[LocalClipName] == null)
                return null;

            // fEnd may reach the clip's length times its speed. Dividing by speed gives clip time,
            // and frames are frameRate × time, truncated. E.g. length 2 s, speed 2, frameRate 30,
            // fStart 0.5 and fEnd 1.0 give clip times 0.25 and 0.5 and frames 7 and 15.
            if (fStart >= 0.0f && fEnd <= ObjSelf.animation[LocalClipName].length * ObjSelf.animation[LocalClipName].speed)
            {
                float LocalStart = fStart / ObjSelf.animation[LocalClipName].speed;
                float LocalEnd = fEnd / ObjSelf.animation[LocalClipName].speed;

                int nStart = 0;
                int nEnd = 0;

                nStart = (int)(ObjSelf.animation[LocalClipName].clip.frameRate * LocalStart);
                nEnd = (int)(ObjSelf.animation[LocalClipName].clip.frameRate * LocalEnd);
                ObjSelf.animation.AddClip(ObjSelf.animation[LocalClipName].clip, AnimationNewClipName, nStart, nEnd, bSetLoop);
                return ObjSelf.animation[AnimationNewClipName].clip;
            }
            return null;
        }


        /// <summary>
        /// 원하는 클립을 저장 시킨후 컴포넌트에서 재생할수 있도록 애니메이션 클립을 추가시킵니다.
        /// </summary>
        /// <param name="Self">재생시킬 객체</param>
        /// <param name="ClipName">원본 애니메이션 클립 이름</param>
        /// <param name="AnimationNewClipName">컴포넌트에 저장시킬 클립 이름</param>
        /// <param name="uStart">클립의 시작 프레임</param>
        /// <param name="uEnd">클립의 끝 프레임</param>
        /// <param name="bSetLoop">루프할것인당 여부</param>
        /// <returns>저장된 클립의 AnimationClip </returns>
        public static AnimationClip objAddClipAnim(NPCCharacter Self, string ClipName, string AnimationNewClipName, uint uStart, uint uEnd, bool bSetLoop = false)
        {
            // Adds a section of a character clip under a new name, with uStart and uEnd given as
            // frames scaled by the state's speed.
            if (Self == null)
                return null;

            GameObject ObjSelf = Self.NPCObjectView.gameObject;
            if (ObjSelf == null)
                return null;

            if (ClipName == string.Empty)
                return null;
            string LocalClipName;

            if (Self.JobData != null && Self.AvatarRoot != null)
            {
                LocalClipName = GData.dataLoadManager.SpecialAnimationAnalysis((Self.AvatarRoot.m_OutLookEquipmentItem[(int)EQUIPMENT_PART_INDEX._WEAPON_SLOT] != null ? Self.AvatarRoot.m_OutLookEquipmentItem[(int)EQUIPMENT_PART_INDEX._WEAPON_SLOT] : Self.AvatarRoot.m_OutLookEquipmentItem[(int)EQUIPMENT_PART_INDEX._SHIELD_SLOT]),
                    (byte)Self.JobData.id, ClipName, Self.type);
            }
            else
            {
                LocalClipName = GData.dataLoadManager.SpecialAnimationAnalysis(null, 0, ClipName, Self.type);
            }


            if (ObjSelf.animation[LocalClipName] == null)
                return null;

            // The bound is the frame count times speed, truncated, and the frames are multiplied
            // by (length × speed) / length, which is the speed. E.g. length 2 s, frameRate 30 and
            // speed 0.5 give a bound of 30, and uStart 10, uEnd 30 become frames 5 and 15.
            if (uStart >= 0 && uEnd <= (uint)(ObjSelf.animation[LocalClipName].length * ObjSelf.animation[LocalClipName].clip.frameRate * ObjSelf.animation[LocalClipName].speed))
            {
                int nStart = 0;
                int nEnd = 0;

                float fInSpeed = (ObjSelf.animation[LocalClipName].length * ObjSelf.animation[LocalClipName].speed);
                float fClipSpeed = ObjSelf.animation[LocalClipName].length;

                nStart = (int)(1.0f* uStart * (fInSpeed/ fClipSpeed));
                nEnd = (int)(1.0f*uEnd * (fInSpeed / fClipSpeed));

                ObjSelf.animation.AddClip(ObjSelf.animation[LocalClipName].clip, AnimationNewClipName, nStart, nEnd, bSetLoop);
                return ObjSelf.animation[AnimationNewClipName].clip;
            }

            return null;
        }


        /// <summary>
        /// 새로운 클립 애니메이션을 복제합니다
        /// </summary>
        /// <param name="ObjSelf">재생시킬 객체</param>
        /// <param name="animationClip">원본 클립</param>
        /// <param name="AnimationNewClipName">저장시킬 이름</param>
        /// <param name="fStart">추가될 클립의 시작시간 (초)</param>
        /// <param name="fEnd">추가될 클립의 끝시간 (초)</param>
        /// <param name="bSetLoop">루프여부</param>
        /// <returns></returns>
        public static AnimationClip objAddClipAnim(GameObject ObjSelf, AnimationClip animationClip, string AnimationNewClipName, float fStart, float fEnd, bool bSetLoop)
        {
            // Adds a section of the given clip under a new name on ObjSelf's Animation. fStart and
            // fEnd are in seconds and become frames through frameRate, truncated; e.g. frameRate
            // 30, fStart 0.1 and fEnd 0.5 give frames 3 and 15.
            if (ObjSelf == null)
                return null;

            if (animationClip == null)
                return null;

            if (AnimationNewClipName == string.Empty)
                return null;

            if (fStart >= 0 && fEnd <= (uint)(animationClip.length * animationClip.frameRate))
            {
                int nStart = 0;
                int nEnd = 0;

                nStart = (int)(animationClip.frameRate * fStart);
                nEnd = (int)(animationClip.frameRate * fEnd);

                ObjSelf.animation.AddClip(animationClip, AnimationNewClipName, nStart, nEnd, bSetLoop);
                return ObjSelf.animation[AnimationNewClipName].clip;
            }

            return null;
        }

        /// <summary>
        ///  새로운 클립 애니메이션을 복제합니다
        /// </summary>
        /// <param name="ObjSelf">재생시킬 객체</param>
        /// <param name="animationClip">원본 클립</param>
        /// <param name="AnimationNewClipName">저장시킬 이름</param>
        /// <param name="uStart">추가될 클립의 시작 프레임</param>
        /// <param name="uEnd">추가될 클립의 끝 프레임</param>
        /// <param name="bSetLoop">루프에부</param>
        /// <returns></returns>
        public static AnimationClip objAddClipAnim(GameObject ObjSelf, AnimationClip animationClip, string AnimationNewClipName, uint uStart, uint uEnd, bool bSetLoop)
        {
            // Frame version: uStart and uEnd pass through unchanged, with uEnd limited to length ×
            // frameRate.
            if (ObjSelf == null)
                return null;

            if (animationClip == null)
                return null;

            if (AnimationNewClipName == string.Empty)
                return null;

            if (uStart >= 0 && uEnd <= animationClip.length * animationClip.frameRate)
            {
                ObjSelf.animation.AddClip(animationClip, AnimationNewClipName, (int)uStart, (int)uEnd, bSetLoop);
                return ObjSelf.animation[AnimationNewClipName].clip;
            }

            return null;
        }

        /// <summary>
        /// 컴포넌트에 지정한 클립 애니메이션을 재생시킬 수 있도록 추가 
        /// </summary>
        /// <param name="Self">추가시킬 객체</param>
        /// <param name="ClipName">추가시킬 클립 이름</param>
        /// <returns>추가된 클립 애니메이션</returns>
        public static AnimationClip objAddClipAnim(NPCCharacter Self, string ClipName)
        {
            // Returns the clip already on the character's Animation under the resolved name, or
            // loads it and adds it. Pets and monsters load by current prefab id; other types load
            // by suit animation type and sex. A loaded clip is added under its own asset name, not
            // the resolved name, so objSetAnimation also adds it under the resolved name.
            if (Self == null)
                return null;

            GameObject ObjSelf = Self.NPCObjectView.gameObject;
            if (ObjSelf == null)
                return null;

            if (ObjSelf.animation == null)
                return null;

            if (ClipName == string.Empty)
                return null;

            string LocalClipName;

            if (Self.JobData != null && Self.AvatarRoot != null)
            {
                LocalClipName = GData.dataLoadManager.SpecialAnimationAnalysis((Self.AvatarRoot.m_OutLookEquipmentItem[(int)EQUIPMENT_PART_INDEX._WEAPON_SLOT] != null ? Self.AvatarRoot.m_OutLookEquipmentItem[(int)EQUIPMENT_PART_INDEX._WEAPON_SLOT] : Self.AvatarRoot.m_OutLookEquipmentItem[(int)EQUIPMENT_PART_INDEX._SHIELD_SLOT]),
                    (byte)Self.JobData.id, ClipName, Self.type);
            }
            else
            {
                LocalClipName = GData.dataLoadManager.SpecialAnimationAnalysis(null, 0, ClipName, Self.type);
            }

            if (ObjSelf.animation[LocalClipName] != null)
            {
			    return ObjSelf.animation[LocalClipName].clip;
            }

            AnimationClip AnimaMotion;
            if (Self.type == NPC_TYPE.PET || Self.type == NPC_TYPE.MONSTER)
            {
                AnimaMotion = GData.dataLoadManager.LoadAnimationClipData(Self.GetCurrentPrefebID(), LocalClipName);
            }
            else
            {
                AnimaMotion = GData.dataLoadManager.LoadAnimationClipData(Self.AvatarRoot.SuitAnimationType, Self.m_cSex, LocalClipName);
            }

            if (AnimaMotion != null)
            {
                ObjSelf.animation.AddClip(AnimaMotion, AnimaMotion.name);
            }
            return AnimaMotion;
        }
		
        /// <summary>
        /// 애니메이션의 실행시간을 반환
        /// </summary>
        /// <param name="ObjSelf"></param>
        /// <returns></returns>
		public static float objGetAnimaTime(GameObject ObjSelf)
		{
			// Reports the current animation's duration in seconds. Non-billboard objects give clip
			// length over m_fAnimaSpeed, e.g. 1.5 s at speed 3 gives 0.5 s. An EffectBillBoard,
			// when present, reports its totalFrameTime instead, and an object with neither
			// component gives 0.
			if(ObjSelf == null)
				return 0.0f;
			
			EffectBillBoard ComBehaviourSelf = ObjSelf.GetComponent<EffectBillBoard>();
            EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();

            if (ComBehaviourSelf == null && ComBehaviour != null)
				return ObjSelf.animation[ComBehaviour.m_PlayingClipName].length / ComBehaviour.m_fAnimaSpeed;

			if(ComBehaviourSelf != null)
				return ComBehaviourSelf.totalFrameTime ;

			return 0.0f;
		}

        /// <summary>
        /// 현재 객체의 Angle을 Quaternion으로 변환후 전경을 바라보도록 반환 
        /// </summary>
        /// <param name="ObjSelf"></param>
        /// <returns></returns>
		public static float objGetAngleEx(GameObject ObjSelf)
		{
			// Only the sign of the x scale is read: negative gives 90, positive gives 270, and
			// exactly 0 gives 0.
			if(ObjSelf.transform.localScale.x < 0.0f) return 90.0f;
			if(ObjSelf.transform.localScale.x > 0.0f) return 270.0f;
			return 0.0f;
		}

        /// <summary>
        /// 현재 객체의 Angle을 Quaternion으로 변환후 반환 
        /// </summary>
        /// <param name="ObjSelf"></param>
        /// <returns></returns>
		public static float objGetAngle(GameObject ObjSelf)
		{
			// Returns the x component of the quaternion that turns world right onto ObjSelf's
			// right; an unrotated object gives 0.
			return Quaternion.FromToRotation(Vector3.right, ObjSelf.transform.rotation * Vector3.right).x;
		}


        /// <summary>
        /// 대상 객체의 위치에서 사운드를 플레이한다. ( 반환 Index값은 별도 체크를 해줘야함 체크할곳이 없으면 무시)
        /// </summary>
        /// <param name="ObjSelf">재생시킬 대사이</param>
        /// <param name="SEName">사운드 이름</param>
        /// <param name="Volume">볼륨 레벨</param>
        /// <param name="IsLoop">루프 여부</param>
		public static uint objPlaySoundEffect(GameObject ObjSelf, string SEName, float Volume = 1.0f, bool IsLoop = false)
		{
			// Plays at ObjSelf's current position as an EFFECT sound and returns whatever
			// PlaySEWithType gives back.
			return GData.SoundManager.PlaySEWithType(SEName, ObjSelf.transform.position, Volume, SEPlayer.SETYPE.EFFECT, IsLoop);
		}

        /// <summary>
        /// 원의 중점을 기준으로 왼쪽 방향을 기준으로 주어진 각도에서의 벡터 위치
        /// </summary>
        /// <param name="CenterObject">원의 중점</param>
        /// <param name="Radius">원의 반지름</param>
        /// <param name="fAngle">원의 각도</param>
        /// <returns>변환된 벡터 값</returns>
        public static Vector3 objGetQuaternionVector3(GameObject CenterObject, float Radius, float fAngle)
        {
            // Gives a point on a horizontal circle around CenterObject. The angle is in degrees,
            // with 0 along +x and 90 along +z; e.g. radius 2 at 90 gives center + (0, 0, 2) up to
            // rounding. A null center gives the origin.
            if (CenterObject == null)
                return  new Vector3(0.0f,0.0f,0.0f);

            Vector3 LocalPosition = Vector3.zero;
            LocalPosition.x = Radius * Mathf.Cos(fAngle / 180.0f * Mathf.PI);
            LocalPosition.z = Radius * Mathf.Sin(fAngle / 180.0f * Mathf.PI);

            return CenterObject.transform.position + LocalPosition;
        }

        /// <summary>
        /// 대상만 분리 시키고 하위의 객체들은 분리되지 않는다
        /// </summary>
        /// <param name="ObjSelf">분리시킬 객체</param>
        public static void objDetach(GameObject ObjSelf)
        {
            if (ObjSelf == null)
                return;

            // Setting parent to null keeps the world position, and the object's own children stay
            // under it; the hide flag keeps the object out of the Hierarchy window.
            ObjSelf.transform.parent = null;
            ObjSelf.transform.hideFlags = HideFlags.HideInHierarchy;
        }

        public static void objPurifyRotation(NPCCharacter npc, float angle)
        {
            // Keeps only the yaw: e.g. angle 45 gives euler (0, 45, 0) whatever the pitch and roll
            // were, and a negative x scale such as (-1, 1, 1) becomes (1, 1, 1).
            npc.prefabobject.transform.eulerAngles = new Vector3(0f, angle, 0f);
            if(npc.prefabobject.transform.localScale.x < 0)
            {
                Vector3 scale = npc.prefabobject.transform.localScale;
                scale.x = -scale.x;
                npc.prefabobject.transform.localScale = scale;
            }
        }

		/// <summary>
		/// 등록된 클립 애니메이션을 삭제한다.
		/// </summary>
		/// <param name="ObjSelf">삭제시킬 클립이 등록된 객체</param>
        /// <param name="ClipName">삭제시킬 클립 이름</param>
        public static void objRemoveClip(GameObject ObjSelf, string ClipName)
		{
			// A missing Animation or clip makes this a no-op.
			if(ObjSelf.animation == null)
				return;
			
			if(ObjSelf.animation[ClipName] == null)
				return;
			
			ObjSelf.animation.RemoveClip(ClipName);
		}
		
		
		/// <summary>
		/// 타겟의 방향을 원래대로 돌림
		/// </summary>
		/// <param name="npc">원상 복구 시킬 타겟 </param>
		public static void objResetRotation(NPCCharacter npc)
		{
            // Reapplies the character's own Rotation value through SetDirection.
            npc.SetDirection(npc.Rotation);
		}

        /// <summary>
        /// 실행 시킨 Clip 애니메이션을 모두 중지 시킨다
        /// SP_BEHAVIOUR_SPEED만 적용된 오브젝트만 제어
        /// Script에 지정한 tick로 되돌린다.
        /// </summary>
        /// <param name="ObjSelf">되돌릴 객체</param>
		public static void objResetAnimationSpeed(GameObject ObjSelf)
		{
			// Restores speed 1 on the recorded clip, or keeps it paused at 0 when frozen;
			// m_fAnimaSpeed becomes 1 in both cases, and a billboard gets ResetSpeed without
			// arguments.
			EffectBillBoard ComBehaviourSelf = ObjSelf.GetComponent<EffectBillBoard>();
            EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();
            if (ComBehaviour == null)
                ComBehaviour = ObjSelf.AddComponent<EffectAttributes>();

            if (ObjSelf.animation != null)
            {
                if (!ComBehaviour.GetAttributeType(Oblefen.Defines.EFFECTATTRIBUTES.SP_ATTRIB_FREEZE))
                {
                    ObjSelf.animation[ComBehaviour.m_PlayingClipName].speed = 1;
                }
                else
                {
                    ObjSelf.animation[ComBehaviour.m_PlayingClipName].speed = 0.0f;
                }

                ComBehaviour.m_fAnimaSpeed = 1.0f;
            }

            if (ComBehaviourSelf != null)
            {
                ComBehaviourSelf.ResetSpeed();
                return;
            }
		}

        /// <summary>
        /// 객체의 행동 플래그를 변경시킨다
        /// MovementController에서 발생하는 SP_BEHAVIOUR_ 연산자
        /// Script객체에서 실행되면 프레임 초기화로 원하는 기능을 작동시킬수 없다(Script에서 플래그 조작시 주의)
        /// </summary>
        /// <param name="ObjSelf">대상객체</param>
        /// <param name="addFlag">플래그</param>
        /// <param name="delFlag">플래그</param>
        public static void objModifyAttrib(GameObject ObjSelf, uint addFlag, uint delFlag)
        {
            // addFlag bits are passed as flags to add and delFlag bits as flags to remove;
            // objSetWeaponDisplay uses this to switch SP_ATTRIB_AUTORENDER on and off.
            EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();
            if (ComBehaviour == null)
                ComBehaviour = ObjSelf.AddComponent<EffectAttributes>();

            ComBehaviour.AttributeModify(addFlag, delFlag);
        }

        /// <summary>
        /// 등록된 객체의 자식에 행돌 플래그를 변경한다
        /// MovementController에서 발생하는 SP_CHILD_ 연산자
        /// Script객체에서 실행되면 프레임 초기화로 원하는 기능을 작동시킬수 없다(Script에서 플래그 조작시 주의)
        /// </summary>
        /// <param name="ObjSelf">대상객체</param>
        /// <param name="addFlag">플래그</param>
        /// <param name="delFlag">플래그</param>
		public static void objModifyChild(GameObject ObjSelf, uint addFlag, uint  delFlag)
		{
			// Acts only on an object linked as a logical child through objAddChild; without
			// EffectAttributes or a parent it does nothing and adds no component.
			EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();
            if (ComBehaviour == null)
                return;

			if(ComBehaviour.m_ParentTransform == null)
				return;
			
            ComBehaviour.ChildModify(addFlag, delFlag);
		}

        /// <summary>
        /// 첫점에서 두점까지 원하는 방향으로 이동 시키고 이동시간이 지나면 행동이 초기화되도록 지정
        /// Script객체에서 실행되면 프레임 초기화로 원하는 기능을 작동시킬수 없다(Script에서 플래그 조작시 주의)
        /// Script에서 재실행시  이펙트 위치가 OFFSET만큼 강제이동
        /// </summary>
        /// <param name="Attacker">공격객체</param>
        /// <param name="Defenderer">방어객체</param>
        /// <param name="ObjSelf">대상객체</param>
        /// <param name="ObjTarget">이동시킬대상의 객체</param>
        /// <param name="TagPoint">대상의 태그 포인트</param>
        /// <param name="Speed">이동속도</param>
        /// <param name="CollideRange">도착 범위</param>
        /// <param name="bFaceTo">응시 여부</param>
        /// <param name="bDestroySelf">목표까지 도달시 파괴될것인가 여부</param>
        /// <param name="PositionOffset">도착할 타겟 객체의 gameobject position 기준 offset값 (위치는 실제 존재하는 태그 포인트를 기준으로하고 방법은 아래와 같다.)
        /// 돌아보는 방향 기준  0.0f, 0.0f, 1.0f :정면, 1.0f, 0.0f, 0.0f :오른쪽, -1.0f, 0.0f, 0.0f :왼쪽</param>
        public static void objSetTraceTo(NPCCharacter Attacker,NPCCharacter Defenderer, GameObject ObjSelf, GameObject ObjTarget, MODELTAGINDEX_NPC TagPoint, float Speed, float CollideRange, bool bFaceTo, bool bDestroySelf, Vector3 PositionOffset)
        {
            // Sets ObjSelf to move toward a target with OBJECT and MOVE behaviour. It watches a
            // defender tag when one is found, else ObjTarget, else the defender's view. The goal
            // and the arrival range depend on whether ObjTarget is given.
            if (ObjSelf == null)
                return;

            EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();
            if (ComBehaviour == null)
                ComBehaviour = ObjSelf.AddComponent<EffectAttributes>();

            ComBehaviour.m_ActionDatas.m_Attacker = Attacker;
            ComBehaviour.m_ActionDatas.m_Defender = Defenderer;
            ComBehaviour.BehaviourModify((uint)Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_OBJECT | (uint)Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_MOVE, 0);

            Transform target = null;
            // Only tag indices below 6 are looked up on the defender's avatar; higher ones fall
            // through to ObjTarget or the defender's view.
            if ((int)TagPoint < 6)
                target = Defenderer.AvatarRoot.GetTransformofDummy(GData.g_AvatorData.NPCTAGPOINT[(int)TagPoint]);

            if (target == null)
                ComBehaviour.m_ActionDatas.m_WatchAt = ObjTarget != null ? ObjTarget.transform : Defenderer.View.gameObject.transform;
            else
                ComBehaviour.m_ActionDatas.m_WatchAt = target;

            if (bFaceTo)
                ComBehaviour.BehaviourModify(((uint)Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_FACETO), 0);

            if (bDestroySelf)
                ComBehaviour.BehaviourModify(((uint)Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_DESTROYSELF), 0);


            if (ObjTarget == null)
            {
                // Without ObjTarget the defender's view is the goal, and the arrival range is its
                // shadow size, or 0.5 without MonsterData, as in objGetShadowSize.
                ComBehaviour.m_ActionDatas.m_Target = Defenderer.View.gameObject;
                ComBehaviour.m_ActionDatas.m_fCollideRange = Defenderer.MonsterData == null ? 0.5f : Defenderer.MonsterData.fShadow;
            }
            else
            {
                ComBehaviour.m_ActionDatas.m_Target = ObjTarget;
                // Given ranges of 0.1 or less become 0.2: 0.05 gives 0.2, while 0.15 stays.
                ComBehaviour.m_ActionDatas.m_fCollideRange = CollideRange <= 0.1f ? 0.2f : CollideRange;
            }
            // The start point is where ObjSelf stands now, and Speed and PositionOffset go
            // unchanged into the action data.
            ComBehaviour.m_ActionDatas.m_MoveStart = ObjSelf.transform.position;
            ComBehaviour.m_ActionDatas.m_fMoveSpeed = Speed;
            ComBehaviour.m_ActionDatas.m_PositionOffset = PositionOffset;
        }

        /// <summary>
        /// 첫점에서 두점까지 원하는 방향으로 이동 시키고 이동시간이 지나면 행동이 초기화되도록 지정
        /// Script객체에서 실행되면 프레임 초기화로 원하는 기능을 작동시킬수 없다(Script에서 플래그 조작시 주의)
        /// </summary>
        /// <param name="Attacker">공격객체</param>
        /// <param name="Defenderer">방어객체</param>
        /// <param name="ObjSelf">대상객체</param>
        /// <param name="ObjTarget">이동시킬대상의 객체</param>
        /// <param name="TagPoint">대상의 태그 포인트</param>
        /// <param name="Speed">이동속도</param>
        /// <param name="CollideRange">도착 범위</param>
        /// <param name="bFaceTo">응시 여부</param>
        /// <param name="bDestroySelf">목표까지 도달시 파괴될것인가 여부</param>
        // Left out, the range is 0.2, the one most calls pass, and the flags are face-to and kept on
        // arrival: SkillScript.Skill1005MagicHit tells that both differ from the (false, true) it passes.
        public static void objSetTraceTo(NPCCharacter Attacker, NPCCharacter Defenderer, GameObject ObjSelf, GameObject ObjTarget, MODELTAGINDEX_NPC TagPoint, float Speed, float CollideRange = 0.2f, bool bFaceTo = true, bool bDestroySelf = false)
        {
            // The short form uses no position offset.
            objSetTraceTo(Attacker, Defenderer, ObjSelf, ObjTarget, TagPoint, Speed, CollideRange, bFaceTo, bDestroySelf, Vector3.zero);
        }

        /// <summary>
        /// 현재 진행되는 행동 시간 초기화
        /// </summary>
        /// <param name="ObjSelf"></param>
        public static void objAttributesTimeReset(GameObject ObjSelf)
        {
            if (ObjSelf == null)
                return;

            EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();
            if (ComBehaviour == null)
                ComBehaviour = ObjSelf.AddComponent<EffectAttributes>();

            // Restarts the behaviour timer kept by EffectAttributes, adding the component first
            // when it is missing.
            ComBehaviour.ResteTime();
        }

        /// <summary>
        /// 원하는 지점까지 이동 시킨다 z는 접했다고 판단되는 범위(BeginSpeed가 초당 속도이고, time초에 출발점에서 목표점에 도착시킨다)
        /// Script객체에서 실행되면 프레임 초기화로 원하는 기능을 작동시킬수 없다(Script에서 플래그 조작시 주의)
        /// 타겟 좌표고정
        /// </summary>
        /// <param name="Attacker">공격객체</param>
        /// <param name="Defenderer">방어객체</param>
        /// <param name="ObjSelf">대상객체</param>
        /// <param name="TargetPosition">목표 지점</param>
        /// <param name="Speed">이동속도</param>
        /// <param name="CollideRange">도착판단 범위</param>
        /// <param name="bFaceTo">응시여부</param>
        public static void objSetMoveTo(NPCCharacter Attacker, NPCCharacter Defenderer, GameObject ObjSelf, Vector3 TargetPosition, float Speed, float CollideRange = 0.1f, bool bFaceTo = false)
        {
            // Moves toward a fixed position with MOVE and ACCELERATION behaviour and zero
            // acceleration. The timer is restarted, so movement is timed from this call, and
            // negative arrival ranges become 0.
            if (ObjSelf == null)
                return;

            EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();
            if (ComBehaviour == null)
                ComBehaviour = ObjSelf.AddComponent<EffectAttributes>();
            ComBehaviour.m_ActionDatas.m_Attacker = Attacker;
            ComBehaviour.m_ActionDatas.m_Defender = Defenderer;

            ComBehaviour.BehaviourModify((uint)Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_MOVE | (uint)Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_ACCELERATION, 0);
            if (bFaceTo)
                ComBehaviour.BehaviourModify(((uint)Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_FACETO), 0);

            ComBehaviour.ResteTime();
            ComBehaviour.m_ActionDatas.m_fCollideRange = CollideRange <= 0.0f ? 0.0f : CollideRange;
            ComBehaviour.m_ActionDatas.m_MovePosition = TargetPosition;
            ComBehaviour.m_ActionDatas.m_MoveStart = ObjSelf.transform.position;
            ComBehaviour.m_ActionDatas.m_fMoveSpeed = Speed;
            ComBehaviour.m_ActionDatas.m_MoveAcc = Vector3.zero;
        }   

        /// <summary>
        /// 지정한 목표점으로 정지 할때 까지 가속비례하려 이동시킨다.
        /// Script객체에서 실행되면 프레임 초기화로 원하는 기능을 작동시킬수 없다(Script에서 플래그 조작시 주의)
        /// 타겟 좌표 고정
        /// </summary>
        /// <param name="Attacker">공격객체</param>
        /// <param name="Defenderer">방어객체</param>
        /// <param name="ObjSelf">대상객체</param>
        /// <param name="TargetPosition">목표지점</param>
        /// <param name="time">이동 시간 (초)</param>
        /// <param name="BeginSpeed">출발시 속도</param>
        /// <param name="CollideRange">도착판단 범위</param>
        /// <param name="bFaceTo">응시여부</param>
        public static void objSetMoveToAcc(NPCCharacter Attacker, NPCCharacter Defenderer, GameObject ObjSelf, Vector3 TargetPosition, float time, Vector3 BeginSpeed, float CollideRange, bool bFaceTo = false)
        {
            // Here m_fMoveSpeed holds the travel time. The acceleration solves target = start +
            // BeginSpeed × t + ½ a t², so a = 2 (target − start − BeginSpeed × t) / t². E.g. a
            // 10-unit x offset, BeginSpeed (2, 0, 0) and t 2 give a = (3, 0, 0), since 2 × 2 + ½ ×
            // 3 × 4 = 10.
            if (ObjSelf == null)
                return;

            EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();
            if (ComBehaviour == null)
                ComBehaviour = ObjSelf.AddComponent<EffectAttributes>();
            ComBehaviour.m_ActionDatas.m_Attacker = Attacker;
            ComBehaviour.m_ActionDatas.m_Defender = Defenderer;

            ComBehaviour.BehaviourModify((uint)Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_MOVE | (uint)Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_ACCELERATION, 0);
            if (bFaceTo)
                ComBehaviour.BehaviourModify(((uint)Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_FACETO), 0);

            ComBehaviour.ResteTime();
            ComBehaviour.m_ActionDatas.m_fCollideRange = CollideRange <= 0.0f ? 0.0f : CollideRange;
            ComBehaviour.m_ActionDatas.m_MovePosition = TargetPosition;
            ComBehaviour.m_ActionDatas.m_MoveStart = ObjSelf.transform.position;
            ComBehaviour.m_ActionDatas.m_fMoveSpeed = time;
            ComBehaviour.m_ActionDatas.m_MoveAcc = (TargetPosition - ObjSelf.transform.position - BeginSpeed * time) * 2.0f / time / time;
        }

        /// <summary>
        /// 지정한 목표점 까지 지정한 시간만큼 정석성으로 이동하여 도착하도록 한다.
        /// Script객체에서 실행되면 프레임 초기화로 원하는 기능을 작동시킬수 없다(Script에서 플래그 조작시 주의)
        /// 타겟 좌표 고정
        /// </summary>
        /// <param name="Attacker">공격객체</param>
        /// <param name="Defenderer">방어객체</param>
        /// <param name="ObjSelf">대상객체</param>
        /// <param name="TargetPosition">목표지점</param>
        /// <param name="cycle">x축 항의 각도</param>
        /// <param name="power">y축 항</param>
        /// <param name="time">도착시까지의 시간 (초)</param>
        public static void objSetMoveToSHM(NPCCharacter Attacker, NPCCharacter Defenderer, GameObject ObjSelf, Vector3 TargetPosition, float cycle, float power, float time)
        {
            // Sets MOVE and SHM behaviour toward a fixed position. m_fMoveSpeed holds the travel
            // time, and m_MoveAcc carries cycle in x and power in y, with z 0. The arrival range
            // is always 0, and this method has no face-to option.
            if (ObjSelf == null)
                return;

            EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();
            if (ComBehaviour == null)
                ComBehaviour = ObjSelf.AddComponent<EffectAttributes>();
            ComBehaviour.m_ActionDatas.m_Attacker = Attacker;
            ComBehaviour.m_ActionDatas.m_Defender = Defenderer;

            ComBehaviour.BehaviourModify((uint)Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_MOVE | (uint)Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_SHM, 0);

            ComBehaviour.ResteTime();
            ComBehaviour.m_ActionDatas.m_fCollideRange = 0.0f;
            ComBehaviour.m_ActionDatas.m_MovePosition = TargetPosition;
            ComBehaviour.m_ActionDatas.m_MoveStart = ObjSelf.transform.position;
            ComBehaviour.m_ActionDatas.m_fMoveSpeed = time;
            ComBehaviour.m_ActionDatas.m_MoveAcc = new Vector3();
            ComBehaviour.m_ActionDatas.m_MoveAcc.x = cycle;
            ComBehaviour.m_ActionDatas.m_MoveAcc.y = power;
        }
        /// <summary>
        /// 행동시키던 값들을 초기화 시킴 소프트한 특성상 매 프레임마다 행동을 초기화시켜주지 않으면 스크립트에서 SP _ BEHAVIOUR_으로 설정된 값들은 초기화된다.
        /// </summary>
        /// <param name="ObjSelf">초기화 시킬 객체</param>
        public static void objClearBeHaviour(GameObject ObjSelf)
        {
            // Clears the behaviour flags, the timer, and the move start, target and acceleration.
            // Targets, the watch point, direction, rotation data and the collide event stay set.
            if (ObjSelf == null)
                return;

            EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();
            if (ComBehaviour == null)
                ComBehaviour = ObjSelf.AddComponent<EffectAttributes>();

            ComBehaviour.ResetBehaviourModify();
            ComBehaviour.ResteTime();
            ComBehaviour.m_ActionDatas.m_MoveAcc = Vector3.zero;
            ComBehaviour.m_ActionDatas.m_MoveStart = Vector3.zero;
            ComBehaviour.m_ActionDatas.m_MovePosition = Vector3.zero;
            ComBehaviour.m_ActionDatas.m_fMoveSpeed = 0.0f;
        }

        /// <summary>
        /// 설정된 스크립트의 행동이 충돌시 실행시킬 함수포인트 지정
        /// </summary>
        /// <param name="objMehaviour">스크립트객체</param>
        /// <param name="Attacker">공격객체</param>
        /// <param name="Defenderer">방어객체</param>
        /// <param name="ObjSelf">행동을 설정한 행동객체</param>
        /// <param name="CollideEvent">함수 포인트</param>
        public static void objSetCollideEvent(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defenderer, GameObject ObjSelf, DoEvent CollideEvent)
        {
            // Stores the delegate and the owning shell in the object's action data, adding
            // EffectAttributes when it is missing.
            if(ObjSelf == null)
            return;

            EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();
            if (ComBehaviour == null)
                ComBehaviour = ObjSelf.AddComponent<EffectAttributes>();

            ComBehaviour.CollideEvent = CollideEvent;
            ComBehaviour.m_ActionDatas.m_Mehaviour = objMehaviour;
        }

        /// <summary>
        /// 객체를 원하는 방향으로 지정한 속도로 이동시킨다.
        /// </summary>
        /// <param name="Attacker">공격객체</param>
        /// <param name="Defenderer">방어객체</param>
        /// <param name="ObjSelf">대상객체</param>
        /// <param name="Direction">방햐</param>
        /// <param name="Speed">이동 속도</param>
        /// <param name="bFaceTo">응시여부</param>
        // Left out, bFaceTo is true, as most calls pass it.
        public static void objSetMoveDir(NPCCharacter Attacker, NPCCharacter Defenderer, GameObject ObjSelf, Vector3 Direction, float Speed, bool bFaceTo = true)
        {
            // Moves along Direction with MOVE and DIR behaviour. Direction is stored as given,
            // without normalizing, and unlike objSetMoveTo the timer is not restarted.
            if (ObjSelf == null)
                return;

            EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();
            if (ComBehaviour == null)
                ComBehaviour = ObjSelf.AddComponent<EffectAttributes>();
            ComBehaviour.m_ActionDatas.m_Attacker = Attacker;
            ComBehaviour.m_ActionDatas.m_Defender = Defenderer;

            ComBehaviour.BehaviourModify((uint)Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_MOVE | (uint)Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_DIR, 0);
            if (bFaceTo)
                ComBehaviour.BehaviourModify(((uint)Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_FACETO), 0);

            ComBehaviour.m_ActionDatas.m_MoveDirect = Direction;
            ComBehaviour.m_ActionDatas.m_MoveStart = ObjSelf.transform.position;
            ComBehaviour.m_ActionDatas.m_fMoveSpeed = Speed;
        }

        /// <summary>
        ///  객체 left Rotation을 다른 객체 기준으로 회전시킨다.
        /// </summary>
        /// <param name="Attacker">공격객체</param>
        /// <param name="Defenderer">방어객체</param>
        /// <param name="ObjSelf">대상객체</param>
        /// <param name="ObjTarget">기준이 되는 객체</param>
        /// <param name="Axis">회전할 축</param>
        /// <param name="Speed">회전속도</param>
        /// <param name="Angle">회전각</param>
        /// <param name="bLookAt">응시여부</param>
        public static void objRotationWith(NPCCharacter Attacker, NPCCharacter Defenderer, GameObject ObjSelf, GameObject ObjTarget, Vector3 Axis, float Speed, float Angle, bool bLookAt = false)
        {
            // Rotates ObjSelf relative to ObjTarget. WITHTARGET is always added, and ROTATION only
            // when it is not already set. The target is cleared and ObjTarget becomes the watch
            // point; Speed is stored both as rotation speed and as move speed.
            if (ObjSelf == null)
                return;

            if (ObjTarget == null)
                return;

            EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();
            if (ComBehaviour == null)
                ComBehaviour = ObjSelf.AddComponent<EffectAttributes>();

            if (!ComBehaviour.GetBehaviourType(Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_ROTATION))
                ComBehaviour.BehaviourModify((uint)Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_WITHTARGET | (uint)Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_ROTATION, 0);
            else
                ComBehaviour.BehaviourModify((uint)Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_WITHTARGET, 0);

            if (bLookAt)
                ComBehaviour.BehaviourModify(((uint)Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_FACETO), 0);
            ComBehaviour.m_ActionDatas.m_Attacker = Attacker;
            ComBehaviour.m_ActionDatas.m_Defender = Defenderer;
            ComBehaviour.m_ActionDatas.m_Target = null;
            ComBehaviour.m_ActionDatas.m_WatchAt = ObjTarget.transform;
            ComBehaviour.m_ActionDatas.m_TargetAxis = Axis;
            ComBehaviour.m_ActionDatas.m_fTargetAngle = Angle;
            ComBehaviour.m_ActionDatas.m_fTargetRotationSpeed = Speed;
            ComBehaviour.m_ActionDatas.m_MoveStart = ObjSelf.transform.position;
            ComBehaviour.m_ActionDatas.m_fMoveSpeed = Speed;
        }

        /// <summary>
        /// 객체 left Rotation 축 기준으로 회전시킨다.
        /// </summary>
        /// <param name="Attacker">공격객체</param>
        /// <param name="Defenderer">방어객체</param>
        /// <param name="ObjSelf">대상객체</param>
        /// <param name="Axis">회전할 축</param>
        /// <param name="Speed">회전속도</param>
        /// <param name="Angle">회전각</param>
        /// <param name="bLookAt">응시여부</param>
        public static void objRotationWith(NPCCharacter Attacker, NPCCharacter Defenderer, GameObject ObjSelf, Vector3 Axis, float Speed, float Angle, bool bLookAt = false)
        {
            // Works like the target form, but rotates about ObjSelf's own axis, using WITHSELF and
            // the self axis, angle and speed fields.
            if (ObjSelf == null)
                return;

            EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();
            if (ComBehaviour == null)
                ComBehaviour = ObjSelf.AddComponent<EffectAttributes>();

            if (!ComBehaviour.GetBehaviourType(Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_ROTATION))
                ComBehaviour.BehaviourModify((uint)Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_WITHSELF | (uint)Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_ROTATION, 0);
            else
                ComBehaviour.BehaviourModify((uint)Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_WITHSELF, 0);

            if (bLookAt)
                ComBehaviour.BehaviourModify(((uint)Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_FACETO), 0);
            ComBehaviour.m_ActionDatas.m_Attacker = Attacker;
            ComBehaviour.m_ActionDatas.m_Defender = Defenderer;
            ComBehaviour.m_ActionDatas.m_Target = null;
            ComBehaviour.m_ActionDatas.m_SelfAxis = Axis;
            ComBehaviour.m_ActionDatas.m_fSelfAngle = Angle;
            ComBehaviour.m_ActionDatas.m_fSelfRotationSpeed = Speed;
            ComBehaviour.m_ActionDatas.m_MoveStart = ObjSelf.transform.position;
            ComBehaviour.m_ActionDatas.m_fMoveSpeed = Speed;
        }

        /// <summary>
        /// 대상객체을 지정한 축으로 변경시킨다.
        /// </summary>
        /// <param name="ObjSelf">대상객체</param>
        /// <param name="TranslateUnit">이동시킬 축</param>
        /// <param name="IsBaseOnWorld">월드 축 기반 여부</param>
        public static void objTranslateTo(GameObject ObjSelf, Vector3 TranslateUnit, bool IsBaseOnWorld = true)
        {
            // Moves by TranslateUnit along world axes, or along ObjSelf's own axes when
            // IsBaseOnWorld is false; e.g. (0, 0, 1) in self space moves one unit along its
            // forward. An EffectAttributes is added if missing.
            if (ObjSelf == null)
                return;

            EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();
            if (ComBehaviour == null)
                ComBehaviour = ObjSelf.AddComponent<EffectAttributes>();

            if (IsBaseOnWorld)
                ObjSelf.transform.Translate(TranslateUnit, Space.World);
            else
                ObjSelf.transform.Translate(TranslateUnit, Space.Self);
        }

        /// <summary>
        /// 오브젝트를 지정한 객체위치에서 지정한 축으로 변경 시킨다.
        /// </summary>
        /// <param name="ObjSelf">대상객체</param>
        /// <param name="ObjTarget">기준객체</param>
        /// <param name="TranslateUnit">이동시킬 축</param>
        public static void objTranslateTo(GameObject ObjSelf, GameObject ObjTarget, Vector3 TranslateUnit)
        {
            if (ObjSelf == null)
                return;

            EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();
            if (ComBehaviour == null)
                ComBehaviour = ObjSelf.AddComponent<EffectAttributes>();

            if (ObjTarget == null)
            {
                return;
            }

            // Translate relative to a Transform moves along that transform's axes, so (1, 0, 0)
            // moves one unit along ObjTarget's right.
            ObjSelf.transform.Translate(TranslateUnit, ObjTarget.transform);
        }

        /// <summary>
        /// 오브젝트 좌표 위치 변경
        /// </summary>
        /// <param name="ObjSelf">대상객체</param>
        /// <param name="Position">이동시킬 축</param>
        /// <param name="IsBaseOnWorld">월드 축 기반 여부</param>
        public static void objSetPos(GameObject ObjSelf, Vector3 Position, bool IsBaseOnWorld = true)
        {
            if (ObjSelf == null)
                return;

            // World mode sets position; otherwise localPosition is set, relative to the Transform
            // parent.
            if (IsBaseOnWorld)
                ObjSelf.transform.position = Position;
            else
                ObjSelf.transform.localPosition = Position;
        }

        /// <summary>
        /// 대상객체의 전경방향 지정
        /// </summary>
        /// <param name="ObjSelf">대상객체</param>
        /// <param name="ObjTarget">기준객체</param>
        /// <param name="Position">이동시킬 축</param>
        /// <param name="IsFaceToCamera">기준객체를 카메라로 지정할 것인가</param>
        public static void objSetFaceDirection(GameObject ObjSelf, GameObject ObjTarget, Vector3 Position, bool IsFaceToCamera)
        {
            if (ObjSelf == null)
                return;

            Vector3 vecLook;
            if (ObjTarget == null)
                vecLook = Position;
            else
                vecLook = ObjTarget.transform.position;
            // In camera mode the look point is shifted one unit along the camera's back, and the
            // camera's up is used, so the object's roll follows the camera.
            if (IsFaceToCamera)
            {
                //Billboard처리 Camera를 바라보게..
                ObjSelf.transform.LookAt(vecLook + Camera.main.gameObject.transform.rotation * Vector3.back,
                    Camera.main.gameObject.transform.rotation * Vector3.up);
            }
            else
            {
                // Otherwise the object looks straight at the point with world up.
                ObjSelf.transform.LookAt(vecLook, Vector3.up);
            }
        }

        /// <summary>
        /// 기준 로테이션으로 부터 대상객체을 각도만큼 회전시킨다.
        /// </summary>
        /// <param name="ObjSelf">대상객체</param>
        /// <param name="ObjTarget">기준객체</param>
        /// <param name="BaseAxis">축</param>
        /// <param name="fAngle">회전각</param>
        /// <param name="IsBaseOnWorld">월드 축 지정 여부</param>
        public static void objSetRotation(GameObject ObjSelf, GameObject ObjTarget, Vector3 BaseAxis, float fAngle, bool IsBaseOnWorld)
        {
            if (ObjSelf == null)
                return;

            EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();
            if (ComBehaviour == null)
                ComBehaviour = ObjSelf.AddComponent<EffectAttributes>();

            // Without ObjTarget the object turns about BaseAxis through its own position, in world
            // or local axes. With ObjTarget it orbits the target's position by fAngle degrees
            // about BaseAxis in world space.
            if (ObjTarget == null)
            {
                if (IsBaseOnWorld)
                    ObjSelf.transform.RotateAround(BaseAxis, fAngle);
                else
                    ObjSelf.transform.RotateAroundLocal(BaseAxis, fAngle);
            }
            else
            {
                ObjSelf.transform.RotateAround(ObjTarget.transform.position, BaseAxis, fAngle);
            }
        }
        /// <summary>
        /// 오브젝트의 회전을 변경시킨다.
        /// </summary>
        /// <param name="ObjSelf">대상객체</param>
        /// <param name="BaseAxis">축</param>
        /// <param name="fAngle">회전각</param>
        /// <param name="IsBaseOnWorld">월드 축 지정 여부</param>
        public static void objSetRotation(GameObject ObjSelf, Vector3 BaseAxis, float fAngle, bool IsBaseOnWorld)
        {
            if (ObjSelf == null)
                return;

            EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();
            if (ComBehaviour == null)
                ComBehaviour = ObjSelf.AddComponent<EffectAttributes>();

            // Rotate turns by fAngle degrees about BaseAxis, in world axes or in ObjSelf's own
            // axes.
            ObjSelf.transform.Rotate(BaseAxis, fAngle, IsBaseOnWorld ? Space.World : Space.Self);
        }

        /// <summary>
        /// 객체 mixer값에 시작시간, 종료시간, 지연시간을 적용
        /// </summary>
        /// <param name="objMehaviour">스크립트 객체</param>
        /// <param name="ObjSelf">대상 객체</param>
        /// <param name="cStartMixer">시작 mixer</param>
        /// <param name="cEndMixer">종료 mixer</param>
        /// <param name="nInTick">종료시간</param>
        /// <param name="nDelayTick">지연시간</param>
        public static void objSetMixerFade(MonoBehaviour objMehaviour, GameObject ObjSelf, byte cStartMixer, byte cEndMixer, uint nInTick, uint nDelayTick)
        {
            // Ticks become seconds by dividing by 60, so nInTick 30 lasts 0.5 s and nDelayTick 60
            // waits 1 s. The coroutine runs on objMehaviour, so it stops if that behaviour is
            // destroyed or its GameObject deactivated.
            float nDelayTime = (float)nDelayTick / 60f;
            float nTime = (float)nInTick / 60f;
            objMehaviour.StartCoroutine(MixerFade(ObjSelf, cStartMixer, cEndMixer, nTime, nDelayTime, false));
        }

        /// <summary>
        /// 객체 mixer값에 시작시간, 종료시간, 지연시간을 적용후 지나가면 객체를 삭제시킨다
        /// </summary>
        /// <param name="objMehaviour">스크립트 객체</param>
        /// <param name="ObjSelf">대상 객체</param>
        /// <param name="cStartMixer">시작 mixer</param>
        /// <param name="cEndMixer">종료 mixer</param>
        /// <param name="nInTick">종료시간</param>
        /// <param name="nDelayTick">지연시간</param>
        public static void objSetMixerFadeOut(MonoBehaviour objMehaviour, GameObject ObjSelf, byte cStartMixer, byte cEndMixer, uint nInTick, uint nDelayTick = 0)
        {
            float nDelayTime = (float)nDelayTick / 60f;
            float nTime = (float)nInTick / 60f;
            // Works like objSetMixerFade, but ObjSelf is destroyed once the fade completes.
            objMehaviour.StartCoroutine(MixerFade(ObjSelf, cStartMixer, cEndMixer, nTime, nDelayTime, true));
        }

        /// <summary>
        /// 객체 Scale에 시작시간, 종료시간, 지연시간을 적용
        /// </summary>
        /// <param name="objMehaviour">스크립트 객체</param>
        /// <param name="ObjSelf">대상 객체</param>
        /// <param name="StartSize">시작 scale</param>
        /// <param name="EndSize">종료 scale</param>
        /// <param name="nInTick">종료시간</param>
        /// <param name="nDelayTick">지연시간</param>
        public static void objSetScaleFade(MonoBehaviour objMehaviour, GameObject ObjSelf, Vector3 StartSize, Vector3 EndSize, uint nInTick, uint nDelayTick = 0)
        {
            float nDelayTime = (float)nDelayTick / 60f;
            float nTime = (float)nInTick / 60f;
            // Scales from StartSize to EndSize over nInTick / 60 seconds after a wait of
            // nDelayTick / 60 seconds, with the coroutine on objMehaviour.
            objMehaviour.StartCoroutine(ScaleFade(ObjSelf, StartSize, EndSize, nTime, nDelayTime, false));
        }

        /// <summary>
        /// 객체 Scale에 시작시간, 종료시간, 지연시간을 적용후 지나가면 객체를 삭제시킨다
        /// </summary>
        /// <param name="objMehaviour">스크립트 객체</param>
        /// <param name="ObjSelf">대상 객체</param>
        /// <param name="StartSize">시작 scale</param>
        /// <param name="EndSize">종료 scale</param>
        /// <param name="nInTick">종료시간</param>
        /// <param name="nDelayTick">지연시간</param>
        public static void objSetScaleFadeOut(MonoBehaviour objMehaviour, GameObject ObjSelf, Vector3 StartSize, Vector3 EndSize, uint nInTick, uint nDelayTick)
        {
            float nDelayTime = (float)nDelayTick / 60f;
            float nTime = (float)nInTick / 60f;
            // Works like objSetScaleFade, but ObjSelf is destroyed once the scaling completes.
            objMehaviour.StartCoroutine(ScaleFade(ObjSelf, StartSize, EndSize, nTime, nDelayTime, true));
        }

        /// <summary>
        /// 객체 color값에 시작시간, 종료시간, 지연시간을 적용
        /// </summary>
        /// <param name="objMehaviour">스크립트 객체</param>
        /// <param name="ObjSelf">대상 객체</param>
        /// <param name="cStartMixer">시작 color</param>
        /// <param name="cEndMixer">종료 color</param>
        /// <param name="nInTick">종료시간</param>
        /// <param name="nDelayTick">지연시간</param>
        public static void objSetColorFade(MonoBehaviour objMehaviour, GameObject ObjSelf, byte cStartMixer, byte cEndMixer, uint nInTick, uint nDelayTick)
        {
            float nDelayTime = (float)nDelayTick / 60f;
            float nTime = (float)nInTick / 60f;
            // Fades the gray color level from cStartMixer to cEndMixer through objSetColorLevel,
            // with the same tick timing as the mixer fades.
            objMehaviour.StartCoroutine(ColorFade(ObjSelf, cStartMixer, cEndMixer, nTime, nDelayTime, false));
        }

        /// <summary>
        /// 객체 color값에 시작시간, 종료시간, 지연시간을 적용후 지나가면 객체를 삭제시킨다
        /// </summary>
        /// <param name="objMehaviour">스크립트 객체</param>
        /// <param name="ObjSelf">대상 객체</param>
        /// <param name="cStartMixer">시작 color</param>
        /// <param name="cEndMixer">종료 color</param>
        /// <param name="nInTick">종료시간</param>
        /// <param name="nDelayTick">지연시간</param>
        public static void objSetColorFadeOut(MonoBehaviour objMehaviour, GameObject ObjSelf, byte cStartMixer, byte cEndMixer, uint nInTick, uint nDelayTick)
        {
            float nDelayTime = (float)nDelayTick / 60f;
            float nTime = (float)nInTick / 60f;
            // Works like objSetColorFade, but ObjSelf is destroyed once the fade completes.
            objMehaviour.StartCoroutine(ColorFade(ObjSelf, cStartMixer, cEndMixer, nTime, nDelayTime, true));
        }

		/// <summary>
		/// With a character, the alpha of its avatar is faded, and at the end the character is
		/// marked for deletion rather than its GameObject destroyed.
		/// </summary>
		public static void objSetColorFadeOut(MonoBehaviour objMehaviour, NPCCharacter npc, byte cStartMixer, byte cEndMixer, uint nInTick, uint nDelayTick)
		{
			float nDelayTime = (float)nDelayTick / 60f;
			float nTime = (float)nInTick / 60f;
			objMehaviour.StartCoroutine(ColorFade(npc, cStartMixer, cEndMixer, nTime, nDelayTime, true));
		}
		
        /// <summary>
        /// 지정한 시간(틱)에 객체를 삭제
        /// </summary>
        /// <param name="ObjSelf">대상객체</param>
        /// <param name="nTick">삭제시간</param>
        public static void objSetLife(GameObject ObjSelf, uint nTick)
        {
            // The delay is nTick / 60 seconds, so 90 ticks destroy the object after 1.5 s, and 0
            // destroys it at the end of the frame.
            float fTime = (float)nTick / 60f;
            Object.Destroy(ObjSelf, fTime);
        }
        /// <summary>
        /// 카메라 방향을 조절
        /// </summary>
        /// <param name="ObjSelf">대상객체</param>
        /// <param name="LookingAt">응시자 조절 여부</param>
		public static void objScaleByCamera( GameObject ObjSelf, bool LookingAt )
		{
			if(ObjSelf == null)
				return;
			
			EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();
			if(ComBehaviour == null)
				ComBehaviour = ObjSelf.AddComponent<EffectAttributes>();
			
			// LOOKINGAT is set or cleared by the flag, while SCALEBYCAMERA is always added.
			if(LookingAt)
				ComBehaviour.BehaviourModify(((uint)Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_LOOKINGAT), 0);
			else
				ComBehaviour.BehaviourModify(0, ((uint)Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_LOOKINGAT));
            
            ComBehaviour.BehaviourModify(((uint)Oblefen.Defines.EFFECTBEHAVIOUR.SP_BEHAVIOUR_SCALEBYCAMERA), 0);
		}
        /// <summary>
        /// 객체 크기 조정
        /// </summary>
        /// <param name="ObjSelf">대상객체</param>
        /// <param name="ScaleUnit">비율</param>
		public static void objSetScale(GameObject ObjSelf, Vector3 ScaleUnit)
		{
            if (ObjSelf == null)
                return;

            EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();
            if(ComBehaviour == null)
                ComBehaviour = ObjSelf.AddComponent<EffectAttributes>();
			
			if(ComBehaviour == null)
				return;
			
			// The scale multiplies m_BaseSize, not the current scale, so repeated calls don't
			// compound: base (2, 2, 2) and ScaleUnit (1.5, 1, 1) give (3, 2, 2) every time.
			ComBehaviour.m_AddScale = ScaleUnit;
			ObjSelf.transform.localScale = new Vector3(ComBehaviour.m_BaseSize.x * ComBehaviour.m_AddScale.x, ComBehaviour.m_BaseSize.y * ComBehaviour.m_AddScale.y, ComBehaviour.m_BaseSize.z * ComBehaviour.m_AddScale.z);
		}

        public static void objAddSchedule(NPCCharacter npc, MonoBehaviour effect)
        {
            // Keeps a per-character list of effects that take turns; duplicates are ignored, and
            // the first effect added becomes current.
            if(npc.m_ScheduledEffects.Contains(effect))
                return;

            if(npc.m_ScheduledEffects.Count <= 0)
                npc.m_CurrentScheduledEffect = effect;
                    
            npc.m_ScheduledEffects.Add(effect);
        }

        /// <summary>
        /// 최우선 순위를 갖는 이펙트를 종료시켰을 때, 다음 순위로 스크립트의 우선순위를 변경시킨다.
        /// (만약 하나의 스크립트가 딜레이를 주는 루틴을 진행중에 강제로 삭제될 경우 그 시간동안 다른 스크립트가 나오지 않는다.)
        /// </summary>
        /// <param name="npc"></param>
        /// <param name="effect"></param>
        public static void objRemoveSchedule(NPCCharacter npc, MonoBehaviour effect)
        {
            // The current effect is advanced while it is still in the list, so IndexOf can find
            // it. E.g. [A, B, C] with B current and B removed leaves [A, C] with C current, and
            // removing C then makes A current. Once the list is empty, current becomes null.
            if(npc.m_CurrentScheduledEffect == effect)
                objMoveNextSchedule(npc);

            npc.m_ScheduledEffects.Remove(effect);

            if(npc.m_ScheduledEffects.Count <= 0)
                npc.m_CurrentScheduledEffect = null;
        }

        public static void objMoveNextSchedule(NPCCharacter npc)
        {
            // With zero or one effect nothing changes. The index wraps around, and a current
            // effect not in the list gives IndexOf −1, so the first entry becomes current.
            if(npc.m_ScheduledEffects.Count <= 1)
                return;

            int current = npc.m_ScheduledEffects.IndexOf(npc.m_CurrentScheduledEffect);
            current = (current + 1) % npc.m_ScheduledEffects.Count;
            npc.m_CurrentScheduledEffect = npc.m_ScheduledEffects[current];
        }

        /// <summary>
        /// 설정된거에 따라 무기 및 방패 디스플레이 여부 관련설정
        /// </summary>
        /// <param name="TargetObject">NPCCharacter</param>
        /// <param name="flag">출력 여부</param>
		public static void objSetConstDisplay(NPCCharacter TargetObject, bool flag)
		{
			if(TargetObject == null)
					return;
		
			// Only avatar characters are affected.
			if(TargetObject.type != NPC_TYPE.AVATAR)
				return;
			
			objSetConstDisplay(TargetObject.AvatarRoot, flag);
		}

        /// <summary>
        /// 설정된거에 따라 무기 및 방패 디스플레이 여부 관련설정
        /// </summary>
        /// <param name="TargetAvatarRoot">AvatarRoot</param>
        /// <param name="flag">출력 여부</param>
        public static void objSetConstDisplay(Solleren.Roots.AvatarRoot TargetAvatarRoot, bool flag)
        {
            // m_bConstDisplay decides which of objSetWeaponDisplay and objSetShiledDisplay acts:
            // weapon changes run only while it is false, shield changes only while it is true.
            TargetAvatarRoot.m_bConstDisplay = flag;
        }
		
        /// <summary>
        /// 워리어 전환 스킬을 대비한 무기 표시 제어
        /// </summary>
        /// <param name="TargetObject">NPCCharacter</param>
        /// <param name="flag">출력 여부</param>
		public static void objSetWeaponDisplay(NPCCharacter TargetObject, bool flag)
		{
			if(TargetObject == null)
				return;
		
			if(TargetObject.type != NPC_TYPE.AVATAR)
				return;
			
			objSetWeaponDisplay(TargetObject.AvatarRoot, flag);
		}

        /// <summary>
        /// 워리어 전환 스킬을 대비한 무기 표시 제어
        /// </summary>
        /// <param name="TargetAvatarRoot">AvatarRoot</param>
        /// <param name="flag">출력 여부</param>
        public static void objSetWeaponDisplay(Solleren.Roots.AvatarRoot TargetAvatarRoot, bool flag)
        {
            if(TargetAvatarRoot == null)
                return;

            // The two weapon slot transforms; either may be missing.
            Transform weapon1 = TargetAvatarRoot.GetOutLookEquipmentTransform((uint)EQUIPMENT_PART_INDEX._WEAPON_SLOT1);
            Transform weapon2 = TargetAvatarRoot.GetOutLookEquipmentTransform((uint)EQUIPMENT_PART_INDEX._WEAPON_SLOT2);

            // While m_bConstDisplay is set, weapon display is not changed.
            if(TargetAvatarRoot.m_bConstDisplay)
                return;

            // A true flag adds SP_ATTRIB_AUTORENDER and false removes it, on each weapon transform
            // found.
            if(flag)
            {
                if(weapon1 != null)
                    objModifyAttrib(weapon1.gameObject, (uint)EFFECTATTRIBUTES.SP_ATTRIB_AUTORENDER, 0);
                if(weapon2 != null)
                    objModifyAttrib(weapon2.gameObject, (uint)EFFECTATTRIBUTES.SP_ATTRIB_AUTORENDER, 0);
            }
            else
            {
                if(weapon1 != null)
                    objModifyAttrib(weapon1.gameObject, 0, (uint)EFFECTATTRIBUTES.SP_ATTRIB_AUTORENDER);
                if(weapon2 != null)
                    objModifyAttrib(weapon2.gameObject, 0, (uint)EFFECTATTRIBUTES.SP_ATTRIB_AUTORENDER);
            }
        }
		
        /// <summary>
        /// 기본 출력 여부와 상관없이 방패 표시 제어 
        /// </summary>
        /// <param name="TargetObject">NPCCharacter</param>
        /// <param name="flag">출력 여부</param>
        public static void objSetShiledDisplay(NPCCharacter TargetObject, bool flag)
		{
			if(TargetObject == null)
				return;
		
			if(TargetObject.type != NPC_TYPE.AVATAR)
				return;

            objSetShiledDisplay(TargetObject.AvatarRoot, flag);
		}

        /// <summary>
        /// 기본 출력 여부와 상관없이 방패 표시 제어 
        /// </summary>
        /// <param name="TargetAvatarRoot">AvatarRoot</param>
        /// <param name="flag">출력 여부</param>
        public static void objSetShiledDisplay(Solleren.Roots.AvatarRoot TargetAvatarRoot, bool flag)
        {
            Transform WeaponShield1 = TargetAvatarRoot.GetOutLookEquipmentTransform((uint)EQUIPMENT_PART_INDEX._SHIELD_SLOT1);
            Transform WeaponShield2 = TargetAvatarRoot.GetOutLookEquipmentTransform((uint)EQUIPMENT_PART_INDEX._SHIELD_SLOT2);

            // Shield display changes only while m_bConstDisplay is set.
            if(!TargetAvatarRoot.m_bConstDisplay)
                return;

            if(flag)
            {
                if(WeaponShield1 != null)
                    objModifyAttrib(WeaponShield1.gameObject, (uint)EFFECTATTRIBUTES.SP_ATTRIB_AUTORENDER, 0);
                if(WeaponShield2 != null)
                    objModifyAttrib(WeaponShield2.gameObject, (uint)EFFECTATTRIBUTES.SP_ATTRIB_AUTORENDER, 0);
            }
            else
            {
                if(WeaponShield1 != null)
                    objModifyAttrib(WeaponShield1.gameObject, 0, (uint)EFFECTATTRIBUTES.SP_ATTRIB_AUTORENDER);
                if(WeaponShield2 != null)
                    objModifyAttrib(WeaponShield2.gameObject, 0, (uint)EFFECTATTRIBUTES.SP_ATTRIB_AUTORENDER);
            }
        }

        /// <summary>
        /// Sets the start level and waits fDelay. Then, each frame, it moves the level linearly at
        /// |start − end| / fTime per second, clamped to 0 to 255, and destroys ObjSelf at the end
        /// when bDestroy is set. E.g. 255 to 0 over 0.5 s runs at 510 per second, so after 0.2 s
        /// the level is 153, alpha 0.6.
        /// </summary>
        static IEnumerator MixerFade(GameObject ObjSelf, byte cStartMixer, byte cEndMixer, float fTime, float fDelay, bool bDestroy)
        {
            if (ObjSelf == null)
                yield break;

            // Equal levels end the coroutine at once, before the start level is applied.
            if (cStartMixer == cEndMixer)
                yield break;

            objSetMixerLevel(ObjSelf, cStartMixer);
            yield return new WaitForSeconds(fDelay);

            float fNowTime = Time.time;
            float fPassTime = 0.0f;
            float fMixerValue = 0.0f;

            // Byte operands are promoted to int, so start 10 and end 200 give 190 without
            // wrapping.
            int nTotlaValue = Mathf.Abs(cStartMixer - cEndMixer);
            float fValue = nTotlaValue / fTime;


            while (fPassTime <= fTime)
            {
                // The null check catches an object destroyed by other code during the fade, since
                // Unity's overloaded equality reports a destroyed object as null.
                if (ObjSelf == null)
                    yield break;

                // Elapsed time is measured with Time.time from the end of the delay.
                fPassTime = Time.time - fNowTime;
                if (cStartMixer > cEndMixer)
                {
                    fMixerValue = cStartMixer - fPassTime * fValue;
                }
                else if (cStartMixer < cEndMixer)
                {
                    fMixerValue = cStartMixer + fPassTime * fValue;
                }
                else
                {
                    break;
                }

                if (fMixerValue <= 0)
                    objSetMixerLevel(ObjSelf, 0);
                else if (fMixerValue > 255)
                    objSetMixerLevel(ObjSelf, 255);
                else objSetMixerLevel(ObjSelf, fMixerValue);

                // Steps once per rendered frame.
                yield return new WaitForEndOfFrame();
            }

            if (bDestroy && ObjSelf != null)
                Object.Destroy(ObjSelf);
            else
                yield break;
        }

        /// <summary>
        /// Uses the same timing as MixerFade, but for the gray color level through
        /// objSetColorLevel, and does not clamp the level.
        /// </summary>
        static IEnumerator ColorFade(GameObject ObjSelf, byte cStartMixer, byte cEndMixer, float fTime, float fDelay, bool bDestroy)
        {
            if (ObjSelf == null)
                yield break;

            if (cStartMixer == cEndMixer)
                yield break;

            objSetColorLevel(ObjSelf, cStartMixer);
            yield return new WaitForSeconds(fDelay);

            float fNowTime = Time.time;
            float fPassTime = 0.0f;
            float fMixerValue = 0.0f;

            int nTotlaValue = Mathf.Abs(cStartMixer - cEndMixer);
            float fValue = nTotlaValue / fTime;

            while (fPassTime <= fTime)
            {
                if (ObjSelf == null)
                    yield break;

                fPassTime = Time.time - fNowTime;
                if (cStartMixer > cEndMixer)
                {
                    fMixerValue = cStartMixer - fPassTime * fValue;
                }
                else if (cStartMixer < cEndMixer)
                {
                    fMixerValue = cStartMixer + fPassTime * fValue;
                }
                else
                {
                    break;
                }

                objSetColorLevel(ObjSelf, fMixerValue);
                yield return new WaitForEndOfFrame();
            }

            if (bDestroy && ObjSelf != null)
                Object.Destroy(ObjSelf);
            else
                yield break;
        }

        /// <summary>
        /// Character version: fades the avatar's alpha, clamps only below 0, and marks the
        /// character with Deletion when bDestroy is set instead of destroying a GameObject. Byte
        /// levels from objSetColorFadeOut arrive here as floats.
        /// </summary>
        static IEnumerator ColorFade(NPCCharacter npc, float fStartMixer, float fEndMixer, float fTime, float fDelay, bool bDestroy)
        {
            if(npc == null)
                yield break;

            if(fStartMixer == fEndMixer)
                yield break;

            npc.AvatarRoot.SetAlpha(fStartMixer / 255f);

            yield return new WaitForSeconds(fDelay);
            
            float fNowTime = Time.time;
            float fPassTime = 0.0f;
            float fMixerValue = 0.0f;

            float fTotlaValue = Mathf.Abs(fStartMixer - fEndMixer);
            float fValue = fTotlaValue / fTime;

            while(fPassTime <= fTime)
            {
                if(npc == null)
                    yield break;

                fPassTime = Time.time - fNowTime;
                if(fStartMixer > fEndMixer)
                {
                    fMixerValue = fStartMixer - fPassTime * fValue;
                }
                else if(fStartMixer < fEndMixer)
                {
                    fMixerValue = fStartMixer + fPassTime * fValue;
                }
                else
                {
                    break;
                }

                if(fMixerValue <= 0)
                    npc.AvatarRoot.SetAlpha(0f);
                else
                    npc.AvatarRoot.SetAlpha(fMixerValue / 255f);

                yield return new WaitForEndOfFrame();
            }

            if(npc != null && bDestroy)
                npc.Deletion = true;
        }

        /// <summary>
        /// Sets localScale to StartSize and waits fDelay. Then, once per physics step, it grows
        /// m_AddScale from StartSize toward EndSize by ScaleAdd times the time since the previous
        /// step. localScale itself is written only at the start; during the loop only m_AddScale
        /// changes, the same field objSetScale multiplies by m_BaseSize.
        /// </summary>
        static IEnumerator ScaleFade(GameObject ObjSelf, Vector3 StartSize, Vector3 EndSize, float fTime, float fDelay, bool bDestroy)
        {
            if (ObjSelf == null)
                yield break;

            if (StartSize == EndSize)
                yield break;

            EffectAttributes ComBehaviour = ObjSelf.GetComponent<EffectAttributes>();
            if (ComBehaviour == null)
                ComBehaviour = ObjSelf.AddComponent<EffectAttributes>();

            ObjSelf.transform.localScale = StartSize;
            yield return new WaitForSeconds(fDelay);

            float fNowTime = Time.time;
            float fPassTime = 0.0f;

            Vector3 ScaleValue = EndSize - StartSize;
            Vector3 ScaleAdd = ScaleValue / fTime;
            ComBehaviour.m_AddScale = StartSize;
            float BeforTiem = 0.0f;
            while (fPassTime <= fTime)
            {
                if (ObjSelf == null)
                    yield break;

                fPassTime = Time.time - fNowTime;
                // Adding rate × time since the last step makes the total depend only on elapsed
                // time. E.g. Start (1, 1, 1), End (3, 3, 3) and fTime 1 give 2 per second, so
                // m_AddScale is (1.5, 1.5, 1.5) after 0.25 s, whatever the step sizes.
                ComBehaviour.m_AddScale += ScaleAdd * (fPassTime - BeforTiem);
                BeforTiem = fPassTime;
                // WaitForFixedUpdate ties the steps to the physics rate rather than the frame
                // rate.
                yield return new WaitForFixedUpdate();
            }

            if (bDestroy && ObjSelf != null)
                Object.Destroy(ObjSelf);
        }
	}
}
