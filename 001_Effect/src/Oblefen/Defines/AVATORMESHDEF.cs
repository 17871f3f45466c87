/*
 * Collects the fixed names used to find parts of a character model by name. These are the face and
 * body meshes, the root bone in two letter cases, and the model tags for hurt, shields, hands and
 * hair. There are also four extra Ivan bones, the biped bone suffixes, five numbered tag points,
 * and MODEL_ and ROOT_ names for suit, face, hair, weapons and shields.
 */
namespace Oblefen.Defines
{
	// AVATORMESHDEF
	public static class AVATORMESHDEF
	{
		public const string MESHNAME_FACE = "face";
		
		public const string MESHNAME_BODY = "body";
		
		/// <summary>
		/// MESHNAME_BIP and MESHNAME_BIPEX differ only in case, and C# string equality is
		/// case-sensitive by default, so a name written one way is not matched by the other.
		/// </summary>
		public const string MESHNAME_BIP = "Bip01";
		
		public const string MESHNAME_BIPEX = "bip01";
		
		/// <summary>
		/// Several tag values are repeated further down: MODEL_WEAPONRIGHT and MODEL_WEAPONLEFT
		/// equal the hand tags and the MODEL_SHILED entries equal the shield tags, so a changed
		/// spelling must change in both places.
		/// </summary>
		public const string MODELTAG_HURT = "taghurt";
		
		public const string MODELTAG_LSHIELD = "taglshied";
		
		public const string MODELTAG_RSHIELD = "tagrshied";
		
		public const string MODELTAG_LWEAPON = "taglhand";
		
		public const string MODELTAG_RWEAPON = "tagrhand";
		
		public const string MODELTAG_HAIR = "taghair";
		
		/// <summary>
		/// These four follow the order of BIPSNAMEINDEX_PCEX: left up, left down, right up, right
		/// down.
		/// </summary>
		public const string BIPSNAMEEX_IVANLUP = "Ivan_l01";
		
		public const string BIPSNAMEEX_IVANLDOWN = "Ivan_l02";
		
		public const string BIPSNAMEEX_IVANRUP = "Ivan_r01";
		
		public const string BIPSNAMEEX_IVANRDOWN = "Ivan_r02";
		
		/// <summary>
		/// Each BIPSNAME value starts with a space because it is a suffix, not a full name. For
		/// example, "Bip01" + " Head" gives "Bip01 Head", the value of MODEL_FACE, and "Bip01" + "
		/// R Forearm" gives MODEL_WEAPONRIGHTEX. The order from Footsteps to R Foot matches
		/// BIPSNAMEINDEX_PC.
		/// </summary>
		public const string BIPSNAME_FOOTSTEPS = " Footsteps";
		
		public const string BIPSNAME_PELVIS = " Pelvis";
		
		public const string BIPSNAME_SPINE = " Spine";
		
		public const string BIPSNAME_SPINE1 = " Spine1";
		
		public const string BIPSNAME_SPINE2 = " Spine2";
		
		public const string BIPSNAME_NECK = " Neck";
		
		public const string BIPSNAME_HEAD = " Head";
		
		public const string BIPSNAME_LCLAVICLE = " L Clavicle";
		
		public const string BIPSNAME_LUPPERARM = " L UpperArm";
		
		public const string BIPSNAME_LFOREARM = " L Forearm";
		
		public const string BIPSNAME_LHAND = " L Hand";
		
		public const string BIPSNAME_LFINGER0UP = " L Finger0";
		
		public const string BIPSNAME_LFINGER0DOWN = " L Finger01";
		
		public const string BIPSNAME_LFINGER1UP = " L Finger1";
		
		public const string BIPSNAME_LFINGER1DOWN = " L Finger11";
		
		public const string BIPSNAME_LFINGER2UP = " L Finger2";
		
		public const string BIPSNAME_LFINGER2DOWN = " L Finger21";
		
		public const string BIPSNAME_LTHIGH = " L Thigh";
		
		public const string BIPSNAME_LCALF = " L Calf";
		
		public const string BIPSNAME_LFOOT = " L Foot";
		
		public const string BIPSNAME_RCLAVICLE = " R Clavicle";
		
		public const string BIPSNAME_RUPPERARM = " R UpperArm";
		
		public const string BIPSNAME_RFOREARM = " R Forearm";
		
		public const string BIPSNAME_RHAND = " R Hand";
		
		public const string BIPSNAME_RFINGER0UP = " R Finger0";
		
		public const string BIPSNAME_RFINGER0DOWN = " R Finger01";
		
		public const string BIPSNAME_RFINGER1UP = " R Finger1";
		
		public const string BIPSNAME_RFINGER1DOWN = " R Finger11";
		
		public const string BIPSNAME_RFINGER2UP = " R Finger2";
		
		public const string BIPSNAME_RFINGER2DOWN = " R Finger21";
		
		public const string BIPSNAME_RTHIGH = " R Thigh";
		
		public const string BIPSNAME_RCALF = " R Calf";
		
		public const string BIPSNAME_RFOOT = " R Foot";
		
		/// <summary>
		/// The five tag points follow MODELTAGINDEX_NPC, after its TAGHURT entry.
		/// </summary>
		public const string MODELTAG_TAGPOINT01 = "tagwp01";
		
		public const string MODELTAG_TAGPOINT02 = "tagwp02";
		
		public const string MODELTAG_TAGPOINT03 = "tagwp03";
		
		public const string MODELTAG_TAGPOINT04 = "tagwp04";
		
		public const string MODELTAG_TAGPOINT05 = "tagwp05";
		
		public const string FACEEMOTION_NAME = "EMOTION";
		
		public const string MODEL_SUIT = "";
		
		/// <summary>
		/// MODEL_FACE, MODEL_HAIR and ROOT_FACE all hold the same bone name, "Bip01 Head".
		/// </summary>
		public const string MODEL_FACE = "Bip01 Head";
		
		public const string MODEL_HAIR = "Bip01 Head";
		
		public const string MODEL_WEAPONRIGHT = "tagrhand";
		
		public const string MODEL_WEAPONRIGHTEX = "Bip01 R Forearm";
		
		public const string MODEL_WEAPONLEFT = "taglhand";
		
		public const string MODEL_WEAPONLEFTEX = "Bip01 L Forearm";
		
		public const string MODEL_SHILEDRIGHT = "tagrshied";
		
		public const string MODEL_SHILEDLEFT = "taglshied";
		
		/// <summary>
		/// ROOT_SUIT uses the capitalised "Bip01", while the weapon ROOT_ entries use the lowercase
		/// "bip01" of MESHNAME_BIPEX.
		/// </summary>
		public const string ROOT_SUIT = "Bip01";
		
		public const string ROOT_FACE = "Bip01 Head";
		
		public const string ROOT_HAIR = "taghair";
		
		public const string ROOT_WEAPONRIGHT = "bip01";
		
		public const string ROOT_WEAPONRIGHTEX = "bip01";
		
		public const string ROOT_WEAPONLEFT = "bip01";
		
		public const string ROOT_WEAPONLEFTEX = "bip01";
		
		public const string ROOT_SHILEDRIGHT = "";
		
		public const string ROOT_SHILEDLEFT = "";
	}
}
