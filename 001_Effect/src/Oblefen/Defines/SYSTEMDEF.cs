/*
 * Gathers global constants: the model resource root, folder names and starting ids per category,
 * the effect object tag, the script class name for each script stage, and a speed value.
 */
namespace Oblefen.Defines
{
	// SYSTEMDEF
	public static class SYSTEMDEF
	{
		// チャット画面の一行表示文字数
		public const int STANDARD_CHATBACKLINE = 100;
		
		/// <summary>
		/// The trailing slash lets a folder name be appended directly, as in "Data/model/" + "boy".
		/// </summary>
		public const string RESOURCES_PATH = "Data/model/";
		
		public const string RESOURCES_BOY = "boy";
		
		public const string RESOURCES_GIRL = "girl";
		
		public const string RESOURCES_HAIR = "hair";
		
		public const string RESOURCES_MAP = "map";
		
		public const string RESOURCES_MONSTER = "monster";
		
		public const string RESOURCES_NPC = "npc";
		
		public const string RESOURCES_OUTLOOK = "outlook";
		
		public const string RESOURCES_SKILL = "skill";
		
		public const string RESOURCES_SYSTEM = "system";
		
		public const string RESOURCES_ANIMATION = "Anim";
		
		/// <summary>
		/// The start ids are not evenly spaced: OUTLOOK (600001) and SKILL (700001) have six
		/// digits, while the others have five.
		/// </summary>
		public const uint STARTID_BOY = 10000u;
		
		public const uint STARTID_GIRL = 20000u;
		
		public const uint STARTID_MAP = 30001u;
		
		public const uint STARTID_MONSTER = 40001u;
		
		public const uint STARTID_NPC = 50001u;
		
		public const uint STARTID_OUTLOOK = 600001u;
		
		public const uint STARTID_SKILL = 700001u;
		
		public const uint STARTID_SYSTEM = 80001u;
		
		public const string EFFECT_OBJTAG = "EFFECTOBJ";
		
		/// <summary>
		/// Charge, cast and hit all name "SkillShell"; only the effect stage names "EffectShell".
		/// </summary>
		public const string SCRIPT_CHARGE = "SkillShell";
		
		public const string SCRIPT_CAST = "SkillShell";
		
		public const string SCRIPT_HIT = "SkillShell";
		
		public const string SCRIPT_EFFECT = "EffectShell";
		
		public const int SPEED = 24;
	}
}
