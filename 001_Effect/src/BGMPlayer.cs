/*
 * Plays looping background music on two audio sources placed on the main camera, and cross-fades
 * between them when the track changes. Initialize must run before any other call, because every
 * public method returns early while the sources are missing. PlayBGM adds a track id to a queue
 * and restarts the fade coroutine. That coroutine loads the head of the queue into the idle
 * channel, ramps the two volumes against each other, and then makes the idle channel the current
 * one. StopBGM empties the queue first, so the same fade ends in silence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BGMPlayer : MonoBehaviour
{
	/// <summary>
	/// Channels 0 and 1. currentBGMChannel marks the audible one, and it flips after each full
	/// cross-fade.
	/// </summary>
	private GameObject[] bgmSource;

	private int currentBGMChannel;
	private ArrayList bgmQueue;
	/// <summary>
	/// Seconds of fade done so far. Stopping a running fade leaves this partway, so the next fade
	/// starts from the leftover value unless a branch zeroes it first.
	/// </summary>
	private float crossFadeCounter;
	
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{

	}


	public void Initialize(GameObject mainCamera)
	{
		currentBGMChannel = 0;

		// Sources are created only once, so a repeated Initialize call only resets the channel
		// index to 0.
		if (bgmSource == null)
		{
			bgmSource = new GameObject[2];
			bgmSource[0] = (GameObject)Instantiate(Resources.Load("Prefabs/Sound/bgmSource"));
			bgmSource[0].transform.parent = mainCamera.transform;
			bgmSource[0].transform.localPosition = new Vector3(0,0,0);

			bgmSource[1] = (GameObject)Instantiate(Resources.Load("Prefabs/Sound/bgmSource"));
			bgmSource[1].transform.parent = mainCamera.transform;
			bgmSource[1].transform.localPosition = new Vector3(0,0,0);
			
			bgmSource[0].SetActive(true);
			bgmSource[1].SetActive(true);
		}


		if (bgmQueue == null)
		{
			bgmQueue = new ArrayList();
		}
	}

	public void PlayBGMSimple(ushort bgmId)
	{
		if (bgmSource == null) return;

		// Plays on the current channel at once, with no queue and no fade.
		bgmSource[currentBGMChannel].audio.clip = GData.dataLoadManager.LoadSound(bgmId);
		bgmSource[currentBGMChannel].audio.loop = true;

		bgmSource[currentBGMChannel].audio.Play();
	}

	public void StopBGMSimple()
	{
		if (bgmSource == null) return;

		bgmSource[currentBGMChannel].audio.Stop();
	}

	public void PauseBGM()
	{
		if (bgmSource == null) return;
		
		bgmSource[currentBGMChannel].audio.Pause();
	}

	private void AddBGMQueue(ushort bgmId)
	{
		if (bgmQueue == null) return;

		bgmQueue.Add(bgmId);
	}

	private void ClearBGMQueue()
	{
		if (bgmQueue == null) return;

		bgmQueue.Clear();
	}

	private IEnumerator CrossFadeRoutine(float volume, float crossFadeTime)
	{
		if (bgmSource == null) yield break;
		if (bgmQueue == null) yield break;

		// If the current channel is audible, the next track goes to the other channel and the two
		// are faded against each other. If it is not audible, the next track starts on the current
		// channel and only fades in.
		if (bgmSource[currentBGMChannel].audio.isPlaying == true)
		{
			// 다음에 플레이 할 대상 채널을 선별한다.
			int nextBGMChannel = (currentBGMChannel + 1) % 2;
			// 다음 채널에 BGM 이 플레이 되어 있지 않을 때만 다음 곡으로 넘어감.
			if (bgmSource[nextBGMChannel].audio.isPlaying == false)
			{
				if (bgmQueue.Count > 0)
				{
					bgmSource[nextBGMChannel].audio.clip = GData.dataLoadManager.LoadSound((ushort)bgmQueue[0]);

					if (bgmSource[nextBGMChannel].audio.clip != null)
					{
						bgmSource[nextBGMChannel].audio.loop = true;
						bgmSource[nextBGMChannel].audio.volume = volume;
						// Waits for a single fixed step and then plays even if the clip is still
						// not ready.
						if (bgmSource[nextBGMChannel].audio.clip.isReadyToPlay == false)
						{
							yield return new WaitForFixedUpdate();
						}
						bgmSource[nextBGMChannel].audio.Play();
					}

					// The queue entry is dropped even when no clip loaded, so one missing sound
					// does not block the queue.
					bgmQueue.RemoveAt(0);
				}
			}

			//CrossFade Working
			float originCurrVolume = bgmSource[currentBGMChannel].audio.volume;
			float originNextVolume = volume;
			while (crossFadeCounter < crossFadeTime)
			{
				crossFadeCounter += Time.deltaTime;

				// Example: with a starting volume of 0.8, crossFadeTime 2 and a counter of 0.5,
				// the current channel is set to 0.6 and the next one to a quarter of the target
				// volume.
				bgmSource[currentBGMChannel].audio.volume = originCurrVolume * (1 - (crossFadeCounter / crossFadeTime));
				bgmSource[nextBGMChannel].audio.volume = originNextVolume * (crossFadeCounter / crossFadeTime);

				yield return new WaitForFixedUpdate();
			}
			// init counter;
			crossFadeCounter = 0;

			// With an empty queue, as after StopBGM, the other channel is never started, so this
			// step leaves silence.
			bgmSource[currentBGMChannel].audio.Stop();
			currentBGMChannel = nextBGMChannel;




			yield break;
		}
		else
		{
			if (bgmQueue.Count > 0)
			{
				bgmSource[currentBGMChannel].audio.clip = GData.dataLoadManager.LoadSound((ushort)bgmQueue[0]);
				bgmSource[currentBGMChannel].audio.loop = true;
				// 여기에서 사운드 파일을 load한 뒤에 동작 시작.
				bgmSource[currentBGMChannel].audio.volume = volume;
				// Unlike the cross-fade branch, this waits as many fixed steps as the clip needs
				// to become ready.
				while (bgmSource[currentBGMChannel].audio.clip.isReadyToPlay == false)
				{
					yield return new WaitForFixedUpdate();
				}
				bgmSource[currentBGMChannel].audio.Play();

				bgmQueue.RemoveAt(0);

				// init counter
				crossFadeCounter = 0;
			}

			while (crossFadeCounter < crossFadeTime)
			{
				crossFadeCounter += Time.deltaTime;

				// Fades in from 0 to the target volume, e.g. halfway through the fade it is at
				// volume/2.
				bgmSource[currentBGMChannel].audio.volume = volume * (crossFadeCounter / crossFadeTime);

				yield return new WaitForFixedUpdate();
			}

			// init counter;
			crossFadeCounter = 0;
		}
	}

	/// <summary>
	/// BGM Player is CrossFade Playing Music
	/// </summary>
	/// <param name="volume"></param>
	/// <param name="crossFadeTime"></param>
	private void CrossFadeBGM(float volume, float crossFadeTime)
	{
		// A new fade takes over from one still running, whose last step would stop the channel
		// the new one plays on (a field entered within the title's fade-out lost its music).
		StopAllCoroutines();
		StartCoroutine(CrossFadeRoutine(volume, crossFadeTime));
	}



	public void PlayBGM(ushort bgmId, float volume, float crossFadeTime)
	{
		AddBGMQueue(bgmId);
		CrossFadeBGM(volume, crossFadeTime);
	}

	public void StopBGM(float crossFadeTime)
	{
		ClearBGMQueue();
		// Clearing the queue first means the fade brings no new track in.
		CrossFadeBGM(1, crossFadeTime);
	}
}
