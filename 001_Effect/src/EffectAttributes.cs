/*
 * Drives the runtime look and motion of an effect node from three bit-flag sets: self attributes
 * for visibility and pause, behaviours for scaling, rotating and moving, and child actions for
 * following a parent. Awake records the base scale and rotation and clones every renderer material
 * into a backup list, so colour, alpha and shader changes are computed from the originals and can
 * be undone. Each frame, Update measures how this node's scale, rotation and position changed and
 * queues those deltas on each listed child, and the child's LateUpdate applies them if its child
 * flags allow. LateUpdate also runs the camera-scale, look-at, rotation and movement behaviours.
 * FixedUpdate checks for arrival within the collide range, starts the collide coroutine once and
 * may destroy the object, and OnDestroy frees the cloned materials.
 */
using UnityEngine;
using System.Collections.Generic;
using Effect.Data;
using Effect.Function;
using Oblefen;
using Oblefen.Defines;

/// <summary>
/// 与特效节点绑定的属性，处理所有基于Unity的效果
/// </summary>
public class EffectAttributes : MonoBehaviour {
	/// <summary>
	/// Bits written by AttributeModify: value 1 is tied to renderer visibility and value 4 to
	/// pausing.
	/// </summary>
	protected uint m_uSelfFlag;						// 自身属性标志
	protected uint m_uBehaviourFlag;				// 行为属性标志
	protected uint m_uChildFlag;					// 子节点属性标志
	/// <summary>
	/// Net count of stop-bit adds minus removes; the stop bit stays set until this falls back to
	/// zero.
	/// </summary>
	protected uint m_uFreezeConter;					// 计数器
	protected bool m_bAttributesChange;				// 属性是否开始改变
	/// <summary>
	/// Start time that every movement formula measures elapsed time from; set in Awake and by
	/// ResteTime.
	/// </summary>
	protected float m_fNowTime;						// 当前时间

	[HideInInspector]
    public List<Transform> m_ChildTransforms;		// 当前对象包含的所有子节点
	[HideInInspector]
    public Transform m_ParentTransform;				// 父节点

	[HideInInspector]
    public Vector3 m_BaseSize;						// 模型原始大小
	/// <summary>
	/// Per-axis multiplier on m_BaseSize, starting at one; queued child scale deltas are added to
	/// it.
	/// </summary>
	[HideInInspector]
    public Vector3 m_AddScale;						// 增加的大小
	[HideInInspector]
    public Quaternion m_BaseRotation;				// 模型原始四元数
	[HideInInspector]
    public Quaternion m_AddRotation;				// 增加的四元数

    // 节点记录数据
	protected GameObject gameMainCamera;
	/// <summary>
	/// Transform snapshot from the previous Update (or ChildDataReset), used to compute this
	/// frame's deltas.
	/// </summary>
	protected Vector3 m_LastPosition;				// 上一帧位置
	protected Vector3 m_LastRotationAngle;			// 上一帧旋转的角度
	protected Vector3 m_LastScale;					// 上一帧大小

	[HideInInspector]
    public Vector3 m_AddChildPosition;				// 子节点增加的位置
	[HideInInspector]
    public Vector3 m_AddChildRotationAngle;			// 子节点增加的旋转角度
	[HideInInspector]
    public Vector3 m_AddChildScale;					// 子节点增加的大小
	[HideInInspector]
    public string m_PlayingClipName;				// 正在播放的动画剪辑
	[HideInInspector]
    public float m_fAnimaSpeed;						// 动画播放速度
	[HideInInspector]
    public bool m_bCollide = false;					// 是否碰撞
	[HideInInspector]
    public AttributeData m_ActionDatas;				// 行为方式的数据
	[HideInInspector]
    public DoEvent CollideEvent;					// 当前对象在碰撞时触发的事件

	// For color事件.
	protected List<Material> m_BackupMaterials = new List<Material>();
	/// <summary>
	/// Material instances taken from the renderers; index i here matches index i in
	/// m_BackupMaterials.
	/// </summary>
	public List<Material> m_CurrentMaterials = new List<Material>();
	
	/// <summary>
	/// Shader last requested through SetShader; empty means the original shaders are in use.
	/// </summary>
	protected string m_pShaderName = string.Empty;
	public string ShaderName {
		get {
			return m_pShaderName;
		}
		protected set {
			m_pShaderName = value;
		}
	}
	
	/// <summary>
	/// Reads "_Color" first, then "_TintColor", and returns black if the material has neither.
	/// </summary>
	Color GetColor(Material m)
	{
		if (m.HasProperty ("_Color")) {
			return m.GetColor("_Color");
		} else if (m.HasProperty ("_TintColor")) {
			return m.GetColor("_TintColor");
		} else {
			return Color.black;
		}
	}
	
