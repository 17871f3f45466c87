/*
 * Plays sound effects through reusable source objects held in three channel banks, one per SETYPE,
 * each mapping a channel number to an instantiated GameObject. PlaySEwithDetail takes the lowest
 * free channel in the chosen bank, creates a source the first time that channel is used, and
 * returns the channel or -1 when the bank is full. The other public methods route a type and
 * channel to the matching bank and act only on channels already in it. Both fade directions run as
 * coroutines sharing one counter and one flag. Initialize must run first, since the banks start
 * out null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// SEを再生するクラスです。
/// </summary>
public class SEPlayer : MonoBehaviour
{
    /// <summary>
    /// Highest usable channel index, inclusive: system channels run 0 to 15, so that bank holds at
    /// most 16 sources, and the effect and event limits give 256 and 32 in the same way.
    /// </summary>
    const ushort usSystemSEChannelMax = 15;
    const ushort m_usEffectSEChannelMax = 255;
    const ushort m_usEventSEChannelMax = 31;
    //SE指向グループ
    public enum SETYPE
    {
        EFFECT,
        SYSTEM,
        EVENT,
        /// <summary>
        /// LENGTH is the count of the groups before it; passed as a type it reaches the default
        /// branches, where queries return false and playback uses the system bank.
        /// </summary>
        LENGTH
    }
    //SEの再生に使われるオーディオソースのハッシュ
    Dictionary<ushort,GameObject> m_systemSEChannelBank;
	/// <summary>
	/// Keys are channel numbers and values the source objects made for them; entries are only ever
	/// added, by BankPlaySEwithDetail, so a channel's object is reused on later plays.
	/// </summary>
	Dictionary<ushort,GameObject> m_effectSEChannelBank;
	Dictionary<ushort,GameObject> m_eventSEChannelBank;

    /// <summary>
    /// Fade progress and running flag are shared by every channel and both fade directions, so a
    /// new fade resets the counter and uses the flag to stop the running coroutine first.
    /// </summary>
    float m_fFadeCount;
    bool m_bIsFade;

    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize(GameObject mainCamera)
    {
        // Fade state is reset on every call, but existing banks are kept, so calling Initialize
        // again keeps the channels already created.
        m_fFadeCount = 0;
        m_bIsFade = false;
        if (m_systemSEChannelBank == null)
        {
            m_systemSEChannelBank = new Dictionary<ushort, GameObject>();
        }
        if (m_effectSEChannelBank == null)
        {
            m_effectSEChannelBank = new Dictionary<ushort, GameObject>();
        }
        if (m_eventSEChannelBank == null)
        {
            m_eventSEChannelBank = new Dictionary<ushort, GameObject>();
        }
    }
    /// <summary>
    /// 指定したチャンネルが再生可能ならtrueが返ってきます。
    /// </summary>
    public bool IsReadyToPlaySE(SETYPE Type,ushort channel)
    {
        // ContainsKey is checked first because the Bank helpers index the dictionary directly and
        // would throw KeyNotFoundException for a channel never used; such a channel gives false.
        switch (Type)
		{
		case SETYPE.SYSTEM:
			if (m_systemSEChannelBank.ContainsKey(channel))
			{
				return BankIsReadyToPlaySE(m_systemSEChannelBank,channel);
			}
			break;
		case SETYPE.EFFECT:
			if (m_effectSEChannelBank.ContainsKey(channel))
			{
				return BankIsReadyToPlaySE(m_effectSEChannelBank,channel);
			}
			break;
		case SETYPE.EVENT:
			if (m_eventSEChannelBank.ContainsKey(channel))
			{
				return BankIsReadyToPlaySE(m_eventSEChannelBank,channel);
			}
			break;
		default:
            return false; ;
        }
        return false;
    }
    /// <summary>
    /// 指定したチャンネルが再生中ならtrueが返ってきます。
    /// </summary>
    public bool IsPlayingSE(SETYPE Type,ushort channel)
    {
        // Unknown channels and unknown types give false instead of an exception.
        switch (Type)
		{
		case SETYPE.SYSTEM:
			if (m_systemSEChannelBank.ContainsKey(channel))
			{
				return BankIsPlayingSE(m_systemSEChannelBank,channel);
			}
			break;
		case SETYPE.EFFECT:
			if (m_effectSEChannelBank.ContainsKey(channel))
			{
				return BankIsPlayingSE(m_effectSEChannelBank,channel);
			}
			break;
		case SETYPE.EVENT:
			if (m_eventSEChannelBank.ContainsKey(channel))
			{
				return BankIsPlayingSE(m_eventSEChannelBank,channel);
			}
			break;
		default:
            return false; ;
        }
        return false;
    }
    /// <summary>
    /// 指定したチャンネルを停止させます
    /// </summary>
    public void StopSE(SETYPE Type,ushort channel)
    {
        // A channel not yet in the bank is ignored without error.
        switch (Type)
		{
		case SETYPE.SYSTEM:
			if (m_systemSEChannelBank.ContainsKey(channel))
			{
				BankStopSE(m_systemSEChannelBank,channel);
			}
			break;
		case SETYPE.EFFECT:
			if (m_effectSEChannelBank.ContainsKey(channel))
			{
				BankStopSE(m_effectSEChannelBank,channel);
			}
			break;
		case SETYPE.EVENT:
			if (m_eventSEChannelBank.ContainsKey(channel))
			{
				BankStopSE(m_eventSEChannelBank,channel);
			}
			break;
		default:
				return;
        }
    }
    /// <summary>
    /// 指定したチャンネルを一時停止させます
    /// </summary>
    public void PauseSE(SETYPE Type,ushort channel)
    {
        switch (Type)
        {
			case SETYPE.SYSTEM:
				if (m_systemSEChannelBank.ContainsKey(channel))
				{
					BankPauseSE(m_systemSEChannelBank,channel);
				}
				break;
			case SETYPE.EFFECT:
				if (m_effectSEChannelBank.ContainsKey(channel))
				{
					BankPauseSE(m_effectSEChannelBank,channel);
				}
				break;
			case SETYPE.EVENT:
				if (m_eventSEChannelBank.ContainsKey(channel))
				{
					BankPauseSE(m_eventSEChannelBank,channel);
				}
				break;
			default:
				return;
        }
    }
    /// <summary>
    /// 指定したチャンネルをフェードボリュームで再生開始
    /// </summary>
    public void FadeinSE(SETYPE Type,ushort channel,float fadeTime)
    {
        // Only ramps the volume of an existing channel from zero back up to its current value; it
        // does not call Play, so the channel must already be playing for the ramp to be heard.
        switch (Type)
        {
			case SETYPE.SYSTEM:
				if (m_systemSEChannelBank.ContainsKey(channel))
				{
					BankFadeinSE(m_systemSEChannelBank,channel,fadeTime);
				}
				break;
			case SETYPE.EFFECT:
				if (m_effectSEChannelBank.ContainsKey(channel))
				{
					BankFadeinSE(m_effectSEChannelBank,channel,fadeTime);
				}
				break;
			case SETYPE.EVENT:
				if (m_eventSEChannelBank.ContainsKey(channel))
				{
					BankFadeinSE(m_eventSEChannelBank,channel,fadeTime);
				}
				break;
			default:
				return;
        }
    }
    /// <summary>
    /// 指定したチャンネルをフェードボリュームで停止
    /// </summary>
    public void FadeoutSE(SETYPE Type,ushort channel,float fadeTime)
    {
        switch (Type)
        {
			case SETYPE.SYSTEM:
				if (m_systemSEChannelBank.ContainsKey(channel))
				{
					BankFadeoutSE(m_systemSEChannelBank,channel,fadeTime);
				}
				break;
			case SETYPE.EFFECT:
				if (m_effectSEChannelBank.ContainsKey(channel))
				{
					BankFadeoutSE(m_effectSEChannelBank,channel,fadeTime);
				}
				break;
			case SETYPE.EVENT:
				if (m_eventSEChannelBank.ContainsKey(channel))
				{
					BankFadeoutSE(m_eventSEChannelBank,channel,fadeTime);
				}
				break;
			default:
				return;
        }
    }
    /// <summary>
    /// 指定したチャンネルのボリュームを設定
    /// </summary>
    public float SetVolumeSE(SETYPE Type,ushort channel,float volume)
    {
        switch (Type)
        {
			case SETYPE.SYSTEM:
				if (m_systemSEChannelBank.ContainsKey(channel))
				{
					BankSetVolumeSE(m_systemSEChannelBank,channel,volume);
				}
				break;
			case SETYPE.EFFECT:
				if (m_effectSEChannelBank.ContainsKey(channel))
				{
					BankSetVolumeSE(m_effectSEChannelBank,channel,volume);
				}
				break;
			case SETYPE.EVENT:
				if (m_eventSEChannelBank.ContainsKey(channel))
				{
					BankSetVolumeSE(m_eventSEChannelBank,channel,volume);
				}
				break;
			default:
				return 0;
        }
        return 0;
    }
    /// <summary>
    /// 詳細設定でSEを再生
    /// </summary>
    public int PlaySEwithDetail(SETYPE Type,string SEName,Vector3 position,float volume,bool loop)
    {
	    // An unrecognised type falls back to the system bank and the system channel limit.
	    switch (Type)
	    {
	    case SETYPE.SYSTEM:
		    return BankPlaySEwithDetail(m_systemSEChannelBank,SEName,position,volume,loop,SETYPE.SYSTEM);
	    case SETYPE.EFFECT:
		    return BankPlaySEwithDetail(m_effectSEChannelBank,SEName,position,volume,loop,SETYPE.EFFECT);
	    case SETYPE.EVENT:
		    return BankPlaySEwithDetail(m_eventSEChannelBank,SEName,position,volume,loop,SETYPE.EVENT);
	    default:
		    return BankPlaySEwithDetail(m_systemSEChannelBank,SEName,position,volume,loop,SETYPE.SYSTEM);
    	}
	}
    /// <summary>
    /// セレクト
    /// </summary>
    private bool BankIsReadyToPlaySE(Dictionary<ushort, GameObject> seSources, ushort channel)
    {
        // Ready needs the channel object, a clip on it, and that clip reporting isReadyToPlay; a
        // channel without a clip is never ready.
        if (seSources[channel] != null && seSources[channel].audio.clip != null)
        {
            return seSources[channel].audio.clip.isReadyToPlay;
        }
        return false;
    }
    /// <summary>
    /// セレクト
    /// </summary>
    private bool BankIsPlayingSE(Dictionary<ushort, GameObject> seSources, ushort channel)
    {
        if (seSources[channel] != null)
        {
            return seSources[channel].audio.isPlaying;
        }
        return false;
    }
    /// <summary>
    /// セレクト
    /// </summary>
    private void BankStopSE(Dictionary<ushort, GameObject> seSources, ushort channel)
    {
        if (seSources[channel] != null)
        {
            seSources[channel].audio.Stop();
        }
    }
    /// <summary>
    /// セレクト
    /// </summary>
    private void BankPauseSE(Dictionary<ushort, GameObject> seSources, ushort channel)
    {
        if (seSources[channel] != null)
        {
            seSources[channel].audio.Pause();
        }
    }
    /// <summary>
    /// セレクト
    /// </summary>
    private IEnumerator FadeinRoutine(Dictionary<ushort, GameObject> seSources, ushort channel,float fadeTime)
    {
        // The ramp rises from 0 toward the volume the source had when the fade began: with 0.8 and
        // fadeTime 2, after 0.5 seconds the volume is 0.8 * 0.5 / 2 = 0.2. A fadeTime of 0 or less
        // skips the loop and just restores the start volume.
        float originVolume = seSources[channel].audio.volume;
        m_fFadeCount = 0;
        while (m_fFadeCount < fadeTime)
        {
            // Exits early only on a volume of exactly 1, so a source already at full volume is
            // left at 1 without ramping.
            if (seSources[channel].audio.volume == 1)
            {
                break;
            }
            m_bIsFade = true;
            m_fFadeCount += Time.deltaTime;
            seSources[channel].audio.volume = originVolume * m_fFadeCount / fadeTime;
            yield return new WaitForFixedUpdate();
        }
        m_bIsFade = false;
        m_fFadeCount = 0;
        // The source is left at its target volume once the loop ends.
        seSources[channel].audio.volume = originVolume;
    }
    /// <summary>
    /// フェードの再生コルーチンを開始
    /// </summary>
    private void BankFadeinSE(Dictionary<ushort,GameObject> seSources, ushort channel, float fadeTime)
    {
        {
            // StopAllCoroutines ends every coroutine on this component, so an interrupted fade
            // keeps its partial volume and an interrupted fade-out never reaches its Stop call.
            if (m_bIsFade)
            {
                StopAllCoroutines();
            }
            StartCoroutine(FadeinRoutine(seSources, channel, fadeTime));
        }
    }
    /// <summary>
    /// フェードの停止コルーチン
    /// </summary>
    private IEnumerator FadeoutRoutine(Dictionary<ushort,GameObject> seSources, ushort channel, float fadeTime)
    {
        // Volume falls linearly from its start value: with 0.8 and fadeTime 2, after 0.5 seconds
        // it is 0.8 * (1 - 0.25) = 0.6.
        float originVolume = seSources[channel].audio.volume;
        m_fFadeCount = 0;
        while (m_fFadeCount < fadeTime)
        {
            if (seSources[channel].audio.volume == 0)
            {
                break;
            }
            m_bIsFade = true;
            m_fFadeCount += Time.deltaTime;
            seSources[channel].audio.volume = originVolume * (1 - (m_fFadeCount / fadeTime));
            yield return new WaitForFixedUpdate();
        }
        m_bIsFade = false;
        m_fFadeCount = 0;
        // The source is stopped but its volume is not restored; BankPlaySEwithDetail sets it again
        // when the channel is reused. A fadeTime of 0 or less stops at once.
        seSources[channel].audio.Stop();
    }
    /// <summary>
    /// セレクト
    /// </summary>
    private void BankFadeoutSE(Dictionary<ushort, GameObject> seSources, ushort channel, float fadeTime)
    {
        if (m_bIsFade)
        {
            StopAllCoroutines();
        }
        StartCoroutine(FadeoutRoutine(seSources, channel, fadeTime));
    }
    /// <summary>
    /// セレクト
    /// </summary>
    private float BankSetVolumeSE(Dictionary<ushort, GameObject> seSources, ushort channel, float volume)
    {
        // Returns the volume read back from the source, or 0 when the channel is absent or its
        // object is null.
        if (seSources.ContainsKey (channel)&&seSources[channel] != null)
        {
            seSources[channel].audio.volume = volume;
            return seSources[channel].audio.volume;
        }
        return 0;
    }
    /// <summary>
    /// セレクト
    /// </summary>
    private int BankPlaySEwithDetail(Dictionary<ushort, GameObject> seSources, string SEName, Vector3 position, float volume, bool loop,SETYPE Type)
    {
        ushort Max;
	    switch (Type)
	    {
	    case SETYPE.SYSTEM:
		    Max = usSystemSEChannelMax; 
		    break;
	    case SETYPE.EFFECT:
		    Max = m_usEffectSEChannelMax;
		    break;
	    case SETYPE.EVENT:
		    Max = m_usEventSEChannelMax;
		    break;
	    default:
		    Max = usSystemSEChannelMax;
		    break;
	    }
	    // Stays -1 when every channel up to Max is busy.
	    int channel = -1;
        // Keys are always added at the first gap, so they run contiguously from 0 and Count + 1
        // indices suffice: system channels 0, 1 and 2 all playing give channel 3, while with all
        // 16 busy i reaches 16, exceeds Max 15 and the result stays -1.
        for (ushort i = 0; i < seSources.Count + 1; i++)
        {
	        if (i > Max)
	        {
		        break;
	        }
	        // A channel is busy when its object exists and either has no clip or is playing; a
	        // missing key or an idle channel that has a clip is taken.
	        if (seSources.ContainsKey(i) && seSources[i] != null && (seSources[i].audio.clip == null || seSources[i].audio.isPlaying))
            {
                continue;
            }
            else
            {
                channel = (int)i;
                break;
            }
        }
        if (channel >= 0)
        {
            ushort uchannel = (ushort)channel;
            if (!seSources.ContainsKey(uchannel))
            {
                // First use of a channel instantiates the seSource prefab; later plays reuse that
                // object.
                GameObject o = (GameObject)Instantiate(GData.dataLoadManager.Load("Prefabs/Sound/seSource"));
                o.SetActive(true);
                seSources.Add(uchannel, o);
            }
            seSources[uchannel].transform.position = position;
            seSources[uchannel].transform.parent = Camera.mainCamera.transform;
            seSources[uchannel].audio.volume = volume;
            seSources[uchannel].name = "seSource" + SEName;
            seSources[uchannel].audio.loop = loop;
            // The clip is loaded from Data/sound/SE/ plus the effect name on every play, and
            // playback starts at once with the given loop flag.
            seSources[uchannel].audio.clip = GData.dataLoadManager.LoadAsAudioClip("Data/sound/SE/" + SEName);
            seSources[uchannel].audio.Play();
        }
        return channel;
    }
}
