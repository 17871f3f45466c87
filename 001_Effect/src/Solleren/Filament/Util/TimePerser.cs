/*
 * Tracks a timed span: SetTime stores start and end, PerseTime turns a time into progress (start
 * 10, length 4, now 12 gives 0.5), and IsEnd reports once the end is passed.
 */
using UnityEngine;

namespace Solleren.Filament.Util
{
    public class TimePerser
    {
		public float s_time;
		public float e_time;
		
		public TimePerser()
		{
			
		}
		
		public void SetTime(float nowtime, float time)
		{
			s_time = nowtime;
			e_time = nowtime + time;
		}
		
		public float PerseTime(float now)
		{
			return (( now - s_time)/ (e_time - s_time)) * 1.0f;
		}
		
		public bool IsEnd(float now)
		{
			if(now > e_time)
			{
				return true;
			}
			return false;
		}
	}
}