	/// <summary>
	/// Writes to the first of the same two properties that exists, and does nothing if neither
	/// does.
	/// </summary>
	void SetColor(Material m, Color color)
	{
		if (m.HasProperty ("_Color")) {
			m.SetColor("_Color", color);	
		} else if (m.HasProperty ("_TintColor")) {
			m.SetColor("_TintColor", color);
		}
	}
	
	/// <summary>
	/// Walks every renderer, inactive children included, appending each material instance to the
	/// current list and a new copy of it to the backup list, which keeps both lists index-aligned.
	/// A second call appends further entries rather than replacing them.
	/// </summary>
	public void BackupMaterials()
	{
		Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer> (true);
		foreach (Renderer rer in renderers) {
			for (int i = 0; i < rer.materials.Length; i++){
				m_CurrentMaterials.Add(rer.materials[i]);
				m_BackupMaterials.Add(new Material(rer.materials[i]));
			}
		}
	}
	
	/// <summary>
	/// Restores both shader and all properties from the backups, then clears ShaderName so the next
	/// SetShader call is treated as a fresh request.
	/// </summary>
	public void ResetMaterial()
	{
		for (int i = 0; i < m_CurrentMaterials.Count; i++){
			m_CurrentMaterials[i].shader = m_BackupMaterials[i].shader;
			m_CurrentMaterials[i].CopyPropertiesFromMaterial(m_BackupMaterials[i]);
		}
		ShaderName = string.Empty;
	}

	/// <summary>
	/// Each result is the backup colour times the given colour, component by component, so repeated
	/// calls do not compound: backup (1,0.5,0.5,1) times (0.5,1,1,1) gives (0.5,0.5,0.5,1) every
	/// time.
	/// </summary>
	public void SetColor(Color color)
	{
		Material[] backup = m_BackupMaterials.ToArray();
		Material[] current = m_CurrentMaterials.ToArray();
		
		if (backup == null || current == null) {
			return;	
		}
		
		for (int i = 0; i < backup.Length; ++i) {
			SetColor(current[i], color * GetColor(backup[i]));
		}
	}
	
	/// <summary>
	/// Scales only RGB against the backup colour and keeps the material's current alpha.
	/// </summary>
	public void SetColor(float r, float g, float b)
	{
		int idx = 0;
		foreach (Material m in m_CurrentMaterials) {
			Color c = GetColor(m);
			Color o = GetColor(m_BackupMaterials[idx++]);
			c.r = r * o.r; c.g = g * o.g; c.b = b * o.b;
			SetColor(m, c);
		}
	}
	
	public void SetColor(string property, float r, float g, float b, float a)
	{
		SetColor (property, new Color (r, g, b, a));
	}
	
	/// <summary>
	/// Sets the named property directly on every current material; unlike the other colour setters,
	/// nothing is relative to the backups.
	/// </summary>
	public void SetColor(string property, Color color)
	{
		foreach (Material m in m_CurrentMaterials) {
			m.SetColor(property, color);
		}
	}
	
	/// <summary>
	/// Alpha becomes a times the backup alpha and RGB is kept; a = 0.5 with a backup alpha of 0.8
	/// gives 0.4.
	/// </summary>
	public void SetAlpha(float a)
	{
		int idx = 0;
		foreach (Material m in m_CurrentMaterials) {
			Color c = GetColor(m);
			c.a = a * GetColor(m_BackupMaterials[idx++]).a;
			SetColor(m, c);
		}
	}

	/// <summary>
	/// "FY/Flash" is treated as an overlay on the current shader through a name ending in "Flash".
	/// With ShaderName "FY/Glow", requesting "FY/Flash" looks up "FY/GlowFlash" and applies it if
	/// found; a later request for "FY/Glow" then returns at the next check. If the variant is not
	/// found, control falls through and plain "FY/Flash" is applied.
	/// </summary>
	public void SetShader(string name)
	{
		if (name == "FY/Flash" && ShaderName.EndsWith ("Flash")) {
			return;
		}
		
		if (ShaderName == (name + "Flash")) {
			return;
		}
		Shader shader;
		
		if (name == "FY/Flash" && ShaderName != string.Empty) {
			if ((shader = Shader.Find (ShaderName + "Flash")) != null) {
				ShaderName = ShaderName + "Flash";
				ApplyShader(shader);
				return;
			}
		}
		
		// When the flash shader is active and another name is requested, the flash variant of that
		// name is tried first.
		if (ShaderName == "FY/Flash") {
			if ((shader = Shader.Find (name + "Flash")) != null) {
				ShaderName = name + "Flash";
				ApplyShader(shader);
				return;
			}
		}
		
		if (ShaderName == name) {
			return;
		}
		// ShaderName is assigned before the lookup, so a name Shader.Find cannot resolve is still
		// recorded while the materials keep their current shader.
		shader = Shader.Find(ShaderName = name);
		ApplyShader(shader);
	}

