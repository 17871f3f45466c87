/*
 * Plays the animations, sword-slash trails, sounds and hit effects for a family of skills, as
 * coroutines keyed by skill id. For each id, the method tagged with false is the cast routine and
 * animates the attacker; the method tagged with true is the hit routine and spawns an effect at
 * the defender. A cast routine first creates an empty object under the shell's transform and
 * checks that the attacker is alive. It then plays an attack animation, often split by frame range
 * into two sub-clips and sped up, and may attach slash trails. After a wait it checks liveness
 * again, detaches the trails, returns the attacker to idle and calls objSetLife(Obj, 0). A hit
 * routine reads the defender's hurt-tag position, creates an effect object there, plays a hit
 * sound on it, sends it toward the main camera and flashes the defender white, all within its
 * first step.
 */
using UnityEngine;
using System.Collections;

using Oblefen.Defines;

using Solleren.Characters;

using static GData;


namespace Effect.Function
{
	public partial class SkillScript
	{
        //飞剑飞行类：spell_phantomsword
		[SkillFunctionAttribute(50090,true)]
		protected IEnumerator SkillHit50090(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {//飞剑飞行出手点
            // Hit routine for skill 50090, the only id in this file that has a hit routine and no
            // cast routine. Position goes in by ref, so it is set to zero first; zero is the value
            // left if the tag lookup writes nothing. Effect 700017u with sound hit002 is a pairing
            // that no other routine in this file uses.
            Vector3 Position        = Vector3.zero;                 //初始化位置
            // Only NPC_TYPE.AVATAR reads the hurt tag through MODELTAGINDEX_PC; any other defender
            // type falls to the else branch and uses MODELTAGINDEX_NPC.TAGHURT.
            if (Defender.type       == NPC_TYPE.AVATAR)             //如果是玩家
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_PC.TAGHURT);   //返回受击点的位置
            }
            else                                                    //如果是NPC
            {
                Script_Functions.objGetTagPosition(    ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);//返回受击点的位置
            }
            // The effect is created against the shell's transform at the hurt point. Obj1 is the
            // handle that the sound and the camera-ward move below act on.
            GameObject      Obj1    = Script_Functions.objCreateObject(                   //创建游戏对象
                objMehaviour.transform,                                           
                700017u,                                                                   //创建的游戏对象ID
                Position);                                                              //在受击点创建模型
            Script_Functions.objPlaySoundEffect(    Obj1,                               //播放音效
                                                    "hit002",           //音效名称
                                                    1f, false); 
			// The destination is the main camera's object, offset by Vector3.back * 5.0f, which is
			// (0, 0, -5).
			Script_Functions.objTranslateTo(        Obj1,                               //模型运动至相机的位置
                                                    Camera.mainCamera.gameObject, 
                                                    Vector3.back * 5.0f);
			// The flash acts on Defender, not on Obj1. Its second argument here is 2f, the value
			// the 700020u routines also pass; the 700310u routines pass 3f.
			Script_Functions.objFlashCos(           objMehaviour,                       //将物体变白
                                                    Defender, 
                                                    Color.white, 2f, 1, 0.2f, 0f);
            // yield break ends the iterator at once, so everything above is issued during the
            // first MoveNext and the coroutine completes in that same step.
            yield break;
        }
        //飞剑飞行类：spell_phantomsword
	    [SkillFunctionAttribute(50091,false)]
	    protected IEnumerator SkillMagic50091( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {//飞剑飞行
            // Cast routine for 50091. It plays at002 in full and drags six slash trails from two
            // attacker tags, and its wait comes from the animation length rather than a constant.
            // Obj is the empty object this run ends by passing to objSetLife with 0.
            GameObject      Obj         = Script_Functions.objCreateEmptyObject(objMehaviour.transform);     //创建空游戏对象
            // A dead attacker at the start gets no animation, trails or sound from this run.
            if (Attacker.IsDead())                                              //设置为真，属性为attacker.isdead
                yield break;                                                    //判断释放技能的角色是否存活
            // WrapMode.ClampForever holds the last frame once at002 finishes, so the pose stays
            // until idle is set after the wait.
            Script_Functions.objSetAnimation(   Attacker,                       //播放动作at002
                                                "at002",      
                                                WrapMode.ClampForever);                 
            
            // One material is loaded here and passed to all six trails below.
            Material        useMaterial = dataLoadManager.LoadSlashMaterial(790020u, "790020");//微调材质球
            // There are six trails in total. TAGPOINT01 and TAGPOINT02 each get one trail along
            // Vector3.forward, one along forward + (0, 0.5, 0) = (0, 0.5, 1) and one along forward
            // + (0, -0.5, 0) = (0, -0.5, 1), fanning the slash up and down. All six pass the same
            // 0.6f, 0.2f, 0.5f arguments.
            GameObject TempObj01 = Script_Functions.objAddSwordSlash(               //附挂刀光尾迹
                Attacker,                                                           //攻击者
                MODELTAGINDEX_NPC.TAGPOINT01,                                       //受击点01
                0.6f, 0.2f, 0.5f, true, 0, useMaterial, Vector3.forward);           //微调刀光方向
            GameObject TempObj11 = Script_Functions.objAddSwordSlash(               //附挂刀光尾迹
                Attacker,                                                           //攻击者
                MODELTAGINDEX_NPC.TAGPOINT01,                                       //受击点01
                0.6f, 0.2f, 0.5f, true, 0, useMaterial,                             //微调刀光方向
                Vector3.forward + new Vector3(0f, 0.5f, 0f));                  
            GameObject TempObj21 = Script_Functions.objAddSwordSlash(               //附挂刀光尾迹
                Attacker,                                                           //攻击者
                MODELTAGINDEX_NPC.TAGPOINT01,                                       //受击点01
                0.6f, 0.2f, 0.5f, true, 0, useMaterial,                             //微调刀光方向
                Vector3.forward + new Vector3(0f, -0.5f, 0f));
            // This second set of three repeats the first set's directions, anchored at TAGPOINT02
            // instead of TAGPOINT01.
            GameObject TempObj02 = Script_Functions.objAddSwordSlash(               //附挂刀光尾迹
                Attacker,                                                           //攻击者
                MODELTAGINDEX_NPC.TAGPOINT02,                                       //受击点02
                0.6f, 0.2f, 0.5f, true, 0, useMaterial, Vector3.forward);           //微调刀光方向
            GameObject TempObj12 = Script_Functions.objAddSwordSlash(               //附挂刀光尾迹
                Attacker,                                                           //攻击者
                MODELTAGINDEX_NPC.TAGPOINT02,                                       //受击点02
                0.6f, 0.2f, 0.5f, true, 0, useMaterial, 
                Vector3.forward + new Vector3(0f, 0.5f, 0f));
            GameObject TempObj22 = Script_Functions.objAddSwordSlash(               //附挂刀光尾迹
                Attacker,                                                           //攻击者
                MODELTAGINDEX_NPC.TAGPOINT02,                                       //受击点02
                0.6f, 0.2f, 0.5f, true, 0, useMaterial, 
                Vector3.forward + new Vector3(0f, -0.5f, 0f));
            // The swing sound is attached to one trail only, TempObj22, so the six trails produce
            // a single sound.
            Script_Functions.objPlaySoundEffect(TempObj22, "swd014", 1f, false);    //播放刀光音效
            // The wait uses whatever objGetAnimaTime reports for the attacker's view object, so
            // the trails stay attached for the whole at002 swing. WaitForSeconds counts scaled
            // game time, so Time.timeScale stretches or shrinks this wait.
            yield return new WaitForSeconds(Script_Functions.objGetAnimaTime(       //等待动作at002的时间
                Attacker.NPCObjectView.gameObject));
            // The attacker is checked again because it can die during the wait. On that path the
            // method returns before detaching any trail, restoring idle or calling objSetLife.
            if (Attacker.IsDead())                                              //如果动作at002被打断，效果结束
                yield break;
            // Detaching happens only after the wait, so each trail follows its tag through the
            // swing. Each of the six handles is detached separately because each trail was created
            // by its own call.
            Script_Functions.objDetach(TempObj01);                                  //刀光飘散
            Script_Functions.objDetach(TempObj02);                                  //刀光飘散
            Script_Functions.objDetach(TempObj11);                                  //刀光飘散
            Script_Functions.objDetach(TempObj12);                                  //刀光飘散
            Script_Functions.objDetach(TempObj21);                                  //刀光飘散
            Script_Functions.objDetach(TempObj22);                                  //刀光飘散
            // Looping idle replaces the clamped at002 pose.
            Script_Functions.objSetAnimation(                                       //设置角色播放待机动作idle
                Attacker, PLAY_ANIME.IDLE, WrapMode.Loop);  
            // Life 0 is passed for the empty object created at the start, which closes this run.
            Script_Functions.objSetLife(Obj, 0);                                    //销毁游戏对象
            yield break;
        }
        //飞剑飞行类：spell_phantomsword
	    [SkillFunctionAttribute(50091,true)]
	    protected IEnumerator SkillHit50091(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
        {//飞剑飞行受击点
            // Hit routine for 50091. It takes the same steps as the 50090 hit but with effect
            // 700310u, sound hit001 and 3f as the flash's second argument; 50093, 50097 and 50098
            // use the same set.
            Vector3 Position = Vector3.zero;                            //初始化位置
            // AVATAR defenders read the PC hurt tag; every other type reads the NPC hurt tag.
            if (Defender.type == NPC_TYPE.AVATAR)                       //如果是玩家
            {
                Script_Functions.objGetTagPosition(     ref Position,   //返回受击点的位置
                                                        Defender, 
                                                        MODELTAGINDEX_PC.TAGHURT);        
            }
            else                                                        //如果是NPC
            {
                Script_Functions.objGetTagPosition(     ref Position,   //返回受击点的位置
                                                        Defender, 
                                                        MODELTAGINDEX_NPC.TAGHURT);       
            }
            GameObject      Obj1 = Script_Functions.objCreateObject(    //创建游戏对象
                objMehaviour.transform, 
                700310u,                                                //在受击点创建模型
                Position);       
            Script_Functions.objPlaySoundEffect(Obj1,                   //播放音效
                "hit001",           
                1f, false);      
            // The offset from the camera object is (0, 0, -5), the same in every hit routine here.
            Script_Functions.objTranslateTo(    Obj1,                   //模型运动至相机的位置
                Camera.mainCamera.gameObject, 
                Vector3.back * 5.0f);           
            // Here the flash comes after the sound and the move, while the 50092 hit issues it
            // first. Nothing yields between these calls, so either order lands in the same step.
            Script_Functions.objFlashCos(objMehaviour, Defender,        //将物体变白
                Color.white, 3f, 1, 0.2f, 0f);
	        yield break;
        }
        //左右散花类：spell_phantom_release
		[SkillFunctionAttribute(50092,false)]
		protected IEnumerator SkillMagic50092( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
		{//对应twmdll spell_gods_wing
            // Cast routine for 50092. It starts at001, holds it at speed 0, then plays frames 0–6
            // of it as at001_1 at speed 5 with one trail. Timeline: 0.15 s hold, then 0.4 s with
            // the trail, so idle returns about 0.55 s after the start.
            GameObject      Obj         = Script_Functions.objCreateEmptyObject(objMehaviour.transform);    //创建空游戏对象
            if (Attacker.IsDead())                                              //设置为真，属性为attacker.isdead
                yield break;                                                    //判断释放技能的角色是否存活
            Script_Functions.objSetAnimation(   Attacker,                       //播放动作at001
                                                "at001", 
                                                WrapMode.ClampForever);                 
            // Speed 0 is applied right after at001 starts and stays in force for the 0.15 s wait
            // below.
            Script_Functions.objSetAnimaSpeed(  Attacker.NPCObjectView.gameObject,      //设置度动作速度
                                                0);                      
            yield return new WaitForSeconds(0.15f);

            // at001_1 is added from frames 0 to 6 of at001 before objSetAnimation plays it by that
            // name; every split in this file keeps this add-then-play order.
            Script_Functions.objAddClipAnim(    Attacker,                       //切割动作at001到at001_1
                                                "at001", 
                                                "at001_1", 0, 6, false);
            // The trailing 0.05f is smaller than the 0.1f to 0.2f the later routines pass in this
            // position.
            Script_Functions.objSetAnimation(   Attacker,                       //播放动作at001_1
                                                "at001_1", 
                                                WrapMode.ClampForever, 0.05f);          
            // Speed goes from 0 to 5 on the same view object once at001_1 is started, replacing
            // the hold value.
            Script_Functions.objSetAnimaSpeed(  Attacker.NPCObjectView.gameObject,     //设置度动作速度
                                                5); 
            // This uses the same material group, 790020u, as 50091 but a different name key.
            Material        useMaterial = dataLoadManager.LoadSlashMaterial(790020u, "790026");     //微调材质球
            // A single trail at TAGPOINT01 with arguments 1.5f, 0.3f, 0.6f; 50093 passes the same
            // three values.
            GameObject      TempObj01   = Script_Functions.                     //附挂刀光尾迹
                objAddSwordSlash(   Attacker,                              //攻击者
                                    MODELTAGINDEX_NPC.TAGPOINT01,              //受击点01
                                    1.5f, 0.3f, 0.6f, true, 0, useMaterial,    //微调刀光方向
                                    Vector3.forward);                      
            // The trail stays attached only for this 0.4 s window, together with the sped-up
            // at001_1.
            yield return new WaitForSeconds(0.4f);                              //等待0.4S

            // The check comes after the last wait, so an attacker that dies during it skips the
            // detach, the idle call and objSetLife.
            if (Attacker.IsDead())                                              //如果动作at001被打断，效果结束
                yield break;
            // Cleanup runs in this order: detach the trail, restore idle, then objSetLife on Obj.
            // After that the iterator reaches its closing brace, which ends it just as yield break
            // would.
            Script_Functions.objDetach(TempObj01);                              //刀光飘散
            Script_Functions.objSetAnimation(   Attacker,                       //设置角色播放待机动作idle
                                                PLAY_ANIME.IDLE, 
                                                WrapMode.Loop);  
            Script_Functions.objSetLife(Obj, 0);                                //销毁游戏对象
        }
        //左右散花类：spell_phantom_release
        [SkillFunctionAttribute(50092,true)]
		protected IEnumerator SkillHit50092(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
		{//左右散花受击特效
            // Hit routine for 50092, using effect 700020u, sound hit000 and flash value 2f; 50096,
            // 50099, 50100 and 50101 use the same set.
            Vector3         Position    = Vector3.zero;                 //初始化位置
            // Any type other than AVATAR takes the NPC tag branch.
            if (Defender.type           == NPC_TYPE.AVATAR)             //如果是玩家
            {
                Script_Functions.objGetTagPosition(     ref Position,   //返回受击点的位置
                                                        Defender, 
                                                        MODELTAGINDEX_PC.TAGHURT);      
            }
            else                                                        //如果是NPC
            {
                Script_Functions.objGetTagPosition(     ref Position,   //返回受击点的位置
                                                        Defender, 
                                                        MODELTAGINDEX_NPC.TAGHURT);      
            }
            GameObject Obj1 = Script_Functions.objCreateObject(         //创建游戏对象
                objMehaviour.transform, 
                700020u,                                                //在受击点创建模型
                Position);                                          
            // The flash is issued before the sound and the move here. All three land in the same
            // step because nothing yields between them.
            Script_Functions.objFlashCos(objMehaviour, Defender,        //将物体变白
                Color.white, 2f, 1, 0.2f, 0f);
	        Script_Functions.objPlaySoundEffect(    Obj1,               //播放音效
                                                    "hit000",           
                                                    1f, false);         
	        Script_Functions.objTranslateTo(        Obj1,               //模型运动至相机的位置
                                                    Camera.mainCamera.gameObject, 
                                                    Vector3.back * 5.0f);              
            // The coroutine ends on its first step, with nothing yielded.
            yield break;
        }
        //左右散花类：spell_phantom_release
        [SkillFunctionAttribute(50093,false)]
		protected IEnumerator SkillMagic50093(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
		{//对应twmdll spell_gods_wing
            // Cast routine for 50093. at002 is split into two adjacent sub-clips, frames 0–6 as
            // at002_1 and frames 7–14 as at002_2, played one after the other. Timeline: 0.2 s on
            // at002_1, then 0.4 s on at002_2 with a trail, so idle returns about 0.6 s after the
            // start.
            GameObject      Obj         = Script_Functions.objCreateEmptyObject(objMehaviour.transform);    //创建空游戏对象
            if (Attacker.IsDead())                                              //设置为真，属性为attacker.isdead
                yield break;                                                    //判断释放技能的角色是否存活
            // at002 is started in full first; the two sub-clips below then take over from it.
            Script_Functions.objSetAnimation(   Attacker,                       //播放动作at002
                                                "at002", 
                                                WrapMode.ClampForever);                 
            // Unlike 50092, no speed call comes before the first sub-clip, so the speed argument
            // 10 is applied only later.
            Script_Functions.objAddClipAnim(    Attacker,                       //切割动作at002到at002_1
                                                "at002", 
                                                "at002_1", 0, 6, false);
            // The trailing 0.2f is also passed for at002_2.
            Script_Functions.objSetAnimation(   Attacker,                       //播放动作at002_1
                                                "at002_1", 
                                                WrapMode.ClampForever, 0.2f);          
            yield return new WaitForSeconds(0.2f);

            // at002_2 starts at frame 7, one past at002_1's last frame, so together the two clips
            // cover frames 0–14 with no overlap.
            Script_Functions.objAddClipAnim(    Attacker,                       //切割动作at002到at002_2
                                                "at002", 
                                                "at002_2", 7, 14, false);
            Script_Functions.objSetAnimation(   Attacker,                       //播放动作at002_2
                                                "at002_2", 
                                                WrapMode.ClampForever, 0.2f);          
            // Speed 10 is applied after at002_2 starts and lasts through the trail window.
            Script_Functions.objSetAnimaSpeed(  Attacker.NPCObjectView.gameObject,          //设置度动作速度
                                                10);                      
            // This is material group 790030u; every other trail in this file uses 790020u.
            Material        useMaterial = dataLoadManager.LoadSlashMaterial(790030u, "790033");     //微调材质球
            GameObject      TempObj01   = Script_Functions.objAddSwordSlash(    //附挂刀光尾迹
                                        Attacker,                               //攻击者
                                        MODELTAGINDEX_NPC.TAGPOINT01,           //受击点01
                                        1.5f, 0.3f, 0.6f, true, 0, useMaterial, //微调刀光方向
                                        Vector3.forward);                      
            // at002_2 and the trail overlap for this whole window.
            yield return new WaitForSeconds(0.4f);                              //等待0.4S

            // The check comes after both waits, so an attacker that dies at any point in them
            // leaves the trail attached and Obj alive.
            if (Attacker.IsDead())                                              //如果动作at002被打断，效果结束
                yield break;
            Script_Functions.objDetach(TempObj01);                              //刀光飘散
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE,         //设置角色播放待机动作idle
                WrapMode.Loop);  
            // objSetLife is reached only on the path where the attacker survived both waits.
            Script_Functions.objSetLife(Obj, 0);                                //销毁游戏对象
        }
        //左右散花类：spell_phantom_release
        [SkillFunctionAttribute(50093,true)]
		protected IEnumerator SkillHit50093(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
		{//左右散花特效
            // Hit routine for 50093. It passes the same arguments as the 50091 hit (700310u,
            // hit001, 3f) but issues the flash before the sound and the move.
            Vector3         Position    = Vector3.zero;                     //初始化位置
            if (Defender.type == NPC_TYPE.AVATAR)                           //如果是玩家
            {
                // The hurt tag comes from the PC enum only for AVATAR defenders.
                Script_Functions.objGetTagPosition(     ref Position,       //返回受击点的位置
                                                        Defender, 
                                                        MODELTAGINDEX_PC.TAGHURT);        
            }
            else                                                            //如果是NPC
            {
                Script_Functions.objGetTagPosition(     ref Position,       //返回受击点的位置
                                                        Defender,
                                                        MODELTAGINDEX_NPC.TAGHURT);       
            }
            GameObject Obj1 = Script_Functions.objCreateObject(             //创建游戏对象
                objMehaviour.transform,
                700310u, Position);                                         //生成受击特效
            Script_Functions.objFlashCos(objMehaviour, Defender,            //将物体变白
                Color.white, 3f, 1, 0.2f, 0f);
            Script_Functions.objPlaySoundEffect(    Obj1,                   //播放音效
                                                    "hit001",           
                                                    1f, false); 
            // The move goes to the camera object with offset (0, 0, -5).
            Script_Functions.objTranslateTo(        Obj1,                   //模型运动至相机的位置
                                                    Camera.mainCamera.gameObject, 
                                                    Vector3.back * 5.0f);           
            yield break;
        }


        //左英右秀类：magic_phantom_1stskill
        [SkillFunctionAttribute(50096,false)]
		protected IEnumerator SkillMagic50096( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
		{//左英右秀
            // Cast routine for 50096, with no trail and no speed call. Frames 0–4 of at001 play as
            // at001_1, then frames 5–12 as at001_2, with a sound between them. Timeline: 0.2 s,
            // then the sound and the second sub-clip, then 0.3 s, so idle comes at about 0.5 s.
            GameObject      Obj         = Script_Functions.objCreateEmptyObject(objMehaviour.transform);    //创建空游戏对象
            if (Attacker.IsDead())                                              //设置为真，属性为attacker.isdead
                yield break;                                                    //判断释放技能的角色是否存活
            Script_Functions.objSetAnimation(   Attacker,                       //播放动作at001
                                                "at001", 
                                                WrapMode.ClampForever);                 
            // Frames 0–4 make the first sub-clip; the second picks up at frame 5.
            Script_Functions.objAddClipAnim(    Attacker,                       //切割动作at001到at001_1
                                                "at001", 
                                                "at001_1", 0, 4, false);
            // The trailing 0.1f here is lower than the 0.2f used for at001_2 and for the idle call
            // below.
            Script_Functions.objSetAnimation(   Attacker,                       //播放动作at001_1
                                                "at001_1", WrapMode.ClampForever, 0.1f);          
            yield return new WaitForSeconds(0.2f);

            // The sound plays on the attacker's view object because this routine creates no trail
            // to carry it. It fires at the 0.2 s mark, just before the second sub-clip begins.
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject,//播放音效
                "mach009", 1f, false);

            // at001_2 takes frames 5–12, eight frames, directly after at001_1.
            Script_Functions.objAddClipAnim(    Attacker,                       //切割动作at001到at001_2
                                                "at001", 
                                                "at001_2", 5, 12, false);
            Script_Functions.objSetAnimation(   Attacker,                       //播放动作at001_2
                                                "at001_2", WrapMode.ClampForever, 0.2f);          
            yield return new WaitForSeconds(0.3f);                              //等待0.3S

            // This check runs after the second wait only; the first wait has no check after it, so
            // the sound and at001_2 are issued even if the attacker died during it.
            if (Attacker.IsDead())                                              //如果动作at001被打断，效果结束
                yield break;
            // This idle call passes 0.2f as a fourth argument, as 50097 does; the other cast
            // routines use the three-argument form.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE,         //设置角色播放待机动作idle
                WrapMode.Loop, 0.2f);  
            // Life 0 for the empty object closes this run.
            Script_Functions.objSetLife(Obj, 0);                                //销毁游戏对象
        }
        //左英右秀类：magic_phantom_1stskill
        [SkillFunctionAttribute(50096,true)]
		protected IEnumerator SkillHit50096(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
		{//左英右秀受击特效
            // Hit routine for 50096: effect 700020u, sound hit000, flash 2f, with the flash issued
            // last.
            Vector3         Position    = Vector3.zero;                 //初始化位置
            // Every non-AVATAR defender uses the NPC tag index.
            if (Defender.type           == NPC_TYPE.AVATAR)             //如果是玩家
            {
                Script_Functions.objGetTagPosition(     ref Position,   //返回受击点的位置
                                                        Defender, 
                                                        MODELTAGINDEX_PC.TAGHURT);  
            }
            else                                                        //如果是NPC
            {
                Script_Functions.objGetTagPosition(ref Position, Defender, MODELTAGINDEX_NPC.TAGHURT);  //返回受击点的位置
            }
            GameObject      Obj1        = Script_Functions.objCreateObject(     //创建游戏对象
                objMehaviour.transform, 
                700020u,                                                    //在受击点创建模型
                Position);                                                  
            Script_Functions.objPlaySoundEffect(        Obj1,               //播放音效
                                                        "hit000", 
                                                        1.0f, false);       
            // The effect is moved toward the camera object with offset (0, 0, -5).
            Script_Functions.objTranslateTo(            Obj1,               //模型运动至相机的位置
                                                        Camera.mainCamera.gameObject, 
                                                        Vector3.back * 5.0f);       
            Script_Functions.objFlashCos(               objMehaviour,       //将物体变白
                                                        Defender, 
                                                        Color.white, 2f, 1, 0.2f, 0f);             
            yield break;
        }
        //风起云动类：magic_phantom_3rdskill
        [SkillFunctionAttribute(50097,false)]
		protected IEnumerator SkillMagic50097( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
		{//风起云动
            // Cast routine for 50097, with no trail and no speed call. Frames 0–5 of at002 play as
            // at002_1, then frames 6–16 as at002_2 together with the sound sht012. Timeline: 0.2 s
            // plus 0.3 s, so idle comes at about 0.5 s.
            GameObject      Obj         = Script_Functions.objCreateEmptyObject(objMehaviour.transform);    //创建空游戏对象
            if (Attacker.IsDead())                                              //设置为真，属性为attacker.isdead
                yield break;                                                    //判断释放技能的角色是否存活
            Script_Functions.objSetAnimation(   Attacker,                       //播放动作at002
                                                "at002", 
                                                WrapMode.ClampForever);                 
            // The first sub-clip ends at frame 5, so the second starts at 6.
            Script_Functions.objAddClipAnim(    Attacker,                       //切割动作at002到at002_1
                                                "at002", 
                                                "at002_1", 0, 5, false);
            Script_Functions.objSetAnimation(   Attacker,                       //播放动作at002_1
                                                "at002_1", WrapMode.ClampForever, 0.2f);          
            yield return new WaitForSeconds(0.2f);

            // at002_2 spans frames 6–16, eleven frames, directly after at002_1.
            Script_Functions.objAddClipAnim(    Attacker,                       //切割动作at002到at002_2
                                                "at002", 
                                                "at002_2", 6, 16, false);
            Script_Functions.objSetAnimation(   Attacker,                       //播放动作at002_2
                                                "at002_2", WrapMode.ClampForever, 0.2f);          
            
            // The sound is issued right after at002_2 starts; both happen in the same step, so
            // they begin together.
            Script_Functions.objPlaySoundEffect(Attacker.NPCObjectView.gameObject,//播放音效
                "sht012", 1f, false);

            yield return new WaitForSeconds(0.3f);                              //等待0.3S

            // An attacker that dies during the 0.3 s wait leaves Obj alive and the attacker on the
            // clamped sub-clip.
            if (Attacker.IsDead())                                              //如果动作at002被打断，效果结束
                yield break;
            // Idle again carries the 0.2f fourth argument.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE,         //设置角色播放待机动作idle
                WrapMode.Loop, 0.2f);  
            Script_Functions.objSetLife(Obj, 0);                                //销毁游戏对象
        }
        //风起云动类：magic_phantom_3rdskill
        [SkillFunctionAttribute(50097,true)]
		protected IEnumerator SkillHit50097(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
		{//风起云动受击特效
            // Hit routine for 50097: effect 700310u, sound hit001, flash 3f, with the flash issued
            // last.
            Vector3         Position    = Vector3.zero;                     //初始化位置
            // AVATAR reads the PC hurt tag; all other types read the NPC hurt tag.
            if (Defender.type           == NPC_TYPE.AVATAR)                 //如果是玩家
            {
                Script_Functions.objGetTagPosition(     ref Position,       //返回受击点的位置
                                                        Defender, 
                                                        MODELTAGINDEX_PC.TAGHURT);        
            }
            else                                                            //如果是NPC
            {
                Script_Functions.objGetTagPosition(     ref Position,       //返回受击点的位置
                                                        Defender,
                                                        MODELTAGINDEX_NPC.TAGHURT);      
            }
            GameObject Obj1 = Script_Functions.objCreateObject(             //创建游戏对象
                objMehaviour.transform,
                700310u, Position);                                         //生成受击特效
            Script_Functions.objPlaySoundEffect(Obj1,                       //播放音效
                "hit001",           
                1f, false);     
            // The move target is the camera object offset by (0, 0, -5).
            Script_Functions.objTranslateTo(    Obj1,                       //模型运动至相机的位置
                Camera.mainCamera.gameObject, 
                Vector3.back * 5.0f); 

            Script_Functions.objFlashCos(objMehaviour, Defender,            //将物体变白
                Color.white, 3f, 1, 0.2f, 0f);
            yield break;
        }


        //飞龙在天类：magic_phantom_2ndskill
        [SkillFunctionAttribute(50098,false)]
        protected IEnumerator SkillMagic50098( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
		{//飞龙在天
            // Cast routine for 50098, with no trail or sound. Frames 0–4 of at001 play, then
            // frames 5–8, with speed 10 applied during the second part. at001_2 covers four
            // frames, the shortest second sub-clip in this file after 50100's frames 4–6.
            GameObject      Obj         = Script_Functions.objCreateEmptyObject(objMehaviour.transform);    //创建空游戏对象
            if (Attacker.IsDead())                                              //设置为真，属性为attacker.isdead
                yield break;                                                    //判断释放技能的角色是否存活
            Script_Functions.objSetAnimation(   Attacker,                       //播放动作at001
                                                "at001", 
                                                WrapMode.ClampForever);                 
            // The split points are 0–4 and 5–8, adjacent ranges of the same source clip.
            Script_Functions.objAddClipAnim(    Attacker,                       //切割动作at001到at001_1
                                                "at001", 
                                                "at001_1", 0, 4, false);
            Script_Functions.objSetAnimation(   Attacker,                       //播放动作at001_1
                                                "at001_1", WrapMode.ClampForever, 0.2f);          
            yield return new WaitForSeconds(0.2f);

            Script_Functions.objAddClipAnim(    Attacker,                       //切割动作at001到at001_2
                                                "at001", 
                                                "at001_2", 5, 8, false);
            // The trailing 0.15f for at001_2 matches what 50100 passes for both of its sub-clips.
            Script_Functions.objSetAnimation(   Attacker,                       //播放动作at001_2
                                                "at001_2", WrapMode.ClampForever, 0.15f);          
            // Speed 10 is set after at001_2 starts and lasts through the 0.3 s wait.
            Script_Functions.objSetAnimaSpeed(  Attacker.NPCObjectView.gameObject,//设置度动作速度
                                                10);
            yield return new WaitForSeconds(0.3f);                              //等待0.3S

            // A death during the 0.3 s wait skips the idle call and objSetLife.
            if (Attacker.IsDead())                                              //如果动作at001被打断，效果结束
                yield break;
            // This is the three-argument idle form, with no trailing value.
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE,         //设置角色播放待机动作idle
                WrapMode.Loop);                                          
            Script_Functions.objSetLife(Obj, 0);                                //销毁游戏对象
        }
        //飞龙在天类：magic_phantom_2ndskill
        [SkillFunctionAttribute(50098,true)]
        protected IEnumerator SkillHit50098(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
		{//飞龙在天受击特效
            // Hit routine for 50098. It passes the same arguments as the 50093 hit, in the same
            // order: flash, then sound, then move.
            Vector3         Position    = Vector3.zero;                     //初始化位置
            // Defenders of type AVATAR use MODELTAGINDEX_PC; all others use MODELTAGINDEX_NPC.
            if (Defender.type           == NPC_TYPE.AVATAR)                 //如果是玩家
            {
                Script_Functions.objGetTagPosition(     ref Position,       //返回受击点的位置
                                                        Defender, 
                                                        MODELTAGINDEX_PC.TAGHURT);         
            }
            else                                                            //如果是NPC
            {
                Script_Functions.objGetTagPosition(     ref Position,       //返回受击点的位置
                                                        Defender,  
                                                        MODELTAGINDEX_NPC.TAGHURT);       
            }
            GameObject Obj1 = Script_Functions.objCreateObject(             //创建游戏对象
                objMehaviour.transform, 
                700310u, 
                Position);                                                  //生成受击特效
            Script_Functions.objFlashCos(objMehaviour, Defender,            //将物体变白
                Color.white, 3f, 1, 0.2f, 0f);
            Script_Functions.objPlaySoundEffect(    Obj1,                   //播放音效
                                                    "hit001",           
                                                    1f, false);   
            // The move target is the camera object with offset (0, 0, -5).
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f);  //模型运动至相机的位置

            yield break;
        }


        //神龙搅海类：magic_phantom_calldragon
        [SkillFunctionAttribute(50099,false)]
        protected IEnumerator SkillMagic50099( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
		{//神龙搅海
            // Cast routine for 50099. It follows the pattern of 50098 but on at002: frames 0–4,
            // then frames 5–16 (twelve frames, the longest second range here) at speed 10, with
            // 0.2f trailing arguments. Timeline: 0.2 s plus 0.3 s, so idle comes at about 0.5 s.
            GameObject      Obj         = Script_Functions.objCreateEmptyObject(objMehaviour.transform);    //创建空游戏对象
            if (Attacker.IsDead())                                              //设置为真，属性为attacker.isdead
                yield break;                                                    //判断释放技能的角色是否存活
            Script_Functions.objSetAnimation(   Attacker,                       //播放动作at002
                                                "at002", 
                                                WrapMode.ClampForever);                 
            // The first sub-clip ends at frame 4 and the second starts at 5.
            Script_Functions.objAddClipAnim(    Attacker,                       //切割动作at002到at002_1
                                                "at002", 
                                                "at002_1", 0, 4, false);
            Script_Functions.objSetAnimation(   Attacker,                       //播放动作at002_1
                                                "at002_1", WrapMode.ClampForever, 0.2f);          
            yield return new WaitForSeconds(0.2f);

            Script_Functions.objAddClipAnim(    Attacker,                       //切割动作at002到at002_2
                                                "at002", 
                                                "at002_2", 5, 16, false);
            Script_Functions.objSetAnimation(   Attacker,                       //播放动作at002_2
                                                "at002_2", 
                                                WrapMode.ClampForever, 
                                                0.2f);          
            // Speed 10 is applied once at002_2 has started and lasts through the wait below.
            Script_Functions.objSetAnimaSpeed(  Attacker.NPCObjectView.gameObject,//设置度动作速度
                                                10);   
            yield return new WaitForSeconds(0.3f);                              //等待0.3S

            // The check after the wait decides whether idle and objSetLife run at all.
            if (Attacker.IsDead())                                              //如果动作at002被打断，效果结束
                yield break;
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE,         //设置角色播放待机动作idle
                WrapMode.Loop);  
            Script_Functions.objSetLife(Obj, 0);                                //销毁游戏对象
        }
        //神龙搅海类：magic_phantom_calldragon
        [SkillFunctionAttribute(50099,true)]
        protected IEnumerator SkillHit50099(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
	    {//神龙搅海受击特效
            // Hit routine for 50099: effect 700020u, sound hit000, flash 2f, with the flash issued
            // first.
            Vector3         Position    = Vector3.zero;                     //初始化位置
            // Only AVATAR takes the PC tag branch.
            if (Defender.type           == NPC_TYPE.AVATAR)                 //如果是玩家
            {
                Script_Functions.objGetTagPosition(     ref Position,       //返回受击点的位置
                                                        Defender, 
                                                        MODELTAGINDEX_PC.TAGHURT);      
            }
            else                                                            //如果是NPC
            {
                Script_Functions.objGetTagPosition(     ref Position,       //返回受击点的位置
                                                        Defender,  
                                                        MODELTAGINDEX_NPC.TAGHURT);      
            }
            GameObject Obj1 = Script_Functions.objCreateObject(            //创建游戏对象
                objMehaviour.transform,
                700020u, Position);                                         //生成受击特效
            Script_Functions.objFlashCos(objMehaviour, Defender,            //将物体变白
                Color.white, 2f, 1, 0.2f, 0f);
            Script_Functions.objPlaySoundEffect(    Obj1,                   //播放音效
                                                    "hit000",           
                                                    1f, false); 
            // The move target is the camera object with offset (0, 0, -5).
            Script_Functions.objTranslateTo(        Obj1,                   //模型运动至相机的位置
                                                    Camera.mainCamera.gameObject, 
                                                    Vector3.back * 5.0f); 
            yield break;
        }


        //震天一击类：magic_phantom_finalskill
        [SkillFunctionAttribute(50100,false)]
		protected IEnumerator SkillMagic50100( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
		{//震天一击
            // Cast routine for 50100, with the shortest split in this file: frames 0–3 of at001,
            // then frames 4–6, after only 0.1 s. Speed 10 and one trail follow for 0.4 s, so idle
            // returns about 0.5 s after the start.
            GameObject      Obj         = Script_Functions.objCreateEmptyObject(objMehaviour.transform);    //创建空游戏对象
            if (Attacker.IsDead())                                              //设置为真，属性为attacker.isdead
                yield break;                                                    //判断释放技能的角色是否存活
            Script_Functions.objSetAnimation(   Attacker,                       //播放动作at001
                                                "at001", 
                                                WrapMode.ClampForever);                 
            // Frames 0–3 become at001_1; the second sub-clip takes the next three frames, 4–6.
            Script_Functions.objAddClipAnim(    Attacker,                       //切割动作at001到at001_1
                                                "at001", 
                                                "at001_1", 0, 3, false);
            Script_Functions.objSetAnimation(   Attacker,                       //播放动作at001_1
                                                "at001_1", WrapMode.ClampForever, 0.15f);          
            // At 0.1 s this is the shortest first wait of any cast routine here.
            yield return new WaitForSeconds(0.1f);

            Script_Functions.objAddClipAnim(    Attacker,                       //切割动作at001到at001_2
                                                "at001", 
                                                "at001_2", 4, 6, false);
            Script_Functions.objSetAnimation(   Attacker,                       //播放动作at001_2
                                                "at001_2", WrapMode.ClampForever, 0.15f);          
            // Speed 10 is applied after at001_2 starts and covers the trail window.
            Script_Functions.objSetAnimaSpeed(  Attacker.NPCObjectView.gameObject,          //设置度动作速度
                                                10);                      
            // The material group and key are the same as in 50101, so both trails use the same
            // material.
            Material        useMaterial = 
                                                dataLoadManager.LoadSlashMaterial(790020u, "790021");   //微调材质球
            // The trail arguments are 0.8f, 0f, 0.6f; 50101 is the only other trail here whose
            // second argument is zero.
            GameObject      TempObj01   = Script_Functions.                     //附挂刀光尾迹
                objAddSwordSlash(   Attacker,                              //攻击者
                                    MODELTAGINDEX_NPC.TAGPOINT01,              //受击点01
                                    0.8f, 0f, 0.6f, true, 0, useMaterial,      //微调刀光方向
                                    Vector3.forward);                      
            
            yield return new WaitForSeconds(0.4f);                              //等待0.4S

            // A death during the 0.4 s wait leaves the trail attached and skips the idle call and
            // objSetLife.
            if (Attacker.IsDead())                                              //如果动作at001被打断，效果结束
                yield break;
            // The trail is detached only after the wait, then idle, then life 0 for Obj.
            Script_Functions.objDetach(TempObj01);                              //刀光飘散
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE,         //设置角色播放待机动作idle
                WrapMode.Loop);  
            Script_Functions.objSetLife(Obj, 0);                                //销毁游戏对象
        }
        //震天一击类：magic_phantom_finalskill
        [SkillFunctionAttribute(50100,true)]
        protected IEnumerator SkillHit50100(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
		{//震天一击受击特效
            // Hit routine for 50100: effect 700020u, sound hit000, flash 2f, with the flash issued
            // first.
            Vector3         Position    = Vector3.zero;                     //初始位置
            // Every type other than AVATAR reads the NPC hurt tag.
            if (Defender.type           == NPC_TYPE.AVATAR)                 //如果是玩家
            {
                Script_Functions.objGetTagPosition(     ref Position,       //返回受击点的位置
                                                        Defender, 
                                                        MODELTAGINDEX_PC.TAGHURT);        
            }
            else                                                            //如果是NPC
            {
                Script_Functions.objGetTagPosition(     ref Position,       //返回受击点的位置
                                                        Defender,  
                                                        MODELTAGINDEX_NPC.TAGHURT);       
            }
            GameObject      Obj1        = Script_Functions.objCreateObject( //生成受击特效
                                                        objMehaviour.transform, 
                                                        700020u, Position); 

            Script_Functions.objFlashCos(objMehaviour, Defender,            //将物体变白
                Color.white, 2f, 1, 0.2f, 0f);
            Script_Functions.objPlaySoundEffect(Obj1, "hit000", 1f, false); //播放音效
            // The move target is the camera object with offset (0, 0, -5).
            Script_Functions.objTranslateTo(Obj1, Camera.mainCamera.gameObject, Vector3.back * 5.0f); //模型运动至相机的位置

            // Unlike the other hit routines, this one ends with yield return null. All effects are
            // already issued before it, but the iterator takes one more MoveNext to complete,
            // which is one extra frame when Unity's StartCoroutine drives it.
            yield return null;
        }

        #region 弟子湿禾
        //萎焉类：magic_phantom_csc（石）
        [SkillFunctionAttribute(50101,false)]
		protected IEnumerator SkillMagic50101( SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Vector3 hitPosition, float fAnimRate, Oblefen.GameData._MAGICDATA_ pMagicData)
        {//萎焉
            // Cast routine for 50101. Frames 0–3 of at002 play, then frames 4–12 with one trail at
            // TAGPOINT01, and no speed call. Timeline: 0.2 s plus 0.5 s, about 0.7 s, the longest
            // fixed total in this file.
            GameObject      Obj         = Script_Functions.objCreateEmptyObject(    //创建空游戏对象
                                                        objMehaviour.transform);   
            if (Attacker.IsDead())                                              //设置为真，属性为attacker.isdead
                yield break;                                                    //判断释放技能的角色是否存活
            Script_Functions.objSetAnimation(   Attacker,                       //播放动作at002
                                                "at002", 
                                                WrapMode.ClampForever);                 
            // Frames 0–3 become at002_1; at002_2 continues from frame 4.
            Script_Functions.objAddClipAnim(    Attacker,                       //切割动作at002到at002_1
                                                "at002", 
                                                "at002_1", 0, 3, false);
            Script_Functions.objSetAnimation(   Attacker,                       //播放动作at002_1
                                                "at002_1", WrapMode.ClampForever, 0.2f);          
            yield return new WaitForSeconds(0.2f);

            // at002_2 covers frames 4–12, nine frames, directly after at002_1.
            Script_Functions.objAddClipAnim(    Attacker,                       //切割动作at002到at002_2
                                                "at002", 
                                                "at002_2", 4, 12, false);
            Script_Functions.objSetAnimation(   Attacker,                       //播放动作at002_2
                                                "at002_2", WrapMode.ClampForever, 0.2f);          
            // This is the same material load as in 50100.
            Material        useMaterial = dataLoadManager.LoadSlashMaterial(790020u, "790021");     //微调材质球
            // The trail arguments are 0.6f, 0f, 0.6f, which differ from 50100's trail only in the
            // first value.
            GameObject      TempObj01   = Script_Functions.objAddSwordSlash(    //附挂刀光尾迹
                                        Attacker,                               //攻击者
                                        MODELTAGINDEX_NPC.TAGPOINT01,           //受击点01
                                        0.6f, 0f, 0.6f, true, 0, useMaterial,   //微调刀光方向
                                        Vector3.forward);                      
            
            // At 0.5 s this is the longest fixed second wait in this file, so the trail stays
            // attached longer than in any other fixed-time cast routine.
            yield return new WaitForSeconds(0.5f);                              //等待0.5S

            // An attacker that dies during the waits leaves the trail attached and Obj alive.
            if (Attacker.IsDead())                                              //如果动作at002被打断，效果结束
                yield break;
            Script_Functions.objDetach(TempObj01);                              //刀光飘散
            Script_Functions.objSetAnimation(Attacker, PLAY_ANIME.IDLE,         //设置角色播放待机动作idle
                WrapMode.Loop);  
            Script_Functions.objSetLife(Obj, 0);                                //销毁游戏对象
        }
        //萎焉类：magic_phantom_csc（石）
        [SkillFunctionAttribute(50101,true)]
        protected IEnumerator SkillHit50101(SkillShell objMehaviour, NPCCharacter Attacker, NPCCharacter Defender, Oblefen.GameData._MAGICDATA_ pMagicData, int hitIndex)
		{//萎焉受击特效
            // Hit routine for 50101. It passes the same arguments in the same order as the 50100
            // hit, but ends with yield break instead of yield return null.
            Vector3 Position    = Vector3.zero;                             //初始化位置
            // AVATAR uses the PC hurt tag; any other type uses the NPC hurt tag.
            if (Defender.type   == NPC_TYPE.AVATAR)                         //如果是玩家
            {
                Script_Functions.objGetTagPosition(     ref Position,       //返回受击点的位置
                                                        Defender, 
                                                        MODELTAGINDEX_PC.TAGHURT);        
            }
            else                                                            //如果是NPC
            {
                Script_Functions.objGetTagPosition(     ref Position,       //返回受击点的位置
                                                        Defender,  
                                                        MODELTAGINDEX_NPC.TAGHURT);       
            }
            GameObject      Obj1     = Script_Functions.objCreateObject(    //生成受击特效
                                                        objMehaviour.transform, 
                                                        700020u, Position); 
            Script_Functions.objFlashCos(objMehaviour, Defender,            //将物体变白
                Color.white, 2f, 1, 0.2f, 0f);
            Script_Functions.objPlaySoundEffect(    Obj1,                   //播放音效
                                                    "hit000", 1f, false); 
            // The move target is the camera object with offset (0, 0, -5).
            Script_Functions.objTranslateTo(        Obj1,                   //模型运动至相机的位置
                                                    Camera.mainCamera.gameObject, 
                                                    Vector3.back * 5.0f);       
            // The coroutine finishes within its first step.
            yield break;
        }
        #endregion
    }
}
