/*
 * Drives a character attribute window: it copies stat text from the parent MainStatus into its
 * labels, lets the player spread unspent stat points over six stats with sliders and +/- buttons,
 * and sends the result as a RequestAddPoint packet. It also fills the job buttons from the job
 * table and the player's job levels, and posts RequestChangeJob when a job is picked. UpdateStatus
 * is the only place m_MainStatus is assigned, so it must run before CloseWnd or CloseButton. While
 * the point page is open, pending amounts live in m_uAddPoint and the unassigned pool in
 * m_uLeftPoint; both are reset each time the page opens.
 */
using UnityEngine;
using System.Collections;
using Solleren.FieldTasks;
using Oblefen.GameData;
using Solleren.NetworkTasks; 
using Solleren.Characters;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Tasks.Base;
using System.Collections.Generic; 

public class AttribWnd : MonoBehaviour 
{ 
    public SpriteText m_SelfName;
    public SpriteText m_Level ;
    public SpriteText m_JobLevel ;
    public SpriteText m_BirthDay ;
   	public SpriteText m_Align;
    public SpriteText m_Guild;
    public SimpleSprite m_Pic;
    /// <summary>
    /// Indexed 0 to 5 by the Total* properties, so it needs at least six entries; OpenPointWnd also
    /// copies its first m_OriPoint.Length entries.
    /// </summary>
    public SpriteText[] m_TotalPoint; 
    public SpriteText[] m_OriPoint; 
    public UIButton[] m_PointPagePictures; 

	public SpriteText	m_Attack;	
	public SpriteText	m_Defend;	
	public SpriteText	m_MagicAttack;	
	public SpriteText	m_MagicDefend;	
	public SpriteText	m_Hit;	
	public SpriteText	m_Dodge;	
	public SpriteText	m_Critical;	
	public SpriteText[]	m_ElementDamage;
	public SpriteText[]	m_ElementResist;

 	public UIButton m_BtnPoint; 
    /// <summary>
    /// Visibility flag used by the toggling ObjShow(); only ObjShow(bool) changes it.
    /// </summary>
    private bool      m_bShow;

    
    public UIButton[] m_JobButtons; 
    /// <summary>
    /// Whether the point page is open; OpenPointWnd flips it, and ObjShow(true) restores the page's
    /// active state from it.
    /// </summary>
    public bool m_bPointPage = false; 

    /// <summary>
    /// Points not yet handed to any stat while the page is open; starts at
    /// PlayerParams.m_uBasicPoint and the slider handlers take from it or give back to it.
    /// </summary>
    private uint      m_uLeftPoint ; 
    public GameObject m_PointPage ;
    public UISlider[] m_PointSlider ; 
    public SpriteText m_TextLeftPoint ;  
    
    public UIButton m_BtnOK ; 
    public UIButton m_BtnPointPageExit ;
    /// <summary>
    /// Jobs other than the current one whose level is above zero, in job-table order; ObjChangeJob
    /// picks from it by index.
    /// </summary>
    protected List<_JOBDATA_> m_OtherJobDatas = new List<_JOBDATA_>(8);

    private MainStatus      m_MainStatus = null; 
    /// <summary>
    /// Set by SetPoint and cleared by OnEnable each time the window becomes active; read through
    /// ISPUSHCONFIRM.
    /// </summary>
    private bool            m_bSetPush = false;
    /// <summary>
    /// Pending points per stat, indexed by ePP_INDEX; it has six entries, so OpenPointWnd needs
    /// m_PointSlider to have no more than six.
    /// </summary>
    private uint[] m_uAddPoint= new uint[6];
     
    /// <summary>
    /// The six Total* properties alias fixed slots 0 to 5 of m_TotalPoint.
    /// </summary>
    public SpriteText TotalSTR
    {
        get { return m_TotalPoint[0];}
        set { m_TotalPoint[0] = value;}
    }
     public SpriteText TotalVIT
    {
        get { return m_TotalPoint[1];}
        set { m_TotalPoint[1] = value;}
    }
     public SpriteText TotalINT
    {
        get { return m_TotalPoint[2];}
        set { m_TotalPoint[2] = value;}
    }
     public SpriteText TotalFAI
    {
        get { return m_TotalPoint[3];}
        set { m_TotalPoint[3] = value;}
    }
     public SpriteText TotalDEX
    {
        get { return m_TotalPoint[4];}
        set { m_TotalPoint[4] = value;}
    }
     public SpriteText TotalAGI
    {
        get { return m_TotalPoint[5];}
        set { m_TotalPoint[5] = value;}
    }
    
    
    
  
    void Awake()
    {
    }

