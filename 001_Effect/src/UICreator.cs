/*
 * Instantiates GUI prefabs and rescales panel layouts. CreateUI and CreateRootUI load a prefab
 * from Resources, either under Prefabs/GUI/ or by the path as given. They throw ArgumentException
 * when nothing loads and force each clone active. RemakePanel walks every transform under an
 * anchor and, depending on the components it finds (button, progress bar, sprite, sprite text,
 * scroll list), scales the size and pulls the position toward the anchor by ratio. Button labels
 * are handled together with their button, and later passes skip them so they are not scaled twice.
 */
using UnityEngine;
using Solleren.NetworkTasks;

public class UICreator : MonoBehaviour {
	public UICreator ()
	{
	}
	/// <summary>
	/// 対象のUIプレハブをシーンに動的に展開する
	/// </summary>
	/// <returns>
	/// The UI.
	/// </returns>
	/// <param name='Params'>
	/// Params.
	/// </param>
	public GameObject CreateUI(string Params ){
		GameObject obj = GetPrefab( Params );
		if( obj == null )
		{
			string errMessage = "CreateUI: object is null";
			throw new System.ArgumentException(errMessage);
		}
		// Instantiate is the static UnityEngine.Object method inherited through MonoBehaviour.
		GameObject clone = Instantiate(obj) as GameObject;
		
		//オブジェクトがSetActive(false)で動的に生成されるのを防ぐ。
		clone.SetActive(true);

		return clone;
	}

	private GameObject GetPrefab(string Params){
		string path = "Prefabs/GUI/" + Params;
		return Resources.Load(path) as GameObject;
	}

	/// <summary>
	/// The battle GUI comes from GData.dataLoadManager rather than Resources. Unlike CreateUI there
	/// is no null check and no forced SetActive.
	/// </summary>
	public GameObject CreateBattleGUI(){
		return Instantiate(GData.dataLoadManager.LoadBattleGUI("BattleGUI")) as GameObject;
	}
	
	/// <summary>
	/// 対象のUIプレハブをシーンに動的に展開する
	/// </summary>
	/// <returns>
	/// The UI.
	/// </returns>
	/// <param name='Params'>
	/// Params.
	/// </param>
	public GameObject CreateRootUI( string Params ){
		GameObject obj = GetPrefabRoot( Params );
		if( obj == null )
		{
			string errMessage = "CreateUI: object is null";
			throw new System.ArgumentException(errMessage);
		}
		GameObject clone = Instantiate(obj) as GameObject;
		
		//オブジェクトがSetActive(false)で動的に生成されるのを防ぐ。
		clone.SetActive(true);

		return clone;
	}

	/// <summary>
	/// Unlike GetPrefab, the path is used unchanged, so callers pass a full Resources path such as
	/// the chat root.
	/// </summary>
	private GameObject GetPrefabRoot( string Params ){
		string path = Params;
		return Resources.Load(path) as GameObject;
	}
	
	
	/// <summary>
	/// Scales an object's offset from a reference point. With obj_pos 5, p_offset 2 and ratio 0.5
	/// the result is 1.5, and callers add the reference back to get 3.5.
	/// </summary>
	public static float GetInPanelPos( float obj_pos, float p_offset, float ratio )
	{
		float offset = obj_pos - p_offset;
		return offset * ratio;
	}
	
	/// <summary>
	/// True for a child of a UIButton that has no textimage child and is named after the parent's
	/// first character plus "-2_text". For a parent named "3-Attack" that name is "3-2_text".
	/// RemakePanel has already resized such a label through its button.
	/// </summary>
	private static bool IsButtonFallbackLabel( Transform tr )
	{
		Transform parent = tr.parent;
		if( parent == null || parent.GetComponent<UIButton>() == null ) return false;
		if( parent.FindChild("textimage") != null ) return false;
		return tr.name == parent.name.Substring(0,1) + "-2_text";
	}
	
