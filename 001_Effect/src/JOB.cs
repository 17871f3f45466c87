using Oblefen.Defines;

/// <summary>
/// TOTAL stands for every job: one past the last job id (JOBS.LENGTH), so no _JOBDATA_ row has it.
/// </summary>
public enum JOB
{
	TOTAL = (int)JOBS.LENGTH + 1,
}