	void ApplyShader(Shader shader)
	{
		if (shader == null) {
			return;	
		}

		foreach (Material m in m_CurrentMaterials) {
			m.shader = shader;
		}
	}
	
	/// <summary>
	/// Restores only the original shaders; properties changed by the setters stay as they are,
	/// unlike ResetMaterial.
	/// </summary>
	public void RemoveShader()
	{
		ShaderName = string.Empty;
		int i = 0;
		foreach (Material m in m_CurrentMaterials) {
			m.shader = m_BackupMaterials[i++].shader;
		}
	}
	
	/// <summary>
	/// This setter and the two below write the same value to every current material, with no backup
	/// involved.
	/// </summary>
	public void SetTexture(string name, Texture texture)
	{
		foreach (Material m in m_CurrentMaterials) {
			m.SetTexture(name, texture);
		}
	}
	
	public void SetTextureOffset(string name, Vector2 offset)
	{
		foreach (Material m in m_CurrentMaterials) {
			m.SetTextureOffset(name, offset);
		}
	}
	
	public void SetFloat(string name, float value)
	{
		foreach (Material m in m_CurrentMaterials) {
			m.SetFloat(name, value);
		}
	}
    
	#region 设置属性
	/// <summary>
	/// 重置自身属性修改标志
	/// </summary>
    public void ResetAttributeModify()
    {
		// Clears the flags and the freeze counter without touching renderers or animation, so an
		// object hidden or paused here stays that way.
		m_uSelfFlag = 0;
		m_uFreezeConter = 0;
    }
	
	/// <summary>
	/// 修改自身属性修改标志
	/// </summary>
	/// <param name="uAdd">
	/// 增加的属性
	/// </param>
	/// <param name="Remove">
	/// 消除的属性
	/// </param>
    public void AttributeModify(uint uAdd, uint Remove)
    {
        // Bit value 1 is visibility and bit value 4 is stop; the state of each is taken before and
        // after the update, and work is done only when a state actually flips.
        uint uVisableFlag = 1;
        uint uStopFlag = 1 << 2;
		
		bool bFrisableChange = (m_uSelfFlag & uVisableFlag) != 0 ? false : true;
		bool bFrStopChange = (m_uSelfFlag & uStopFlag) != 0 ? true : false;
		
		if ((uAdd & uStopFlag) != 0){
			m_uFreezeConter ++;
		}
		
		// Stop is reference-counted: two adds then one remove leave the count at 1 and the bit
		// set; the second remove brings it to 0.
		if ((Remove & uStopFlag) != 0 && m_uFreezeConter > 0){
			m_uFreezeConter --;
		}
		
        m_uSelfFlag |= uAdd;
		// While the stop count is above zero, the whole Remove mask is skipped, so other bits
		// removed in the same call are kept as well.
		if ((Remove & uStopFlag) == 0 || m_uFreezeConter <= 0){
        	m_uSelfFlag &= ~Remove;
		}
		
		bool bVisableChange = (m_uSelfFlag & uVisableFlag) != 0 ? false : true;
		bool bStopChange = (m_uSelfFlag & uStopFlag) != 0 ? true : false;
		
		if (bFrisableChange != bVisableChange) {
			// GetComponentsInChildren also returns this object's own renderer, so it is set in
			// both steps; renderers are enabled when bit 1 is set and disabled when it is cleared.
			Renderer r = this.transform.GetComponent<Renderer>();
			Renderer[] childs = this.transform.GetComponentsInChildren<Renderer>(true);
			
			if (r != null) {
				r.enabled = !bVisableChange;
			}
			
			foreach (Renderer ren in childs) {
				if (ren != null) {
					ren.enabled = !bVisableChange;
				}
			}
		}
		
		// 暂停功能不支持粒子效果
		if (bFrStopChange != bStopChange) {
			// A billboard component handles pausing through its own flag; otherwise a playing
			// Animation is frozen by setting speeds to zero.
			EffectBillBoard bill = this.transform.GetComponent<EffectBillBoard>();
			
			if (bill != null) {
				bill.bStop = bStopChange;	
			} else {
				if (this.animation != null && this.animation.isPlaying) {
					if (bStopChange) {
						// States created by Animation.PlayQueued carry " - Queued Clone" in their
						// names; on resume they are set to speed 1, not to any earlier speed.
						foreach (AnimationState s in this.animation) {
							if (s.name.Contains(" - Queued Clone")) {
								s.speed = 0;	
							}	
						}
						
						// m_PlayingClipName must name a state of this Animation; its speed is
						// saved here and restored on resume.
						m_fAnimaSpeed = this.animation[m_PlayingClipName].speed;
						this.animation[m_PlayingClipName].speed = 0; 
					} else {
						foreach (AnimationState s in this.animation) {
							if (s.name.Contains(" - Queued Clone")) {
								s.speed = 1;	
							}	
						}
						
						this.animation[m_PlayingClipName].speed = m_fAnimaSpeed;
					}
				}
			}
		}
    }

