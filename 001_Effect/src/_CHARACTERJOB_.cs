using Oblefen.Defines;

/// <summary>
/// Job ids (_JOBDATA_) by name. The adventurer is the first job.
/// </summary>
public enum _CHARACTERJOB_
{
	JOB_ADVENTURE = (int)JOBS.JOB_TYPE_J01,
}