    void Start() 
    {
    }
     
  
    /// <summary>
    /// Has no yield before its final yield break, so it finishes in the first step of the coroutine
    /// started by UpdateAttribWnd. It looks up MainStatus on the parent once and caches it.
    /// </summary>
    public IEnumerator UpdateStatus()
    {
        if(m_MainStatus == null)
        {
            m_MainStatus = transform.parent.GetComponent<MainStatus>();
        }
        m_SelfName.Text = m_MainStatus.m_SelfName;
        m_BirthDay.Text = m_MainStatus.m_BirthDay ; 
        m_Level.Text = m_MainStatus.m_Level;
        m_BtnPoint.Text = m_MainStatus.m_BtnPoint;
        m_Align.Text = m_MainStatus.m_Align;
		m_Pic.SetIcon(m_MainStatus.m_PicIcon); 
        TotalSTR.Text = m_MainStatus.TotalSTR;
        TotalVIT.Text = m_MainStatus.TotalVIT;
        TotalINT.Text = m_MainStatus.TotalINT;
        TotalFAI.Text = m_MainStatus.TotalFAI;
        TotalDEX.Text = m_MainStatus.TotalDEX;
        TotalAGI.Text = m_MainStatus.TotalAGI;
	    m_Attack.Text			=	m_MainStatus.m_Attack;	
	    m_Defend.Text			=	m_MainStatus.m_Defend;	
	    m_MagicAttack.Text	    =	m_MainStatus.m_MagicAttack;	
	    m_MagicDefend.Text	    =	m_MainStatus.m_MagicDefend;	
	    m_Hit.Text				=	m_MainStatus.m_Hit;	
	    m_Dodge.Text			=	m_MainStatus.m_Dodge;	
	    m_Critical.Text		    =	m_MainStatus.m_Critical;	
	    m_Guild.Text            =   m_MainStatus.m_Guild;	
	    // The bound comes from m_ElementDamage, so m_ElementResist and both MainStatus element
	    // arrays must be at least as long.
	    for(int i= 0; i < m_ElementDamage.Length ; i++)
	    {
	        m_ElementDamage[i].Text = m_MainStatus.m_ElementDamage[i];
	        m_ElementResist[i].Text = m_MainStatus.m_ElementResist[i];
	    }
        yield break;
    }
    public bool ISPUSHCONFIRM
    {
        get{ return m_bSetPush;}
    }
    public void ObjShow()
    { 
        // Toggles between shown and hidden using the tracked m_bShow.
        if(m_bShow)
        {
            ObjShow(false);
        }	
        else
        {
            ObjShow(true);
        }
    }
    public void ObjShow(bool bShow)
    {
        if(bShow)
        {
            gameObject.SetActive(true);
            m_bShow = true;
            // Brings the point page back in the state it was left in when the window was hidden.
            m_PointPage.SetActive(m_bPointPage);
            // Job buttons refresh only when a field task and a controlled NPC both exist;
            // otherwise they keep their previous state.
            FieldTask PlayerFieldTask = (FieldTask)GData.GetTask(TaskType.FieldTask);
            if (PlayerFieldTask != null)
            {
                NPCCharacter NPCCharacter = PlayerFieldTask.GetContorolNPC();
                if (NPCCharacter != null)
                {
                    UpdateJobIcon(NPCCharacter.JobData.id);
                }
            }
        }
        else
        {
            gameObject.SetActive(false);
            m_bShow = false;
        }
    }
    /// <summary>
    /// Each pending amount is cast to byte, which keeps only the low 8 bits, so 300 would be sent
    /// as 44.
    /// </summary>
    public void SetPoint()
    {
        RequestAddPoint pkt = new RequestAddPoint();
        pkt.point0 = (byte)m_uAddPoint[0];
        pkt.point1 = (byte)m_uAddPoint[1];
        pkt.point2 = (byte)m_uAddPoint[2];
        pkt.point3 = (byte)m_uAddPoint[3];
        pkt.point4 = (byte)m_uAddPoint[4];
        pkt.point5 = (byte)m_uAddPoint[5];
        // Set even when no packet is posted.
        m_bSetPush = true;
        // Posts only when at least one stat has pending points.
        if(pkt.point0 != 0 || 
           pkt.point1 != 0 || 
           pkt.point2 != 0 || 
           pkt.point3 != 0 || 
           pkt.point4 != 0 || 
           pkt.point5 != 0)
        { 
            NetworkTask.PostPacket(pkt); 
        }
        
        // OpenPointWnd toggles the page: if it is open, it closes it and turns the OK button back
        // on; if it is closed, it opens it fresh and the OK button stays off.
        m_BtnOK.gameObject.SetActive(false);
        OpenPointWnd();
        
    }
    /// <summary>
    /// Points still unassigned on the open point page.
    /// </summary>
    public uint GetUnsendedLeftPoint(){return m_uLeftPoint; }
    public void OnEnable()
    {
        m_bSetPush = false;
    }
    public void UpdateAttribWnd()
    {
        StartCoroutine(UpdateStatus()); 
    }
    public void OpenPointWnd()
    {
       

        // Closing just hides the page; opening resets every pending amount and refills the pool.
        if(m_bPointPage)
        {
            m_bPointPage = false;
            m_PointPage.SetActive(m_bPointPage);
    		m_BtnOK.gameObject.SetActive(true);
        }
        else
        {
            // Snapshots the current totals into the "original" labels so the player sees the
            // starting values next to the additions.
            for (int i = 0; i < m_OriPoint.Length; ++i)
            {
                m_OriPoint[i].Text = m_TotalPoint[i].Text;
            }
            for (int j = 0; j < m_PointSlider.Length; ++j)
            {
                m_PointSlider[j].Value = 0;
                m_uAddPoint[j] = 0;
            }
            // Button captions come from consecutive string-table entries beginning at 2321, one
            // per picture button.
            for(uint i = 0 ; i < m_PointPagePictures.Length ; i ++)
            {
				m_PointPagePictures[i].Text = _GAMEDATA_<uint,_STRINGDATA_>.GetData(2321u + i).pString;
            }
            
            m_uLeftPoint = GData.PlayerParams.m_uBasicPoint;
            m_TextLeftPoint.Text = m_uLeftPoint.ToString();
            m_bPointPage = true; 
            m_PointPage.SetActive(m_bPointPage);
        }
    }
    public void AddSTR()
    {
        SliderAddOnePoint(m_PointSlider[(int)ePP_INDEX.PP_STR],
                          GData.PlayerParams.m_cBasicPoint[(int)ePP_INDEX.PP_STR],
                          m_uAddPoint[(int)ePP_INDEX.PP_STR],
                          out m_uAddPoint[(int)ePP_INDEX.PP_STR],+1);
    }
    public void AddVIT()
    {
        SliderAddOnePoint(m_PointSlider[(int)ePP_INDEX.PP_VIT],
                          GData.PlayerParams.m_cBasicPoint[(int)ePP_INDEX.PP_VIT],
                          m_uAddPoint[(int)ePP_INDEX.PP_VIT],
                          out m_uAddPoint[(int)ePP_INDEX.PP_VIT],+1);
    }
    public void AddINT()
    {
        SliderAddOnePoint(m_PointSlider[(int)ePP_INDEX.PP_INT],
                          GData.PlayerParams.m_cBasicPoint[(int)ePP_INDEX.PP_INT],
                          m_uAddPoint[(int)ePP_INDEX.PP_INT],
                          out m_uAddPoint[(int)ePP_INDEX.PP_INT],+1);
    }
    public void AddFAI()
    {
        SliderAddOnePoint(m_PointSlider[(int)ePP_INDEX.PP_FAI],
                          GData.PlayerParams.m_cBasicPoint[(int)ePP_INDEX.PP_FAI],
                          m_uAddPoint[(int)ePP_INDEX.PP_FAI],
                          out m_uAddPoint[(int)ePP_INDEX.PP_FAI],+1);
    }
    public void AddDEX()
    {
        SliderAddOnePoint(m_PointSlider[(int)ePP_INDEX.PP_DEX],
                          GData.PlayerParams.m_cBasicPoint[(int)ePP_INDEX.PP_DEX],
                          m_uAddPoint[(int)ePP_INDEX.PP_DEX],
                          out m_uAddPoint[(int)ePP_INDEX.PP_DEX],+1);
    }
    public void AddAGI()
    {
        SliderAddOnePoint(m_PointSlider[(int)ePP_INDEX.PP_AGI],
                          GData.PlayerParams.m_cBasicPoint[(int)ePP_INDEX.PP_AGI],
                          m_uAddPoint[(int)ePP_INDEX.PP_AGI],
                          out m_uAddPoint[(int)ePP_INDEX.PP_AGI],+1);
    }
    public void DecSTR()
    {
        SliderAddOnePoint(m_PointSlider[(int)ePP_INDEX.PP_STR],
                          GData.PlayerParams.m_cBasicPoint[(int)ePP_INDEX.PP_STR],
                          m_uAddPoint[(int)ePP_INDEX.PP_STR],
                          out m_uAddPoint[(int)ePP_INDEX.PP_STR],-1);
    }
    public void DecVIT()
    {
        SliderAddOnePoint(m_PointSlider[(int)ePP_INDEX.PP_VIT],
                          GData.PlayerParams.m_cBasicPoint[(int)ePP_INDEX.PP_VIT],
                          m_uAddPoint[(int)ePP_INDEX.PP_VIT],
                          out m_uAddPoint[(int)ePP_INDEX.PP_VIT],-1);
    }
    public void DecINT()
    {
        SliderAddOnePoint(m_PointSlider[(int)ePP_INDEX.PP_INT],
                          GData.PlayerParams.m_cBasicPoint[(int)ePP_INDEX.PP_INT],
                          m_uAddPoint[(int)ePP_INDEX.PP_INT],
                          out m_uAddPoint[(int)ePP_INDEX.PP_INT],-1);
    }
    public void DecFAI()
    {
        SliderAddOnePoint(m_PointSlider[(int)ePP_INDEX.PP_FAI],
                          GData.PlayerParams.m_cBasicPoint[(int)ePP_INDEX.PP_FAI],
                          m_uAddPoint[(int)ePP_INDEX.PP_FAI],
                          out m_uAddPoint[(int)ePP_INDEX.PP_FAI],-1);
    }
    public void DecDEX()
    {
        SliderAddOnePoint(m_PointSlider[(int)ePP_INDEX.PP_DEX],
                          GData.PlayerParams.m_cBasicPoint[(int)ePP_INDEX.PP_DEX],
                          m_uAddPoint[(int)ePP_INDEX.PP_DEX],
                          out m_uAddPoint[(int)ePP_INDEX.PP_DEX],-1);
    }
    public void DecAGI()
    {
        SliderAddOnePoint(m_PointSlider[(int)ePP_INDEX.PP_AGI],
                          GData.PlayerParams.m_cBasicPoint[(int)ePP_INDEX.PP_AGI],
                          m_uAddPoint[(int)ePP_INDEX.PP_AGI],
                          out m_uAddPoint[(int)ePP_INDEX.PP_AGI],-1);
    }
    /// <summary>
    /// Moves the slider by one step and turns its position into a pending amount for one stat,
    /// keeping the sum of pending amounts plus m_uLeftPoint constant. nAdd is +1 or -1.
    /// </summary>
    public void SliderAddOnePoint(UISlider slider,byte basicPoint,uint uNowPoint,out uint uOutPoint,int nAdd)
    {
		 // Full slider range: 99 minus the stat's base value, capped by the unspent pool. Base 20
		 // gives 79; with only 10 points unspent it becomes 10.
		 uint basicBatchPoint = 99u - basicPoint;
        if(basicBatchPoint > GData.PlayerParams.m_uBasicPoint )
        { 
			basicBatchPoint = GData.PlayerParams.m_uBasicPoint;
        }
        // One step moves the slider by 1/range, e.g. 0.1 when the range is 10.
        slider.Value += nAdd/(float)basicBatchPoint ;
        // Covers a request larger than this stat's current share plus the pool. For example, with
        // uNowPoint 2, pool 3 and a position worth 7, the stat gets 5 and the pool becomes 0.
        if((uint)(slider.Value*basicBatchPoint) > uNowPoint + m_uLeftPoint)
        {
            uOutPoint = uNowPoint + m_uLeftPoint; 
            slider.Value = (float)(uOutPoint+1)/(float)basicBatchPoint;
            m_uLeftPoint = 0;
        }
        else
        {
            // Otherwise the position times the range is truncated, so 0.5 with range 10 gives 5.
            uOutPoint = (uint)(((float)basicBatchPoint*slider.Value));
            // When the slider moves down, uOutPoint is below uNowPoint and the difference wraps as
            // uint, but the unchecked subtraction still adds the freed points back to the pool.
            m_uLeftPoint -= (uOutPoint - uNowPoint);
        }
        // The slider's child label shows the pending addition, not the stat total.
        slider.GetComponentInChildren<SpriteText>().Text = "+" + uOutPoint.ToString();
        m_TextLeftPoint.Text = m_uLeftPoint.ToString();
    }
    /// <summary>
    /// The Slider* handlers run when a slider is dragged and take its position as is.
    /// </summary>
    public void SliderSTR()
    {
        SliderAddPoint(m_PointSlider[(int)ePP_INDEX.PP_STR],
                       GData.PlayerParams.m_cBasicPoint[(int)ePP_INDEX.PP_STR],
                       m_uAddPoint[(int)ePP_INDEX.PP_STR],
                       out m_uAddPoint[(int)ePP_INDEX.PP_STR]);
    }
    public void SliderVIT()
    {
        SliderAddPoint(m_PointSlider[(int)ePP_INDEX.PP_VIT],
                       GData.PlayerParams.m_cBasicPoint[(int)ePP_INDEX.PP_VIT],
                       m_uAddPoint[(int)ePP_INDEX.PP_VIT],
                       out m_uAddPoint[(int)ePP_INDEX.PP_VIT]);
    }
    public void SliderINT()
    {
        SliderAddPoint(m_PointSlider[(int)ePP_INDEX.PP_INT],
                       GData.PlayerParams.m_cBasicPoint[(int)ePP_INDEX.PP_INT],
                       m_uAddPoint[(int)ePP_INDEX.PP_INT],
                       out m_uAddPoint[(int)ePP_INDEX.PP_INT]);
    }
    public void SliderFAI()
    {
        SliderAddPoint(m_PointSlider[(int)ePP_INDEX.PP_FAI],
                       GData.PlayerParams.m_cBasicPoint[(int)ePP_INDEX.PP_FAI],
                       m_uAddPoint[(int)ePP_INDEX.PP_FAI],
                       out m_uAddPoint[(int)ePP_INDEX.PP_FAI]);
    }
    public void SliderDEX()
    {
        SliderAddPoint(m_PointSlider[(int)ePP_INDEX.PP_DEX],
                       GData.PlayerParams.m_cBasicPoint[(int)ePP_INDEX.PP_DEX],
                       m_uAddPoint[(int)ePP_INDEX.PP_DEX],
                       out m_uAddPoint[(int)ePP_INDEX.PP_DEX]);
    }
    public void SliderAGI()
    {
        SliderAddPoint(m_PointSlider[(int)ePP_INDEX.PP_AGI],
                       GData.PlayerParams.m_cBasicPoint[(int)ePP_INDEX.PP_AGI],
                       m_uAddPoint[(int)ePP_INDEX.PP_AGI],
                       out m_uAddPoint[(int)ePP_INDEX.PP_AGI]);
    }
    /// <summary>
    /// Same clamping and pool accounting as SliderAddOnePoint, without the step change.
    /// </summary>
    public void SliderAddPoint(UISlider slider,byte basicPoint,uint uNowPoint,out uint uOutPoint)
    {
        uint basicBatchPoint = 99u - basicPoint;
        if(basicBatchPoint > GData.PlayerParams.m_uBasicPoint )
        { 
			basicBatchPoint = GData.PlayerParams.m_uBasicPoint;
        }
 
        if((uint)(slider.Value*basicBatchPoint) > uNowPoint + m_uLeftPoint)
        {
            uOutPoint = uNowPoint + m_uLeftPoint; 
            slider.Value = (float)(uOutPoint+1)/(float)basicBatchPoint;
            m_uLeftPoint = 0;
        }
        else
        {
            uOutPoint = (uint)(((float)basicBatchPoint*slider.Value));
            m_uLeftPoint -= (uOutPoint - uNowPoint);
        }
        slider.GetComponentInChildren<SpriteText>().Text = "+" + uOutPoint.ToString();
        m_TextLeftPoint.Text = m_uLeftPoint.ToString();
    }
   

     
     
