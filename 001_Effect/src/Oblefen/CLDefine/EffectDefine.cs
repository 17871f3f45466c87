/*
 * Holds hard-coded name tables for avatars, prefab folders and script types, each filled by its
 * class's constructor and looked up by array index. AVATORDATA derives EQUIPMENTPOSITION from two
 * of its other tables, so its setup calls must keep their order. PREFEBSDATA also maps numeric IDs
 * to folder names by range.
 */
using UnityEngine;
using Oblefen.GameData;

namespace Oblefen.CLDefine
{
    /// <summary>
    /// Name tables for avatar meshes, bones, tag points and attachment roots; every array is
    /// created and filled when an instance is constructed.
    /// </summary>
    public class AVATORDATA 
    {
        public string[] MESHNAMES;
        public const string RIGHTHANDWEAPONEXREFERENCE = "EX_RIGHT_WEAPONATTACH";
        public const string LEFTHANDWEAPONEXREFERENCE  = "EX_LEFT_WEAPONATTACH";
        public string[] PCTAGPOINT;
        public string[] PCBIPSNAME;
        public string[] PCBIPSNAMEEX;
        public string[] NPCTAGPOINT;
        public string[] EQUIPMENTPOSITION;
        public string[] TARGETTRANSFORMNAME;
        public string[] CLONETRANSFORMROOTNAME;
        public string[] CLONETRANSFORMROOTNAMEEX;
        public string FACENAME;

