/*
 * Holds a character's state, such as position, elapsed time, visibility and a queued animation,
 * and runs per-frame updates through two delegates set by InitializeBattleMob, InitializeFieldMob
 * or InitializeAvatar. ModelUpdate adds the frame time, calls the model delegate, then calls the
 * animation delegate, which cross-fades any queued CurrentAnimation and clears it so each request
 * plays once. Show and Hide switch every renderer under View plus the shadow component, guarded by
 * the Visible flag. Emotion attaches an EmotionDataInfo to View on first use and shares one
 * EmotionController with it before showing a face.
 */
using UnityEngine;
using Solleren.Roots;
using Solleren.ObjectEntities;
using Effect.Emotion;

namespace Solleren.Characters
{
	public class CharacterModel 
	{
		public Effect.Emotion.EmotionController m_emotionController;
		public ModelUpdateDelegate modelUpdateHandler;
		public AnimeUpdateDelegate animeUpdateHandler;
		
		public uint Id
		{
			get;
			set;
		}

		public string DisplayName
		{
			get;
			set;
		}

		public string CurrentAnimation
		{
			get;
			set;
		}

		public float CurrentAnimationSpeed
		{
			get;
			set;
		}

		public bool IsMyCharacter
		{
			get;
			set;
		}

		public Vector3 Position
		{
			get;
			set;
		}

		public Vector3 Rotation
		{
			get;
			set;
		}

		public bool Updated
		{
			get;
			set;
		}

		public bool Deletion
		{
			get;
			set;
		}

		public float Time
		{
			get;
			set;
		}

		/// <summary>
		/// 전투 장외로 빼낸 순간의 위치
		/// </summary>
		public Vector3 StackPosition
		{
			get;
			set;
		}
		
		
		public Vector3 TargetDirection
		{
			get;
			set;
		}
		public AvatarRoot AvatarRoot
		{ 
			get; 
			set;
		}
		public bool Visible
		{
			get;
			set;
		}
		public bool Movable
		{
			get;
			set;
		}
		
		public TrailPath TrailPath
		{
			get;
			set;
		}
		
		/// <summary>
		/// InitializeAvatar calls this before InitializeModel; the battle and field mob setups
		/// don't call it, so they leave TrailPath and its state as they were.
		/// </summary>
		public virtual void Initialize()
		{
			TrailPath = new TrailPath();
			TrailPath.Initialize();

			this.Time = 0f;
		}

		
		public Transform View
		{
			get;
			set;
		}

		public Animation Animation
		{
			get;
			set;
		}
		
		public FilController CharacterController
		{
			get;
			set;
		}

		/// <summary>
		/// Visible starts true, so a first Show returns at once while a first Hide still runs.
		/// </summary>
		public void InitializeModel()
		{
			Position = Vector3.zero;
			Rotation = Vector3.zero;
			Time = 0f;
			Visible = true;
			Movable = false;
		}
		
		
		public void InitializeBattleMob()
		{				
			InitializeModel();
			modelUpdateHandler = BattleMobModel;
			animeUpdateHandler = BattleMobAnime;
		}
		
		public void InitializeFieldMob()
		{
			InitializeModel();
			modelUpdateHandler = FieldMobModel;
			animeUpdateHandler = FieldMobAnime;
		}
		
		public void InitializeAvatar()
		{
			Initialize();
			InitializeModel();
			modelUpdateHandler = AvatarModel;
			animeUpdateHandler = AvatarAnime;
		}
		
		/// <summary>
		/// Clearing the name stops the next ModelUpdate from restarting the same clip, and speed
		/// goes back to 1 for the next request.
		/// </summary>
		public void ResetCurrentAnimation()
		{
			CurrentAnimation = string.Empty;
			CurrentAnimationSpeed = 1.0f;
		}
		
		/// <summary>
		/// 애님음 업데이트
		/// </summary>
		private void UpdateAnimation()
		{
			// Until one of the Initialize methods has assigned a handler, animation updates do
			// nothing.
			if(animeUpdateHandler != null)
			{
				animeUpdateHandler();
			}
		}
		
		private void BattleMobAnime()
		{
			if(!string.IsNullOrEmpty(CurrentAnimation))
			{
				// CurrentAnimation must name a clip in Animation, because its state is indexed
				// directly before the cross-fade.
				Animation[CurrentAnimation].speed = CurrentAnimationSpeed;
				Animation.CrossFade(CurrentAnimation);				
				ResetCurrentAnimation();
			}
		}
		
		private void FieldMobAnime()
		{
			if(!string.IsNullOrEmpty(CurrentAnimation))
			{
				Animation[CurrentAnimation].speed = CurrentAnimationSpeed;
				Animation.CrossFade(CurrentAnimation);
				ResetCurrentAnimation();
			}
		}
		
