/*
 * Plays a run of icon photos as a sliding, flipping card strip and then reports the end of the run
 * to the server. Play packs the nonzero IDs and starts the PlayPhotos coroutine. PlayPhotos clones
 * the hidden m_Photo template into a current card and a previous card, slides each photo in while
 * the one before slides out, and waits for a tap before the next photo. Taps on the block window
 * or on the current card reach ClickPhoto, which only sets m_bClick while m_bLockClick is false.
 */
using UnityEngine;
using System.Collections;
using Solleren.NetworkTasks;
using Solleren.Network.Protocols.GameClient.GameServer;

public class FilmWnd : MonoBehaviour
{
    public UIButton m_Photo;
    public UIButton m_BlockWnd;
    public UIButton m_Exit;
    /// <summary>
    /// Event whose first nTarget entry is posted as the next event ID when the film ends; when it
    /// is null, no packet is sent.
    /// </summary>
    public Oblefen.GameData._EVENTDATA_ m_EventData;

    /// <summary>
    /// True while the cards are sliding, so taps during the animation are ignored.
    /// </summary>
    private bool m_bLockClick;
    /// <summary>
    /// Set by ClickPhoto on a tap; PlayPhotos clears it and then waits for it before showing the
    /// next photo.
    /// </summary>
    private bool m_bClick;

    // Use this for initialization
    void Start()
    {
        // The template stays hidden; only its clones are shown.
        m_Photo.gameObject.SetActive(false);

        m_BlockWnd.SetInputDelegate(ClickPhoto);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Play(int[] nPhotoID)
    {
        // Moves the nonzero IDs to the front and leaves zeros at the end, e.g. {5, 0, 7} becomes
        // {5, 7, 0}; PlayPhotos treats the first zero as the end of the film.
        int[] nPhotos = new int[nPhotoID.Length];
        int j = 0;
        for (int i = 0; i < nPhotoID.Length; ++i)
        {
            if (nPhotoID[i] != 0)
            {
                nPhotos[j] = nPhotoID[i];
                ++j;
            }
        }
        StartCoroutine(PlayPhotos(nPhotos));
    }

    IEnumerator PlayPhotos(int[] nPhotoID)
    {
        float fMoveSpeed = 20.0f;
        float fEdge = 550.0f;
        // Equals 28.5 here: the current card is pre-rotated 6 * 28.5 = 171 degrees and turns back
        // 6 degrees per 20-unit step, so after the 28 steps from x 550 to x -10 it sits at 3
        // degrees.
        float fMoveTimes = (fEdge / fMoveSpeed) + 1;
        float fFlipAmount = 6;

        Vector3 curPhotoStartPos = new Vector3(fEdge, 0, m_BlockWnd.transform.position.z + -15);
        Vector3 prePhotoStartPos = new Vector3(0, 0, m_BlockWnd.transform.position.z + -12);

        UIButton currentPhoto = (UIButton)Object.Instantiate(m_Photo);
        UIButton previousPhoto = (UIButton)Object.Instantiate(m_Photo);

        currentPhoto.gameObject.SetActive(true);
        previousPhoto.gameObject.SetActive(true);
        currentPhoto.SetInputDelegate(ClickPhoto);

        currentPhoto.transform.parent = transform;
        previousPhoto.transform.parent = transform;

        currentPhoto.GetComponent<Renderer>().material.shader = Shader.Find("Unlit/Transparent Cutout");
        previousPhoto.GetComponent<Renderer>().material.shader = Shader.Find("Unlit/Transparent Cutout");

        // One extra pass after the last photo slides that photo out with no new one coming in; an
        // empty array gives a single pass with both cards hidden.
        for (int i = 0; i < nPhotoID.Length + 1; ++i)
        {
            currentPhoto.transform.position = curPhotoStartPos;
            previousPhoto.transform.position = prePhotoStartPos;
            currentPhoto.gameObject.SetActive(true);
            previousPhoto.gameObject.SetActive(true);

            currentPhoto.transform.rotation = new Quaternion(0, 0, 0, 1);
            previousPhoto.transform.rotation = new Quaternion(0, 0, 0, 1);

            currentPhoto.transform.Rotate(new Vector3(0, fFlipAmount * fMoveTimes, 0));

            if (i != nPhotoID.Length && nPhotoID[i] != 0)
            {
                currentPhoto.width = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._ICONDATA_>.GetData(((uint)nPhotoID[i])).fWidth;
                currentPhoto.height = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._ICONDATA_>.GetData(((uint)nPhotoID[i])).fHeight;
                currentPhoto.SetIcon((uint)nPhotoID[i]);
            }
            else
                currentPhoto.gameObject.SetActive(false);

            if (i != 0 && nPhotoID[i - 1] != 0)
            {
                previousPhoto.width = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._ICONDATA_>.GetData(((uint)nPhotoID[i - 1])).fWidth;
                previousPhoto.height = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._ICONDATA_>.GetData(((uint)nPhotoID[i - 1])).fHeight;
                previousPhoto.SetIcon((uint)nPhotoID[i - 1]);
            }
            else
                previousPhoto.gameObject.SetActive(false);

            m_bLockClick = true;
            // Both cards start 550 apart and move together, so either condition stops the loop on
            // the same frame.
            while (currentPhoto.transform.position.x > 0 && previousPhoto.transform.position.x > -fEdge)
            {
                currentPhoto.transform.position += new Vector3(-fMoveSpeed, 0, 0);
                previousPhoto.transform.position += new Vector3(-fMoveSpeed, 0, 0);
                currentPhoto.transform.Rotate(new Vector3(0, -fFlipAmount, 0));
                previousPhoto.transform.Rotate(new Vector3(0, -fFlipAmount, 0));
                yield return null;
            }

            // A zero padding entry from Play, or the extra pass, ends the film by pushing i to
            // Length; otherwise the loop waits for a tap before the next photo.
            if (i >= nPhotoID.Length || nPhotoID[i] == 0)
                i = nPhotoID.Length;
            else
            {
                m_bLockClick = false;
                m_bClick = false;
                while (!m_bClick)
                {
                    yield return null;
                }
            }
        }
        SendNextEvent();
        // The clones are parented to this object, so they are destroyed with it.
        Destroy(this.gameObject);
    }

    private void ClickPhoto(ref POINTER_INFO ptr)
    {
        if (m_bLockClick == false && ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            m_bClick = true;
        }
    }

    private void SendNextEvent()
    {
        if (m_EventData == null)
        {
            return ;
        }
 
        RequestPlayNextEvent param = new RequestPlayNextEvent();
        param.nextEventID = (uint)m_EventData.nTarget[0];
        Solleren.NetworkTasks.NetworkTask.PostPacket(param);
    }

    /// <summary>
    /// Ends the film at once, in the same way PlayPhotos finishes.
    /// </summary>
    private void Exit()
    {
        SendNextEvent();
        Destroy(gameObject);
    }
}