	/// <summary>
	/// UIの配置をやり直す。
	/// </summary>
	/// <param name='anchor'>
	/// パネルのアンカー位置
	/// </param>
	/// <param name='ratio'>
	/// リサイズする比率
	/// </param>
	public void RemakePanel( Transform anchor, float ratio,Solleren.Utils.GUIHelper.Align2D align ){
		Vector3 pos = anchor.transform.position;

		// Passing true includes inactive children and the anchor itself. The anchor's offset is
		// zero, so it keeps its position.
		Transform[] childlenList = anchor.GetComponentsInChildren<Transform>(true);
		foreach( Transform tr in childlenList )
		{
			pos = anchor.transform.position;
			
			//ボタン系の位置を計算する
			UIButton Button = tr.GetComponent<UIButton>();
			if( Button != null )
			{
				// Top-left alignment scales both axes toward the anchor.
				if( align == Solleren.Utils.GUIHelper.Align2D.Align_TopLeft ){
					Button.SetSize( Button.width * ratio ,Button.height * ratio);
					tr.position = new Vector3(pos.x + GetInPanelPos(tr.position.x,pos.x,ratio), pos.y + GetInPanelPos(tr.position.y, pos.y, ratio), tr.position.z);
				}else{
					Button.SetSize( Button.width * ratio ,Button.height * ratio);
					float x,y;
					//X軸の調整
					if( ((int)align & (int)Solleren.Utils.GUIHelper.Align2D.Align_Left) > 0 ){
						x = tr.position.x;
					}else{
						x = pos.x + GetInPanelPos(tr.position.x,pos.x,ratio);
					}
					
					
					//Y軸の調整
					if( ((int)align & (int)Solleren.Utils.GUIHelper.Align2D.Align_Bottom) > 0 ){
						y = tr.position.y;
					}else{
						y = pos.y + GetInPanelPos(tr.position.y, pos.y, ratio);
					}
					
					tr.position = new Vector3(x, y, tr.position.z);
				}
				
				
				//ラベル類のリサイズ
				Transform child = tr.FindChild("textimage");
				Transform SkillName = tr.FindChild("SkillNameLabel");
				
				if( child == null )
				{
					// This fallback name is the same one IsButtonFallbackLabel tests, so the
					// sprite pass below skips these labels.
					child = tr.FindChild(tr.name.Substring(0,1) + "-2_text");
				}
				
				if( child != null ){
					SimpleSprite ss = child.GetComponent<SimpleSprite>();
					if( ss != null ){
						ss.SetSize( ss.width * ratio ,ss.height * ratio);
						
						// The label is scaled about the button's already-moved position, so it
						// keeps its place relative to the button.
						Vector3 parentPos = Button.transform.position;
						ss.transform.position = new Vector3(parentPos.x + GetInPanelPos(ss.transform.position.x,parentPos.x,ratio),
						parentPos.y + GetInPanelPos(ss.transform.position.y,parentPos.y,ratio),
						ss.transform.position.z);
					}
				}else if(SkillName != null ){
					SpriteText ss = SkillName.GetComponent<SpriteText>();
					if( ss != null ){
						Vector3 parentPos = Button.transform.position;
						// The skill name is scaled only in x and is not resized. Its y is set
						// below the button centre: a button at y 10 with height 2 and
						// characterSize 0.5 gives 9.25.
						ss.transform.position = new Vector3(parentPos.x + GetInPanelPos(ss.transform.position.x,parentPos.x,ratio),
							tr.position.y - (Button.height - ss.characterSize)/2,
							ss.transform.position.z);
					}
				}
			}
			
			//HPバーなどのプログレスバー系の位置を計算する
			UIProgressBar Prog = tr.GetComponent<UIProgressBar>();
			if( Prog != null ){
				Prog.SetSize( Prog.width * ratio ,Prog.height * ratio);
				tr.position = new Vector3(pos.x + GetInPanelPos(tr.position.x,pos.x,ratio), pos.y + GetInPanelPos(tr.position.y, pos.y, ratio), tr.position.z);
			}
			
			//画像系の位置を調整する。
			SimpleSprite sprite = tr.GetComponent<SimpleSprite>();
			
			//キャラ名のラベル画像には下のパラメータは発生しないとする。
			if( sprite != null && sprite.name != "textimage" && !IsButtonFallbackLabel(tr) ){
				//リスト要素の場合は対象外とする（スクロールリストにぶら下がっているものを判別)
				bool isScrollListItem = false;
				// Scaling applies only when the parent has no UIListItemContainer. A sprite under
				// a list item container, or one with no parent, is left as is.
				if( sprite.transform.parent != null ){
					if( sprite.transform.parent.transform.GetComponent<UIListItemContainer>() == null ){
						isScrollListItem = true;	
					}
				}
				if(isScrollListItem){
					sprite.SetSize( sprite.width * ratio ,sprite.height * ratio);
					sprite.transform.position = new Vector3(pos.x + GetInPanelPos(sprite.transform.position.x,pos.x,ratio), pos.y + GetInPanelPos(sprite.transform.position.y, pos.y, ratio), sprite.transform.position.z);
				}
			}

			//LPラベルなどのスプライトテキスト系の位置を調整する。
			SpriteText stext = tr.GetComponent<SpriteText>();
			if( stext != null ){
				//リスト要素の場合は対象外とする（スクロールリストにぶら下がっているものを判別)
				bool isScrollListItem = false;
				if( stext.transform.parent != null ){
					if( stext.transform.parent.transform.GetComponent<UIListItemContainer>() == null ){
						isScrollListItem = true;	
					}
				}
				if(isScrollListItem){
					tr.position = new Vector3(pos.x + GetInPanelPos(tr.position.x,pos.x,ratio), pos.y + GetInPanelPos(tr.position.y, pos.y, ratio), tr.position.z);
					// Text is scaled through localScale instead of a size call.
					tr.localScale = new Vector3(ratio,ratio,ratio);
				}
			}
			
			//一覧コントローラー位置調整（特殊）
			UIScrollList l_scroll = tr.GetComponent<UIScrollList>();
			if( l_scroll != null ){
				l_scroll.transform.position = new Vector3(pos.x + GetInPanelPos(l_scroll.transform.position.x,pos.x,ratio),
						pos.y + GetInPanelPos(l_scroll.transform.position.y,pos.y,ratio),
						l_scroll.transform.position.z);
				// The whole list is scaled through localScale, and its items scale with it as
				// children.
				l_scroll.transform.localScale = new Vector3(ratio,ratio,ratio);
			}
			
			//これらに該当しないものはremake不要とする。
			
		}
	}
}
