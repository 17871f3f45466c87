/// <summary>
/// SE情報
/// </summary>
public class SeInformation
{
    /// <summary>
    /// m_fVolume keeps the caller's volume before the group master volume, so SoundManager can
    /// rescale it later.
    /// </summary>
    public SEPlayer.SETYPE m_GroupType;
    public ushort m_usChannel;
    public float m_fVolume;

    public SeInformation(SEPlayer.SETYPE groupType,ushort channel,float volume)
    {
        this.m_GroupType = groupType;
        this.m_usChannel = channel;
        this.m_fVolume = volume;
    }
}
