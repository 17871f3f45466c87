// Stand-in for UnityEngine.Mesh, MeshFilter, BoneWeight and CombineInstance: mesh data kept in memory; drawn by nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct BoneWeight
	{
		public int boneIndex0;
		public int boneIndex1;
		public int boneIndex2;
		public int boneIndex3;
	}

	public struct CombineInstance
	{
		public Mesh mesh { get; set; }
		public int subMeshIndex { get; set; }
		public Matrix4x4 transform { get; set; }
	}

	public class Mesh : Object
	{
		private List<int[]> m_SubMeshes = new List<int[]> { new int[0] };

		public Vector3[] vertices { get; set; } = new Vector3[0];
		internal Vector3[] normals { get; set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public BoneWeight[] boneWeights { get; set; } = new BoneWeight[0];
		public Matrix4x4[] bindposes { get; set; } = new Matrix4x4[0];
		public Bounds bounds { get; set; }

		public int subMeshCount { get { return m_SubMeshes.Count; } }

		public int[] triangles
		{
			get
			{
				List<int> all = new List<int>();
				foreach (int[] sub in m_SubMeshes) all.AddRange(sub);
				return all.ToArray();
			}
			set { m_SubMeshes = new List<int[]> { value ?? new int[0] }; }
		}

		private int[] GetTriangles(int submesh) { return (int[])m_SubMeshes[submesh].Clone(); }

		/// <summary>Joins the meshes, each moved by its matrix, into this one: one submesh per
		/// instance unless mergeSubMeshes. Bone weights and bind poses are left for the caller.</summary>
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
		{
			List<Vector3> verts = new List<Vector3>();
			List<Vector3> norms = new List<Vector3>();
			List<Vector2> uvs = new List<Vector2>();
			List<int[]> subs = new List<int[]>();
			List<int> merged = new List<int>();
			foreach (CombineInstance ci in combine)
			{
				if (ci.mesh == null)
					continue;
				int start = verts.Count;
				foreach (Vector3 v in ci.mesh.vertices)
					verts.Add(useMatrices ? ci.transform.MultiplyPoint3x4(v) : v);
				foreach (Vector3 n in ci.mesh.normals)
					norms.Add(useMatrices ? ci.transform.MultiplyVector(n).normalized : n);
				uvs.AddRange(ci.mesh.uv);
				int[] tris = ci.mesh.GetTriangles(ci.subMeshIndex);
				for (int i = 0; i < tris.Length; i++)
					tris[i] += start;
				if (mergeSubMeshes)
					merged.AddRange(tris);
				else
					subs.Add(tris);
			}
			vertices = verts.ToArray();
			normals = norms.Count == verts.Count ? norms.ToArray() : new Vector3[0];
			uv = uvs.Count == verts.Count ? uvs.ToArray() : new Vector2[0];
			m_SubMeshes = mergeSubMeshes ? new List<int[]> { merged.ToArray() } : subs;
			if (m_SubMeshes.Count == 0)
				m_SubMeshes.Add(new int[0]);
			boneWeights = new BoneWeight[0];
			bindposes = new Matrix4x4[0];
			RecalculateBounds();
		}

		public void Optimize() { }

		/// <summary>Each vertex normal is the normalised sum of the normals of the triangles that use it.</summary>
		public void RecalculateNormals()
		{
			Vector3[] verts = vertices;
			Vector3[] result = new Vector3[verts.Length];
			foreach (int[] tris in m_SubMeshes)
			{
				for (int i = 0; i + 2 < tris.Length; i += 3)
				{
					Vector3 n = Vector3.Cross(verts[tris[i + 1]] - verts[tris[i]], verts[tris[i + 2]] - verts[tris[i]]);
					result[tris[i]] += n;
					result[tris[i + 1]] += n;
					result[tris[i + 2]] += n;
				}
			}
			for (int i = 0; i < result.Length; i++)
				result[i] = result[i].normalized;
			normals = result;
		}

		public void RecalculateBounds()
		{
			Vector3[] verts = vertices;
			if (verts.Length == 0)
			{
				bounds = new Bounds();
				return;
			}
			Bounds b = new Bounds(verts[0], Vector3.zero);
			foreach (Vector3 v in verts)
				b.Encapsulate(v);
			bounds = b;
		}
	}

	public class MeshFilter : Component
	{
		/// <summary>The mesh as the prefab holds it (a blank one when the prefab names none).</summary>
		[SerializeField] Mesh m_Mesh;
		public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }

		/// <summary>This filter's mesh (Unity would hand out a copy on first read; the stand-in keeps one).</summary>
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}
}
