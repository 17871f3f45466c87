/*
 * Job ids are 1-based: JOB_TYPE_BEGIN and JOB_TYPE_J01 share the value 1, and J34 is 34.
 */
namespace Oblefen.Defines
{
	// JOBS
	public enum JOBS
	{
		JOB_TYPE_BEGIN = 1,
		JOB_TYPE_J01 = 1,
		JOB_TYPE_J02,
		JOB_TYPE_J03,
		JOB_TYPE_J04,
		JOB_TYPE_J05,
		JOB_TYPE_J06,
		JOB_TYPE_J07,
		JOB_TYPE_J08,
		JOB_TYPE_J09,
		JOB_TYPE_J10,
		JOB_TYPE_J11,
		JOB_TYPE_J12,
		JOB_TYPE_J13,
		JOB_TYPE_J14,
		JOB_TYPE_J15,
		JOB_TYPE_J16,
		JOB_TYPE_J17,
		JOB_TYPE_J18,
		JOB_TYPE_J19,
		JOB_TYPE_J20,
		JOB_TYPE_J21,
		JOB_TYPE_J22,
		JOB_TYPE_J23,
		JOB_TYPE_J24,
		JOB_TYPE_J25,
		JOB_TYPE_J26,
		JOB_TYPE_J27,
		JOB_TYPE_J28,
		JOB_TYPE_J29,
		JOB_TYPE_J30,
		JOB_TYPE_J31,
		JOB_TYPE_J32,
		JOB_TYPE_J33,
		JOB_TYPE_J34,
		/// <summary>
		/// LENGTH is 34, the same value as JOB_TYPE_J34, so it is the last id rather than one past
		/// it, and Enum.ToString on 34 may return either name.
		/// </summary>
		LENGTH = 34
	}
}
