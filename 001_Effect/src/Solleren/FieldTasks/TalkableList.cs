/*
 * Keeps the spawned talkable field characters, each built from a prefab with a facing, a ground
 * shadow and a TalkableController. Push loads the prefab and passes the given MonoBehaviour on to
 * the controller's idle setup. RemoveByID switches the first matching object's shader and fades it
 * out. GetByTag finds an entry by the bits from bit 20 up of its ID, and CleanUp destroys every
 * listed object and clears the list.
 */
using System.Collections;
using UnityEngine;
using Solleren.FieldTasks;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols.Structure;
using Solleren.NetworkTasks;
using Oblefen.GameData;
using Effect.Function;

namespace Solleren.FieldTasks
{
    /// <summary>
    /// 動的Obj配列クラス
    /// </summary>
    public class TalkableList : ArrayList
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TalkableList()
        {
        }

        public void CleanUp()
        {
            foreach (TalkableObject val in this)
            {
                val.CleanUp();
            }

            this.Clear();
        }

        public void Push(PushCreateTalkable obj, MonoBehaviour simpcam)
        {
            GameObject gameObj = GData.dataLoadManager.LoadObject(obj.prefeb);

            if (gameObj != null)
            {
                // A prefab that fails to load is skipped; name becomes the GameObject's name.
                this.Add(new TalkableObject(gameObj, obj.pos, obj.id, obj.dir, obj.name, simpcam));
            }
        }

        //リストからIDに対応するTalkableObjectを削除してフェードアウトする。
        public void RemoveByID(uint id)
        {
            for (int i = 0; i < this.Count; ++i)
            {
                TalkableObject val = this[i] as TalkableObject;
                if (val.m_uID == id)
                {
                    // The entry leaves the list before its fade, so CleanUp no longer reaches it.
                    // It borrows StaticObjectList.FadeHost as the fade's MonoBehaviour and gets
                    // the named shader before the mixer fade starts.
                    this.RemoveAt(i);
                    MonoBehaviour m = val.m_GameObject.AddComponent<StaticObjectList.FadeHost>();
                    Script_Functions.objSetShader(val.m_GameObject, "FY/DiffuseAlphaBlend");
                    Script_Functions.objSetMixerFadeOut(m, val.m_GameObject, 255, 0, 20, 0);

                    break;
                }
            }
        }

        /// <summary>
        /// 特定のTagをもつTalkableObjectを返す
        /// </summary>
        public TalkableObject GetByTag(byte tag)
        {
            for (int i = 0; i < this.Count; ++i)
            {
                TalkableObject val = this[i] as TalkableObject;
                // The shift is 20 bits, and the byte cast keeps bits 20 to 27. Example: m_uID
                // 0x00300005 shifted right by 20 is 3, so it matches tag 3. The first match in
                // list order is returned, or null if there is none.
                if ((byte)(val.m_uID >> (2 * 10)) == tag)
                {
                    return val;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// 操作対象のオブジェクト
    /// </summary>
    public class TalkableObject
    {
        public uint m_uID;
        public GameObject m_GameObject;

        public TalkableController m_Controller;

        public TalkableObject(GameObject gameobj, Vector2D pos, uint id, byte dir, string name, MonoBehaviour simpcam)
        {
            this.m_uID = id;
            this.m_GameObject = (GameObject)GameObject.Instantiate(gameobj);
            this.m_GameObject.SetActive(true);
            this.m_GameObject.name = name;
            this.m_GameObject.transform.position = new Vector3(pos.x,0,pos.y);

            Vector3 vScale = m_GameObject.transform.localScale;
            // dir 0 and any other value choose between two fixed rotations. scale.x is forced
            // negative for dir 0 and positive otherwise, whatever sign the prefab had, which
            // mirrors the model.
            if (dir == 0) 
            {
                m_GameObject.transform.eulerAngles = new Vector3(349, 117, 19);
                if (vScale.x > 0)
                {
                    vScale.x = -vScale.x;
                }
            }
            else
            {
                m_GameObject.transform.eulerAngles = new Vector3(349, 243, 341);
                if (vScale.x < 0)
                {
                    vScale.x = -vScale.x;
                }
            }

            m_GameObject.transform.localScale = vScale;

            // LoadShadow is called a second time below just to copy the prefab's name onto the
            // instance.
            GameObject prefab = GData.dataLoadManager.LoadShadow();
            GameObject shadow = (GameObject)GameObject.Instantiate(prefab);

            // If the shadow copy is null, the constructor ends here and m_Controller stays null.
            if (shadow == null) return;
            shadow.SetActive(true);
            shadow.name = GData.dataLoadManager.LoadShadow().name;
            shadow.transform.parent = m_GameObject.transform;
            shadow.transform.localPosition = Vector3.zero;
            shadow.transform.localEulerAngles = Vector3.zero;
            float SHADOW_SIZE = 0.5f;
            CharacterShadowComponent shadowComp = shadow.GetComponent<CharacterShadowComponent>();
            MeshFilter meshFilter = shadowComp.transform.GetComponent<MeshFilter>();
            // Dividing by the parent's lossy scale and the mesh's half-extent makes the shadow's
            // world half-width equal SHADOW_SIZE in x and z. Example: parent lossyScale.x 2 and
            // extents.x 0.5 give local x 0.5/2/0.5 = 0.5, and 0.5 × 2 × 0.5 = 0.5 world units. A
            // mirrored parent with negative x gives a negative local x, so the product stays
            // positive.
            shadowComp.transform.localScale = new Vector3(SHADOW_SIZE / m_GameObject.transform.lossyScale.x / meshFilter.mesh.bounds.extents.x, shadow.transform.localScale.y, SHADOW_SIZE / m_GameObject.transform.lossyScale.z / meshFilter.mesh.bounds.extents.z);

            m_Controller = m_GameObject.AddComponent<TalkableController>();
            if (m_Controller != null)
            {
                // The controller is set to idle using the MonoBehaviour handed in by Push.
                m_Controller.SimplifyIdle("npcfp",simpcam);
            }
        }

        
        /// <summary>
        /// GameObjectの削除
        /// </summary>
        public void CleanUp()
        {
            if (m_GameObject != null)
            {
                GameObject.Destroy(m_GameObject);
            }

            m_GameObject = null;
        }

        /// <summary>
        /// 座標を返す
        /// </summary>
        public Vector3 GetPosition()
        {
            // Throws once CleanUp has set m_GameObject to null.
            return m_GameObject.transform.position;
        }
    }
}