		private void AvatarAnime()
		{
			if(!string.IsNullOrEmpty(CurrentAnimation))
			{
				Animation[CurrentAnimation].speed = CurrentAnimationSpeed;
				Animation.CrossFade(CurrentAnimation);
				ResetCurrentAnimation();
			}
		}

		/// <summary>
		/// 모델
		/// </summary>
		private void UpdateModel(float time)
		{
			// Like the animation handler, this is null until an Initialize method has run.
			if(modelUpdateHandler != null)
			{
				modelUpdateHandler(time);
			}
		}
		
		private void BattleMobModel(float time)
		{
			
		}
		
		private void FieldMobModel(float time)
		{
			
		}
		
		private void AvatarModel(float time)
		{
		}
		
		public void ModelUpdate(float time)
		{
			// Time is added before the handlers run, so they see the new total; Time 1.5 plus a
			// frame time of 0.02 gives 1.52.
			this.Time += time;

			UpdateModel(time);
			UpdateAnimation();
		}


		public void Show()
		{
			// The guard reads the Visible flag, not the renderers themselves, so renderers changed
			// elsewhere are not corrected here.
			if( Visible 		== true) return;
			
			// Passing true includes inactive children, so their renderers are enabled as well.
			Transform [] children = View.GetComponentsInChildren<Transform>(true);
			
            foreach(Transform transform in children)
            {
                Renderer renderer = transform.renderer;
                if(null != renderer)
                {
                    renderer.enabled = true;
                }
            }
			
			// If the shadow sits under View, the loop has already enabled its renderer, and its
			// own Show then returns early.
			CharacterShadowComponent component = View.GetComponentInChildren<CharacterShadowComponent>();
			if(null != component)
			{
				component.Show();
			}
			
			Visible = true;
			
			return ;
		}
		
		public void Emotion(int nIndex)
		{
			// Uses a display time of 1.
			Emotion(nIndex, 1f);
		}
		
		public void Emotion(int nIndex, float time)
		{
			// Faces are not changed while the character is hidden.
			if( Visible 		==  false) return;
			
			var emotionDataInfo = View.GetComponent<EmotionDataInfo>();
			if(emotionDataInfo 	==	null)
			{
			    emotionDataInfo = View.gameObject.AddComponent<EmotionDataInfo>();
				
				// An existing controller is kept, but Setup and the steps after it run again.
				if(m_emotionController == null)
				    m_emotionController = new EmotionController();
				
				// 초기화 할때마다 새로 한다
				m_emotionController.Setup(GData.g_AvatorData.MESHNAMES[0]
											, 1
											, 1
											, 1
											, 0 );
				
				// 렌더러 가져기
				if(m_emotionController.SetRenderer(GData.g_AvatorData.FACENAME, View.gameObject) == false)
				{
					// When no face renderer is found under View, no face is shown.
					emotionDataInfo = null;
					return ;
				}
				
				m_emotionController.SetupResourceEmotion();
				m_emotionController.SetupEmotionDatas();
				
				emotionDataInfo._emotionController = m_emotionController; // 얼굴 표정 검색을 위해서 꼭 해줍니다.
				
				// Copies the controller's mesh, face layout, material and face name into the new
				// component, so its Start sets the controller up with the same values.
				m_emotionController.SynchronousBase(out emotionDataInfo._meshName
													, out emotionDataInfo._totalFace 
													, out emotionDataInfo._rowFaceCount
													, out emotionDataInfo._colFaceCount
													, out emotionDataInfo._materialID
													);			
				m_emotionController.SynchronousRenderer(out emotionDataInfo._faceName );		
				emotionDataInfo.enabled = true;
			} else {
				// A component that already exists supplies its controller, so both share one
				// instance.
				if(m_emotionController == null)
				{
					m_emotionController = emotionDataInfo._emotionController;
				}
		       	emotionDataInfo.enabled = true;
			}		
			
			// This can still be null if the existing component carried no controller.
			if(m_emotionController != null) 
			{
				m_emotionController.ShowEmotion((uint)nIndex);
				m_emotionController.SetShowTime(time);
			}
		}
		
		public void Hide()
		{
			if( Visible 		== false) return;
			
			// Mirrors Show, including inactive children.
			Transform [] children = View.GetComponentsInChildren<Transform>(true);
			
            foreach(Transform transform in children)
            {
                Renderer renderer = transform.renderer;
                if(null != renderer)
                {
                    renderer.enabled = false;
                }
            }
			
			CharacterShadowComponent component = View.GetComponentInChildren<CharacterShadowComponent>();
			if(null != component)
			{
				component.Hide();
			}
			
			Visible = false;
		}
	}
}
