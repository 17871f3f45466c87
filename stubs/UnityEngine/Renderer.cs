// Stand-in for UnityEngine.Renderer, MeshRenderer, SkinnedMeshRenderer and TrailRenderer: keep materials and settings; draw nothing.
namespace UnityEngine
{
	public class Renderer : Component
	{
		private Material[] m_Materials = new Material[0];

		public bool enabled { get; set; } = true;

		public Matrix4x4 worldToLocalMatrix { get { return transform.worldToLocalMatrix; } }

		/// <summary>The world-space box around the mesh drawn, as placed by the object's transform.</summary>
		public Bounds bounds
		{
			get
			{
				Bounds local = LocalMeshBounds();
				Matrix4x4 m = transform.localToWorldMatrix;
				Vector3 c = local.center, e = local.extents;
				Bounds world = new Bounds(m.MultiplyPoint3x4(c), Vector3.zero);
				for (int i = 0; i < 8; i++)
					world.Encapsulate(m.MultiplyPoint3x4(c + new Vector3((i & 1) != 0 ? e.x : -e.x, (i & 2) != 0 ? e.y : -e.y, (i & 4) != 0 ? e.z : -e.z)));
				return world;
			}
		}

		/// <summary>The box of the mesh in the object's own space: that of the MeshFilter beside it.</summary>
		internal virtual Bounds LocalMeshBounds()
		{
			MeshFilter filter = GetComponent<MeshFilter>();
			return filter != null && filter.sharedMesh != null ? filter.sharedMesh.bounds : new Bounds();
		}

		/// <summary>The first material, shared with whatever else uses it.</summary>
		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set { sharedMaterials = new Material[] { value }; }
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])m_Materials.Clone(); }
			set { m_Materials = value != null ? (Material[])value.Clone() : new Material[0]; }
		}

		/// <summary>The first material as this renderer's own copy: the first read copies a material
		/// that this renderer does not own, so changing it changes no other renderer.</summary>
		public Material material
		{
			get { return m_Materials.Length > 0 ? Instance(0) : null; }
			set { sharedMaterial = value; if (value != null) value.m_Owner = this; }
		}

		public Material[] materials
		{
			get
			{
				Material[] result = new Material[m_Materials.Length];
				for (int i = 0; i < result.Length; i++)
					result[i] = Instance(i);
				return result;
			}
			set
			{
				sharedMaterials = value;
				foreach (Material m in m_Materials)
					if (m != null)
						m.m_Owner = this;
			}
		}

		private Material Instance(int index)
		{
			Material m = m_Materials[index];
			if (m != null && m.m_Owner != this)
			{
				m = new Material(m);
				m.name = m_Materials[index].name + " (Instance)";
				m.m_Owner = this;
				m_Materials[index] = m;
			}
			return m;
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }
		public Transform[] bones { get; set; } = new Transform[0];

		/// <summary>The mesh's box in the renderer's own space.</summary>
		public Bounds localBounds
		{
			get { return m_LocalBounds ?? (sharedMesh != null ? sharedMesh.bounds : new Bounds()); }
			set { m_LocalBounds = value; }
		}

		private Bounds? m_LocalBounds;

		internal override Bounds LocalMeshBounds() { return localBounds; }
	}

	public class TrailRenderer : Renderer
	{
		public float time { get; set; } = 5f;
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
		public bool autodestruct { get; set; }
	}
}
