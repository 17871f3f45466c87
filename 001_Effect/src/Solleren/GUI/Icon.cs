/*
 * Sets up an item icon object and fills the fields of its info panel. Create names, tags and
 * parents the object, then gives it a per-icon material with the item texture. The setInfo methods
 * write into fixed child paths under Info, and do nothing until a caller assigns Info.
 */
using UnityEngine;

namespace Solleren.GUI {
public class Icon {
	public GameObject Main;
	public GameObject Info;
	
	public GameObject InfoBase;
	public GameObject InfoScbar;
	public GameObject InfoText;
	
	
	public Material IconMaterial ;

	public void Create(GameObject obj,Transform root,uint id,int type){
		Main = obj;
		obj.tag = "Icon";
		obj.name = "Icon";
		obj.transform.parent = root;

		MeshRenderer renderer = obj.transform.Find("icon").GetComponent<MeshRenderer>();
		// Reading renderer.material gives this renderer its own material instance. Changing that
		// texture therefore leaves other icons alone, and IconMaterial can later be handed to
		// setInfo_Icon.
		IconMaterial = renderer.material;
		
		// For id 25 the texture path is "EZGUI/Icons/Textures/IC25". If no texture exists at that
		// path, commonicon is used.
		string path = "IC" + id;
		Texture2D tt = Resources.Load("EZGUI/Icons/Textures/" + path) as Texture2D;
		if(tt == null)
		{
			tt = Resources.Load("EZGUI/Icons/Textures/commonicon") as Texture2D;
		}
		IconMaterial.mainTexture = tt ;
		IconMaterial.mainTextureScale = new Vector2(1f,1f);
		// The instance is also assigned as the shared material, so the renderer draws with the
		// texture set above.
		renderer.sharedMaterial = IconMaterial;

		// Key items (the special item type) get no count label. All other kinds show "01".
		if(type != (int)Oblefen.GameData._ITEMDATA_.ITEMTYPE_SPECIAL){
			//数値
			SpriteText st = obj.transform.Find("Value").GetComponent<SpriteText>();
			st.Text = "01";
		}

	}

	public void setInfo_Icon(Material material){
		if(Info == null)return;
		// The "(Clone)" segments in each path mean these info parts must be instantiated children
		// of Info under exactly those names. If one is missing, Find returns null and the chained
		// call throws.
		MeshRenderer renderer = Info.transform.Find("01_ItemName(Clone)/1_icon").GetComponent<MeshRenderer>();
		renderer.sharedMaterial = material ;
	}
	
	public void setInfo_Price(string data){
		if(Info == null)return;
		SpriteText st = Info.transform.Find("02_price(Clone)/2_price").GetComponent<SpriteText>();
		st.Text = data;
	}
	
	public void setInfo_Name(string data){
		if(Info == null)return;
		SpriteText st = Info.transform.Find("01_ItemName(Clone)/2_ItemName").GetComponent<SpriteText>();
		st.Text = data;
	}
	public void setInfo_Category(string data){
		if(Info == null)return;
		SpriteText st = Info.transform.Find("01_ItemName(Clone)/3_ItemName").GetComponent<SpriteText>();
		st.Text = data;
	}

	public void setInfo_Help(string data){
		if(Info == null)return;
		SpriteText st = Info.transform.Find("10_itemtext(Clone)/2_text").GetComponent<SpriteText>();
		st.Text = data;
	}

	public void setInfo_Attack(string data){
		if(Info == null)return;
		SpriteText st = Info.transform.Find("12_Conditions(Clone)/4_Value").GetComponent<SpriteText>();
		st.Text = data;
	}
}

}