        /// <summary>
        /// SetupEquipmentPosition reads PCBIPSNAME and PCTAGPOINT, so SetupModelTagPC and
        /// SetupBipsNamePC must run before it, or it indexes null arrays.
        /// </summary>
        public  AVATORDATA()
        {
            SetupMeshName();
            SetupFaceName();

            SetupModelTagPC();
            SetupBipsNamePC();
            SetupEquipmentPosition();

            SetupModelTagNPC();
            SetupCombineTransformName();
            SetupCombineTransformRootName();
            
        }
        private void SetupMeshName()
        {
            MESHNAMES = new string[2];
            MESHNAMES[0] = "face"; 
            MESHNAMES[1] = "body"; 
        }
        private void SetupFaceName()
        {
            FACENAME = "EMOTION";
        }
        private void SetupModelTagPC()
        {          
            // Six PC tag names; EQUIPMENTPOSITION copies entries 1 to 4 from this table.
            PCTAGPOINT = new string[6];
            PCTAGPOINT[0] = "taghurt";       
            PCTAGPOINT[1] = "taglshied";     
            PCTAGPOINT[2] = "tagrshied";     
            PCTAGPOINT[3] = "taglhand";      
            PCTAGPOINT[4] = "tagrhand";    
            PCTAGPOINT[5] = "taghair";    
        }
        private void SetupModelTagNPC()
        {
            NPCTAGPOINT = new string[6];
            NPCTAGPOINT[0] = "taghurt";
            NPCTAGPOINT[1] = "tagwp01";
            NPCTAGPOINT[2] = "tagwp02";
            NPCTAGPOINT[3] = "tagwp03";
            NPCTAGPOINT[4] = "tagwp04";
            NPCTAGPOINT[5] = "tagwp05"; 
        }
        /// <summary>
        /// This array and the two filled in SetupCombineTransformRootName are all nine long, so one
        /// index selects an entry from each. For example, index 3 gives "tagrhand", "bip01" and
        /// "WR".
        /// </summary>
        private void SetupCombineTransformName()
        {
            TARGETTRANSFORMNAME    = new string[9];
            TARGETTRANSFORMNAME[0] = string.Empty;
            TARGETTRANSFORMNAME[1] = "Bip01 Head";         
            TARGETTRANSFORMNAME[2] = "Bip01 Head";
            TARGETTRANSFORMNAME[3] = "tagrhand";
            TARGETTRANSFORMNAME[4] = "Bip01 R Forearm";
            TARGETTRANSFORMNAME[5] = "taglhand";
            TARGETTRANSFORMNAME[6] = "Bip01 L Forearm";
            TARGETTRANSFORMNAME[7] = "tagrshied"; 
            TARGETTRANSFORMNAME[8] = "taglshied";         
        }
        private void SetupCombineTransformRootName()
        {
            CLONETRANSFORMROOTNAME    = new string[9];
            CLONETRANSFORMROOTNAME[0] = "Bip01";
            CLONETRANSFORMROOTNAME[1] = "Bip01 Head";
            CLONETRANSFORMROOTNAME[2] = "taghair";
            CLONETRANSFORMROOTNAME[3] = "bip01";
            CLONETRANSFORMROOTNAME[4] = "bip01";
            CLONETRANSFORMROOTNAME[5] = "bip01";
            CLONETRANSFORMROOTNAME[6] = "bip01" ; 
            CLONETRANSFORMROOTNAME[7] = string.Empty;
            CLONETRANSFORMROOTNAME[8] = string.Empty;
            CLONETRANSFORMROOTNAMEEX = new string[9];
            CLONETRANSFORMROOTNAMEEX[0] = string.Empty;
            CLONETRANSFORMROOTNAMEEX[1] = string.Empty;
            CLONETRANSFORMROOTNAMEEX[2] = string.Empty;
            CLONETRANSFORMROOTNAMEEX[3] = "WR";
            CLONETRANSFORMROOTNAMEEX[4] = "EXWR";
            CLONETRANSFORMROOTNAMEEX[5] = "LR";
            CLONETRANSFORMROOTNAMEEX[6] = "EXLR";
            CLONETRANSFORMROOTNAMEEX[7] = "SR";
            CLONETRANSFORMROOTNAMEEX[8] = "SL";
        } 
        /// <summary>
        /// 33 bone names plus 4 extra names kept in a separate array. SetupEquipmentPosition refers
        /// to these indices, e.g. 6 is "Bip01 Head", 9 "Bip01 L Forearm" and 22 "Bip01 R Forearm".
        /// </summary>
        private void SetupBipsNamePC()
        {
            PCBIPSNAME = new string[33];
            PCBIPSNAMEEX = new string[4];
            PCBIPSNAME[0] = "Bip01 Footsteps";
            PCBIPSNAME[1] = "Bip01 Pelvis";
            PCBIPSNAME[2] = "Bip01 Spine";
            PCBIPSNAME[3] = "Bip01 Spine1";
            PCBIPSNAME[4] = "Bip01 Spine2";
            PCBIPSNAME[5] = "Bip01 Neck";
            PCBIPSNAME[6] = "Bip01 Head";
            PCBIPSNAME[7] = "Bip01 L Clavicle";
            PCBIPSNAME[8] = "Bip01 L UpperArm";
            PCBIPSNAME[9] = "Bip01 L Forearm";
            PCBIPSNAME[10] = "Bip01 L Hand";
            PCBIPSNAME[11] = "Bip01 L Finger0";
            PCBIPSNAME[12] = "Bip01 L Finger01";
            PCBIPSNAME[13] = "Bip01 L Finger1";
            PCBIPSNAME[14] = "Bip01 L Finger11";
            PCBIPSNAME[15] = "Bip01 L Finger2";
            PCBIPSNAME[16] = "Bip01 L Finger21";
            PCBIPSNAME[17] = "Bip01 L Thigh";
            PCBIPSNAME[18] = "Bip01 L Calf";
            PCBIPSNAME[19] = "Bip01 L Foot";
            PCBIPSNAME[20] = "Bip01 R Clavicle";
            PCBIPSNAME[21] = "Bip01 R UpperArm";
            PCBIPSNAME[22] = "Bip01 R Forearm";
            PCBIPSNAME[23] = "Bip01 R Hand";
            PCBIPSNAME[24] = "Bip01 R Finger0";
            PCBIPSNAME[25] = "Bip01 R Finger01";
            PCBIPSNAME[26] = "Bip01 R Finger1";
            PCBIPSNAME[27] = "Bip01 R Finger11";
            PCBIPSNAME[28] = "Bip01 R Finger2";
            PCBIPSNAME[29] = "Bip01 R Finger21";
            PCBIPSNAME[30] = "Bip01 R Thigh";
            PCBIPSNAME[31] = "Bip01 R Calf";
            PCBIPSNAME[32] = "Bip01 R Foot";
            PCBIPSNAMEEX[0] = "Ivan_l01";
            PCBIPSNAMEEX[1] = "Ivan_l02";
            PCBIPSNAMEEX[2] = "Ivan_r01";
            PCBIPSNAMEEX[3] = "Ivan_r02";
        }
        /// <summary>
        /// Built from other tables rather than literals: slots 0 and 1 give "Bip01 Head", 2 "Bip01
        /// Spine2", 3 "Bip01 Pelvis", 5 to 8 the PC tag points 1 to 4, and 9 and 10 the two
        /// forearms. Reordering PCBIPSNAME or PCTAGPOINT changes these results.
        /// </summary>
        private void SetupEquipmentPosition()
        {
            EQUIPMENTPOSITION = new string[11]; //주의
            EQUIPMENTPOSITION[0] = PCBIPSNAME[6];
            EQUIPMENTPOSITION[1] = PCBIPSNAME[6];
            EQUIPMENTPOSITION[2] = PCBIPSNAME[4];
            EQUIPMENTPOSITION[3] = PCBIPSNAME[1];
            EQUIPMENTPOSITION[4] = string.Empty;
            EQUIPMENTPOSITION[5] = PCTAGPOINT[1];
            EQUIPMENTPOSITION[6] = PCTAGPOINT[2];
            EQUIPMENTPOSITION[7] = PCTAGPOINT[3];
            EQUIPMENTPOSITION[8] = PCTAGPOINT[4];
            EQUIPMENTPOSITION[9] = PCBIPSNAME[ 9];
            EQUIPMENTPOSITION[10] = PCBIPSNAME[ 22];
        }     
    }
    
