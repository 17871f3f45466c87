/*
 * Front end for music and sound effects that scales each request by a per-group master volume
 * before passing it to a BGMPlayer or an SEPlayer. InitializeSound adds both players to the given
 * camera object and must run before any play or stop call. Each effect played gets an ID built
 * from its group and channel, stored with its unscaled volume in m_SEInformations so StopSE and
 * SetGroupVolume can reach that channel again. Update prunes one finished entry from that table
 * per frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Solleren.Tasks.Base;


/// <summary>
/// BGMとSEを管理するクラスです
/// </summary>
public class SoundManager : MonoBehaviour
{
    GameObject mainCamera;
    AudioListener sceneAudioListener;
    BGMPlayer bgmPlayer;
    SEPlayer sePlayer;
    /// <summary>
    /// マスターボリューム保管テーブル
    /// </summary>
    Hashtable masterVolumes;
    /// <summary>
    /// SE保管テーブル
    /// </summary>
    Hashtable m_SEInformations;
    /// <summary>
    /// スタート
    /// </summary>
    void Start()
    {
        // Each master volume starts at 1 and is stored as a boxed float, which the play methods
        // unbox with a float cast.
        masterVolumes = new Hashtable();
        masterVolumes["BGM"] = 1f;
        masterVolumes["EffectSE"] = 1f;
        masterVolumes["SystemSE"] = 1f;
        masterVolumes["EventSE"] = 1f;
        m_SEInformations = new Hashtable();
    }
    /// <summary>
    /// 更新
    /// </summary>
    void Update()
    {
        //フラグ
        bool isDelete = false;
        //キー
        uint delKey = 0;

        //nullなら飛ばす
        if (m_SEInformations == null)
        {
            // Before Start has run the table is null and nothing is pruned.
            return;
        }

        //キー群をループ
        foreach (uint key in m_SEInformations.Keys)
        {
            //情報取得
            SeInformation info = (SeInformation)m_SEInformations[key];
            // An entry is finished when its channel is ready and not playing; a channel with no
            // clip is never ready, so its entry stays.
            if (sePlayer.IsReadyToPlaySE(info.m_GroupType, info.m_usChannel) && !sePlayer.IsPlayingSE(info.m_GroupType, info.m_usChannel))
            {
                isDelete = true;
            }
            if (isDelete)
            {
                delKey = key;
                break;
            }
        }
        // At most one entry goes per frame, and removal waits until after the loop because
        // changing a Hashtable while enumerating its keys throws InvalidOperationException.
        if (isDelete)
        {
            //該当SEハッシュを削除
            m_SEInformations.Remove(delKey);
        }
    }
    /// <summary>
    /// 初期化
    /// </summary>
    public void InitializeSound(GameObject gameObject)
    {
        mainCamera = gameObject;
        // The listener is looked up only once, but the players are added on every call, so a
        // second call adds a second pair of components.
        if (mainCamera && sceneAudioListener == null)
        {
            sceneAudioListener = mainCamera.GetComponent<AudioListener>();
        }

        bgmPlayer = mainCamera.AddComponent<BGMPlayer>();
        bgmPlayer.Initialize(mainCamera);

        sePlayer = mainCamera.AddComponent<SEPlayer>();
        sePlayer.Initialize(mainCamera);
    }
    /// <summary>
    /// 指定グループのマスターボリュームを上書き
    /// </summary>
    public void setMasterVolume(string groupTag, float volume)
    {
        // Changes only the value used by later plays; sounds already playing keep their volume,
        // unlike SetGroupVolume.
        masterVolumes[groupTag] = volume;
    }
    /// <summary>
    /// BGM再生
    /// </summary>
    /// <param name="bgmId">BGMのID</param>
    /// <param name="volume">ボリューム</param>
    /// <param name="crossFadeTime">クロスフェードタイム</param>
    public void PlayBGM(ushort bgmId, float volume, float crossFadeTime)
    {
        // Final BGM volume is master times request, for example 0.5 * 0.8 = 0.4.
        float baseVolume = (float)masterVolumes["BGM"];
        bgmPlayer.PlayBGM(bgmId, baseVolume * volume, crossFadeTime);
    }
    /// <summary>
    /// BGM停止(クロスフェードタイム指定なし)
    /// </summary>
    public void StopBGM()
    {
        StopBGM(1f);
    }
    /// <summary>
    /// BGM停止(クロスフェードタイム指定)
    /// </summary>
    /// <param name="crossFadeTime">フェードアウトの時間</param>
    public void StopBGM(float crossFadeTime)
    {
        bgmPlayer.StopBGM(crossFadeTime);
    }
    /// <summary>
    /// SE再生(ボリューム指定なし)
    /// </summary>
    public uint PlaySEWithType(string SEName,Vector3 position,SEPlayer.SETYPE Type,bool Loop)
    {
        return PlaySEWithType(SEName, position, 1f, Type, Loop);
    }
    /// <summary>
    /// SE再生(ボリューム指定あり)
    /// </summary>
    public uint PlaySEWithType(string SEName, Vector3 position, float volume, SEPlayer.SETYPE Type, bool Loop)
    {
        //グループタイプからSEグループテーブルのキーを作成
        string tableKey;
        switch (Type)
        {
		case SEPlayer.SETYPE.EFFECT:
            tableKey = "EffectSE";
            break;
		case SEPlayer.SETYPE.SYSTEM:
            tableKey = "SystemSE";
            break;
		case SEPlayer.SETYPE.EVENT:
            tableKey = "EventSE";
            break;
		default:
            tableKey = "EffectSE";
            break;
        }
        //ベースボリューム取得
        float basevolume = (float)masterVolumes[tableKey];
        //再生を試み、
        int channel = sePlayer.PlaySEwithDetail(Type, SEName, position, basevolume * volume, Loop);
        uint hashID = 0;
        //チャンネルが取得できているならハッシュ作成処理
        if (channel >= 0)
        {
            // EFFECT channel 12 gives 1012 and EVENT channel 5 gives 3005; channels stay below
            // 1000, so groups never share an ID, and 0 means nothing played. Reusing a channel
            // overwrites its entry, so an older ID then points at the newer sound.
            hashID = ((uint)Type + 1) * 1000 + (uint)channel;//ユニークキー的な
            //ハッシュ作成
            SeInformation info = new SeInformation(Type, (ushort)channel, volume);
            m_SEInformations[hashID] = info;
        }
        return hashID;
    }
    /// <summary>
    /// SE停止
    /// </summary>
    public void StopSE(uint HashID, float FadeTime, bool RightNow)
    {
        ///ハッシュIDが0ならやれることがないので終了
        if (HashID == 0)
        {
            return;
        }
        //ハッシュIDから情報群を取得
        SeInformation info = (SeInformation)m_SEInformations[HashID];
        // The Hashtable indexer returns null for a missing key, so unknown or already pruned IDs
        // do nothing.
        if (info != null)
        {
            //即時停止フラグが立っていなくて、フェードタイムが0より多い場合フェードアウトして停止
            if ((FadeTime > 0.0) && !RightNow)
            {
                sePlayer.FadeoutSE(info.m_GroupType, info.m_usChannel, FadeTime);
            }
            else
            {
                //なにもなければ直接停止
                sePlayer.StopSE(info.m_GroupType, info.m_usChannel);
            }
        }
    }
    /// <summary>
    /// 指定したグループの一括ボリューム設定
    /// </summary>
    public void SetGroupVolume(SEPlayer.SETYPE Type, float volume)
    {
        //グループタイプからSEグループテーブルのキーを作成
        string tableKey;
        switch (Type)
        {
		case SEPlayer.SETYPE.EFFECT:
            tableKey = "EffectSE";
            break;
		case SEPlayer.SETYPE.SYSTEM:
            tableKey = "SystemSE";
            break;
		case SEPlayer.SETYPE.EVENT:
            tableKey = "EventSE";
            break;
		default:
            tableKey = "EffectSE";
            break;
        }
        //ベースボリューム取得
        float basevolume = (float)masterVolumes[tableKey];
        // Each live entry of the group is set to its own volume times the new group volume, for
        // example 0.5 * 0.6 = 0.3; the new value is then stored for later plays.
        foreach (object data in m_SEInformations.Values)
        {
            SeInformation info = (SeInformation)data;
            if (info.m_GroupType == Type)
            {
                sePlayer.SetVolumeSE(info.m_GroupType, info.m_usChannel, info.m_fVolume * volume);
            }
        }
        masterVolumes[tableKey] = volume;
    }
    /// <summary>
    /// SEの指定したグループの一括ボリューム設定(エイリアス)
    /// </summary>
    public void SetSEVolume(SEPlayer.SETYPE Type, float volume)
    {
        SetGroupVolume(Type, volume);
    }
}
