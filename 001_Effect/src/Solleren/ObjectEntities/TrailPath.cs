/*
 * Keeps the last two timed position samples of a moving object and derives a velocity, a heading
 * and an extrapolated position from them. Initialize must run first because it creates both sample
 * holders. ResetTrailPath then seeds the samples, SetTrailPath feeds new ones, and the getters
 * read them. GetSamplingVector caches the last finite velocity, and the other getters reuse it.
 */
using UnityEngine;

namespace Solleren.ObjectEntities
{
	public class TrailPath
	{
		#region ***** PRIVATE FIELD *****
		private FurrowEntity oldEntity;
		private FurrowEntity nowEntity;
		private Vector3 samplingVector;
		
		private float dir;
		#endregion
		
		#region ***** CONSTRUCTOR METHOD *****
		/// <summary>
		/// INITIALIZER
		/// </summary>
		public void Initialize()
		{
			oldEntity = new FurrowEntity();
			nowEntity = new FurrowEntity();
			
			samplingVector = Vector3.zero;
		}
		#endregion
		
		#region ***** KERNEL METHOD *****
		public void ResetTrailPath( Vector3 vector3, float time )
		{
			oldEntity.Position = vector3;
			nowEntity.Position = vector3;
			
			// Putting the older sample one time unit earlier sets the interval to 1, so the first
			// velocity is zero rather than a 0/0 division.
			oldEntity.Time = time - 1.0f;
			nowEntity.Time = time;
		}
		
		public void SetTrailPath( Vector3 vector3, float time )
		{
			// A sample with the same time only moves the newest position. Because of this,
			// SetTrailPath itself never leaves a zero interval, though an earlier time can make
			// the interval negative.
			if(nowEntity.Time == time)
			{
				nowEntity.Position = vector3;
			}
			else
			{
				oldEntity.Position = nowEntity.Position;
				oldEntity.Time = nowEntity.Time;
				
				nowEntity.Position = vector3;
				nowEntity.Time = time;
			}
		}
		#endregion
		
		#region ***** GETTER METHOD *****
		public float GetSamplingTime()
		{
			return nowEntity.Time - oldEntity.Time;
		}
		
		public Vector3 GetSamplingVector()
		{
			float samplingTime	= GetSamplingTime();
			Vector3 vector3		= nowEntity.Position - oldEntity.Position;
			
			Vector3 result		= vector3 / samplingTime;
			
			// A zero interval would give infinity or NaN here, so the last good velocity is
			// returned instead.
			if(float.IsInfinity(result.x) || float.IsNaN(result.x) || 
				float.IsInfinity(result.y) || float.IsNaN(result.y) || 
				float.IsInfinity(result.z) || float.IsNaN(result.z))
				return samplingVector;
			
			samplingVector = result;
			return 	samplingVector;
		}
		
		public float GetCurrentDir()
		{
			// This reads only the cached velocity, so it is fresh only after GetSamplingVector or
			// GetCurrentPosition has run. Below 0.01 on both x and z, the old heading is kept.
			// Heading is measured in degrees from +z toward +x, so (1,0,1) gives 45.
			if( Mathf.Abs(samplingVector.x) < 0.01f && Mathf.Abs(samplingVector.z) < 0.01f )
				return dir;
			
			dir  = Mathf.Atan2( samplingVector.x, samplingVector.z ) * Mathf.Rad2Deg;
			return dir;
		}

		public Vector3 GetCurrentPosition(float deltaTime)
		{
			// This extrapolates from the newest sample. For example, velocity (2,0,0) with
			// deltaTime 0.5 gives a point 1 unit along x past it.
			Vector3 result	= GetSamplingVector() * deltaTime;
			
			if(float.IsInfinity(result.x) || float.IsNaN(result.x) || 
				float.IsInfinity(result.y) || float.IsNaN(result.y) || 
				float.IsInfinity(result.z) || float.IsNaN(result.z))
				return nowEntity.Position;
			
			return nowEntity.Position + result;
		}
		#endregion
	}
}
