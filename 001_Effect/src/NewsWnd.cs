using UnityEngine;
using Solleren.Tasks.Base;
using Solleren.FieldTasks;

/// <summary>
/// News panel beside the news button: how many basic points and job points are unspent and how
/// many activity quests are open. MainStatus.UpdateInfoWnd adds the three up for the badge.
/// </summary>
public class NewsWnd : MonoBehaviour
{
	public SpriteText m_AttNumber;
	public SpriteText m_SkillNumber;
	public SpriteText m_QuestNumber;

	[HideInInspector]
	public int m_nAtt = 0;
	[HideInInspector]
	public int m_nSkill = 0;
	[HideInInspector]
	public int m_nQuest = 0;

	/// <summary>
	/// Counts all three again from the player's parameters and the recommend window.
	/// </summary>
	public void Load()
	{
		m_nAtt = GData.PlayerParams.m_uBasicPoint;
		if (GData.Self != null && GData.Self.JobData != null)
		{
			m_nSkill = GData.PlayerParams.m_Jobs[GData.Self.JobData.id].point;
		}
		FieldTask l_Field = (FieldTask)GData.GetTask(TaskType.FieldTask);
		if (l_Field != null && l_Field.m_StatusObject != null)
		{
			m_nQuest = l_Field.m_StatusObject.m_QuestRecommendWnd.m_ActivityQuest.Count;
		}
		UpdateInfo();
	}

	public void BasicPoint(uint uPoint)
	{
		m_nAtt = (int)uPoint;
		UpdateInfo();
	}

	/// <summary>
	/// The unspent points of the given job become the skill count.
	/// </summary>
	public void JobPoint(uint uJobID)
	{
		m_nSkill = GData.PlayerParams.m_Jobs[uJobID].point;
		UpdateInfo();
	}

	/// <summary>
	/// Writes the counts on the panel; a row with nothing to tell is hidden.
	/// </summary>
	public void UpdateInfo()
	{
		ShowNumber(m_AttNumber, m_nAtt);
		ShowNumber(m_SkillNumber, m_nSkill);
		ShowNumber(m_QuestNumber, m_nQuest);
	}

	private void ShowNumber(SpriteText pText, int nNumber)
	{
		pText.Text = nNumber.ToString();
		pText.gameObject.SetActive(nNumber > 0);
	}
}
