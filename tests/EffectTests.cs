using UnityEngine;
using Xunit;
using Effect.Data;
using Effect.Function;
using Oblefen.CLDefine;
using Oblefen.Defines;
using Oblefen.GameData;
using Solleren.Characters;

namespace Tests
{
	/// <summary>
	/// xUnit runs the classes of one collection one after another, which the shared static
	/// PlayerLoop and GData need.
	/// </summary>
	[Collection("Engine")]
	public class EffectTests
	{
		// What GameMainObject sets up before the field runs, plus a camera the effect objects face.
		public EffectTests()
		{
			PlayerLoop.Reset();
			GameObject camera = new GameObject("MainCamera");
			camera.tag = "MainCamera";
			camera.AddComponent<Camera>();
			GameObject main = new GameObject("GameMainObject");
			main.AddComponent<DataLoadManager>();
			main.AddComponent<FPSDisplay>();
			// Awake registers it in GData; its Start (the title flow) is not part of these tests.
			main.AddComponent<GameMainObject>().enabled = false;
			GData.g_PrefebsData = new PREFEBSDATA();
			GData.g_ScriptData = new SCRIPTDEF();
			GData.g_ScriptCollections = new ScriptCollections();
			GData.g_SkillScripts = new SkillScript();
			GData.g_EffectScripts = new FieldScript();
			// FPSDisplay measures its first rate after one second; skills are dropped below 10 fps.
			PlayerLoop.RunFrames(40);
		}

		static NPCCharacter MakeCharacter(uint id)
		{
			NPCCharacter npc = new NPCCharacter(id, null);
			GameObject view = new GameObject("npc" + id);
			view.AddComponent<Animation>();
			npc.View = view.transform;
			npc.NPCObjectView = view.AddComponent<NPCObjectView>();
			// Only IDLE gets a name; the other entries stay null.
			npc.playAnimeList = new string[31];
			npc.playAnimeList[(int)PLAY_ANIME.IDLE] = "wt";
			return npc;
		}

		[Fact]
		public void CastThenHitRunTheirScriptsToTheEndAndTheShellsGo()
		{
			NPCCharacter attacker = MakeCharacter(1), defender = MakeCharacter(2);
			_MAGICDATA_ magic = new _MAGICDATA_();
			magic.uEffect = 1002;

			Assert.True(Script_Functions.CreateScript(attacker, SCRIPT_TYPE.CAST, attacker, defender, defender.GetPosition(), 1f, magic));
			GameObject cast = attacker.m_CurrentScriptData.Script.ScriptContainer.m_GameObject;
			PlayerLoop.RunFrames(2);
			// SkillMagic1002 holds an empty effect object under the shell for 180 ticks (3 s).
			Assert.Equal(1, cast.transform.GetChildCount());
			// The shell survives 62 frames and is gone by 122, which brackets the end of its hold.
			PlayerLoop.RunFrames(60);
			Assert.False(cast == null);
			PlayerLoop.RunFrames(60);
			Assert.True(cast == null);
			// The collection still returns the attacker's entry, but its container is cleared once
			// the shell is destroyed.
			Assert.Null(GData.g_ScriptCollections.GetScript(attacker.Id, 1).Script.ScriptContainer);

			Assert.True(Script_Functions.CreateScript(defender, SCRIPT_TYPE.HIT, attacker, defender, defender.GetPosition(), 1f, magic));
			GameObject hit = defender.m_CurrentScriptData.Script.ScriptContainer.m_GameObject;
			PlayerLoop.RunFrames(3);
			Assert.True(hit == null);
			Assert.Null(GData.g_ScriptCollections.GetScript(defender.Id, 1).Script.ScriptContainer);
		}

		[Fact]
		public void EffectByNameRunsUntilItsOwnerBreaksIt()
		{
			NPCCharacter npc = MakeCharacter(3);
			EffectShell shell = Script_Functions.CreateScript(npc, SCRIPT_TYPE.EFFECT, "BuffEffect12", npc.GetPosition(), string.Empty, null);
			// Kept so the collection can still be asked after the shell is gone.
			uint id = shell.m_SortedID;
			PlayerLoop.RunFrames(30);
			Assert.Same(shell, GData.g_ScriptCollections.GetEffect(id));
			Assert.Equal(1, shell.transform.GetChildCount());

			// Without this break, the effect keeps running; it is still present after 30 frames.
			GData.g_ScriptCollections.BreakEffectByOwner(npc);
			PlayerLoop.RunFrames(15);
			Assert.True(shell == null);
			Assert.Null(GData.g_ScriptCollections.GetEffect(id));
		}
	}
}