	/// <summary>
	/// 重置人物的行为修改标志
	/// </summary>
    public void ResetBehaviourModify() {
        m_uBehaviourFlag = 0;
    }
	
	/// <summary>
	/// 修改人物的行为修改标志
	/// </summary>
	/// <param name="uAdd">
	/// 增加的行为
	/// </param>
	/// <param name="uRemove">
	/// 消除的行为
	/// </param>
    public void BehaviourModify(uint uAdd, uint uRemove) {
        // Add is applied before remove, so a bit present in both masks ends up cleared.
        m_uBehaviourFlag |= uAdd;
        m_uBehaviourFlag &= ~uRemove;
    }

    /// <summary>
    /// Restarts the movement clock; the formulas in LateUpdate use the time elapsed since this
    /// call.
    /// </summary>
    public void ResteTime() {
        m_fNowTime = Time.time;
    }

	/// <summary>
	/// 重置子节点属性修改标志
	/// </summary>
    public void ResetChildModify() {
        m_uChildFlag = 0;
    }
	
	
	/// <summary>
	/// 修改子节点属性修改标志
	/// </summary>
	/// <param name="uAdd">
	/// 增加子节点属性
	/// </param>
	/// <param name="uRemove">
	/// 移除子节点属性
	/// </param>
    public void ChildModify(uint uAdd, uint uRemove) {
        // Same add-then-remove order as BehaviourModify.
        m_uChildFlag |= uAdd;
        m_uChildFlag &= ~uRemove;
    }

	/// <summary>
	/// 重置子节点数据
	/// </summary>
    public void ChildDataReset() {
        // Snapshots the transform so the first deltas sent to children in Update are measured from
        // now instead of from zero.
        m_LastScale = this.gameObject.transform.localScale;
        m_LastRotationAngle = this.gameObject.transform.eulerAngles;
        m_LastPosition = this.gameObject.transform.position;
    }

	/// <summary>
	/// 判断是否增加某个属性
	/// </summary>
	/// <returns>
	/// The attribute type.
	/// </returns>
	/// <param name='Type'>
	/// 判断依据
	/// </param>
	public bool GetAttributeType(EFFECTATTRIBUTES Type)
	{
		// True if any bit of Type is set; the two checks below work the same way on their own flag
		// sets.
		return (m_uSelfFlag & (uint)Type) != 0 ? true : false;
	}

	/// <summary>
	/// 判断是否增加某个子节点属性
	/// </summary>
	/// <returns>
	/// The child type.
	/// </returns>
	/// <param name='Type'>
	/// 判断依据
	/// </param>
	public bool GetChildType(CHILDACTIONS Type)
	{
		return (m_uChildFlag & (uint)Type) != 0 ? true : false;
	}

	/// <summary>
	/// 判断是够否有某个行为特效
	/// </summary>
	/// <returns>
	/// The behaviour type.
	/// </returns>
	/// <param name='Type'>
	/// 判断依据
	/// </param>
	public bool GetBehaviourType(EFFECTBEHAVIOUR Type)
	{
		return (m_uBehaviourFlag & (uint)Type) != 0 ? true : false;
	}
	#endregion
	
	#region 属性节点的继承函数
	// <summary>
    // Awake is called when the script instance is being loaded.
    // </summary>
    void Awake() {
        // All flags start at zero, so no behaviour runs until a caller sets one.
        m_uSelfFlag = 0;
        m_uChildFlag = 0;
        m_uBehaviourFlag = 0;

		m_fAnimaSpeed = 1.0f;
		m_uFreezeConter = 0;

		m_ActionDatas = new AttributeData();

		m_PlayingClipName = string.Empty;
		m_fNowTime = Time.time;

		m_bCollide = false;
		m_BaseSize = transform.localScale;
		m_AddScale = Vector3.one;
		m_BaseRotation = transform.rotation;
		m_AddRotation = Quaternion.identity;
        m_ChildTransforms = new List<Transform>();
		
		m_AddChildPosition = Vector3.zero;
		m_AddChildRotationAngle = Vector3.zero;
		m_AddChildScale = Vector3.zero;
		
		// Materials are captured as they stand at load, and every colour and shader change is
		// measured against them.
		BackupMaterials ();
    }