    /// <summary>
    /// Prefab folder names plus a fixed resource root, and a lookup from numeric ID to folder name.
    /// </summary>
    public class PREFEBSDATA 
    {
        public string[] PREFEBPATHS;
        public string RESOURCEPATH;

        public PREFEBSDATA() 
        {
            SetupPrefebResourcePath();
            SetupResourcePath();                  
        }

        void SetupPrefebResourcePath()
        {
            // Index 1 is assigned before index 0; the result is 0 "girl", 1 "boy".
            PREFEBPATHS = new string[10];
            PREFEBPATHS[1] = "boy";
            PREFEBPATHS[0] = "girl";
            PREFEBPATHS[2] = "hair";
            PREFEBPATHS[3] = "map";
            PREFEBPATHS[4] = "monster";
            PREFEBPATHS[5] = "npc";
            PREFEBPATHS[6] = "outlook";
            PREFEBPATHS[7] = "skill";
            PREFEBPATHS[8] = "system";
            PREFEBPATHS[9] = "Anim";
        }

        void SetupResourcePath()
        {
            RESOURCEPATH = "Data/model/";
        }

        /// <summary>
        /// Thresholds are checked from highest down, so the first match wins. Examples: 45000 gives
        /// "monster", 30000 gives "girl" because "map" starts at 30001, and 9999 gives
        /// string.Empty. No ID maps to "hair" or "Anim".
        /// </summary>
        public string PrefebsIDAnalyze(uint dwID)
        {
            if (dwID >= 700001)
            {
                return "skill";
            }
            else if (dwID >= 600001)
            {
                return "outlook";
            }
            else if (dwID >= 80001)
            {
                return "system";
            }
            else if (dwID >= 50001)
            {
                return "npc";
            }
            else if (dwID >= 40001)
            {
                return "monster";
            }
            else if (dwID >= 30001)
            {
                return "map";
            }
            else if (dwID >= 20000)
            {
                return "girl";
            }
            else if (dwID >= 10000)
            {
                return "boy";
            }
            else
            {
                return string.Empty;
            }
        }
    }
    public class SCRIPTDEF
    {


        public SCRIPTDEF()
        {
            SetupScriptType();          
        }


        public string[] SCRIPTTYPES;
        public void SetupScriptType()
        {
            // Indices 0 to 2 all hold "SkillShell"; only index 3 holds "EffectShell".
            SCRIPTTYPES = new string[4];
            SCRIPTTYPES[0] = "SkillShell";
            SCRIPTTYPES[1] = "SkillShell";
            SCRIPTTYPES[2] = "SkillShell";
            SCRIPTTYPES[3] = "EffectShell";
        }     
    }
}
