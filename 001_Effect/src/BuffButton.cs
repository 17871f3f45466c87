/*
 * Animates one buff cooldown icon and removes its list entry when time runs out. Each frame it
 * sets the cooldown shader, reads the parent container's Data as an end time, and passes the
 * remaining fraction of m_fTime to the shader as an angle.
 */
using UnityEngine;
using Solleren.Characters;
using Oblefen.GameData;

public class BuffButton : MonoBehaviour
{
    public int m_Btn = 0;
    public float m_fTime = 0.0f;
    public BuffWnd m_BuffWnd = null;

    private Shader m_CooldownShader = null;
    private UIListItemContainer container = null;

    private void Awake()
    {
        m_CooldownShader = Shader.Find("FY/Cooldown");
    }

    private void Start()
    {
        container = transform.parent.GetComponent<UIListItemContainer>();
    }

    private void Update()
    {
        this.gameObject.renderer.material.shader = m_CooldownShader;

        float currentTime = Mathf.Ceil((float)container.Data - Time.time);
        // Example: m_fTime 10 with 5 s left gives 0; with the full time left it gives π.
        float Theta = currentTime / Mathf.Ceil(m_fTime) * Mathf.PI * 2 - Mathf.PI;

        if (this.gameObject.renderer.material.shader.name == "FY/Cooldown")
            this.gameObject.renderer.material.SetFloat("_Theta", Theta);

        if (currentTime == 0)
            m_BuffWnd.m_List.RemoveItem(container.Index, true);
    }
}
