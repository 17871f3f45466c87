/*
 * Holds one invite-code reward entry's widgets and, in OnGetGift, posts a C2M_RequestInviteGift
 * request carrying m_uNumberIndex as uNumIndex.
 */
using UnityEngine;

using Solleren.NetworkTasks;
using Solleren.Network.Protocols.GameClient.GameServer;

public class InviteCodeGift : MonoBehaviour
{
    public SpriteText m_Condition;
    public UIButton[] m_RewardIcon;
    public SpriteText[] m_ItemName;
    public UIButton m_GetGiftBtn;
    public SimpleSprite m_Black;
    /// <summary>
    /// Sent as the request index; starts at 0.
    /// </summary>
    public uint m_uNumberIndex = 0;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnGetGift()
    {
        NetworkTask.PostPacket(new C2M_RequestInviteGift
        {
            uNumIndex = m_uNumberIndex
        });
    }
}
