/*
 * Merges the main textures of a model's renderers into a single atlas and points the renderers at
 * it. The first pass walks every transform, including inactive ones, and records one entry per
 * material slot. It looks at enabled SkinnedMeshRenderers first and then MeshRenderers, on each
 * transform in turn. If more than one entry is found, their textures are packed into a single
 * texture. The second pass walks the hierarchy in the same order with the same filters, so a
 * running index matches each material slot to its packed rectangle. Each slot gets a copied
 * material that uses the atlas with that rectangle as its offset and scale.
 */
using UnityEngine;
using System.Collections;

namespace Solleren.Utils
{
	/// <summary>
	/// Holds one material slot's main texture, offset and scale, as taken in the first pass.
	/// </summary>
	public class TexturePartsInfo{
		private Texture2D	textureData;
		private Vector2		textureOffset;
		private	Vector2		textureScale;
		
		public	Texture2D		TextureData{
			get{	return textureData;}
			set{	textureData = value;}
		}
		public	Vector2		TextureOffset{
			get{	return textureOffset;}
			set{	textureOffset = value;}
		}
		public	Vector2		TextureScale{
			get{	return textureScale;}
			set{	textureScale = value;}
		}
	}
	public static class TexturePacker
	{
		/// <summary>
		/// The renderers under the model are changed in place. The caller's reference is never
		/// reassigned.
		/// </summary>
		public static void Pack(ref GameObject targetModel){
			Transform[]	arrTranslation = null;
			Texture2D		textureResult;
			ArrayList		textureList = new ArrayList();


			if(targetModel != null){
				// Passing true includes inactive children, so hidden parts are packed too.
				arrTranslation = targetModel.transform.GetComponentsInChildren<Transform>(true);
				foreach(Transform objTrans in arrTranslation){
					
					//- SkinnedMeshRenderer List -
					SkinnedMeshRenderer[] arrSkinnedMeshRenderer = objTrans.GetComponents<SkinnedMeshRenderer>();
					foreach(SkinnedMeshRenderer objSkinnedMeshRenderer in arrSkinnedMeshRenderer){
						if(objSkinnedMeshRenderer != null && objSkinnedMeshRenderer.enabled == true
							&&objSkinnedMeshRenderer.material != null)
						{
							
							//- Loop Materials -
							Material[] arrMaterials = objSkinnedMeshRenderer.sharedMaterials;
							foreach(Material objMaterial in arrMaterials){
								
								TexturePartsInfo	texturePartsInfo = new TexturePartsInfo();
								if(objMaterial.mainTexture != null){
									texturePartsInfo.TextureData = (Texture2D)objMaterial.mainTexture;
								}
								texturePartsInfo.TextureOffset = objMaterial.mainTextureOffset;
								texturePartsInfo.TextureScale = objMaterial.mainTextureScale;
								
								textureList.Add(texturePartsInfo);
							}
						}
					}
		
					//- MeshRendererリスト -
					MeshRenderer[] arrMeshRenderer = objTrans.GetComponents<MeshRenderer>();
					foreach(MeshRenderer objMeshRenderer in arrMeshRenderer){
						if(objMeshRenderer != null && objMeshRenderer.enabled == true
							&& objMeshRenderer.material != null)
						{
							
							//- Material分ループ -
							Material[] objMaterials = objMeshRenderer.sharedMaterials;
							foreach(Material objMaterial in objMaterials){
								
								TexturePartsInfo	texturePartsInfo = new TexturePartsInfo();
								if(objMaterial.mainTexture != null){
									texturePartsInfo.TextureData = (Texture2D)objMaterial.mainTexture;
								}
								texturePartsInfo.TextureOffset = objMaterial.mainTextureOffset;
								texturePartsInfo.TextureScale = objMaterial.mainTextureScale;
								
								textureList.Add(texturePartsInfo);
							}
						}
					}
				}
			}

			// With zero or one entry, nothing is packed and the model is left unchanged.
			if(textureList.Count > 1){
				//結合するテクスチャ1024x1024の空のテクスチャを作成する
				textureResult = new Texture2D(1024, 1024);
				
				Texture2D[]	texTempArr = new Texture2D[textureList.Count];
				// Entries without a texture get a 1x1 stand-in so rects stay in list order.
				Texture2D	texBlank = new Texture2D(1, 1);
				
				for(int i = 0; i < textureList.Count; i++){
					TexturePartsInfo	tmpPartsInfo = (TexturePartsInfo)textureList[i];
					texTempArr[i] = tmpPartsInfo.TextureData != null ? tmpPartsInfo.TextureData : texBlank;
				}
				// PackTextures uses no padding and a 1024 maximum size. It returns one rectangle
				// per input, in input order, in 0 to 1 UV units. For example, four equal 512x512
				// textures give rectangles 0.5 wide and 0.5 high.
				Rect[] rectArr = textureResult.PackTextures(texTempArr, 0 ,1024) ;
				
				
				
				
				//テクスチャを合成
				int		loopCount = 0;
				// This walk must visit renderers and materials in exactly the same order as the
				// first pass. Otherwise loopCount + i would point to another slot's rectangle.
				arrTranslation = targetModel.transform.GetComponentsInChildren<Transform>(true);
				foreach(Transform objTrans in arrTranslation){
					//- SkinnedMeshRenderer List -
					SkinnedMeshRenderer[] arrSkinnedMeshRenderer = objTrans.GetComponents<SkinnedMeshRenderer>();
					
					foreach(SkinnedMeshRenderer objSkinnedMeshRenderer in arrSkinnedMeshRenderer){
						if(objSkinnedMeshRenderer != null && objSkinnedMeshRenderer.enabled == true
							&& objSkinnedMeshRenderer.material != null)
						{
							Material[] arrMaterials = objSkinnedMeshRenderer.sharedMaterials;
							Material[]	tmpMatArray = new Material[arrMaterials.Length];
							
							//- Material Loop. -
							for(int i = 0; i < arrMaterials.Length; i++){
								// Each slot gets a copy of its material, so materials shared with
								// other objects keep their own textures.
								tmpMatArray[i] = new Material(arrMaterials[i]);
								//MainTextureがある時に処理しないとエラーを吐く。
								if(arrMaterials[i].mainTexture != null){
									tmpMatArray[i].mainTexture = textureResult;
									// The rectangle's corner becomes the offset and its size
									// becomes the scale. This maps the 0 to 1 UVs into the slot's
									// cell: with rectangle (0.5, 0, 0.5, 0.5), UV (1, 1) samples
									// the atlas at (1, 0.5). The material's old offset and scale
									// are replaced, not combined.
									tmpMatArray[i].mainTextureOffset = new Vector2(rectArr[loopCount + i].x, rectArr[loopCount + i].y);
									tmpMatArray[i].mainTextureScale = new Vector2(rectArr[loopCount + i].width, rectArr[loopCount + i].height);
								}
							}
							
							//-レンダラーに新しいMaterialを登録。-
							objSkinnedMeshRenderer.sharedMaterials = tmpMatArray;
							
							//インデックス調整
							loopCount += arrMaterials.Length;
						}
					}
					
					//- MeshRendererリスト -
					MeshRenderer[] arrMeshRenderer = objTrans.GetComponents<MeshRenderer>();
					foreach(MeshRenderer objMeshRenderer in arrMeshRenderer){
						if(objMeshRenderer != null && objMeshRenderer.enabled == true
							&& objMeshRenderer.material != null)
						{
							//- Materialを取得 -
							Material[] objMaterials = objMeshRenderer.sharedMaterials;
							Material[] objTmpMatArray = new Material[objMaterials.Length];
							//- Material発行 -
							for(int i = 0; i < objMaterials.Length; i++){
								// The MeshRenderer pass works the same way and keeps advancing the
								// same loopCount after the skinned renderers of this transform.
								objTmpMatArray[i] = new Material(objMaterials[i]);
								//MainTextureがある時に処理しないとエラーを吐く。
								if(objMaterials[i].mainTexture != null){
									objTmpMatArray[i].mainTexture = textureResult;
									objTmpMatArray[i].mainTextureOffset = new Vector2(rectArr[loopCount + i].x, rectArr[loopCount + i].y);
									objTmpMatArray[i].mainTextureScale = new Vector2(rectArr[loopCount + i].width, rectArr[loopCount + i].height);
								}
								
							}
							//- レンダラーに新しいMaterialを登録。 -
							objMeshRenderer.sharedMaterials = objTmpMatArray;
							
							//インデックス調整
							loopCount += objMaterials.Length;
						}
					}
				}
			}
		}
	}
}