    /// <summary>
    /// Start is called just before any of the Update methods is called the first time.
    /// </summary>
    void Start() {
		// Cached for camera-relative scaling and facing in LateUpdate.
		gameMainCamera = Camera.main.gameObject;
    }

	/// <summary>
	/// LateUpdate is called every frame, if the Component is enabled.
	/// </summary>
	void LateUpdate() {
        // 处理大小
        if ((m_uChildFlag & (uint)CHILDACTIONS.SP_CHILD_SCALE) != 0 && m_ParentTransform != null && m_AddChildScale != Vector3.zero) {
            // A scale delta queued by the parent is folded into the scale multiplier and then
            // cleared.
            m_AddScale += m_AddChildScale;
            m_AddChildScale = Vector3.zero;
        }

        // Nothing below runs while m_AddScale is exactly one, and that includes camera scaling.
        if (m_AddScale != Vector3.one) {
            if ((m_uBehaviourFlag & (uint)EFFECTBEHAVIOUR.SP_BEHAVIOUR_SCALEBYCAMERA) != 0 && this.animation != null) {
                if (this.animation.isPlaying) {
                    // The camera factor is orthographicSize / 3.5: size 7 doubles the scale. While
                    // the animation plays, the factor applies to the current localScale instead of
                    // m_BaseSize.
                    transform.localScale = transform.localScale * gameMainCamera.camera.orthographicSize / 3.5f;
                    transform.localScale = new Vector3(transform.localScale.x * m_AddScale.x, transform.localScale.y * m_AddScale.y, transform.localScale.z * m_AddScale.z);
                } else {
                    transform.localScale = m_BaseSize * gameMainCamera.camera.orthographicSize / 3.5f;
                    transform.localScale = new Vector3(transform.localScale.x * m_AddScale.x, transform.localScale.y * m_AddScale.y, transform.localScale.z * m_AddScale.z);
                }
            } else if (m_uBehaviourFlag == 0 && this.animation != null && this.animation.isPlaying) {
                transform.localScale = new Vector3(transform.localScale.x * m_AddScale.x, transform.localScale.y * m_AddScale.y, transform.localScale.z * m_AddScale.z);
            } else if (this.GetComponent<FilController>() == null) {
                // Objects with a FilController keep their own scale here.
                transform.localScale = new Vector3(m_BaseSize.x * m_AddScale.x, m_BaseSize.y * m_AddScale.y, m_BaseSize.z * m_AddScale.z);
            }
		}
        // 处理旋转
        if ((m_uChildFlag & (uint)CHILDACTIONS.SP_CHILD_ROTATE) != 0 && m_ParentTransform != null && m_AddChildRotationAngle != Vector3.zero) {
            transform.eulerAngles += m_AddChildRotationAngle;
            m_AddChildRotationAngle = Vector3.zero;
        }

        if ((m_uBehaviourFlag & (uint)EFFECTBEHAVIOUR.SP_BEHAVIOUR_LOOKINGAT) != 0) {
            // Copies the camera's world rotation into this node's local rotation so it faces the
            // view.
            transform.localRotation = gameMainCamera.camera.transform.rotation;
        }

		if((m_uBehaviourFlag & (uint)EFFECTBEHAVIOUR.SP_BEHAVIOUR_ROTATION) != 0 )
		{
			if((m_uBehaviourFlag & (uint)EFFECTBEHAVIOUR.SP_BEHAVIOUR_WITHSELF) != 0)
			{
				// The turn is angle times speed per LateUpdate call, not scaled by frame time.
				transform.Rotate(m_ActionDatas.m_SelfAxis, m_ActionDatas.m_fSelfAngle * m_ActionDatas.m_fSelfRotationSpeed,Space.World);
			}
			if((m_uBehaviourFlag & (uint)EFFECTBEHAVIOUR.SP_BEHAVIOUR_WITHTARGET) != 0)
			{
				if(m_ActionDatas.m_WatchAt != null)
				{
		    		// Orbits a tracked transform if one is set, otherwise the fixed point
		    		// m_WatchAtPosition.
		    		transform.RotateAround(m_ActionDatas.m_WatchAt.position, m_ActionDatas.m_TargetAxis, m_ActionDatas.m_fTargetAngle * m_ActionDatas.m_fTargetRotationSpeed);
		    	}
		    	else
		    	{
		    		transform.RotateAround(m_ActionDatas.m_WatchAtPosition, m_ActionDatas.m_TargetAxis, m_ActionDatas.m_fTargetAngle * m_ActionDatas.m_fTargetRotationSpeed);	    		
		    	}
			}
		}
        // 处理位置
        if ((m_uChildFlag & (uint)CHILDACTIONS.SP_CHILD_MOVE) != 0 && m_ParentTransform != null && m_AddChildPosition != Vector3.zero) {
            transform.position += m_AddChildPosition;
            m_AddChildPosition = Vector3.zero;
        }

        //BEHAVIOUR处理
        if ((m_uBehaviourFlag & (uint)(EFFECTBEHAVIOUR.SP_BEHAVIOUR_MOVE)) != 0) {
            if ((m_uBehaviourFlag & (uint)EFFECTBEHAVIOUR.SP_BEHAVIOUR_OBJECT) != 0 && m_ActionDatas.m_WatchAt != null) {
                // Lerp with t = speed * elapsed / distance gives a constant speed toward a target
                // that may move. Distance 10 and speed 5 put the node halfway after 1 second, and
                // Lerp clamps t at 1 on arrival.
                transform.position = Vector3.Lerp(m_ActionDatas.m_MoveStart, m_ActionDatas.m_WatchAt.position + m_ActionDatas.m_PositionOffset, m_ActionDatas.m_fMoveSpeed * (Time.time - m_fNowTime) / Vector3.Distance(m_ActionDatas.m_MoveStart, m_ActionDatas.m_WatchAt.position + m_ActionDatas.m_PositionOffset));
                if ((m_uBehaviourFlag & (uint)EFFECTBEHAVIOUR.SP_BEHAVIOUR_FACETO) != 0) {
                    transform.LookAt(m_ActionDatas.m_WatchAt.position + m_ActionDatas.m_PositionOffset);
                }
            } else if (m_ActionDatas.m_MoveAcc != Vector3.zero && (m_uBehaviourFlag & (uint)EFFECTBEHAVIOUR.SP_BEHAVIOUR_POS) != 0) {
                // Parabolic flight in which m_fMoveSpeed acts as the flight time T and m_MoveAcc
                // as acceleration a. The start velocity D/T - aT/2 makes the path reach
                // m_MovePosition at T: D=(10,0,0), a=(0,-10,0), T=2 gives v0=(5,10,0), (5,5,0) at
                // t=1 and (10,0,0) at t=2.
                Vector3 Speed = (m_ActionDatas.m_MovePosition - m_ActionDatas.m_MoveStart);
                float flyTime = m_ActionDatas.m_fMoveSpeed;
                float flyDurTime = Time.time - m_fNowTime;
                Vector3 deltaPos = (Speed / flyTime - m_ActionDatas.m_MoveAcc * flyTime / 2.0f) * flyDurTime + m_ActionDatas.m_MoveAcc * flyDurTime * flyDurTime / 2.0f;

                // With a FilController, only the vertical arc is applied and the horizontal start
                // follows the object's current position.
                if(gameObject.GetComponent<FilController>() != null)
                {
                	m_ActionDatas.m_MoveStart.x = transform.position.x;
                	m_ActionDatas.m_MoveStart.z = transform.position.z;
                	
                	deltaPos.x = 0;
                	deltaPos.z = 0;
                }
                
                // The shadow is unparented while the position is set, so it keeps its world
                // position, and is then reattached.
                CharacterShadowComponent shadow = gameObject.GetComponentInChildren<CharacterShadowComponent>();

                if (shadow != null) shadow.transform.parent = null;
                transform.position = m_ActionDatas.m_MoveStart + deltaPos; // 抛物线 
                if (shadow != null) shadow.transform.parent = transform;

                if ((m_uBehaviourFlag & (uint)EFFECTBEHAVIOUR.SP_BEHAVIOUR_FACETO) != 0) {
                    // Faces along the current velocity v0 + a*t.
                    Vector3 face =  (Speed) / flyTime - m_ActionDatas.m_MoveAcc * flyTime / 2.0f + m_ActionDatas.m_MoveAcc * flyDurTime;
                    transform.LookAt(transform.position + face);
                }
            } else if ((m_uBehaviourFlag & (uint)EFFECTBEHAVIOUR.SP_BEHAVIOUR_POS) != 0) {
                float distance = Vector3.Distance(m_ActionDatas.m_MoveStart, m_ActionDatas.m_MovePosition + m_ActionDatas.m_PositionOffset);
                // A zero distance gives progress 1, which avoids dividing by zero and ends the
                // move at once.
                float moveProgress = distance == 0 ? 1 : m_ActionDatas.m_fMoveSpeed * (Time.time - m_fNowTime) / distance;
                transform.position = Vector3.Lerp(m_ActionDatas.m_MoveStart, m_ActionDatas.m_MovePosition + m_ActionDatas.m_PositionOffset, moveProgress);
                if ((m_uBehaviourFlag & (uint)EFFECTBEHAVIOUR.SP_BEHAVIOUR_FACETO) != 0) {
                    transform.LookAt(m_ActionDatas.m_MovePosition + m_ActionDatas.m_PositionOffset);
                }
                // Clearing the POS bit also stops the arrival check in FixedUpdate.
                if (moveProgress >= 1.0f && CollideEvent == null) {
					// 如果没有任何事件接收碰撞，则消除位移属性，用普通动画表现，延迟消除动画节点
                    m_uBehaviourFlag &= ~((uint)EFFECTBEHAVIOUR.SP_BEHAVIOUR_POS);
                }
            } else if ((m_uBehaviourFlag & (uint)EFFECTBEHAVIOUR.SP_BEHAVIOUR_DIR) != 0) {
                // Constant-velocity travel along m_MoveDirect with no end point.
                transform.position = m_ActionDatas.m_MoveStart + m_ActionDatas.m_MoveDirect * m_ActionDatas.m_fMoveSpeed * (Time.time - m_fNowTime);
                if ((m_uBehaviourFlag & (uint)EFFECTBEHAVIOUR.SP_BEHAVIOUR_FACETO) != 0) {
                    transform.LookAt(transform.position + m_ActionDatas.m_MoveDirect);
                }
            } else if ((m_uBehaviourFlag & (uint)EFFECTBEHAVIOUR.SP_BEHAVIOUR_SHM) != 0) {
                // In this mode m_MoveAcc.x is the period, m_MoveAcc.y the exponent and
                // m_fMoveSpeed the total duration.
                float horzine_speed = m_ActionDatas.m_MoveAcc.x;        // 水平速度
                float vertical_speed = m_ActionDatas.m_MoveAcc.y;       // 垂直速度

                float step;
                // At period 1, exponent 1 and duration 0.5, step is pi/2 at 0.25 s, which gives
                // the full offset toward m_MovePosition. At 0.5 s step reaches pi, the offset
                // returns to about zero and the mode clears itself.
                if ((Time.time - m_fNowTime) >= m_ActionDatas.m_fMoveSpeed) {
                    step = (m_ActionDatas.m_fMoveSpeed / horzine_speed) * 2 * Mathf.PI;
                    m_uBehaviourFlag &= ~((uint)EFFECTBEHAVIOUR.SP_BEHAVIOUR_SHM);
                } else {
                    step = ((Time.time - m_fNowTime) / horzine_speed) * 2 * Mathf.PI;
                }

                float jades = Mathf.Sin(step);
                Vector3 deltaPos;
                // The power is applied to |sin| and the sign is put back afterwards, so a
                // fractional exponent never sees a negative base.
                if (jades >= 0) {
                    deltaPos = (m_ActionDatas.m_MovePosition - m_ActionDatas.m_MoveStart) * Mathf.Pow(jades, vertical_speed);
                } else {
                    deltaPos = -(m_ActionDatas.m_MovePosition - m_ActionDatas.m_MoveStart) * Mathf.Pow(-jades, vertical_speed);
                }
                
                if(gameObject.GetComponent<FilController>() != null)
                {
                	m_ActionDatas.m_MoveStart.x = transform.position.x;
                	m_ActionDatas.m_MoveStart.z = transform.position.z;
                	
                	deltaPos.x = 0;
                	deltaPos.z = 0;
                }
                
                CharacterShadowComponent shadow = gameObject.GetComponentInChildren<CharacterShadowComponent>();
                if (shadow != null) shadow.transform.parent = null;
                transform.position = m_ActionDatas.m_MoveStart + deltaPos;
                if (shadow != null) shadow.transform.parent = transform;
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
        // Deltas are computed only for nodes with children. Before ChildDataReset is called, the
        // first frame measures from zero vectors.
        Vector3 currentScale = Vector3.zero;
        Vector3 currentRotationAngle = Vector3.zero;
        Vector3 currentPosition = Vector3.zero;

        if (m_ChildTransforms.Count == 0) {
            return;
        }

        currentScale = transform.localScale - m_LastScale;
        m_LastScale = transform.localScale;

        currentRotationAngle = transform.eulerAngles - m_LastRotationAngle;
        m_LastRotationAngle = transform.eulerAngles;

        currentPosition = transform.position - m_LastPosition;
        m_LastPosition = transform.position;

        foreach (Transform child in m_ChildTransforms) {
            EffectAttributes CurrentChid = child.GetComponent<EffectAttributes>();
            if (CurrentChid == null) {
                // A missing component is added on the fly; its Awake leaves the child flags at
                // zero, so nothing is queued for it until flags are set.
                CurrentChid = child.gameObject.AddComponent<EffectAttributes>();
            }
            if (CurrentChid.GetChildType(CHILDACTIONS.SP_CHILD_SCALE)) {
                // Deltas add up across frames until the child's LateUpdate consumes them, which
                // also requires the child's m_ParentTransform to be set.
                if (CurrentChid.m_AddChildScale == Vector3.zero) {
                    CurrentChid.m_AddChildScale = currentScale;
                } else {
                    CurrentChid.m_AddChildScale += currentScale;
                }
            }
            if (CurrentChid.GetChildType(CHILDACTIONS.SP_CHILD_ROTATE)) {
                if (CurrentChid.m_AddChildRotationAngle == Vector3.zero) {
                    CurrentChid.m_AddChildRotationAngle = currentRotationAngle;
                } else {
                    CurrentChid.m_AddChildRotationAngle += currentRotationAngle;
                }
            }
            if (CurrentChid.GetChildType(CHILDACTIONS.SP_CHILD_MOVE)) {
                if (CurrentChid.m_AddChildPosition == Vector3.zero) {
                    CurrentChid.m_AddChildPosition = currentPosition;
                } else {
                    CurrentChid.m_AddChildPosition += currentPosition;
                }
            }
        }
	}
	
	/// <summary>
	/// 每帧进行计算和碰撞处理
	/// </summary>
	void FixedUpdate() {
        // 碰撞处理
        if ((m_uBehaviourFlag & (uint)EFFECTBEHAVIOUR.SP_BEHAVIOUR_MOVE) != 0 && (m_uBehaviourFlag & (uint)EFFECTBEHAVIOUR.SP_BEHAVIOUR_ROTATION) == 0) {
            if ((m_uBehaviourFlag & (uint)EFFECTBEHAVIOUR.SP_BEHAVIOUR_OBJECT) != 0 && m_ActionDatas.m_WatchAt != null) {
                if (m_ActionDatas.m_fCollideRange != 0 && Vector3.Distance(transform.position, m_ActionDatas.m_WatchAt.position + m_ActionDatas.m_PositionOffset) <= m_ActionDatas.m_fCollideRange) {
                    m_bCollide = true;
                }
            } else if ((m_uBehaviourFlag & (uint)EFFECTBEHAVIOUR.SP_BEHAVIOUR_POS) != 0) {
                if (m_ActionDatas.m_fCollideRange != 0 && Vector3.Distance(transform.position, m_ActionDatas.m_MovePosition + m_ActionDatas.m_PositionOffset) <= m_ActionDatas.m_fCollideRange) {
                    m_bCollide = true;
                }
            }
        }
        // m_bCollide is public, so it can also be set from outside.
        if (m_bCollide) {
            if (CollideEvent != null) {
                // 碰撞函数
                if (m_ActionDatas.m_Mehaviour != null) {
                    // The coroutine runs on m_Mehaviour rather than on this component.
                    // CollideEvent is cleared even when m_Mehaviour is null, so the event fires at
                    // most once.
                    m_ActionDatas.m_Mehaviour.StartCoroutine(CollideEvent(m_ActionDatas.m_Mehaviour, transform, m_ActionDatas.m_Attacker, m_ActionDatas.m_Defender));
                }
                CollideEvent = null;
            }
            // With SP_BEHAVIOUR_DESTROYSELF set, the object is destroyed on collision whether or not
            // an event fired.
            if (gameObject != null && (m_uBehaviourFlag & (uint)EFFECTBEHAVIOUR.SP_BEHAVIOUR_DESTROYSELF) != 0) {
                Destroy(gameObject);
            }
        }
	}
	
	void OnDestroy() {
        Script_Functions.objRemoveParent(gameObject);
        // Children flagged SP_CHILD_DESTROY are destroyed together with this node; null entries
        // are skipped.
        for (int i = 0; i < m_ChildTransforms.Count; i++) {
            if (m_ChildTransforms[i] == null) {
                continue;
            }
            
            EffectAttributes child = m_ChildTransforms[i].GetComponent<EffectAttributes>();
            if (child != null) {
                if (child.GetChildType(CHILDACTIONS.SP_CHILD_DESTROY)) {
                    Destroy(child.gameObject);
                }
            }
        }
        Script_Functions.objRemoveChilds(gameObject);
        // The backup copies and the Renderer.materials instances are runtime material objects that
        // Unity does not free with the GameObject, so they are destroyed here.
        foreach (Material m in m_BackupMaterials) {
            if (m != null) Destroy(m);
        }
        foreach (Material m in m_CurrentMaterials) {
            if (m != null) Destroy(m);
        }
    }

    #endregion
}
