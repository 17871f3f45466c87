/*
 * Classifies the current touches as a slide, pinch or edge hold, with a direction, from one or two
 * fingers. GetCurrentInputInfo looks at the touch count and the phase of the first touch.
 * Stationary touches go to the edge-hold checks, which use a screen border band. Moving touches
 * whose movement is larger than the jitter threshold go to the slide and pinch checks. With two
 * fingers, the faster finger decides the direction and the axis. Any other case returns an
 * InputInfo with the default pattern and a zero direction.
 */
using UnityEngine;

namespace Solleren.Utils
{
	public class InputRecognizer
	{
		public InputRecognizer ()
		{
		}

		/// <summary>
		/// This value is in degrees, because it is compared with Vector2.Angle, which returns
		/// degrees from 0 to 180.
		/// </summary>
		private const float halfPI = 90.0f;
		/// <summary>
		/// It is set once, when the class is first used, to 10% of the screen width at that moment.
		/// The same band is used on all four edges, so on a screen 1000 pixels wide it is 100
		/// pixels deep at the top, bottom, left and right.
		/// </summary>
		private static readonly float boarder = Screen.width * 0.1f;

		/// <summary>
		/// The touches array must hold at least touchCount entries. Counts other than 1 and 2 fall
		/// through to the empty result.
		/// </summary>
		public static InputInfo GetCurrentInputInfo(int touchCount, Touch[] touches, float jitter)
		{
			InputInfo result = new InputInfo();

			if(touchCount == 1)
			{
				if(touches[0].phase == TouchPhase.Stationary)
				{
					return GetSingleFingerStayInfo(touches[0]);
				}
				else if(touches[0].phase == TouchPhase.Moved && JitterOver(touches[0].deltaPosition, jitter))
				{
					result.pattern = GetSingleFingerSlidePattern(touches[0]);
					result.direction = touches[0].deltaPosition.normalized;
				}
			}
			else if(touchCount == 2)
			{
				// Only the first touch's phase decides whether two fingers count as a hold.
				if(touches[0].phase == TouchPhase.Stationary)
				{
					return GetDoubleFingerStayInfo(touches[0], touches[1]);
				}
				else if(touches[0].phase == TouchPhase.Moved && touches[1].phase == TouchPhase.Moved && JitterOver(touches[0].deltaPosition, jitter) && JitterOver(touches[1].deltaPosition, jitter))
				{
					result.pattern = GetDoubleFingerSlidePattern(touches[0], touches[1]);
					result.direction = GetMainFinger(touches[0], touches[1]).deltaPosition.normalized;
				}
			}
			return result;
		}

		private static InputPattern GetSingleFingerSlidePattern(Touch finger)
		{
			if(Mathf.Abs(finger.deltaPosition.x) > Mathf.Abs(finger.deltaPosition.y))
			{
				return InputPattern.SingleSlideHorizontal;
			}
			else
			{
				return InputPattern.SingleSlideVertical;
			}
		}

		private static InputInfo GetSingleFingerStayInfo(Touch finger)
		{
			InputInfo result = new InputInfo();

			Vector2 pos = finger.position;
			// The checks run in the order top, bottom, left, right. Each band leaves out the
			// corners, so a touch in a corner square or in the middle of the screen keeps the
			// default pattern.
			if(pos.y > Screen.height - boarder && pos.x > boarder && pos.x < Screen.width - boarder)
			{
				result.pattern = InputPattern.SingleStayVertical;
				result.direction = Vector2.up;
			}
			else if(pos.y < boarder && pos.x > boarder && pos.x < Screen.width - boarder)
			{
				result.pattern = InputPattern.SingleStayVertical;
				result.direction = Vector2.up * -1.0f;
			}
			else if(pos.x < boarder && pos.y > boarder && pos.y < Screen.height - boarder)
			{
				result.pattern = InputPattern.SingleStayHorizontal;
				result.direction = Vector2.right * -1.0f;
			}
			else if(pos.x > Screen.width - boarder && pos.y > boarder && pos.y < Screen.height - boarder)
			{
				result.pattern = InputPattern.SingleStayHorizontal;
				result.direction = Vector2.right;
			}

			return result;
		}

		private static InputPattern GetDoubleFingerSlidePattern(Touch firstFinger, Touch secondFinger)
		{
			float angle = Mathf.Min(Vector2.Angle(firstFinger.deltaPosition, secondFinger.deltaPosition),
				Vector2.Angle(secondFinger.deltaPosition, firstFinger.deltaPosition));

			// An angle under 90 degrees means the fingers move roughly the same way, so this is a
			// two-finger slide on the faster finger's axis. Otherwise they move apart or together
			// and it counts as a pinch.
			if(Mathf.Abs(angle) < halfPI)
			{
				InputPattern singlePattern = GetSingleFingerSlidePattern(GetMainFinger(firstFinger, secondFinger));
				switch(singlePattern)
				{
					case InputPattern.SingleSlideHorizontal:
						return InputPattern.DoubleSlideHorizontal;
					case InputPattern.SingleSlideVertical:
						return InputPattern.DoubleSlideVertical;
				}
			}
			else
			{
				// This compares the distance between the fingers after each delta is added with
				// the distance between their current positions. A larger distance returns PinchIn,
				// and anything else returns PinchOut.
				if(Vector2.Distance((firstFinger.position + firstFinger.deltaPosition), (secondFinger.position + secondFinger.deltaPosition))
					> Vector2.Distance(firstFinger.position, secondFinger.position))
				{
					return InputPattern.PinchIn;
				}
				else
				{
					return InputPattern.PinchOut;
				}
			}
			return InputPattern.None;
		}

		private static InputInfo GetDoubleFingerStayInfo(Touch firstFinger, Touch secondFinger)
		{
			InputInfo result = GetSingleFingerStayInfo(GetMainFinger(firstFinger, secondFinger));
			if(result.pattern == InputPattern.SingleStayHorizontal)
			{
				result.pattern = InputPattern.DoubleStayHorizontal;
			}
			else if(result.pattern == InputPattern.SingleStayVertical)
			{
				result.pattern = InputPattern.DoubleStayVertical;
			}
			return result;
		}

		private static bool JitterOver(Vector2 delta, float jitter)
		{
			return (delta.magnitude > jitter);
		}

		/// <summary>
		/// If both fingers moved the same distance, the second finger is returned.
		/// </summary>
		private static Touch GetMainFinger(Touch firstFinger, Touch secondFinger)
		{
			return (firstFinger.deltaPosition.magnitude > secondFinger.deltaPosition.magnitude) ? firstFinger : secondFinger;
		}
	}

	public class InputInfo
	{
		public InputPattern pattern;
		public Vector2 direction = Vector2.zero;
	}
}
