/*
 * Base class for the Android bridges: it looks up the Unity player's current activity and offers
 * typed helpers that call a static Java method or read a static Java field on a named class. Each
 * helper creates its AndroidJavaClass inside a using block, so the Java class reference is
 * released before it returns. Each typed helper starts from a default of -1, false, null or 0,
 * which the Java result overwrites, and it picks the argument-less CallStatic overload when args
 * is null or empty.
 */
using UnityEngine;

namespace Oblefen.JAVABase
{
    public class OblefenJAVABase
    {
        private static readonly string UNITYPLAYERCLASS = "com.unity3d.player.UnityPlayer";
        private static readonly string CURRENTACTIVITY = "currentActivity";
        
        /// <summary>
        /// Returns a new AndroidJavaClass that the caller owns and must dispose; the subclasses do
        /// this with using blocks.
        /// </summary>
        public static AndroidJavaClass GetUnityPlayerActivity()
        {
            return new AndroidJavaClass(UNITYPLAYERCLASS);
        }

        /// <summary>
        /// Reads UnityPlayer's static currentActivity field; the returned object is also owned and
        /// disposed by the caller.
        /// </summary>
        public static AndroidJavaObject GetCurrentActivity(AndroidJavaClass UnityPlayerActivity)
        {
            return UnityPlayerActivity.GetStatic<AndroidJavaObject>(CURRENTACTIVITY);
        }

        protected static void callStaticJavaVoidMethod(string CallerJClass, string method, object[] args)
        {
            using (AndroidJavaClass CallerJClassActivity = new AndroidJavaClass(CallerJClass))
            {
                // A null or empty args array is sent through the overload without arguments, so
                // callers can pass null for no parameters.
                if (args != null && args.Length > 0)
                {
                    CallerJClassActivity.CallStatic(method, args);
                }
                else
                {
                    CallerJClassActivity.CallStatic(method);
                }
            }
        }

        protected static bool callStaticJavaBoolMethod(string CallerJClass, string method, object[] args)
        {
            bool result = false;
            using (AndroidJavaClass CallerJClassActivity = new AndroidJavaClass(CallerJClass))
            {
                if (args != null && args.Length > 0)
                {
                    result = CallerJClassActivity.CallStatic<bool>(method, args);
                }
                else
                {
                    result = CallerJClassActivity.CallStatic<bool>(method);
                }
            }
            return result;
        }

        protected static int callStaticJavaIntMethod(string CallerJClass, string method, object[] args)
        {
            // -1 is only the starting value; a successful call replaces it with the Java int.
            int result = -1;
            using (AndroidJavaClass CallerJClassActivity = new AndroidJavaClass(CallerJClass))
            {
                if (args != null && args.Length > 0)
                {
                    result = CallerJClassActivity.CallStatic<int>(method, args);
                }
                else
                {
                    result = CallerJClassActivity.CallStatic<int>(method);
                }
            }
            return result;
        }

        protected static string callStaticJavaStringMethod(string CallerJClass, string method, object[] args)
        {
            // Starts as null, which the Java string return then replaces, possibly with null
            // again.
            string result = null;
            using (AndroidJavaClass CallerJClassActivity = new AndroidJavaClass(CallerJClass))
            {
                if (args != null && args.Length > 0)
                {
                    result = CallerJClassActivity.CallStatic<string>(method, args);
                }
                else
                {
                    result = CallerJClassActivity.CallStatic<string>(method);
                }
            }
            return result;
        }

        protected static long callStaticJavaLongMethod(string CallerJClass, string method, object[] args)
        {
            // 0 is replaced by the Java long on a successful call.
            long result = (long)0;
            using (AndroidJavaClass CallerJClassActivity = new AndroidJavaClass(CallerJClass))
            {
                if (args != null && args.Length > 0)
                {
                    result = CallerJClassActivity.CallStatic<long>(method, args);
                }
                else
                {
                    result = CallerJClassActivity.CallStatic<long>(method);
                }
            }
            return result;
        }

        /// <summary>
        /// Reads a static int field by name instead of calling a method; -1 is replaced by the
        /// field's value.
        /// </summary>
        protected static int GetStaticJavaIntFeild(string CallerJClass, string FieldName)
        {
            int result = -1;
            using (AndroidJavaClass CallerJClassActivity = new AndroidJavaClass(CallerJClass))
            {
                result = CallerJClassActivity.GetStatic<int>(FieldName);
            }
            return result;
        }

    }
}
