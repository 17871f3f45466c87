/*
 * Builds a bone lookup for a character model and, in one overload, also merges its body mesh with
 * a face mesh into one skinned mesh. Both Generate overloads clear the caller's dictionary and
 * fill it by name with every transform under the model's first child whose name contains "Bip01".
 * The second overload also hangs weapon attach nodes under the hand tags. It then combines the
 * outlook model's own renderer with the "face" renderer of a temporary copy of baseModel.
 * recalculateIndexes turns each source bone weight into an index into the combined bone list,
 * using a name-to-index table filled just before.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class AvatarGenerator : MonoBehaviour 
{
	/// <summary>
	/// Maps each of the four indexes from a position in meshBones to a position in the combined
	/// list, looking the bone up by name in boneHash. For example, if boneIndex0 is 2 and
	/// meshBones[2] is "Bip01 Spine", which boneHash maps to 7, the result gets 7. The weights
	/// carry over because b starts as a copy of the struct. Every name must already be a key, or
	/// the unboxing cast throws.
	/// </summary>
	public static BoneWeight recalculateIndexes(BoneWeight bw, Hashtable boneHash, Transform[] meshBones) 
	{
		BoneWeight b = bw;
		b.boneIndex0 = (int)boneHash[meshBones[bw.boneIndex0].name];
		b.boneIndex1 = (int)boneHash[meshBones[bw.boneIndex1].name];
		b.boneIndex2 = (int)boneHash[meshBones[bw.boneIndex2].name];
		b.boneIndex3 = (int)boneHash[meshBones[bw.boneIndex3].name];
		return b;
	}
	
	/// <summary>
	/// Same remapping, but the key is the bone name with SubName appended, so boneHash must hold
	/// suffixed names.
	/// </summary>
	public static BoneWeight recalculateIndexes(BoneWeight bw, Hashtable boneHash, Transform[] meshBones, string SubName) 
	{
		BoneWeight b = bw;
		b.boneIndex0 = (int)boneHash[meshBones[bw.boneIndex0].name + SubName];
		b.boneIndex1 = (int)boneHash[meshBones[bw.boneIndex1].name + SubName];
		b.boneIndex2 = (int)boneHash[meshBones[bw.boneIndex2].name + SubName];
		b.boneIndex3 = (int)boneHash[meshBones[bw.boneIndex3].name + SubName];
		return b;
	}

	//애니메이션 스크립트를 사용하지 않을때..( NCP ) 사용...
	public void Generate(ref GameObject outlookModel, ref SortedDictionary<string, Transform> StoredDataBase)
	{
		//포인터 변수인 PartBoneDataBase 값을 초기화 //////
		StoredDataBase.Clear();
		
		for(int i = 0; i < outlookModel.transform.childCount; i++)
		{
			// Only the first matching child is scanned, because of the break below; passing true
			// includes inactive transforms and the child itself.
			if (outlookModel.transform.GetChild(i).name.Contains("Bip01")) 
			{
				Transform[] allChildren = outlookModel.transform.GetChild(i).GetComponentsInChildren<Transform>(true);
				foreach (Transform child in allChildren) 
				{                      
					//포인터 변수인 PartBoneDataBase 값을 추가 //////
					if (!StoredDataBase.ContainsKey(child.name)) {
						StoredDataBase.Add(child.name, child);
					}else
					{
						// When two transforms share a name, the later one in traversal order
						// replaces the earlier entry.
						StoredDataBase[child.name] = child;
					}
				}
				break;
			}
		}
	}


	//애니메이션 스크립트를 사용할때 ( C2 ) 
	public void Generate(ref GameObject outlookModel, ref SortedDictionary<string, Transform> StoredDataBase, GameObject baseModel) 
	{
		// The loaded template is kept inactive, and each copy made from it is activated after
		// Instantiate.
		GameObject BoneLink = GData.dataLoadManager.LoadSlot();
		BoneLink.SetActive(false);

		//포인터 변수인 PartBoneDataBase 값을 초기화 //////
		StoredDataBase.Clear();
		
		for(int i = 0; i < outlookModel.transform.childCount; i++)
		{
			if (outlookModel.transform.GetChild(i).name.Contains("Bip01")) 
			{
				Transform[] allChildren = outlookModel.transform.GetChild(i).GetComponentsInChildren<Transform>(true);
				foreach (Transform child in allChildren) 
				{                      
					//포인터 변수인 PartBoneDataBase 값을 추가 //////
					if (!StoredDataBase.ContainsKey(child.name)) {
						StoredDataBase.Add(child.name, child);
					}else
					{
						StoredDataBase[child.name] = child;
					}

					if(child.name == "tagrhand")
					{
						GameObject m_AttachNode = (GameObject) Instantiate(BoneLink);
						m_AttachNode.SetActive(true);
						// The node takes the hand tag's world position and a fixed world rotation
						// before it is parented, so parenting keeps that pose.
						m_AttachNode.transform.position = child.position;	
						m_AttachNode.transform.name = "EX_RIGHT_WEAPONATTACH";
						m_AttachNode.transform.eulerAngles = new Vector3(0f, 90, 0);
						m_AttachNode.transform.parent = child;
					}
					else if(child.name == "taglhand")
					{
						GameObject m_AttachNode = (GameObject) Instantiate(BoneLink);
						m_AttachNode.SetActive(true);
						m_AttachNode.transform.position = child.position;
						m_AttachNode.transform.name = "EX_LEFT_WEAPONATTACH";
						m_AttachNode.transform.eulerAngles = new Vector3(0f, 90, 0);
						m_AttachNode.transform.parent = child;
					}
				}
				break;
			}
		}

		List<CombineInstance> combiners  = new List<CombineInstance>();
		List<Material> materials = new List<Material>();
		List<Transform> bones = new List<Transform>();
		List<BoneWeight> weights = new List<BoneWeight>();
		List<Matrix4x4> bindposes = new List<Matrix4x4>();
		List<Texture2D> textureList = new List<Texture2D>();
		
		Hashtable boneHash = new Hashtable(); //create shortcuts 
		// i2 is the next free slot in bones, so bones, bindposes and the boneHash values stay in
		// the same order.
		int i2 = 0; //used to record which bone corresponds with which materials;
		
		// A copy of baseModel is made only so its face renderer can be read; it is destroyed
		// further down.
		GameObject model = (GameObject) GameObject.Instantiate(baseModel);
		model.SetActive(true);
		model.name = baseModel.name;
		SkinnedMeshRenderer[] smrA = model.GetComponentsInChildren<SkinnedMeshRenderer>(true);
		SkinnedMeshRenderer[] smrB = outlookModel.GetComponentsInChildren<SkinnedMeshRenderer>(true);
		
		
		model.SetActive(false);
		SkinnedMeshRenderer CombineSmr = null;

		foreach(SkinnedMeshRenderer smr in smrB)
		{
			// The first renderer whose name contains the outlook model's name becomes the combined
			// target; later code uses CombineSmr with no null check.
			if(smr.name.Contains(outlookModel.name))
			{
				CombineSmr = smr;
				
				CombineSmr.enabled = false; // 다른 SMR 로그인 해당 컨테이너를 보이지 않게 하기 위해  
				CombineSmr.name = "body";
				
				Material[] m = smr.sharedMaterials; // 텍스쳐 쉐어 메터리얼들을 가져옴.
				
				for(int i = 0; i < m.Length; i++)
				{
					Material material = m[i];
					
					if (material == null)  // 만일 메터리얼이 null 일때 새로운 메터리얼 생성.
						material = new Material(Shader.Find("Diffuse"));
					
					//create tmp material with its basic properties
					if(material.mainTexture != null)
					{
						textureList.Add(material.mainTexture as Texture2D);
					}
					else
					{
						// Both branches add an entry, so textureList stays index-aligned with
						// materials. This branch also resets the tiling of the shared material
						// object itself.
						textureList.Add (material.mainTexture as Texture2D);
						
						material.mainTextureOffset = new Vector2(0, 0);
						material.mainTextureScale = new Vector2(1, 1);
					}
					
					materials.Add(material);				
				}
				
				//creates a bone list for new object
				foreach(Transform bone in smr.bones)
				{
					if(!boneHash.ContainsKey(bone.name))
					{
						bones.Add(bone); //콤바인 본에 본들을 더함...
						boneHash.Add(bone.name, i2);
						++i2;
						
						// The bindpose takes the outlook root's space into this bone's space at
						// the current pose.
						bindposes.Add(bone.worldToLocalMatrix * outlookModel.transform.localToWorldMatrix);
					}
				}
				
				//collect relevant information in compatible form
				for(int sub = 0; sub < smr.sharedMesh.subMeshCount; sub++)
				{
					CombineInstance ci = new CombineInstance();
					ci.mesh = smr.sharedMesh;
					ci.subMeshIndex = sub;
					// With useMatrices true in CombineMeshes, this world matrix is baked into the
					// vertices.
					ci.transform = smr.transform.localToWorldMatrix;
					combiners.Add(ci);
				}
				
				Transform[] transforms = smr.bones;
				BoneWeight[] meshBoneweight =  smr.sharedMesh.boneWeights;
				
				foreach(BoneWeight bw in meshBoneweight)
				{
					// Weights are appended in the source mesh's vertex order, after the bone list
					// for this renderer is complete.
					weights.Add(recalculateIndexes(bw, boneHash, transforms));
				}
				break;
			}
		}
		
		// Combine face mesh and object mesh
		int id;
		id = 0;
		//------------------------------------------------------- Face merge 

		foreach(SkinnedMeshRenderer smr in smrA)
		{
			// 병합하고자 하는 오브젝트가 face 라면..
			if(smr.name.Contains("face"))
			{
				Material[] m	=	smr.sharedMaterials; // 텍스쳐 쉐어 메터리얼들을 가져옴.
				
				for(int i = 0; i < m.Length; i++)
				{
					Material material = m[i];
					
					if (material == null)  // 만일 메터리얼이 null 일때 새로운 메터리얼 생성.
						material = new Material(Shader.Find("Diffuse"));
					
					//create tmp material with its basic properties
					if(material.mainTexture != null)
					{
						textureList.Add(material.mainTexture as Texture2D);
					}
					else
					{
						textureList.Add (material.mainTexture as Texture2D);
						
						material.mainTextureOffset = new Vector2(0, 0);
						material.mainTextureScale = new Vector2(1, 1);
					}
					
					materials.Add(material);	
					// id ends as the index of the last face material and is later stored as
					// _materialID.
					id = materials.Count - 1;
				}
				
				//creates a bone list for new object
				foreach(Transform bone in smr.bones)
				{
					if(!boneHash.ContainsKey(bone.name))
					{
						bones.Add(bone); //콤바인 본에 본들을 더함...
						boneHash.Add(bone.name, i2);
						++i2;
						
						// The face bindposes are relative to the copy's root rather than the
						// outlook root.
						bindposes.Add(bone.worldToLocalMatrix * model.transform.localToWorldMatrix);
					}
				}
				
				//collect relevant information in compatible form
				for(int sub = 0; sub < smr.sharedMesh.subMeshCount; sub++)
				{
					CombineInstance ci = new CombineInstance();
					ci.mesh = smr.sharedMesh;
					ci.subMeshIndex = sub;
					ci.transform = smr.transform.localToWorldMatrix;

					
					combiners.Add(ci);
				}
				
				Transform[] transforms = smr.bones;
				BoneWeight[] meshBoneweight =  smr.sharedMesh.boneWeights;
				
				foreach(BoneWeight bw in meshBoneweight)
				{
					weights.Add(recalculateIndexes(bw, boneHash, transforms));
				}
				break;
			}
		}
		
		// These references are taken before the copy is destroyed, and emotionData's fields are
		// read further down.
		EmotionDataInfo emotionData = model.GetComponent<EmotionDataInfo>();
		AnimationTagEvent tagEvent = model.GetComponent<AnimationTagEvent>();
		
		//내부 복사본 삭제 ///
		Destroy(model);
		
		
		CombineSmr.sharedMesh = new Mesh();
		CombineSmr.enabled = true; //정보를 담은 새로만든 컨테이너를 보이게 함.
		CombineSmr.sharedMesh.name = "CombinedMesh";
		
		// mergeSubMeshes false keeps one submesh per CombineInstance, so submesh k pairs with
		// materials[k].
		CombineSmr.sharedMesh.CombineMeshes(combiners.ToArray(), false, true);
		CombineSmr.sharedMesh.Optimize();
		
		CombineSmr.sharedMaterials = new Material[materials.Count];
		
		Material[]  kCopyMat = new Material[materials.Count];
		
		for(int t = 0; t < materials.Count; t++)
		{
			// Each material is copied so the combined renderer owns its own instances; the
			// assignment on the line below this loop's end is then replaced by kCopyMat.
			kCopyMat[t] = new Material(materials[t]);
			
			kCopyMat[t].mainTexture = materials[t].mainTexture;
		}
		
		CombineSmr.sharedMaterials = materials.ToArray();

		CombineSmr.sharedMaterials = kCopyMat;
		
		// Bones, weights and bindposes are set after combining, in the order built above, so
		// weight indexes point into this array.
		CombineSmr.bones = bones.ToArray();
		CombineSmr.sharedMesh.boneWeights = weights.ToArray();
		CombineSmr.sharedMesh.bindposes = bindposes.ToArray();
		CombineSmr.sharedMesh.RecalculateNormals();
		CombineSmr.sharedMesh.RecalculateBounds();
		
		CombineSmr.sharedMesh.Optimize();
		
		// The outlook root's scale is set to a fixed 4 on each axis.
		outlookModel.transform.localScale = new Vector3(4, 4, 4);
		
		if(emotionData != null)
		{
			EmotionDataInfo infoData = outlookModel.AddComponent<EmotionDataInfo> ();
			infoData._meshName = CombineSmr.name;
			infoData._totalFace = emotionData._totalFace;
			infoData._rowFaceCount = emotionData._rowFaceCount;
			infoData._colFaceCount = emotionData._colFaceCount;
			// The stored mesh name is "body" because the target renderer was renamed earlier.
			infoData._materialID = id;
		}
		
		if(tagEvent != null)
		{
			// A fresh AnimationTagEvent is added, and no values from the base model's component
			// are copied into it.
			outlookModel.AddComponent<AnimationTagEvent>();
		}
	}
}