    /// <summary>
    /// Button 0 shows the current job; the other buttons show other jobs with a level above zero,
    /// then empty unlocked slots, and any remaining buttons are hidden.
    /// </summary>
    public void UpdateJobIcon(uint uCurJob)
    {
        int[] nJobIndex = new int[m_JobButtons.Length];
        // Index 0 is kept for the current job, so other jobs fill from 1.
        int nJobCount = 1;
        m_OtherJobDatas.Clear();
        // Reads the job table by index until GetByIndex returns null.
        for (int i = 0; ; ++i)
        {
            _JOBDATA_ jobData = _GAMEDATA_<uint, _JOBDATA_>.GetByIndex(i);
            if (jobData == null)
            {
                break;
            }
            if (jobData.id == uCurJob)
            {
                m_JobButtons[0].Text = jobData.pName;
                nJobIndex[0] = (int)jobData.id;
                m_JobLevel.Text = GData.PlayerParams.m_Jobs[jobData.id].level.ToString();
                // Skipping here keeps the current job out of m_OtherJobDatas.
                continue;
            }
            if (GData.PlayerParams.m_Jobs[jobData.id].level <= 0)
            {
                continue;
            }
            // The list takes every leveled job, but button ids stop once the array is full.
            m_OtherJobDatas.Add(jobData);
			if(nJobCount >= nJobIndex.Length)
			{
				continue;
			}
            nJobIndex[nJobCount++] = (int)jobData.id;
        }

        for (int j = 0; j < m_JobButtons.Length; ++j)
        {
            // A zero entry counts as empty, so a job with id 0 would never show an icon.
            if (nJobIndex[j] > 0)
            {
                m_JobButtons[j].gameObject.SetActive(true);
				// Job icons are the job id offset by 200.
				m_JobButtons[j].SetIcon((uint)(nJobIndex[j] + 200));
                continue;
            }
            // Slots below m_cJobSlot with no job are still shown, with icon 16.
            if (j < GData.PlayerParams.m_cJobSlot)
            {
                m_JobButtons[j].gameObject.SetActive(true);
                m_JobButtons[j].SetIcon((uint)1 + 15);
                continue;
            }
            m_JobButtons[j].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// index is a position in m_OtherJobDatas; out-of-range indexes and null entries post nothing.
    /// </summary>
    private void ObjChangeJob(int index)
    {
        if (index >= m_OtherJobDatas.Count)
        {
            return;
        }
        _JOBDATA_ jobData = m_OtherJobDatas[index]; 
        if(jobData == null)
        { 
            return;
        } 
        RequestChangeJob pkt = new RequestChangeJob();
        pkt.job = jobData.id;
        NetworkTask.PostPacket(pkt);
    }
	/// <summary>
	/// Each ObjChangeJobN posts its request and then closes the window through CloseWnd.
	/// </summary>
	private void ObjChangeJob0()
	{
        ObjChangeJob(0);
		StartCoroutine(CloseWnd());
	}
	private void ObjChangeJob1()
	{
        ObjChangeJob(1);
		StartCoroutine(CloseWnd());
	}
	private void ObjChangeJob2()
	{
        ObjChangeJob(2);
		StartCoroutine(CloseWnd());
	}
	private void ObjChangeJob3()
	{
        ObjChangeJob(3);
		StartCoroutine(CloseWnd());
	}
	private void ObjChangeJob4()
	{
        ObjChangeJob(4);
		StartCoroutine(CloseWnd());
	}
	private void ObjChangeJob5()
	{
        ObjChangeJob(5);
		StartCoroutine(CloseWnd());
	}
    /// <summary>
    /// Waits for the end of the frame before asking MainStatus to destroy the window.
    /// </summary>
    private IEnumerator CloseWnd()
    {
        yield return new WaitForEndOfFrame();
        m_MainStatus.DestroyWnd();
    }	
    /// <summary>
    /// Passes the button press to MainStatus.OpenAttribWnd; relies on UpdateStatus having set
    /// m_MainStatus.
    /// </summary>
    private void CloseButton()
    { 
           m_MainStatus.OpenAttribWnd();
    }	
    
}
