/*
 * Holds rectangular trigger areas on the X–Z plane, each with camera settings, and finds the area
 * containing a position. SetAllChenge turns two corner points into a min/max rectangle and stores
 * the camera values. FieldCameraEventArray.IsRectIn tests its events in insertion order and
 * returns the first that contains the point, drawing each tested rectangle as debug lines on the
 * way.
 */
using System;
using System.Collections;
using UnityEngine;
namespace Solleren.FieldTasks
{
    public class FieldCameraEventArray : ArrayList
    {
        public FieldCameraEventArray()
        {

        }

        public FieldCameraEvent IsRectIn(Vector3 pos)
        {
            // Elements are cast to FieldCameraEvent. Events after the first match are neither
            // tested nor drawn, and null is returned when no area contains the point.
            foreach (FieldCameraEvent cameraevent in this)
            {
                cameraevent.DebugRender();
                if (cameraevent.IsRectIn(pos))
                {
                    return cameraevent;
                }
            }
            return null;
        }


        public void CleanUp()
        {
            Clear();
        }

        public void PushDirect(FieldCameraEvent cameraevent)
        {
            Add(cameraevent);
        }
    }
    public class FieldCameraEvent
    {
        public enum CAMERAEVENT
        {
            UnKown,
            Position,
            Distance,
            Angle,
            All,
        }

        //制御前(Rect)
        private Vector3 top_left = Vector3.zero;
        private Vector3 bottom_right = Vector3.zero;

        public CAMERAEVENT CameraEventType = CAMERAEVENT.UnKown;

        public float time { get; set; }
        public Vector3 Position { get; set; }
        public float Direction { get; set; }
        public float Distance { get; set; }
        public float ViewingAngle { get; set; }

        public void SetAllChenge(Vector3 pos,Vector3 rect, Vector3 position,float direction,float distance,float angle,float time)
        {
            // Corners may come in any order. x goes min into top_left and max into bottom_right,
            // while z is stored the other way, with top_left holding the larger z. Example: pos
            // (0,·,10) and rect (5,·,2) give top_left (0,0,10) and bottom_right (5,0,2). The y
            // values are not copied and stay 0.
            CameraEventType = CAMERAEVENT.All;

            //XとYとZの入れ替え。
            top_left.x = Math.Min(pos.x, rect.x);
            bottom_right.x = Math.Max(pos.x, rect.x);
            top_left.z = Math.Max(pos.z, rect.z);
            bottom_right.z = Math.Min(pos.z, rect.z);

            Position = position;
            Direction = direction;
            Distance = distance;
            ViewingAngle = angle;
            this.time = time;
        }

        /// <summary>
        /// 矩形範囲か
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        public bool IsRectIn(Vector3 pos)
        {
            //矩形の中にあるか。
            if (pos.x > top_left.x && pos.x < bottom_right.x &&
                pos.z > bottom_right.z && pos.z < top_left.z)
            {
                // The comparisons are strict, so a point exactly on an edge is outside: with the
                // rectangle above, (2,·,5) is inside but (0,·,5) is not. y is ignored.
                return true;
            }
            return false;
        }

        public void DebugRender()
        {
            //XとYとZの入れ替え。
            Vector3 top_right = new Vector3(top_left.x, 0, bottom_right.z);
            // Going by the values, top_right is the min-x/min-z corner and bottom_left the
            // max-x/max-z corner. The six lines below are the four edges and both diagonals, all
            // drawn at y 0.
            Vector3 bottom_left = new Vector3(bottom_right.x, 0, top_left.z);

            //１～２
            UnityEngine.Debug.DrawLine(top_left, bottom_left);
            //２～３
            UnityEngine.Debug.DrawLine(top_left, top_right);
            //３～４
            UnityEngine.Debug.DrawLine(top_left, bottom_right);
            //１～４
            UnityEngine.Debug.DrawLine(bottom_right, bottom_left);
            //１～５
            UnityEngine.Debug.DrawLine(bottom_right, top_right);
            //２～５
            UnityEngine.Debug.DrawLine(bottom_left, top_right);

        }
    }
}
