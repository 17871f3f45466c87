/*
 * Drives a popup of five magic buttons with an open and close animation, and casts the chosen
 * magic. UpdateQuickWnd copies five entries of a magic list from a start index and labels the
 * buttons. ObjOpenFlower and ObjCloseFlower record the scale and position change and a start time.
 * Update then moves the petal object for m_fDuration seconds, fades the button labels, and finally
 * snaps to the exact end state. The ObjUseMagic handlers pass their slot's magic to PrepareCast,
 * which posts a cast packet or hands the magic to the field task, then start closing.
 */
using UnityEngine;
using Solleren.Characters;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols.Structure;
using Oblefen.GameData;

using Solleren.NetworkTasks;
using Solleren.FieldTasks;

public class QuickFlower : MonoBehaviour {
	/// <summary>
	/// Slot count; it sizes both the button array and the magic array.
	/// </summary>
	public const int QUICK_PER_FLOWER = 5;

	public MonoBehaviour m_FlowerPetal;
	public UIButton[] m_FlowerBase = new UIButton[QUICK_PER_FLOWER];

	protected Vector3 m_OpenPetal, m_ClosePetal, m_DeltaPetal, m_StartPetal, m_DestPetal, m_DeltaPositionPetal;

	protected _MAGICDATA_[] m_MagicData = new _MAGICDATA_[QUICK_PER_FLOWER];

	protected bool m_bOpen = false;
	protected bool m_bAnim = false;

	/// <summary>
	/// The start time is real time, so the elapsed-time check ignores time scale.
	/// </summary>
	protected float m_fAnimCount = -10.0f, m_fStartTime;
	public float m_fDuration = 0.1f;
	public float m_fRadius = 75;
	// Use this for initialization
	void Start () {
		// The object starts hidden; ObjActive toggles it.
		gameObject.SetActive(false);

		m_OpenPetal = m_FlowerPetal.transform.localScale;
		// The closed scale is 40% of the authored scale, so (1,1,1) becomes (0.4,0.4,0.4).
		m_ClosePetal = m_OpenPetal * 0.4f;

		m_StartPetal = m_FlowerPetal.transform.position;
		// The open position is one unit toward negative z from the start position.
		m_DestPetal = m_StartPetal + new Vector3(0, 0, -1);

		m_FlowerPetal.transform.localScale = m_ClosePetal;
	}

	public void UpdateQuickWnd(_MAGICDATA_[] magicdata, int index) {
		for (int i = 0; i < m_MagicData.Length; i++) {
			// Slots past the end of the list become null and get empty labels. With a list of 7
			// and index 5, slots 0 and 1 are filled and slots 2 to 4 are cleared.
			if (index + i >= magicdata.Length) m_MagicData[i] = null;
			else m_MagicData[i] = magicdata[index + i];

			if (m_MagicData[i] == null) {
				m_FlowerBase[i].Text = string.Empty;
			}
			else {
				m_FlowerBase[i].Text = m_MagicData[i].pName;
			}
		}
	}

	// Update is called once per frame
	void Update () {
		if (m_bAnim) {
			float fNow = Time.realtimeSinceStartup;

			if (fNow - m_fStartTime < m_fDuration) {
				// Each frame adds the share deltaTime / m_fDuration of the whole change.
				m_FlowerPetal.transform.localScale += m_DeltaPetal * Time.deltaTime / m_fDuration;
				m_FlowerPetal.transform.position += m_DeltaPositionPetal * Time.deltaTime / m_fDuration;

				foreach (UIButton button in m_FlowerBase) {
					Color buttoncolor = button.spriteText.Color;

					if (m_bOpen) buttoncolor.a = Time.deltaTime / m_fDuration;
					else buttoncolor.a = 1.0f - Time.deltaTime / m_fDuration;

					button.spriteText.Color = buttoncolor;
				}
			}
			else {
				// Once the duration has passed, exact end values replace the accumulated steps and
				// the animation stops.
				if (!m_bOpen) {
					m_FlowerPetal.transform.localScale = m_ClosePetal;
					m_FlowerPetal.transform.position = m_StartPetal;

					foreach (UIButton button in m_FlowerBase) {
						Color buttoncolor = button.spriteText.Color;

						buttoncolor.a = 0.0f;

						button.spriteText.Color = buttoncolor;
					}
				}
				else {
					m_FlowerPetal.transform.localScale = m_OpenPetal;
					m_FlowerPetal.transform.position = m_DestPetal;

					foreach (UIButton button in m_FlowerBase) {
						Color buttoncolor = button.spriteText.Color;

						buttoncolor.a = 1.0f;

						button.spriteText.Color = buttoncolor;
					}
				}
				m_bAnim = false;
			}
		}
	}

