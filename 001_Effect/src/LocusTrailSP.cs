using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Sword-slash trail between two moving objects. Each frame it records the segment from the start
/// object to the end object, drops segments older than m_fLiveTime and rebuilds a strip mesh
/// through the rest, m_fStartWidth wide at the newest segment and m_fEndWidth at the oldest.
/// </summary>
public class LocusTrailSP : MonoBehaviour
{
    public Color m_Color = Color.white;
    public float m_fStartWidth = 1.0f;
    public float m_fEndWidth = 0.0f;
    public float m_fLiveTime = 0.3f;
    public bool m_bAutoDestroy = false;
    public Vector3 m_Axis = Vector3.up;
    public Material material;

    protected GameObject m_StartObject;
    protected GameObject m_EndObject;
    protected List<Vector3> m_Starts = new List<Vector3>();
    protected List<Vector3> m_Directions = new List<Vector3>();
    protected List<float> m_Times = new List<float>();
    protected Mesh m_Mesh;

    public void SetStartGameObject(GameObject StartObject)
    {
        m_StartObject = StartObject;
    }

    public void SetEndGameObject(GameObject EndObject)
    {
        m_EndObject = EndObject;
    }

    void LateUpdate()
    {
        while (m_Times.Count > 0 && Time.time - m_Times[0] > m_fLiveTime)
        {
            m_Starts.RemoveAt(0);
            m_Directions.RemoveAt(0);
            m_Times.RemoveAt(0);
        }

        if (m_StartObject != null)
        {
            Vector3 start = m_StartObject.transform.position;
            // Without an end object the segment runs along m_Axis in the start object's space.
            Vector3 end = m_EndObject != null ? m_EndObject.transform.position : start + m_StartObject.transform.TransformDirection(m_Axis);
            m_Starts.Add(start);
            m_Directions.Add((end - start).normalized);
            m_Times.Add(Time.time);
        }
        else if (m_bAutoDestroy && m_Times.Count == 0)
        {
            Destroy(gameObject);
            return;
        }

        BuildMesh();
    }

    void BuildMesh()
    {
        MeshFilter filter = GetComponent<MeshFilter>();
        if (filter == null)
            filter = gameObject.AddComponent<MeshFilter>();
        MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
        if (meshRenderer == null)
            meshRenderer = gameObject.AddComponent<MeshRenderer>();
        if (m_Mesh == null)
            m_Mesh = new Mesh();

        int count = m_Times.Count;
        Vector3[] vertices = new Vector3[count * 2];
        Vector2[] uv = new Vector2[count * 2];
        int[] triangles = new int[count > 1 ? (count - 1) * 6 : 0];
        for (int i = 0; i < count; i++)
        {
            // i / (count - 1) is 0 at the oldest segment and 1 at the newest one.
            float t = count > 1 ? (float)i / (count - 1) : 1.0f;
            float width = Mathf.Lerp(m_fEndWidth, m_fStartWidth, t);
            vertices[i * 2] = transform.InverseTransformPoint(m_Starts[i]);
            vertices[i * 2 + 1] = transform.InverseTransformPoint(m_Starts[i] + m_Directions[i] * width);
            uv[i * 2] = new Vector2(t, 0.0f);
            uv[i * 2 + 1] = new Vector2(t, 1.0f);
            if (i > 0)
            {
                int v = (i - 1) * 2;
                int n = (i - 1) * 6;
                triangles[n] = v;
                triangles[n + 1] = v + 1;
                triangles[n + 2] = v + 2;
                triangles[n + 3] = v + 2;
                triangles[n + 4] = v + 1;
                triangles[n + 5] = v + 3;
            }
        }
        m_Mesh.triangles = new int[0];
        m_Mesh.vertices = vertices;
        m_Mesh.uv = uv;
        m_Mesh.triangles = triangles;
        filter.mesh = m_Mesh;

        if (material != null)
        {
            material.color = m_Color;
            meshRenderer.material = material;
        }
    }
}
