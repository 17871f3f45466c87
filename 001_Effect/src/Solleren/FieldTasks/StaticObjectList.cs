/*
 * Keeps the spawned static field objects, each an instantiated prefab copy with a numeric ID. Push
 * loads a prefab and adds a copy placed on the ground plane. RemoveByID takes the first entry with
 * that ID out of the list and starts a mixer fade-out on its object. CleanUp destroys every object
 * still listed and empties the list.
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
    /// 静的Obj配列クラス
    /// </summary>
    public class StaticObjectList : ArrayList
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StaticObjectList(){
        }

        /// <summary>
        /// An empty component added to a removed object, so objSetMixerFadeOut gets a MonoBehaviour
        /// that belongs to that object; TalkableList uses it too.
        /// </summary>
        internal class FadeHost : MonoBehaviour
        {
        }

        public void CleanUp()
        {
            foreach (StaticObject val in this)
            {
                val.CleanUp();
            }

            this.Clear();
        }

        public void Push(PushCreateStatic obj)
        {
            // A prefab that fails to load is skipped without notice.
            GameObject gameObj = GData.dataLoadManager.LoadObject(obj.prefeb);

            if (gameObj != null)
            {
                this.Add(new StaticObject(gameObj, obj.pos,obj.id));
            }
        }

        //リストからIDに対応するStaticObjectを削除してフェードアウトする。
        public void RemoveByID(uint id)
        {
            for (int i = 0; i < this.Count; ++i)
            {
                StaticObject val = this[i] as StaticObject;
                if (val.m_uID == id)
                {
                    // Only the first entry with the ID is handled. Once removed, its object is not
                    // destroyed here and is no longer reached by CleanUp.
                    this.RemoveAt(i);
                    MonoBehaviour m = val.m_GameObject.AddComponent<FadeHost>();
                    Script_Functions.objSetMixerFadeOut(m, val.m_GameObject, 255, 0, 20, 0);

                    break;
                }
            }
        }
    }

    /// <summary>
    /// 操作対象のオブジェクト
    /// </summary>
    public class StaticObject
    {
        public uint m_uID;
        public GameObject m_GameObject;

        public StaticObject(GameObject gameobj, Vector2D pos,uint id)
        {
            this.m_uID = id;
            this.m_GameObject = (GameObject)GameObject.Instantiate(gameobj);
            this.m_GameObject.SetActive(true);
            // The 2D y coordinate becomes world z, with height 0.
            this.m_GameObject.transform.position = new Vector3(pos.x, 0, pos.y);
        }

        
        /// <summary>
        /// GameObjectの削除
        /// </summary>
        public void CleanUp()
        {
            // After the first call m_GameObject is null, so calling CleanUp again does nothing.
            if (m_GameObject != null)
            {
                GameObject.Destroy(m_GameObject);
            }

            m_GameObject = null;
        }

    }
}