	void ObjOpenFlower() {
		if (!m_bOpen) {
			// The change is measured from the current transform, so the animation starts wherever
			// the petal is now.
			m_DeltaPetal = m_OpenPetal - m_FlowerPetal.transform.localScale;
			m_DeltaPositionPetal = m_DestPetal - m_FlowerPetal.transform.position;

			m_fStartTime = Time.realtimeSinceStartup;
			m_bAnim = true;
			m_bOpen = true;
		}
	}
	void ObjCloseFlower() {
		if (m_bOpen) {
			m_DeltaPetal = m_ClosePetal - m_FlowerPetal.transform.localScale;
			m_DeltaPositionPetal = m_StartPetal - m_FlowerPetal.transform.position;

			m_fStartTime = Time.realtimeSinceStartup;
			m_bAnim = true;
			m_bOpen = false;
		}
	}

	void ObjActive() {
		if (gameObject.activeInHierarchy) {
			gameObject.SetActive(false);
		}
		else {
			gameObject.SetActive(true);
		}
	}

	void PrepareCast(_MAGICDATA_ magicdata) {
		// Null slots and passive magic do nothing.
		if (magicdata == null || magicdata.cTarget == _MAGICDATA_.Target.PASSIVE) return;

		FieldTask theField = (FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);
		// A cast needs a field task with a nonzero controlled NPC id.
		if (theField == null || theField.ContorolNPCID == 0) return;

		if (magicdata.cTarget == _MAGICDATA_.Target.POS ||
			magicdata.cTarget == _MAGICDATA_.Target.TargetOrPosition) {
			// Range type 3 is cast at once next to the controlled NPC. Other position magic is
			// stored as the field task's FocusMagic and is not sent.
			if (magicdata.cRangeType == 3) {
				NPCCharacter contorolNPC = theField.GetContorolNPC();
				if (contorolNPC == null || contorolNPC.prefabobject == null) return;

				RequestCastPos packet = new RequestCastPos();
				packet.magic = magicdata.id;
				// The 2D position takes the world x and z.
				packet.pos = new Vector2D(contorolNPC.GetPosition().x, contorolNPC.GetPosition().z);

				Debug.Log("PrepareCast " + contorolNPC.prefabobject.transform.localScale.z);
				// A non-negative x scale moves the point one unit toward lower x, and a negative
				// one moves it toward higher x. For example, x 10 with scale 1 gives 9.
				if(contorolNPC.prefabobject.transform.localScale.x >= 0)
					packet.pos.x -= 1;
				else
					packet.pos.x += 1;

				NetworkTask.PostPacket(packet);
			}
			else {
				theField.FocusMagic = magicdata;
			}
		}
		else {
			// All other target types are cast on the controlled NPC itself.
			RequestCastTarget packet = new RequestCastTarget();

			packet.magic = magicdata.id;
			packet.target = theField.ContorolNPCID;

			NetworkTask.PostPacket(packet);
		}
	}

	void ObjUseMagic0() {
		// Slot 0 acts only while the menu is open and not animating.
		if (m_bOpen && !m_bAnim) {
			PrepareCast(m_MagicData[0]);
			ObjCloseFlower();
		}
	}
	void ObjUseMagic1() {
		// ObjCloseFlower does nothing if the menu is already closed.
		PrepareCast(m_MagicData[1]);
		ObjCloseFlower();
	}
	void ObjUseMagic2() {
		PrepareCast(m_MagicData[2]);
		ObjCloseFlower();
	}	
	void ObjUseMagic3() {
		PrepareCast(m_MagicData[3]);
		ObjCloseFlower();
	}	
	void ObjUseMagic4() {
		PrepareCast(m_MagicData[4]);
		ObjCloseFlower();
	}
}
