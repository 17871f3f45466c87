/*
 * Mirrors a CharacterModel onto a Unity object during battle, and fades the object out before
 * destroying it. Each physics step it copies the model's position and rotation to the transform,
 * but only while the model reports Updated. Once the model is flagged Deletion, the object fades
 * and is then destroyed. The fade swaps each material to one of two fade shaders and lowers its
 * alpha; both shaders are cached in Start from the object tagged GameMainObject. OnDestroy invokes
 * destroyEventHandler and records the destruction for IsMobViewDestroyed. Nothing happens until
 * CharacterModel is assigned.
 */
using UnityEngine;
using Solleren.Characters;
using Solleren.Tasks.Base;

public class BattleMobView : MonoBehaviour {
	public delegate void DestroyEventHandler();
	public DestroyEventHandler destroyEventHandler;

	CharacterModel characterModel;
	public CharacterModel CharacterModel {
		set {
			characterModel = value;
		}
		get {
			return characterModel;
		}
	}
	private bool isMobViewDestroyed;
	private GameMainObject gameMainObject;
	private Shader transparentTextureFadeShader;
	private Shader vertexColorOnlyFadeShader;

	void Start () {
		gameMainObject = GameObject.FindWithTag("GameMainObject").GetComponent<GameMainObject>();
		transparentTextureFadeShader = gameMainObject.TransparentTextureFadeShader;
		vertexColorOnlyFadeShader = gameMainObject.VertexColorOnlyFadeShader;
		isMobViewDestroyed = false;
	}

	private float currentTransparency = 1.0f;
	private float fadeSmooth = 5.0f;
	
	void FixedUpdate () {

		if( characterModel == null ) return;

		if (characterModel.Deletion)
		{
			// Inside FixedUpdate, Time.deltaTime is the fixed step. With a step of 0.02, the
			// factor is 0.1, so transparency goes 1.0, 0.9, 0.81 and so on, and drops below 0.05
			// on the 29th step (0.9^29 ≈ 0.047).
			currentTransparency = Mathf.Lerp( currentTransparency, 0f, Time.deltaTime * fadeSmooth );
			FadeOutTransform(this.transform);
			if (currentTransparency < 0.05)
			{
				GameObject.Destroy(this.gameObject);
				// Destroy takes effect at the end of the frame; the return skips the transform
				// copy for this step.
				return;
			}
		}

		if( !characterModel.Updated ) return;

		transform.position	= characterModel.Position;
		transform.eulerAngles = characterModel.Rotation;
	}

	private void FadeOutTransform(Transform trans)
	{
		// Passing true includes inactive children, so hidden parts of the model fade too.
		Transform[] transforms = trans.GetComponentsInChildren<Transform>(true);
		foreach (Transform ts in transforms)
		{
			Renderer rd = ts.renderer;
			if (rd != null)
			{
				foreach (Material m in rd.materials)
				{
					Color orgColor = m.color;
					// Materials without a main texture get the vertex-colour fade shader, and
					// textured ones get the texture fade shader. Only the alpha channel of the
					// colour is scaled.
					if (m.mainTexture == null)
					{
						m.shader = vertexColorOnlyFadeShader;
					}
					else
					{
						m.shader = transparentTextureFadeShader;

					}
					m.color = new Color(orgColor.r, orgColor.g, orgColor.b, orgColor.a * currentTransparency);

				}
			}
		}
	}

	public GameObject NamePlate {
		get;
		set;
	}

	void OnDestroy()
	{
		// Subscribers are notified before the model reference is cleared.
		if (destroyEventHandler != null)
			destroyEventHandler();
		isMobViewDestroyed = true;
		CharacterModel = null;
	}

	public bool IsMobViewDestroyed()
	{
		return isMobViewDestroyed;
	}
	
}
