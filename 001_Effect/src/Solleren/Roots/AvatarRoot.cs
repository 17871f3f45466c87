/*
 * Builds and maintains a Unity player model from item ids: it resolves base, equipment and
 * job-equipment ids into item records and prefab ids, loads and instantiates the matching objects,
 * and either hangs them on skeleton bones or merges them into one skinned mesh. In one path,
 * CreateAvatar makes a root object and hands skeleton work to AvatarGenerator, after which
 * HairAttach and EquipmentAttach parent parts onto bones. In the other, SuitDataPrepare gathers
 * parts into m_ExternAvaGameObject and Generate combines them. Both paths share the
 * name-to-Transform map m_BipsTagTransform and the id and item arrays. The material methods work
 * only on the lists that BackupMaterials fills, so BackupMaterials must run first.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Collections;
using Oblefen.GameData;
using Oblefen.Defines;

namespace Solleren.Roots
{
    /// <summary>
    /// m_uOutLookEquipmentIds and m_OutLookEquipmentItem share one 18-entry layout: entries 0 to 3
    /// hold base ids from SetAvaBaseData, 4 to 12 hold the nine equipment slots, and 13 to 17 hold
    /// the five job slots. Equipment slot i lives at index i + 4 and job slot j at index j + 13, so
    /// job slot j pairs with equipment slot j + 4. For example, equipment slot 8 is index 12 and
    /// job slot 4 is index 17. Equipment slot 4 and job slot 0 hold suits, and the equipment loops
    /// skip them.
    /// </summary>
    public class AvatarRoot
    {
        public Vector3 RootPosition { get; set; }

        // Avatar generator
        public AvatarGenerator AvatarGenerator { get; set; }


        /// <summary>
        /// The property m_Primefield and the field m_primefield are separate storage for the root
        /// object. CreateAvatar copies the property into the field so it can pass it by ref, and
        /// Generate sets both. BackupMaterials reads the field while Enabled and Active read the
        /// property, so both must point at the same object before those methods are called.
        /// </summary>
        protected GameObject m_Primefield { set; get; }
        public GameObject m_primefield = null;

        /// <summary>
        /// Gender value. The sex-limit checks in the Set methods compare it with 0, and the no-suit
        /// branch of CreateAvatar passes it to CreateRoot as a prefab id.
        /// </summary>
        public byte m_cSex = 0;
        // Suit animation
        private byte m_cSuitAnimationType;
        /// <summary>
        /// CreateAvatar and SuitDataPrepare set this from the chosen suit item's animation change
        /// for the current gender, or to 1 when no suit is chosen.
        /// </summary>
        public byte SuitAnimationType { get { return m_cSuitAnimationType; } }

        public bool m_bConstDisplay = false;
        /// <summary>
        /// When this is set, the suit choice falls through to the job suit whenever the equipment
        /// suit id at index 8 is zero, whatever m_bIsEquip[4] says.
        /// </summary>
        public bool m_bRebuild = false;

        /// <summary>
        /// One flag per equipment slot. SetOutLookEquipment sets it to whether the slot's stored id
        /// at index slot + 4 is nonzero.
        /// </summary>
        private bool[] m_bIsEquip = new bool[9];

        // Outlook ID + Equipment ID
        private uint[] m_uOutLookEquipmentIds = new uint[18];
        // Outlook equipment
        public _ITEMDATA_[] m_OutLookEquipmentItem = new _ITEMDATA_[18];
        /// <summary>
        /// BackupMaterials fills these three lists together, and the other methods read them by
        /// position: m_CurrentMaterials[k] is a live material on a renderer and
        /// m_BackupMaterials[k] is a copy of its state at backup time. Every material method
        /// indexes the backup list with the same counter it uses for the current list, so the two
        /// lists must keep the same length and order.
        /// </summary>
        protected List<Material> m_BackupMaterials = new List<Material>();
        public List<Material> m_CurrentMaterials = new List<Material>();
        public List<Renderer> m_BackupRenderer = new List<Renderer>();

        // Store all bips
        private SortedDictionary<string, Transform> m_BipsTagTransform = new SortedDictionary<string, Transform>();
        // Store all Outlook
        private GameObject[] m_AllOutLookEquipmentData = new GameObject[9];
        /// <summary>
        /// m_AllOutLookEquipmentData holds one entry per equipment slot (id index i + 4; entry 4 is
        /// the suit), and this array holds one per job slot (id index j + 13; entry 0 is the job
        /// suit). Both hold instantiated part objects that start inactive.
        /// </summary>
        private GameObject[] m_AllOutLookJobEquipmentData = new GameObject[5];
        /// <summary>
        /// The loaded hair instance. Its name is checked for the hair id text to decide whether it
        /// can be reused.
        /// </summary>
        private GameObject m_HairObjectRoot = null;
        /// <summary>
        /// Extra weapon objects, created when a part's item type loads a second model. The right
        /// one comes from equipment slot 8 or job slot 4, and the left one from equipment slot 7 or
        /// job slot 3.
        /// </summary>
        private GameObject m_WeaponObjectRightEx = null;
        private GameObject m_WeaponObjectLeftEx = null;
        /// <summary>
        /// Parts handed to Generate, by position: 0 the suit, 1 the base character, 2 the hair, 3
        /// the slot 8 part, 4 the right extra weapon, 5 the slot 7 part, 6 the left extra weapon, 7
        /// and 8 the slot 6 and slot 5 parts. Entries 3, 5, 7 and 8 fall back to the job part when
        /// the slot is empty. Generate casts each index to MODEL_COMBINEPART.
        /// </summary>
        private GameObject[] m_ExternAvaGameObject = new GameObject[9];

        /// <summary>
        /// Creates the bone map and the three object arrays with the sizes the rest of the class
        /// indexes into: 9, 5 and 9.
        /// </summary>
        public AvatarRoot()
        {
            m_BipsTagTransform = new SortedDictionary<string, Transform>();
            m_AllOutLookEquipmentData = new GameObject[9];
            m_AllOutLookJobEquipmentData = new GameObject[5];
            m_ExternAvaGameObject = new GameObject[9];
        }


        /// <summary>
        /// Name of the shader last chosen by SetShader; empty means none. ResetMaterial and
        /// RemoveShader clear it.
        /// </summary>
        protected string m_pShaderName = string.Empty;

        /// <summary>
        /// Reads _Color when the material has it and _TintColor otherwise. The private
        /// SetColor(Material, Color) makes the same choice, so a read-modify-write always reads and
        /// writes the same property.
        /// </summary>
        Color GetColor(Material m)
        {
            if (m.HasProperty("_Color")) return m.GetColor("_Color");
            return m.GetColor("_TintColor");
        }

        /// <summary>
        /// Walks every renderer under m_primefield, inactive ones included. For each of its
        /// materials it stores the live material and a new Material copied from it. Reading
        /// r.materials gives the renderer its own material instances, so later edits affect only
        /// this object. The lists are not cleared first, so a second call appends a second set
        /// after the first.
        /// </summary>
        public void BackupMaterials()
        {
            foreach (Renderer r in m_primefield.GetComponentsInChildren<Renderer>(true))
            {
                m_BackupRenderer.Add(r);

                foreach (Material m in r.materials)
                {
                    m_CurrentMaterials.Add(m);

                    m_BackupMaterials.Add(new Material(m));
                }
            }
        }

        public void SwitchMaterial()
        {
            // The snapshot is needed because the next loop overwrites the current materials before
            // the backups receive the old current state.
            Material[] m_temp = new Material[m_CurrentMaterials.Count];

            for (int i = 0; i < m_temp.Length; i++)
                m_temp[i] = new Material(m_CurrentMaterials[i]);

            for (int i = 0; i < m_CurrentMaterials.Count; i++)
            {
                m_CurrentMaterials[i].shader = m_BackupMaterials[i].shader;
                m_CurrentMaterials[i].CopyPropertiesFromMaterial(m_BackupMaterials[i]);
            }

            // Each backup now takes the snapshot, so current and backup have traded states:
            // current A with backup B becomes current B with backup A, and a second call trades
            // them back.
            for (int i = 0; i < m_BackupMaterials.Count; i++)
            {
                m_BackupMaterials[i].shader = m_temp[i].shader;
                m_BackupMaterials[i].CopyPropertiesFromMaterial(m_temp[i]);
            }
        }

        /// <summary>
        /// Restores every current material to its backup state. Unlike SwitchMaterial, it leaves
        /// the backups unchanged.
        /// </summary>
        public void ResetMaterial()
        {
            for (int i = 0; i < m_CurrentMaterials.Count; i++)
            {
                m_CurrentMaterials[i].shader = m_BackupMaterials[i].shader;
                m_CurrentMaterials[i].CopyPropertiesFromMaterial(m_BackupMaterials[i]);
            }
            // Clearing the name keeps SetShader from treating the restored materials as still
            // wearing the old shader and returning early.
            ShaderName = string.Empty;
        }

        /// <summary>
        /// The backup colour multiplies the new RGB, so the original tint is kept. The alpha is
        /// kept from the live colour.
        /// </summary>
        public void SetColor(float r, float g, float b)
        {
            int i = 0;

            foreach (Material m in m_CurrentMaterials)
            {
                Color c = GetColor(m);
                Color o = GetColor(m_BackupMaterials[i++]);

                // Example: a backup red of 0.5 with r = 2 gives a red of 1.0, and r = 1 restores
                // the backup red exactly.
                c.r = r * o.r;
                c.g = g * o.g;
                c.b = b * o.b;

                SetColor(m, c);
            }
        }

        public void SetColor(string property, float r, float g, float b, float a)
        {
            SetColor(property, new Color(r, g, b, a));
        }

        /// <summary>
        /// Writes the same colour to the named property on every current material. There is no
        /// HasProperty check and no scaling by the backup colour.
        /// </summary>
        public void SetColor(string property, Color color)
        {
            foreach (Material m in m_CurrentMaterials)
            {
                m.SetColor(property, color);
            }
        }

        private void SetColor(Material m, Color color)
        {
            if (m.HasProperty("_Color")) m.SetColor("_Color", color);
            else m.SetColor("_TintColor", color);
        }

        /// <summary>
        /// Pairs each current material with the backup at the same position and scales the
        /// requested alpha by the backup alpha, keeping the live RGB. A backup alpha of 0.8 with a
        /// = 0.5 gives 0.4, and a = 1 restores the backup alpha.
        /// </summary>
        public void SetAlpha(float a)
        {
            int i = 0;

            foreach (Material m in m_CurrentMaterials)
            {
                Color c = GetColor(m);

                c.a = a * GetColor(m_BackupMaterials[i++]).a;

                SetColor(m, c);
            }
        }

        /// <summary>
        /// This method and the two below apply a value to every current material without touching
        /// the backups, so ResetMaterial brings back the backed-up value.
        /// </summary>
        public void SetTexture(string name, Texture texture)
        {
            foreach (Material m in m_CurrentMaterials)
            {
                m.SetTexture(name, texture);
            }
        }

        public void SetTextureOffset(string name, Vector2 offset)
        {
            foreach (Material m in m_CurrentMaterials)
            {
                m.SetTextureOffset(name, offset);
            }
        }

        public void SetFloat(string name, float value)
        {
            foreach (Material m in m_CurrentMaterials)
            {
                m.SetFloat(name, value);
            }
        }

        /// <summary>
        /// The setter is protected, so outside code changes the name only through SetShader,
        /// ResetMaterial and RemoveShader.
        /// </summary>
        public string ShaderName
        {
            get
            {
                return m_pShaderName;
            }
            protected set
            {
                m_pShaderName = value;
            }
        }

        /// <summary>
        /// Applies a shader by name to every current material whose name does not contain "_P". A
        /// request for "FY/Flash" is read as a switch to the flash variant of the shader already in
        /// use. When no variant applies, the shader is looked up by the requested name itself.
        /// </summary>
        public void SetShader(string name)
        {
            // The current shader is already a flash variant, so a second flash request does
            // nothing.
            if (name == "FY/Flash" && ShaderName.EndsWith("Flash"))
                return;
            // A request for the base of the flash variant in use also does nothing: with
            // ShaderName "AFlash", SetShader("A") returns here and the flash stays.
            if (ShaderName == name + "Flash")
                return;

            Shader shader = null;
            bool found = false;

            // A flash request on top of a named shader tries that shader's own flash variant:
            // ShaderName "A" looks up "AFlash" and records that name if it exists.
            if (name == "FY/Flash" && ShaderName != string.Empty)
            {
                if ((shader = Shader.Find(ShaderName + "Flash")) != null)
                {
                    ShaderName = ShaderName + "Flash";
                    found = true;
                }
            }
            // In the reverse case, with ShaderName "FY/Flash", a request for "B" first tries
            // "BFlash".
            if (!found && ShaderName == "FY/Flash")
            {
                if ((shader = Shader.Find(name + "Flash")) != null)
                {
                    ShaderName = name + "Flash";
                    found = true;
                }
            }

            // ShaderName is assigned before the null check below. It therefore holds the requested
            // name even when Shader.Find finds nothing and no material changes.
            if (!found)
            {
                if (ShaderName == name)
                    return;
                else
                    shader = Shader.Find(ShaderName = name);
            }

            if (shader == null)
                return;

            foreach (Material m in m_CurrentMaterials)
            {
                if (!(m.name.Contains("_P")))
                {
                    m.shader = shader;
                }
            }
        }

        /// <summary>
        /// Restores only each material's backed-up shader. Colours, textures and floats set through
        /// the other methods stay as they are.
        /// </summary>
        public void RemoveShader()
        {
            ShaderName = string.Empty;

            int i = 0;

            foreach (Material m in m_CurrentMaterials)
            {
                m.shader = m_BackupMaterials[i++].shader;
            }
        }

        /// <summary>
        /// Keeps m_OutLookEquipmentItem[cDataType] in step with an item id. An id of 0 clears the
        /// record, an id equal to the cached record's id keeps it without a lookup, and any other
        /// id fetches the record from the _GAMEDATA_ table.
        /// </summary>
        protected void ResetOutLookEquipment(byte cDataType, uint uItemID)
        {
            if (cDataType > m_OutLookEquipmentItem.Length) return;
            if (uItemID == 0)
                m_OutLookEquipmentItem[cDataType] = null;
            else if (m_OutLookEquipmentItem[cDataType] != null && m_OutLookEquipmentItem[cDataType].id == uItemID)
                return;
            else
                m_OutLookEquipmentItem[cDataType] = _GAMEDATA_<uint, _ITEMDATA_>.GetData(uItemID);
        }

        /// <summary>
        /// Returns the id at index 12 (equipment slot 8) and falls back to index 17 (job slot 4)
        /// only when that is 0. For example, 0 and 4200 give 4200, while 3100 and 4200 give 3100.
        /// </summary>
        public uint GetWaponIds()
        {
            return m_uOutLookEquipmentIds[12] == 0 ? m_uOutLookEquipmentIds[17] : m_uOutLookEquipmentIds[12];
        }

        /// <summary>
        /// Returns null both when the map is null and when the name is absent.
        /// </summary>
        public Transform GetTheTransform(string TransformName)
        {
            Transform foundTrans = null;
            if (m_BipsTagTransform == null || !m_BipsTagTransform.TryGetValue(TransformName, out foundTrans)) return null;
            return foundTrans;
        }

        /// <summary>
        /// Channels are divided by 256, so 255 gives 255/256, about 0.996, never exactly 1.0. Each
        /// renderer keeps its existing _Color alpha, and accessing .material gives each renderer
        /// its own material instance.
        /// </summary>
        public void SetHairColor(byte r, byte g, byte b)
        {
            if (m_HairObjectRoot == null) return;

            if (m_HairObjectRoot.renderer != null)
            {
                float alpha = m_HairObjectRoot.renderer.material.GetColor("_Color").a;
                m_HairObjectRoot.renderer.material.SetColor("_Color", new Color((float)r / 256f, (float)g / 256f, (float)b / 256f, alpha));
            }

            // GetComponentsInChildren includes the root's own renderer, so that renderer is set a
            // second time with the same colour.
            foreach (Renderer r1 in m_HairObjectRoot.GetComponentsInChildren<Renderer>(true))
            {
                float alpha = r1.material.GetColor("_Color").a;
                r1.material.SetColor("_Color", new Color((float)r / 256f, (float)g / 256f, (float)b / 256f, alpha));
            }
        }

        /// <summary>
        /// Destroys the hair, the extra weapons and every part instance, then clears the cached
        /// item records. Destroy takes effect at the end of the frame, and the fields keep their
        /// references. The ids are kept, so the next Set call fetches each record it is given
        /// again, because ResetOutLookEquipment finds no cached record to match. The root object is
        /// not destroyed here.
        /// </summary>
        public void SelfDestroy()
        {
            if (m_HairObjectRoot != null) GameObject.Destroy(m_HairObjectRoot);
            if (m_WeaponObjectRightEx != null) GameObject.Destroy(m_WeaponObjectRightEx);
            if (m_WeaponObjectLeftEx != null) GameObject.Destroy(m_WeaponObjectLeftEx);
            foreach (GameObject go in m_AllOutLookEquipmentData) GameObject.Destroy(go);
            foreach (GameObject go in m_AllOutLookJobEquipmentData) GameObject.Destroy(go);
            foreach (GameObject go in m_ExternAvaGameObject) GameObject.Destroy(go);
            for (int i = 0; i < m_OutLookEquipmentItem.Length; ++i) m_OutLookEquipmentItem[i] = null;
        }
        /// <summary>
        /// uSlot is 1-based: 1 to 9 map to equipment entries 0 to 8. A uSlot of 0 wraps around in
        /// the unsigned subtraction to a huge value and returns null. For entries 5 to 8, an empty
        /// equipment slot falls back to the job entry four lower, so uSlot 9 with no slot-8 object
        /// returns job entry 4's transform. Entry 4, the suit, has no fallback.
        /// </summary>
        public Transform GetOutLookEquipmentTransform(uint uSlot)
        {
            if (uSlot - 1 >= 9) return null;

            if (m_AllOutLookEquipmentData[uSlot - 1] == null
                && ((uSlot - 1) > 4 && m_AllOutLookJobEquipmentData[uSlot - 1 - 4] != null))
            {
                return m_AllOutLookJobEquipmentData[uSlot - 1 - 4].transform;
            }
            else
            {
                return m_AllOutLookEquipmentData[uSlot - 1] == null ? null : m_AllOutLookEquipmentData[uSlot - 1].transform;
            }
        }
        /// <summary>
        /// Unlike GetTheTransform, this returns null for an empty name before looking it up.
        /// </summary>
        public Transform GetTransformofDummy(string BonesName)
        {
            if (m_BipsTagTransform != null && BonesName != string.Empty && m_BipsTagTransform.ContainsKey(BonesName))
                return m_BipsTagTransform[BonesName];
            return null;
        }

        /// <summary>
        /// Loads the prefab through GData.dataLoadManager, instantiates it active and gives the
        /// instance the prefab's name, so it lacks the "(Clone)" suffix Instantiate adds. A missing
        /// prefab raises ArgumentException instead of returning false, so the method returns true
        /// whenever it returns.
        /// </summary>
        public bool CreateRoot(uint uPrefebId)
        {
            GameObject avatarPrefab = null;

            avatarPrefab = GData.dataLoadManager.LoadObject(uPrefebId);

            if (avatarPrefab == null)
            {
                string exception = "avatarPrefab Base is null:(uPrefebId)" + uPrefebId;
                throw new ArgumentException(exception);
            }
            m_Primefield = (GameObject)GameObject.Instantiate(avatarPrefab);
            m_Primefield.SetActive(true);
            m_Primefield.name = avatarPrefab.name;

            return true;
        }

        // Normal Player
        public bool CreateAvatar(uint uPrefeb)
        {
            if (CreateRoot(uPrefeb) == false) return false;

            // C# cannot pass a property by ref, so the root is first copied into the m_primefield
            // field. AvatarGenerator.Generate then receives the field and the bone map by ref.
            m_primefield = m_Primefield;
            AvatarGenerator.Generate(ref m_primefield, ref m_BipsTagTransform);

            return true;
        }

        // Suit Player
        public bool CreateAvatar(byte gender, uint[] primeoutlookIds, uint[] equipoutlookIds, uint[] joboutlookIds)
        {
            // The gender is stored first because the three Set calls read m_cSex for their
            // sex-limit offsets. equipoutlookIds[0] also serves as the head item that may change
            // the hair, so that array needs at least one entry.
            m_cSex = gender;

            // Each Set call returns false only when its array is longer than the layout allows:
            // more than 4 base ids, 9 equipment ids or 5 job ids.
            if (!SetAvaBaseData(primeoutlookIds, equipoutlookIds[0])) return false;
            if (!SetOutLookEquipment(equipoutlookIds)) return false;
            if (!SetJobOutLookEquipment(joboutlookIds)) return false;

            uint SuitPrefabId = 0;

            // The equipment suit at index 8 is used when its id is nonzero and either its slot is
            // flagged or m_bRebuild is set. Otherwise, when the slot is unflagged or m_bRebuild is
            // set, the job suit at index 13 is used if its id is nonzero. In every remaining case
            // no suit is used and the animation type is 1.
            if ((m_bIsEquip[4] || m_bRebuild) && m_uOutLookEquipmentIds[8] != 0)
            {
                // Suit
                OutLookSuitEquipItemObject spe = new OutLookSuitEquipItemObject(m_OutLookEquipmentItem[8]);
                SuitPrefabId = m_uOutLookEquipmentIds[8];
                m_cSuitAnimationType = (byte)spe.GetAnimationChange(m_cSex);
            }
            else if (!m_bIsEquip[4] || m_bRebuild)
            {
                if (m_uOutLookEquipmentIds[13] != 0)
                {
                    OutLookSuitEquipItemObject spe = new OutLookSuitEquipItemObject(m_OutLookEquipmentItem[13]);
                    SuitPrefabId = m_uOutLookEquipmentIds[13];
                    m_cSuitAnimationType = (byte)spe.GetAnimationChange(m_cSex);
                }
                else
                {
                    SuitPrefabId = 0;
                    m_cSuitAnimationType = 1;
                }
            }
            else
            {
                SuitPrefabId = 0;
                m_cSuitAnimationType = 1;
            }

            // Without a suit, the gender value itself is the root prefab id. With a suit, the suit
            // prefab becomes the root and the gender's base character object goes to
            // AvatarGenerator.Generate as a third argument.
            if (SuitPrefabId == 0)
            {
                if (CreateRoot(m_cSex) == false) return false;
            }
            else
            {
                if (CreateRoot(SuitPrefabId) == false) return false;
            }

            m_primefield = m_Primefield;
            AvatarGenerator.Generate(ref m_primefield, ref m_BipsTagTransform,
                SuitPrefabId == 0 ? null : GData.dataLoadManager.LoadCharacterBaseObject(m_cSex)
                );

            return true;
        }
        /// <summary>
        /// Places the hair for the id at index 1 on the "Bip01 Head" bone and colours it from the
        /// packed value at index 2. The bone map must already hold "Bip01 Head", because the
        /// indexer throws KeyNotFoundException otherwise, so this runs after the skeleton is built.
        /// </summary>
        public void HairAttach()
        {
            if (m_uOutLookEquipmentIds[1] == 0) return;
            // The name must contain the hair id, otherwise the old hair is replaced. Destroy is
            // deferred, so the field is cleared at once and the reload below runs in this call.
            if (m_HairObjectRoot != null && !m_HairObjectRoot.name.Contains(m_uOutLookEquipmentIds[1].ToString()))
            {
                GameObject.Destroy(m_HairObjectRoot);
                m_HairObjectRoot = null;
            }
            if (m_HairObjectRoot == null && m_uOutLookEquipmentIds[1] != 0)
            {
                m_HairObjectRoot = GData.dataLoadManager.LoadObjectWithCopy(m_uOutLookEquipmentIds[1]);
                m_HairObjectRoot.SetActive(false);
            }
            // The position is set before parenting, and the parent setter keeps world position, so
            // the hair sits at the head bone's origin and follows it from then on.
            m_HairObjectRoot.transform.position = m_BipsTagTransform["Bip01 Head"].position;
            m_HairObjectRoot.transform.parent = m_BipsTagTransform["Bip01 Head"];

            // Index 2 packs the colour as 0xRRGGBB. For example, 0x00FF8000 gives r = 255/256, g =
            // 128/256 and b = 0.
            float r = (float)((m_uOutLookEquipmentIds[2] & 0x00FF0000) >> 16) / 256.0f;
            float g = (float)((m_uOutLookEquipmentIds[2] & 0x0000FF00) >> 8) / 256.0f;
            float b = (float)((m_uOutLookEquipmentIds[2] & 0x000000FF)) / 256.0f;

            m_HairObjectRoot.SetActive(true);
            if (m_HairObjectRoot.GetComponent<MeshRenderer>() != null)
                m_HairObjectRoot.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(r, g, b));

            // Every renderer under the hair, the root's own included, gets this shader and the
            // colour, so the MeshRenderer colour set just above is written again on the new
            // shader.
            Shader s = Shader.Find("FY/FY Diffuse");
            foreach (Renderer Rend in m_HairObjectRoot.GetComponentsInChildren<Renderer>(true))
            {
                Rend.material.shader = s;
                Rend.material.SetColor("_Color", new Color(r, g, b));
            }
        }

        /// <summary>
        /// Rebuilds the part objects for job slots 1 to 4 and for every equipment slot except 4
        /// from the current ids, then parents each one onto its bone and activates it. It needs the
        /// bone map filled, so it follows CreateAvatar. The suit entries are left to the suit code.
        /// </summary>
        public void EquipmentAttach()
        {
            bool AccessoryEquip = false;

            bool ClothEquip = false;

            // First pass: a job part is built only when its job id is nonzero and the id of the
            // paired equipment slot, at index i + 8, is zero, so an equipped item hides the job
            // item for that slot.
            for (int i = 0; i < m_AllOutLookJobEquipmentData.Length; i++)
            {
                if (i == 0) continue;
                if (m_AllOutLookJobEquipmentData[i] != null)
                {
                    // Old instances are destroyed and cleared on every call, even when the id has
                    // not changed.
                    GameObject.Destroy(m_AllOutLookJobEquipmentData[i]);
                    m_AllOutLookJobEquipmentData[i] = null;
                }
                if (m_uOutLookEquipmentIds[i + 4 + 9] != 0 && m_uOutLookEquipmentIds[i + 4 + 4] == 0 && m_AllOutLookJobEquipmentData[i] == null)
                {
                    GameObject ObjectModel;
                    GameObject WeaponModel = null;
                    int ArrayTargetIndex = i + 4 + 9;
                    // The item type chooses the second argument passed to LoadObject, and types 27
                    // and 28 also load a second model as an extra weapon. For type 28 the pair is
                    // (1, 2) for job slot 4 and (3, 4) for the other slots.
                    if (m_OutLookEquipmentItem[ArrayTargetIndex] != null
                        && (m_OutLookEquipmentItem[ArrayTargetIndex].cType == 23 || m_OutLookEquipmentItem[ArrayTargetIndex].cType == 24))
                        ObjectModel = GData.dataLoadManager.LoadObject(m_uOutLookEquipmentIds[ArrayTargetIndex], (byte)(i == 4 ? 1 : 2));
                    else if (m_OutLookEquipmentItem[ArrayTargetIndex] != null && m_OutLookEquipmentItem[ArrayTargetIndex].cType == 27)
                    {
                        ObjectModel = GData.dataLoadManager.LoadObject(m_uOutLookEquipmentIds[ArrayTargetIndex], (byte)1);
                        WeaponModel = GData.dataLoadManager.LoadObject(m_uOutLookEquipmentIds[ArrayTargetIndex], (byte)2);
                    }
                    else if (m_OutLookEquipmentItem[ArrayTargetIndex] != null && m_OutLookEquipmentItem[ArrayTargetIndex].cType == 28)
                    {
                        ObjectModel = GData.dataLoadManager.LoadObject(m_uOutLookEquipmentIds[ArrayTargetIndex], (byte)(i == 4 ? 1 : 3));
                        WeaponModel = GData.dataLoadManager.LoadObject(m_uOutLookEquipmentIds[ArrayTargetIndex], (byte)(i == 4 ? 2 : 4));
                    }
                    else
                        ObjectModel = GData.dataLoadManager.LoadObject(m_uOutLookEquipmentIds[ArrayTargetIndex]);

                    if (ObjectModel != null)
                    {
                        // Instances start inactive and are activated only in the third pass, once
                        // a bone has been found for them.
                        m_AllOutLookJobEquipmentData[i] = (GameObject)GameObject.Instantiate(ObjectModel);
                        m_AllOutLookJobEquipmentData[i].name = ObjectModel.name;
                        m_AllOutLookJobEquipmentData[i].SetActive(false);
                    }
                    else
                        m_AllOutLookJobEquipmentData[i] = null;

                    // A second model from job slot 4 replaces the right extra weapon, and one from
                    // job slot 3 replaces the left, after the old one is destroyed. A second model
                    // from any other slot is not instantiated.
                    if (i == 4 && WeaponModel != null)
                    {
                        GameObject.Destroy(m_WeaponObjectRightEx);

                        m_WeaponObjectRightEx = (GameObject)GameObject.Instantiate(WeaponModel);
                        m_WeaponObjectRightEx.name = WeaponModel.name;
                        m_WeaponObjectRightEx.SetActive(false);
                    }
                    else if (i == 3 && WeaponModel != null)
                    {
                        GameObject.Destroy(m_WeaponObjectLeftEx);

                        m_WeaponObjectLeftEx = (GameObject)GameObject.Instantiate(WeaponModel);
                        m_WeaponObjectLeftEx.name = WeaponModel.name;
                        m_WeaponObjectLeftEx.SetActive(false);
                    }
                }
            }
            // Second pass: the same build for equipment slots at id index i + 4, with slots 8 and
            // 7 taking the roles of job slots 4 and 3. Slot 4 is skipped because the suit code
            // handles it.
            for (int i = 0; i < m_AllOutLookEquipmentData.Length; i++)
            {
                if (i == 4)
                {
                    continue;
                }
                if (m_AllOutLookEquipmentData[i] != null)
                {
                    GameObject.Destroy(m_AllOutLookEquipmentData[i]);
                    m_AllOutLookEquipmentData[i] = null;
                }
                if (m_uOutLookEquipmentIds[i + 4] != 0 && m_AllOutLookEquipmentData[i] == null)
                {
                    GameObject ObjectModel;
                    GameObject WeaponModel = null;
                    bool ScaleUp = false;
                    int ArrayTargetIndex = i + 4;
                    if (m_OutLookEquipmentItem[ArrayTargetIndex] != null
                        && (m_OutLookEquipmentItem[ArrayTargetIndex].cType == 23 || m_OutLookEquipmentItem[ArrayTargetIndex].cType == 24))
                        ObjectModel = GData.dataLoadManager.LoadObject(m_uOutLookEquipmentIds[ArrayTargetIndex], (byte)(i == 8 ? 1 : 2));
                    else if (m_OutLookEquipmentItem[ArrayTargetIndex] != null && m_OutLookEquipmentItem[ArrayTargetIndex].cType == 27)
                    {
                        ObjectModel = GData.dataLoadManager.LoadObject(m_uOutLookEquipmentIds[ArrayTargetIndex], (byte)1);
                        WeaponModel = GData.dataLoadManager.LoadObject(m_uOutLookEquipmentIds[ArrayTargetIndex], (byte)2);
                    }
                    else if (m_OutLookEquipmentItem[ArrayTargetIndex] != null && m_OutLookEquipmentItem[ArrayTargetIndex].cType == 28)
                    {
                        ObjectModel = GData.dataLoadManager.LoadObject(m_uOutLookEquipmentIds[ArrayTargetIndex], (byte)(i == 8 ? 1 : 3));
                        WeaponModel = GData.dataLoadManager.LoadObject(m_uOutLookEquipmentIds[ArrayTargetIndex], (byte)(i == 8 ? 2 : 4));
                    }
                    else
                    {
                        ObjectModel = GData.dataLoadManager.LoadObject(m_uOutLookEquipmentIds[ArrayTargetIndex]);
                        // This reads this avatar's m_cSex. The scale is set on the new instance
                        // below, so the loaded source object keeps its own scale.
                        ScaleUp = ArrayTargetIndex == 5 && m_cSex == 0;
                    }
                    // These flags record whether any equipment slot holds an item type from 16 to
                    // 28, or one from 13 to 15. The third pass uses them to block the job fallback
                    // for slots 7 and 8, and for slots 5 and 6, respectively.
                    if (m_OutLookEquipmentItem[ArrayTargetIndex].cType >= 16 && m_OutLookEquipmentItem[ArrayTargetIndex].cType <= 28)
                        AccessoryEquip = true;
                    else if (m_OutLookEquipmentItem[ArrayTargetIndex].cType == 15
                         || m_OutLookEquipmentItem[ArrayTargetIndex].cType == 14
                         || m_OutLookEquipmentItem[ArrayTargetIndex].cType == 13)
                        ClothEquip = true;

                    if (ObjectModel != null)
                    {
                        m_AllOutLookEquipmentData[i] = (GameObject)GameObject.Instantiate(ObjectModel);
                        m_AllOutLookEquipmentData[i].name = ObjectModel.name;
                        if (ScaleUp) m_AllOutLookEquipmentData[i].transform.localScale = new Vector3(3.4f, 3.4f, 3.4f);
                        m_AllOutLookEquipmentData[i].SetActive(false);
                    }
                    else
                        m_AllOutLookEquipmentData[i] = null;

                    if (WeaponModel != null)
                    {
                        if (i == 8)
                        {
                            GameObject.Destroy(m_WeaponObjectRightEx);

                            m_WeaponObjectRightEx = (GameObject)GameObject.Instantiate(WeaponModel);
                            m_WeaponObjectRightEx.name = WeaponModel.name;
                            m_WeaponObjectRightEx.SetActive(false);
                        }
                        else if (i == 7)
                        {
                            GameObject.Destroy(m_WeaponObjectLeftEx);

                            m_WeaponObjectLeftEx = (GameObject)GameObject.Instantiate(WeaponModel);
                            m_WeaponObjectLeftEx.name = WeaponModel.name;
                            m_WeaponObjectLeftEx.SetActive(false);
                        }
                    }
                }
            }

            // Third pass, from slot 8 down to 0. Each filled slot is parented to its bone from
            // EQUIPMENTPOSITION; when a slot is empty, slots 5 to 8 may show the job part four
            // entries lower instead.
            for (int i = m_AllOutLookEquipmentData.Length - 1; i >= 0; i--)
            {
                Transform trans;
                string TargetName = GData.g_AvatorData.EQUIPMENTPOSITION[i];
                bool RemoveWeaponFlag = false;
                bool FlipLeftRight = false;
                // For example, a type-20 item in slot 7 sets AccessoryEquip, so an empty slot 8
                // does not show job entry 4, which stays inactive.
                if (i <= 8 && i >= 7 && AccessoryEquip == true)
                    RemoveWeaponFlag = true;
                else if (i <= 6 && i >= 5 && ClothEquip == true)
                    RemoveWeaponFlag = true;

                if (m_AllOutLookEquipmentData[i] != null && i != 4)
                {
                    if (m_OutLookEquipmentItem[i + 4] != null)
                    {
                        // Type 14 moves the part to EQUIPMENTPOSITION[9]. Types 27 and 28 move
                        // slot 7 to PCBIPSNAME[10] and slot 8 to PCBIPSNAME[23], and mark the part
                        // as flipped. Being flipped skips the 180-degree turn about Z that a slot
                        // 7 part otherwise gets.
                        if (m_OutLookEquipmentItem[i + 4].cType == 14)
                            TargetName = GData.g_AvatorData.EQUIPMENTPOSITION[9];
                        else if (m_OutLookEquipmentItem[i + 4].cType == 27
                              || m_OutLookEquipmentItem[i + 4].cType == 28)
                        {
                            if (i == 7)
                                TargetName = GData.g_AvatorData.PCBIPSNAME[10];
                            else if (i == 8)
                                TargetName = GData.g_AvatorData.PCBIPSNAME[23];
                            FlipLeftRight = true;
                        }
                    }
                    if (m_BipsTagTransform.TryGetValue(TargetName, out trans))
                    {
                        m_AllOutLookEquipmentData[i].transform.parent = trans;
                        m_AllOutLookEquipmentData[i].transform.localPosition = Vector3.zero;
                        if (i == 7 && !FlipLeftRight) m_AllOutLookEquipmentData[i].transform.Rotate(new Vector3(0, 0, 180));
                        m_AllOutLookEquipmentData[i].SetActive(true);
                    }
                    else UnityEngine.Debug.Log("PC Bones losing : " + TargetName);

                    // The extra weapons go to their own bones, PCBIPSNAME[22] for the right and
                    // PCBIPSNAME[9] for the left. They are attached only while slot 8 or slot 7
                    // has a part, and the left one gets the same 180-degree turn unless the part
                    // is flipped.
                    if (i == 8 && m_WeaponObjectRightEx != null && m_BipsTagTransform.TryGetValue(GData.g_AvatorData.PCBIPSNAME[22], out trans))
                    {
                        m_WeaponObjectRightEx.transform.parent = trans;
                        m_WeaponObjectRightEx.transform.localPosition = Vector3.zero;
                        m_WeaponObjectRightEx.SetActive(true);
                    }
                    else if (i == 7 && m_WeaponObjectLeftEx != null && m_BipsTagTransform.TryGetValue(GData.g_AvatorData.PCBIPSNAME[9], out trans))
                    {
                        m_WeaponObjectLeftEx.transform.parent = trans;
                        m_WeaponObjectLeftEx.transform.localPosition = Vector3.zero;
                        m_WeaponObjectLeftEx.SetActive(true);
                        if (!FlipLeftRight) m_WeaponObjectLeftEx.transform.Rotate(new Vector3(0, 0, 180));
                    }
                }
                else if (i > 4 && i <= 8 && RemoveWeaponFlag == false && m_AllOutLookEquipmentData[i] == null && m_AllOutLookJobEquipmentData[i - 4] != null)
                {
                    // Job fallback: JobIndex = i - 4, so slot 8 shows job entry 4 and slot 5 shows
                    // job entry 1. The job item's record sits at JobIndex + 13, and the same type
                    // rules choose the bone, with job entries 3 and 4 standing in for slots 7 and
                    // 8.
                    int JobIndex = i - 4;
                    if (m_OutLookEquipmentItem[JobIndex + 9 + 4] != null)
                    {
                        if (m_OutLookEquipmentItem[JobIndex + 9 + 4].cType == 14)
                            TargetName = GData.g_AvatorData.EQUIPMENTPOSITION[9];
                        else if (m_OutLookEquipmentItem[JobIndex + 9 + 4].cType == 27
                            || m_OutLookEquipmentItem[JobIndex + 9 + 4].cType == 28)
                        {
                            if (JobIndex == 3)
                                TargetName = GData.g_AvatorData.PCBIPSNAME[10];
                            else if (JobIndex == 4)
                                TargetName = GData.g_AvatorData.PCBIPSNAME[23];
                            FlipLeftRight = true;
                        }
                    }

                    if (m_BipsTagTransform.TryGetValue(TargetName, out trans))
                    {
                        m_AllOutLookJobEquipmentData[JobIndex].transform.parent = trans;
                        m_AllOutLookJobEquipmentData[JobIndex].transform.localPosition = Vector3.zero;
                        if (JobIndex == 3 && !FlipLeftRight) m_AllOutLookJobEquipmentData[JobIndex].transform.Rotate(new Vector3(0, 0, 180));
                        m_AllOutLookJobEquipmentData[i - 4].SetActive(true);
                    }
                    else UnityEngine.Debug.Log("PC Bones losing : " + TargetName);

                    if (JobIndex == 4 && m_WeaponObjectRightEx != null && m_BipsTagTransform.TryGetValue(GData.g_AvatorData.PCBIPSNAME[22], out trans))
                    {
                        m_WeaponObjectRightEx.transform.parent = trans;
                        m_WeaponObjectRightEx.transform.localPosition = Vector3.zero;
                        m_WeaponObjectRightEx.SetActive(true);
                    }
                    else if (JobIndex == 3 && m_WeaponObjectLeftEx != null && m_BipsTagTransform.TryGetValue(GData.g_AvatorData.PCBIPSNAME[9], out trans))
                    {
                        m_WeaponObjectLeftEx.transform.parent = trans;
                        m_WeaponObjectLeftEx.transform.localPosition = Vector3.zero;
                        m_WeaponObjectLeftEx.SetActive(true);
                        if (!FlipLeftRight) m_WeaponObjectLeftEx.transform.Rotate(new Vector3(0, 0, 180));
                    }
                }
            }
        }

        /// <summary>
        /// Prepares the parts for Generate without building a root. It resolves the ids as
        /// CreateAvatar does and loads the chosen suit into entry 0 of m_ExternAvaGameObject. It
        /// then puts a fresh inactive copy of the gender's base character into entry 1, followed by
        /// the hair and equipment. If a Set call rejects its array, it returns silently and leaves
        /// earlier state in place.
        /// </summary>
        public void SuitDataPrepare(byte gender, uint[] primeoutlookIds, uint[] equipoutlookIds, uint[] joboutlookIds)
        {
            m_cSex = gender;

            if (!SetAvaBaseData(primeoutlookIds, equipoutlookIds[0])) return;
            if (!SetOutLookEquipment(equipoutlookIds)) return;
            if (!SetJobOutLookEquipment(joboutlookIds)) return;

            uint SuitPrefabId = 0;

            if ((m_bIsEquip[4] || m_bRebuild) && m_uOutLookEquipmentIds[8] != 0)
            {
                // Suit
                OutLookSuitEquipItemObject spe = new OutLookSuitEquipItemObject(m_OutLookEquipmentItem[8]);
                SuitPrefabId = m_uOutLookEquipmentIds[8];
                m_cSuitAnimationType = (byte)spe.GetAnimationChange(m_cSex);

                // An existing suit instance is reused only when its name equals the id text
                // exactly, for example an object named "2051" for id 2051. Otherwise a fresh copy
                // is loaded.
                if (m_AllOutLookEquipmentData[4] == null || !m_AllOutLookEquipmentData[4].name.Equals(SuitPrefabId.ToString()))
                {
                    m_AllOutLookEquipmentData[4] = GData.dataLoadManager.LoadObjectWithCopy(SuitPrefabId);
                    m_AllOutLookEquipmentData[4].SetActive(false);
                }
                // The other suit's instance is destroyed so that only one suit object is in use.
                // The array entry is not set to null here.
                if (m_AllOutLookJobEquipmentData[0] != null) GameObject.Destroy(m_AllOutLookJobEquipmentData[0]);
                m_ExternAvaGameObject[0] = m_AllOutLookEquipmentData[4];
            }
            else if (!m_bIsEquip[4] || m_bRebuild)
            {
                if (m_uOutLookEquipmentIds[13] != 0)
                {
                    OutLookSuitEquipItemObject spe = new OutLookSuitEquipItemObject(m_OutLookEquipmentItem[13]);
                    SuitPrefabId = m_uOutLookEquipmentIds[13];
                    m_cSuitAnimationType = (byte)spe.GetAnimationChange(m_cSex);

                    if (m_AllOutLookJobEquipmentData[0] == null || !m_AllOutLookJobEquipmentData[0].name.Equals(SuitPrefabId.ToString()))
                    {
                        m_AllOutLookJobEquipmentData[0] = GData.dataLoadManager.LoadObjectWithCopy(SuitPrefabId);
                        m_AllOutLookJobEquipmentData[0].SetActive(false);
                    }
                    if (m_AllOutLookEquipmentData[4] != null) GameObject.Destroy(m_AllOutLookEquipmentData[4]);
                    m_ExternAvaGameObject[0] = m_AllOutLookJobEquipmentData[0];
                }
                else
                {
                    // In both no-suit branches, entry 0 of m_ExternAvaGameObject is not written by
                    // this method.
                    SuitPrefabId = 0;
                    m_cSuitAnimationType = 1;
                }
            }
            else
            {
                SuitPrefabId = 0;
                m_cSuitAnimationType = 1;
            }

            // A new base character instance is made on each call and given the loaded object's
            // name. Generate later names the body after it.
            GameObject go = GData.dataLoadManager.LoadCharacterBaseObject(m_cSex);
            m_ExternAvaGameObject[1] = (GameObject)GameObject.Instantiate(go);
            m_ExternAvaGameObject[1].name = go.name;
            m_ExternAvaGameObject[1].SetActive(false);

            // Hair and equipment come last because they read the ids resolved above.
            HairDataPrepare();
            EquipmentDataPrepare();
        }


        /// <summary>
        /// Copies up to four base ids into indices 0 to 3, then replaces the hair entry with a
        /// prefab id. The head item from outlookHead decides the hair: no record, or a hair-change
        /// value of 0, keeps avaBaseIDs[1]; 256 or more removes the hair; any other value is used
        /// as the hair item id. avaBaseIDs therefore needs at least two entries.
        /// </summary>
        protected bool SetAvaBaseData(uint[] avaBaseIDs, uint outlookHead)
        {
            if (avaBaseIDs.Length > 4) return false;
            for (int i = 0; i < avaBaseIDs.Length; ++i)
            {
                m_uOutLookEquipmentIds[i] = avaBaseIDs[i];
            }
            _ITEMDATA_ hairItem = _GAMEDATA_<uint, _ITEMDATA_>.GetData(outlookHead);
            uint hairId = 0;
            if (hairItem == null)
            {
                hairId = avaBaseIDs[1];
            }
            else
            {
                int tempId = hairItem.GetOutLookHeadHairChange();
                if (tempId == 0)
                {
                    hairId = avaBaseIDs[1];
                }
                else if (tempId >= 256)
                {
                    hairId = 0;
                }
                else
                {
                    hairId = (uint)tempId;
                }
            }
            ResetOutLookEquipment((byte)HEROEQUIP.HAIR, hairId);
            if (m_OutLookEquipmentItem[(byte)HEROEQUIP.HAIR] != null)
            {
                OutLookEquipItemObject oei = new OutLookEquipItemObject(m_OutLookEquipmentItem[(byte)HEROEQUIP.HAIR]);
                if (oei == null) m_uOutLookEquipmentIds[(byte)HEROEQUIP.HAIR] = 0;
                else
                {
                    // The hair entry becomes the item's prefab id, plus 500 when the item's sex
                    // limit is 2 and m_cSex is 0. For example, prefab 3001 becomes 3501.
                    m_uOutLookEquipmentIds[(byte)HEROEQUIP.HAIR] = (uint)oei.GetPrefeb();
                    if (m_uOutLookEquipmentIds[(byte)HEROEQUIP.HAIR] != 0 && oei.GetSexLimit() == 2 && m_cSex == 0)
                        m_uOutLookEquipmentIds[(byte)HEROEQUIP.HAIR] += 500;
                }
            }
            else m_uOutLookEquipmentIds[(byte)HEROEQUIP.HAIR] = 0;
            return true;
        }

        /// <summary>
        /// Resolves up to nine equipment item ids into prefab ids at indices 4 to 12, and also
        /// writes each result back into the caller's array. Ids of 255 or less count as empty and
        /// become 0 without touching the cached record. An item is kept only if it is outlook
        /// equipment and is also equipment or a weapon; otherwise its id becomes 0.
        /// </summary>
        protected bool SetOutLookEquipment(uint[] outLookEquipmentIDs)
        {
            if (outLookEquipmentIDs.Length > 9) return false;
            for (byte i = 0; i < outLookEquipmentIDs.Length; ++i)
            {
                byte cDataType = (byte)(i + 4);
                if (outLookEquipmentIDs[i] > 255)
                {
                    ResetOutLookEquipment(cDataType, outLookEquipmentIDs[i]);
                    if (m_OutLookEquipmentItem[cDataType] == null)
                    {
                        m_uOutLookEquipmentIds[cDataType] = 0; continue;
                    }
                    OutLookEquipItemObject oei = new OutLookEquipItemObject(m_OutLookEquipmentItem[cDataType]);
                    if (oei == null ||
                        (!_ITEMDATA_.IsOutLookEquipment(oei.GetItemType())
                        || (!_ITEMDATA_.IsEquipment(oei.GetItemType())
                        && !_ITEMDATA_.IsWeapon(oei.GetItemType()))))
                        outLookEquipmentIDs[i] = 0;
                    else outLookEquipmentIDs[i] = (uint)oei.GetPrefeb();
                    // Only slot 4 gets the 10000 offset, for sex limit 2 with m_cSex 0. For
                    // example, prefab 20500 becomes 30500.
                    if (outLookEquipmentIDs[i] != 0 && oei.GetSexLimit() == 2 && m_cSex == 0 && i == 4)
                        outLookEquipmentIDs[i] += 10000;
                }
                else outLookEquipmentIDs[i] = 0;
                if (m_uOutLookEquipmentIds[cDataType] != outLookEquipmentIDs[i]) m_uOutLookEquipmentIds[cDataType] = outLookEquipmentIDs[i];
                // m_bIsEquip follows the stored id, so a rejected or empty slot reads as
                // unequipped.
                m_bIsEquip[i] = m_uOutLookEquipmentIds[cDataType] == 0 ? false : true;
            }
            return true;
        }

        /// <summary>
        /// Resolves up to five job item ids into prefab ids at indices 13 to 17. Unlike
        /// SetOutLookEquipment, it applies no 255 threshold, leaves the caller's array unchanged,
        /// and lets an id of 0 clear the cached record. Job slot 0 gets the 10000 offset under the
        /// same sex-limit rule.
        /// </summary>
        protected bool SetJobOutLookEquipment(uint[] jobOutLookEquipmentIDs)
        {
            if (jobOutLookEquipmentIDs.Length > 5) return false;
            for (byte i = 0; i < jobOutLookEquipmentIDs.Length; ++i)
            {
                byte cDataType = (byte)(i + 4 + 9);
                ResetOutLookEquipment(cDataType, jobOutLookEquipmentIDs[i]);

                if (m_OutLookEquipmentItem[cDataType] == null)
                { m_uOutLookEquipmentIds[cDataType] = 0; continue; }

                OutLookEquipItemObject oei = new OutLookEquipItemObject(m_OutLookEquipmentItem[cDataType]);
                if (oei == null
                    || (!_ITEMDATA_.IsOutLookEquipment(oei.GetItemType())
                    || (!_ITEMDATA_.IsEquipment(oei.GetItemType()) && !_ITEMDATA_.IsWeapon(oei.GetItemType()))))
                    m_uOutLookEquipmentIds[cDataType] = 0;
                else
                {
                    m_uOutLookEquipmentIds[cDataType] = (uint)oei.GetPrefeb();
                    if (m_uOutLookEquipmentIds[cDataType] != 0 && oei.GetSexLimit() == 2 && m_cSex == 0 && i == 0)
                        m_uOutLookEquipmentIds[cDataType] += 10000;
                }
            }
            return true;
        }

        /// <summary>
        /// Uses the same reuse-or-load rule as HairAttach, but only registers the hair as entry 2
        /// for Generate; it does not place it on a bone or colour it. With a hair id of 0 it
        /// returns before touching entry 2.
        /// </summary>
        protected void HairDataPrepare()
        {
            if (m_uOutLookEquipmentIds[1] == 0) return;
            if (m_HairObjectRoot != null && !m_HairObjectRoot.name.Contains(m_uOutLookEquipmentIds[1].ToString()))
            {
                GameObject.Destroy(m_HairObjectRoot);
                m_HairObjectRoot = null;
            }
            if (m_HairObjectRoot == null && m_uOutLookEquipmentIds[1] != 0)
            {
                m_HairObjectRoot = GData.dataLoadManager.LoadObjectWithCopy(m_uOutLookEquipmentIds[1]);
                m_HairObjectRoot.SetActive(false);
            }

            m_ExternAvaGameObject[2] = m_HairObjectRoot;
        }

        /// <summary>
        /// Builds the same job and equipment instances as the first two passes of EquipmentAttach,
        /// but without the slot-5 scale or the accessory and cloth flags. It names the extra
        /// weapons after the main part's model. Instead of parenting, it fills entries 3 to 8 of
        /// m_ExternAvaGameObject for Generate, preferring each equipment slot over its job
        /// fallback.
        /// </summary>
        protected void EquipmentDataPrepare()
        {
            for (int i = 0; i < m_AllOutLookJobEquipmentData.Length; i++)
            {
                if (i == 0) continue;
                if (m_AllOutLookJobEquipmentData[i] != null)
                {
                    GameObject.Destroy(m_AllOutLookJobEquipmentData[i]);
                    m_AllOutLookJobEquipmentData[i] = null;
                }
                if (m_uOutLookEquipmentIds[i + 4 + 9] != 0 && m_uOutLookEquipmentIds[i + 4 + 4] == 0 && m_AllOutLookJobEquipmentData[i] == null)
                {
                    GameObject ObjectModel;
                    GameObject WeaponModel = null;
                    int ArrayTargetIndex = i + 4 + 9;
                    if (m_OutLookEquipmentItem[ArrayTargetIndex] != null
                        && (m_OutLookEquipmentItem[ArrayTargetIndex].cType == 23 || m_OutLookEquipmentItem[ArrayTargetIndex].cType == 24))
                        ObjectModel = GData.dataLoadManager.LoadObject(m_uOutLookEquipmentIds[ArrayTargetIndex], (byte)(i == 4 ? 1 : 2));
                    else if (m_OutLookEquipmentItem[ArrayTargetIndex] != null && m_OutLookEquipmentItem[ArrayTargetIndex].cType == 27)
                    {
                        ObjectModel = GData.dataLoadManager.LoadObject(m_uOutLookEquipmentIds[ArrayTargetIndex], (byte)1);
                        WeaponModel = GData.dataLoadManager.LoadObject(m_uOutLookEquipmentIds[ArrayTargetIndex], (byte)2);
                    }
                    else if (m_OutLookEquipmentItem[ArrayTargetIndex] != null && m_OutLookEquipmentItem[ArrayTargetIndex].cType == 28)
                    {
                        ObjectModel = GData.dataLoadManager.LoadObject(m_uOutLookEquipmentIds[ArrayTargetIndex], (byte)(i == 4 ? 1 : 3));
                        WeaponModel = GData.dataLoadManager.LoadObject(m_uOutLookEquipmentIds[ArrayTargetIndex], (byte)(i == 4 ? 2 : 4));
                    }
                    else
                        ObjectModel = GData.dataLoadManager.LoadObject(m_uOutLookEquipmentIds[ArrayTargetIndex]);

                    if (ObjectModel != null)
                    {
                        m_AllOutLookJobEquipmentData[i] = (GameObject)GameObject.Instantiate(ObjectModel);
                        m_AllOutLookJobEquipmentData[i].name = ObjectModel.name;
                        m_AllOutLookJobEquipmentData[i].SetActive(false);
                    }
                    else
                        m_AllOutLookJobEquipmentData[i] = null;

                    if (i == 4 && WeaponModel != null)
                    {
                        GameObject.Destroy(m_WeaponObjectRightEx);

                        m_WeaponObjectRightEx = (GameObject)GameObject.Instantiate(WeaponModel);
                        m_WeaponObjectRightEx.name = ObjectModel.name;
                        m_WeaponObjectRightEx.SetActive(false);
                    }
                    else if (i == 3 && WeaponModel != null)
                    {
                        GameObject.Destroy(m_WeaponObjectLeftEx);

                        m_WeaponObjectLeftEx = (GameObject)GameObject.Instantiate(WeaponModel);
                        m_WeaponObjectLeftEx.name = ObjectModel.name;
                        m_WeaponObjectLeftEx.SetActive(false);
                    }
                }
            }
            for (int i = 0; i < m_AllOutLookEquipmentData.Length; i++)
            {
                if (i == 4)
                {
                    continue;
                }
                if (m_AllOutLookEquipmentData[i] != null)
                {
                    GameObject.Destroy(m_AllOutLookEquipmentData[i]);
                    m_AllOutLookEquipmentData[i] = null;
                }
                if (m_uOutLookEquipmentIds[i + 4] != 0 && m_AllOutLookEquipmentData[i] == null)
                {
                    GameObject ObjectModel;
                    GameObject WeaponModel = null;
                    int ArrayTargetIndex = i + 4;
                    if (m_OutLookEquipmentItem[ArrayTargetIndex] != null
                        && (m_OutLookEquipmentItem[ArrayTargetIndex].cType == 23 || m_OutLookEquipmentItem[ArrayTargetIndex].cType == 24))
                        ObjectModel = GData.dataLoadManager.LoadObject(m_uOutLookEquipmentIds[ArrayTargetIndex], (byte)(i == 8 ? 1 : 2));
                    else if (m_OutLookEquipmentItem[ArrayTargetIndex] != null && m_OutLookEquipmentItem[ArrayTargetIndex].cType == 27)
                    {
                        ObjectModel = GData.dataLoadManager.LoadObject(m_uOutLookEquipmentIds[ArrayTargetIndex], (byte)1);
                        WeaponModel = GData.dataLoadManager.LoadObject(m_uOutLookEquipmentIds[ArrayTargetIndex], (byte)2);
                    }
                    else if (m_OutLookEquipmentItem[ArrayTargetIndex] != null && m_OutLookEquipmentItem[ArrayTargetIndex].cType == 28)
                    {
                        ObjectModel = GData.dataLoadManager.LoadObject(m_uOutLookEquipmentIds[ArrayTargetIndex], (byte)(i == 8 ? 1 : 3));
                        WeaponModel = GData.dataLoadManager.LoadObject(m_uOutLookEquipmentIds[ArrayTargetIndex], (byte)(i == 8 ? 2 : 4));
                    }
                    else
                        ObjectModel = GData.dataLoadManager.LoadObject(m_uOutLookEquipmentIds[ArrayTargetIndex]);

                    if (ObjectModel != null)
                    {
                        m_AllOutLookEquipmentData[i] = (GameObject)GameObject.Instantiate(ObjectModel);
                        m_AllOutLookEquipmentData[i].name = ObjectModel.name;
                        m_AllOutLookEquipmentData[i].SetActive(false);
                    }
                    else
                        m_AllOutLookEquipmentData[i] = null;

                    if (WeaponModel != null)
                    {
                        if (i == 8)
                        {
                            GameObject.Destroy(m_WeaponObjectRightEx);

                            m_WeaponObjectRightEx = (GameObject)GameObject.Instantiate(WeaponModel);
                            m_WeaponObjectRightEx.name = ObjectModel.name;
                            m_WeaponObjectRightEx.SetActive(false);
                        }
                        else if (i == 7)
                        {
                            GameObject.Destroy(m_WeaponObjectLeftEx);

                            m_WeaponObjectLeftEx = (GameObject)GameObject.Instantiate(WeaponModel);
                            m_WeaponObjectLeftEx.name = ObjectModel.name;
                            m_WeaponObjectLeftEx.SetActive(false);
                        }
                    }
                }
            }

            // Example: with slot 8 empty and job entry 4 loaded, entry 3 takes the job part. With
            // both empty, entry 3 is null and Generate skips it.
            m_ExternAvaGameObject[3] = (m_AllOutLookEquipmentData[8] != null) ? m_AllOutLookEquipmentData[8] : m_AllOutLookJobEquipmentData[4];
            m_ExternAvaGameObject[4] = m_WeaponObjectRightEx;
            m_ExternAvaGameObject[5] = (m_AllOutLookEquipmentData[7] != null) ? m_AllOutLookEquipmentData[7] : m_AllOutLookJobEquipmentData[3];
            m_ExternAvaGameObject[6] = m_WeaponObjectLeftEx;
            m_ExternAvaGameObject[7] = (m_AllOutLookEquipmentData[6] != null) ? m_AllOutLookEquipmentData[6] : m_AllOutLookJobEquipmentData[2];
            m_ExternAvaGameObject[8] = (m_AllOutLookEquipmentData[5] != null) ? m_AllOutLookEquipmentData[5] : m_AllOutLookJobEquipmentData[1];
        }


        /// <summary>
        /// Copies one part's skeleton into the body. It finds the first transform in CloneObject
        /// named CloneRootTransformName, instantiates that subtree and appends ReSubName to every
        /// name in the copy. It parents the copy to the target bone, or to the body root for the
        /// suit or when that bone is missing. Skinned renderers are stripped from the copy, leaving
        /// bones only, and every copied transform is entered in m_BipsTagTransform. Face parts and
        /// parts without a root name are skipped.
        /// </summary>
        protected void BonesCombine(ref GameObject TargetCombine, string TargetTransformName, GameObject CloneObject, string CloneRootTransformName, string ReSubName, MODEL_COMBINEPART CurrentProcessType)
        {
            if (CloneObject == null || CloneRootTransformName == null || CloneRootTransformName == string.Empty) return;
            if (CurrentProcessType == MODEL_COMBINEPART.MODEL_FACE) return;

            Transform CloneRootTransform = null;
            Transform TargetRootTransform = null;

            Transform[] Temp = CloneObject.GetComponentsInChildren<Transform>(true);
            foreach (Transform tf in Temp)
            {
                // Create the relative root transform
                if (tf.name.Equals(CloneRootTransformName)) // in clone side
                {
                    // ---------------------------------------------------
                    CloneRootTransform = (Transform)Transform.Instantiate(tf);
                    CloneRootTransform.gameObject.SetActive(true);
                    // Restoring the name drops the "(Clone)" suffix Instantiate adds, so lookups
                    // by the root's name still match.
                    CloneRootTransform.name = tf.name;
                    // ---------------------------------------------------

                    // sub resource name if declarted value
                    if (ReSubName != null || ReSubName != string.Empty)
                    {
                        // The suffix keeps bones of different parts apart in the map: "Bip01
                        // Spine" in a part with suffix "_x" becomes "Bip01 Spine_x". Generate
                        // builds the same bone-plus-suffix keys.
                        foreach (Transform tf1 in CloneRootTransform.GetComponentsInChildren<Transform>(true))
                            tf1.name += ReSubName;
                    }

                    // ---------------------------------------------------
                    if (CurrentProcessType != MODEL_COMBINEPART.MODEL_SUIT && m_BipsTagTransform.TryGetValue(TargetTransformName, out TargetRootTransform))
                    {  // not the body combined, attach new combined part to the body part
                        // The position is set before parenting, and the parent setter keeps world
                        // position, so the copy's root sits on the target bone.
                        CloneRootTransform.position = TargetRootTransform.position;
                        CloneRootTransform.parent = TargetRootTransform;
                    }
                    else
                    { // body combined, define to root gameobject
                        CloneRootTransform.parent = TargetCombine.transform;
                    }
                    break;
                }
            }

            // remove skin mesh render data
            Renderer[] r = CloneRootTransform.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach (SkinnedMeshRenderer skr in r) GameObject.Destroy(skr);

            // ---------------------------------------------------
            // Get all tags record and weaponeatch combined data in temp
            Transform[] allTransform = CloneRootTransform.GetComponentsInChildren<Transform>(true);
            foreach (Transform tf in allTransform)
            {
                // The first transform entered under a name keeps that key. Later transforms with
                // the same name are not added, so parts combined earlier win.
                if (!m_BipsTagTransform.ContainsKey(tf.name)) m_BipsTagTransform.Add(tf.name, tf);
                if (CurrentProcessType != MODEL_COMBINEPART.MODEL_SUIT) continue;
                // Only the suit adds weapon attach points. Each is an empty child of tagrhand or
                // taglhand at the tag's position, turned 90 degrees about world Y and registered
                // as EX_RIGHT_WEAPONATTACH or EX_LEFT_WEAPONATTACH.
                switch (tf.name)
                {
                    case "tagrhand":
                        GameObject RightHandAttach = new GameObject();
                        RightHandAttach.transform.position = tf.position;
                        RightHandAttach.transform.name = "EX_RIGHT_WEAPONATTACH";
                        RightHandAttach.transform.eulerAngles = new Vector3(0, 90, 0);

                        RightHandAttach.transform.parent = tf;
                        m_BipsTagTransform.Add("EX_RIGHT_WEAPONATTACH", RightHandAttach.transform);

                        break;
                    case "taglhand":
                        GameObject LeftHandAttach = new GameObject();
                        LeftHandAttach.transform.position = tf.position;
                        LeftHandAttach.transform.name = "EX_LEFT_WEAPONATTACH";
                        LeftHandAttach.transform.eulerAngles = new Vector3(0, 90, 0);

                        LeftHandAttach.transform.parent = tf;
                        m_BipsTagTransform.Add("EX_LEFT_WEAPONATTACH", LeftHandAttach.transform);
                        break;
                }
            }
        }
        /// <summary>
        /// Merges the skinned meshes of all prepared parts into one SkinnedMeshRenderer on a
        /// "Player" child of a new body object, driven by the bones that BonesCombine copies in.
        /// SuitDataPrepare must run first, because entry 1 names the body and supplies its
        /// EmotionDataInfo and AnimationTagEvent. Materials, bones, bind poses and bone weights are
        /// gathered in one pass over the parts, so their orders line up.
        /// </summary>
        public void Generate()
        {
            // Clearing the map means only the bones and tags copied in below are found; entries
            // from an earlier skeleton are dropped.
            m_BipsTagTransform.Clear();

            // New gameobject to combine
            GameObject BodyObject = new GameObject(m_ExternAvaGameObject[1].name);
            BodyObject.transform.localScale = Vector3.one;
            BodyObject.transform.position = Vector3.zero;

            // Combine with combine data
            GameObject Generator = new GameObject("Player");
            Generator.transform.localScale = Vector3.one;
            Generator.transform.position = Vector3.zero;
            Generator.transform.parent = BodyObject.transform;

            var meshFilters = new List<CombineInstance>();
            var combinedMaterials = new List<Material>();
            var bones = new List<Transform>();
            List<BoneWeight> combinedBoneWeights = new List<BoneWeight>();
            var bindPoses = new List<Matrix4x4>();
            var combinedTextures = new List<Texture2D>();
            Hashtable boneMap = new Hashtable();
            int ibone = 0;
            int facePart = 0;
            // Parts are processed in index order from 0 to 8, so bones registered by earlier parts
            // take precedence in the map.
            for (int i = 0; i < 9; i++)
            {
                if (m_ExternAvaGameObject[i] == null) continue;

                BonesCombine(
                            ref BodyObject,
                            GData.g_AvatorData.TARGETTRANSFORMNAME[i],
                            m_ExternAvaGameObject[i],
                            GData.g_AvatorData.CLONETRANSFORMROOTNAME[i],
                            GData.g_AvatorData.CLONETRANSFORMROOTNAMEEX[i],
                            (MODEL_COMBINEPART)i);

                MODEL_COMBINEPART CurrentProcessType = (MODEL_COMBINEPART)i;

                // Attach combine part to the same presentation location
                Transform temp = null;
                // Moving the part to its target bone before its localToWorldMatrix is read below
                // puts the part's vertices at that bone in the combined mesh.
                if (CurrentProcessType != MODEL_COMBINEPART.MODEL_FACE
                    && CurrentProcessType != MODEL_COMBINEPART.MODEL_SUIT
                    && m_BipsTagTransform.TryGetValue(GData.g_AvatorData.TARGETTRANSFORMNAME[i], out temp))
                    m_ExternAvaGameObject[i].transform.position = temp.position;

                SkinnedMeshRenderer[] renderers = m_ExternAvaGameObject[i].GetComponentsInChildren<SkinnedMeshRenderer>(true);
                // Only the first skinned renderer of each part is used; the break at the end of
                // this loop ends it after one pass.
                foreach (SkinnedMeshRenderer smr in renderers)
                {
                    var materials = smr.sharedMaterials;
                    for (int mt = 0; mt < materials.Length; mt++)
                    {
                        Material material = materials[mt];
                        // A null slot gets a new Diffuse material, so the material list keeps one
                        // entry per slot.
                        if (material == null) material = new Material(Shader.Find("Diffuse"));
                        if (material.mainTexture != null)
                        {
                            combinedTextures.Add(material.mainTexture as Texture2D);
                        }
                        else
                        {
                            // A material without a main texture still adds a null texture entry,
                            // and its main texture offset and scale are reset to 0,0 and 1,1.
                            combinedTextures.Add(material.mainTexture as Texture2D);
                            material.mainTextureOffset = new Vector2(0, 0);
                            material.mainTextureScale = new Vector2(1, 1);
                        }
                        combinedMaterials.Add(material);
                        // facePart ends as the index of the face part's last material in the
                        // combined list, and EmotionDataInfo later receives it as _materialID. For
                        // example, with five earlier materials and one face material it is 5.
                        if (CurrentProcessType == MODEL_COMBINEPART.MODEL_FACE)
                        {
                            facePart = combinedMaterials.Count - 1;
                        }
                    }

                    foreach (Transform bone in smr.bones)
                    {
                        Transform foundTrans = null;
                        // Each bone is looked up by its name plus this part's suffix, matching the
                        // names BonesCombine gave the copied bones, so the ContainsKey key equals
                        // the foundTrans.name used for Add. A bone is added once, and ibone is its
                        // index in the combined bone list.
                        if (!boneMap.ContainsKey(bone.name + GData.g_AvatorData.CLONETRANSFORMROOTNAMEEX[i])
                            && m_BipsTagTransform.TryGetValue(bone.name + GData.g_AvatorData.CLONETRANSFORMROOTNAMEEX[i], out foundTrans))
                        {
                            bones.Add(foundTrans);
                            boneMap.Add(foundTrans.name, ibone);
                            ibone++;
                            // The bind pose is the inverse of the bone's current world matrix, so
                            // the combined skin is bound to whatever pose the cloned bones hold at
                            // this moment.
                            bindPoses.Add(foundTrans.worldToLocalMatrix);
                        }
                    }

                    // One CombineInstance per submesh, each with the renderer's world matrix, so
                    // the vertices are baked in world space.
                    for (int sub = 0; sub < smr.sharedMesh.subMeshCount; sub++)
                    {
                        var ci = new CombineInstance();
                        ci.mesh = smr.sharedMesh;
                        ci.subMeshIndex = sub;
                        ci.transform = smr.transform.localToWorldMatrix;
                        meshFilters.Add(ci);
                    }

                    Transform[] transforms = smr.bones;
                    var boneWeights = smr.sharedMesh.boneWeights;
                    // Each of the mesh's bone weights goes through
                    // AvatarGenerator.recalculateIndexes together with boneMap, this renderer's
                    // bone array and the suffix.
                    for (int w = 0; w < boneWeights.Length; w++)
                        combinedBoneWeights.Add(AvatarGenerator.recalculateIndexes(boneWeights[w], boneMap, transforms, GData.g_AvatorData.CLONETRANSFORMROOTNAMEEX[i]));
                    break;
                }
            }

            EmotionDataInfo EmotionData = m_ExternAvaGameObject[1].GetComponent<EmotionDataInfo>();
            AnimationTagEvent TageComponent = m_ExternAvaGameObject[1].GetComponent<AnimationTagEvent>();

            SkinnedMeshRenderer renderer = null;

            if ((renderer = Generator.GetComponent<SkinnedMeshRenderer>()) == null)
                renderer = Generator.AddComponent<SkinnedMeshRenderer>();
            renderer.sharedMesh = new Mesh();
            // Enable
            renderer.enabled = true;

            // ResourceName
            renderer.sharedMesh.name = "CombinedMesh";

            // mergeSubMeshes is false, so each CombineInstance becomes its own submesh in list
            // order. useMatrices is true, so the world matrices above are applied.
            renderer.sharedMesh.CombineMeshes(meshFilters.ToArray(), false, true);

            // SM3(Combine all the material into one but can split the object after they got combined)
            renderer.sharedMaterials = new Material[combinedMaterials.Count];

            // SM2
            Material[] tempMaterial = new Material[combinedMaterials.Count];

            for (int i = 0; i < combinedMaterials.Count; ++i)
            {
                tempMaterial[i] = new Material(combinedMaterials[i]);
                tempMaterial[i].mainTexture = combinedMaterials[i].mainTexture;
            }

            // Material k goes to submesh k, which lines up as long as each part's renderer has one
            // material per submesh.
            renderer.sharedMaterials = combinedMaterials.ToArray();
            renderer.bones = bones.ToArray();
            renderer.sharedMesh.boneWeights = combinedBoneWeights.ToArray();
            renderer.sharedMesh.bindposes = bindPoses.ToArray();
            renderer.sharedMesh.RecalculateNormals();
            renderer.sharedMesh.RecalculateBounds();
            renderer.sharedMesh.Optimize();

            // Scale
            Generator.transform.localScale = new Vector3(4f, 4, 4);

            if (EmotionData != null)
            {
                EmotionDataInfo TheEmotionData = BodyObject.AddComponent<EmotionDataInfo>();
                // renderer.name is the GameObject's name, so _meshName is "Player".
                TheEmotionData._meshName = renderer.name;
                TheEmotionData._totalFace = EmotionData._totalFace;
                TheEmotionData._rowFaceCount = EmotionData._rowFaceCount;
                TheEmotionData._colFaceCount = EmotionData._colFaceCount;
                TheEmotionData._materialID = facePart;
            }

            if (TageComponent != null)
            {
                BodyObject.AddComponent<AnimationTagEvent>();
            }

            // The body gets a fresh Animation component; no clips are assigned to it here.
            BodyObject.AddComponent<Animation>();

            // Both root references move to the new body. The previous root object is not destroyed
            // here.
            m_primefield = m_Primefield = BodyObject;
        }

        /// <summary>
        /// Shows or hides the model by toggling one renderer. The object, its children and their
        /// scripts stay active, and renderers of attached parts do not change.
        /// </summary>
        public void Enabled(bool flag)
        {
            if (m_Primefield == null) return;
            // Uses the root's own renderer, or the first skinned renderer below it when the root
            // has none.
            Renderer rend = m_Primefield.renderer != null ? m_Primefield.renderer : m_Primefield.GetComponentInChildren<SkinnedMeshRenderer>();
            if (rend != null) rend.enabled = flag;
        }

        /// <summary>
        /// Activates or deactivates the whole root hierarchy, including parts attached under its
        /// bones.
        /// </summary>
        public void Active(bool flag)
        {
            if (m_Primefield == null) return;
            m_Primefield.SetActive(flag);
        }
    }
}
