/*
 * Each frame, picks a sweep angle for one quick-slot button from player state and cooldown data,
 * switches the button material's shader between a cooldown shader and a mask shader, and passes
 * the angle to the cooldown shader. Update reads m_QuickWnd arrays at index m_Btn, so both must be
 * set first.
 */
using UnityEngine;

public class QuickButton :MonoBehaviour
{
	private Shader	m_CooldownShader;
	private Shader	m_CutoutShader;
	public QuickWnd m_QuickWnd;
	public int		m_Btn;

	void	Awake()
	{
		m_CooldownShader = Shader.Find("FY/Cooldown");
		m_CutoutShader = Shader.Find("FY/FY Mask");
	}

	// Use this for initialization
	void	Start () 
	{
		
	}

	// Update is called once per frame
	void	Update () 
	{
		Material	mat = gameObject.renderer.material;
		float		theta;

		// Minus pi marks a blocked button; plus pi marks a ready one.
		if (GData.PlayerParams.m_bUnuse)
			theta = -180f * Mathf.Deg2Rad;
		else if (GData.Self != null && GData.Self.IsDead() )
			theta = -180f * Mathf.Deg2Rad;
		else if (!m_QuickWnd.m_bQuickKeyUsable[m_Btn] )
			theta = -180f * Mathf.Deg2Rad;
		else if (m_QuickWnd.m_uCooldownGroup[m_Btn] == 0)
			theta = 180f * Mathf.Deg2Rad;
		else if (m_QuickWnd.m_uCooldownGroup[m_Btn] <= 0)
			theta = 180f * Mathf.Deg2Rad;
		else
		{
			float	fCooldownTime;
			fCooldownTime = GData.GetCooldownTime(m_QuickWnd.m_uCooldownGroup[m_Btn]);
			// With a slot time of 10 and 4 remaining, theta is (10-4)/10*2π-π, which is 0.2π.
			if (fCooldownTime<=0)
				theta = 180f * Mathf.Deg2Rad;
			else
				theta = (m_QuickWnd.m_fCooldownTime[m_Btn] - fCooldownTime ) / m_QuickWnd.m_fCooldownTime[m_Btn] * 2f * Mathf.PI - 180f * Mathf.Deg2Rad;
		}
		if (theta == 180f*Mathf.Deg2Rad && mat.shader.name != "Unlit/Transparent Cutout" )
			mat.shader = m_CutoutShader;
		else if (theta != 180f*Mathf.Deg2Rad && mat.shader.name != "FY/Cooldown")
			mat.shader = m_CooldownShader;
		// _Theta is set only while the cooldown shader is active.
		if (mat.shader.name == "FY/Cooldown")
			mat.SetFloat("_Theta",theta);
	}
}
