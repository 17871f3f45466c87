using UnityEngine;

namespace Solleren.Filament.Utils
{
	public class RayCheckModule
	{
		public RayCheckModule ()
		{
			
		}
		/// <summary>
		/// Gets the ray hitting layerの判定の結果
		/// </summary>
		/// <returns><c>true</c>, if ray was hitted by pos, false if not <c>false</c>.</returns>
		/// <param name="pos">ray発射の場所</param>
		/// <param name="dir">ray発射の方向</param>
		/// <param name="layaername">ray判定調べる相手のobjectの置いている場所のlayer</param>
		public static bool GetRayHit(Vector3 pos, Vector3 dir, string layaername,out RaycastHit hit)
		{
			// The layer name becomes a single-bit mask, so only that one layer is tested. The ray
			// has no length limit.
			return Physics.Raycast(pos, dir, out hit, float.PositiveInfinity, 1 << LayerMask.NameToLayer(layaername));
		}
		/// <summary>
		/// Gets the distance.
		/// </summary>
		/// <returns><c>true</c>, if distance was gotten, false otherwise.</returns>
		/// <param name="pos">position.</param>
		/// <param name="dir">Direction.</param>
		/// <param name="playaeranme">layer of a other object.</param>
		/// <param name="distance">Distance.←帰ってくる值</param>
		public static bool GetDistance(Vector3 pos,Vector3 dir,string layaername,out float distance)
		{
			// Stays 0 when nothing is hit, so check the return value before using it.
			distance = 0;
			RaycastHit hit;
			if(!RayCheckModule.GetRayHit(pos,dir ,layaername,out hit)){
				return false;
			}
			distance = hit.distance;
			return true;
		}
		/// <summary>
		/// ray発射の場所の真下の場所を帰す。地面との接触の場所
		/// 
		/// 
		/// </summary>
		/// <returns><c>true</c>, if hit position was gotten, false otherwise.</returns>
		/// <param name="pos">起点の場所</param>
		/// <param name="dir">ray発射の方向</param>
		/// <param name="layaername">layer of a other object</param>
		/// <param name="hitpositon">返す.</param>
		public static bool GetHitPosition(Vector3 pos,Vector3 dir,string layaername,out Vector3 hitpositon)
		{
			hitpositon = Vector3.zero;
			RaycastHit hit;
			// Casts straight down from pos. hitpositon stays Vector3.zero on a miss.
			if(!RayCheckModule.GetRayHit(pos,-Vector3.up ,layaername,out hit)){
				return false;
			}
			hitpositon = hit.point;
			return true;
		}
		/// <summary>
		/// 引数 posが*への位置
		/// 接触地点の場所をもらう。
		/// 接触しているかをMapの外周が酔っているかの判定
		/// </summary>
		/// <returns><c>true</c>, if touch position was gotten, false otherwise.</returns>
		/// <param name="pos">*への位置</param>
		/// <param name="hitpositon">接触地点へ移動したposition</param>
		public static bool GetGroundTouchPosition(Vector3 pos,out Vector3 hitpositon)
		{
			Vector3 pair = Vector3.zero;
			hitpositon = Vector3.zero;
			if(!RayCheckModule.GetHitPosition(pos ,-Vector3.up ,"MapField",out pair)){
				return false;
			}
			// Keeps x and z of pos and takes only the ground height. For example, pos (3, 10, 4)
			// over ground at y 2 gives (3, 2, 4).
			hitpositon = pos;
			hitpositon.y = pair.y;
			
			return true;
		}
		
		public static bool GetHyperForceRayCheck(Vector3 pos,out Vector3 hitpositon)
		{
			hitpositon = Vector3.zero;
		
			// No layer mask, so any collider below counts. Only the height of the nearest
			// hit is used.
			RaycastHit hit;
			if(Physics.Raycast(new Ray(pos, -Vector3.up), out hit))
			{
				hitpositon = pos;
				hitpositon.y = hit.point.y;
				return true;
			}
			return false;
		}
	}
}
