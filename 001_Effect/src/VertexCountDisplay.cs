/*
 * Totals the vertices and triangles of visible meshes in the scene, keeping objects on the GUI
 * layer in separate counters from the rest. Start disables the component, and counting happens
 * only when Counting is called. Counting zeroes all four totals first, so repeated calls give
 * fresh figures rather than sums. Both static meshes and skinned meshes under every root object
 * are counted.
 */
using UnityEngine;

public class VertexCountDisplay : MonoBehaviour {
    int vc;
    int gvc; // GUIのvertex数
    int tc; // triangle数
    int gtc; // GUIのtriangle数
    
    // - initialize --------------------------
    void Start ()
    {
        enabled = false;
        vc = 0;
        gvc = 0;
        tc = 0;
        gtc = 0;
    }

    public void Counting() {
        vc = 0;
        gvc = 0;
        tc = 0;
        gtc = 0;
        GameObject[] array = (GameObject[])FindObjectsOfType(typeof(GameObject));
        foreach (GameObject go in array) {
            // Only root objects are searched, since each one also returns meshes from all its
            // children.
            if (go.transform.parent != null) {
                continue;
            }
            // Passing true includes inactive children, but disabled renderers are still skipped
            // below.
            MeshFilter[] filters = go.GetComponentsInChildren<MeshFilter>(true);
            foreach (MeshFilter f in filters) {
                if (f.renderer == null) {
                    continue;
                }
                if (f.renderer.enabled == false) {
                    continue;
                }
                if (f.renderer.sharedMaterial == null) {
                    // A renderer without a material is switched off here, and its mesh is not
                    // counted now or, since it is then disabled, on later calls.
                    f.renderer.enabled = false;
                }
                else if (f.sharedMesh) {
                    if (f.gameObject.layer != LayerMask.NameToLayer("GUI")) {
                        vc += f.sharedMesh.vertices.Length;
                        // Triangles holds three indices per triangle, so 36 indices count as 12
                        // triangles.
                        tc += f.sharedMesh.triangles.Length / 3;
                    }
                    else {
                        gvc += f.sharedMesh.vertices.Length;
                        gtc += f.sharedMesh.triangles.Length / 3;
                    }
                }
            }
            // Skinned Mesh
            SkinnedMeshRenderer[] SMrs = go.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach (SkinnedMeshRenderer smr in SMrs) {
                if (smr == null) {
                    continue;
                }
                if (smr.enabled == false) {
                    continue;
                }
                if (smr.sharedMaterial == null) {
                    smr.enabled = false;
                }
                else if (smr.sharedMesh) {
                    // Same GUI-layer split as for MeshFilter meshes.
                    if (smr.gameObject.layer != LayerMask.NameToLayer("GUI")) {
                        vc += smr.sharedMesh.vertices.Length;
                        tc += smr.sharedMesh.triangles.Length / 3;
                    }
                    else {
                        gvc += smr.sharedMesh.vertices.Length;
                        gtc += smr.sharedMesh.triangles.Length / 3;
                    }
                }
            }
        }
    }
    
    // Update is called once per frame
    void Update () {
    }
}
