// Stand-in for Unity's bridge to Android Java (AndroidJavaClass, AndroidJavaObject). There is no
// Java VM here: each Java class is a C# object registered under the Java class name
// (AndroidJavaRegistry.Register, done by stubs/Android), and a call runs the public member of that
// name on it. A class nobody registered answers every call with the type's default and says so in
// the log; a registered class without the member throws, as a missing Java method does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class AndroidJavaRegistry
	{
		static readonly Dictionary<string, object> s_Classes = new Dictionary<string, object>();

		/// <summary>
		/// Makes impl the Java class javaClassName: its public instance methods, fields and
		/// properties are that class's static methods and fields, found by their Java names.
		/// </summary>
		public static void Register(string javaClassName, object impl)
		{
			s_Classes[javaClassName] = impl;
		}

		internal static object Find(string javaClassName)
		{
			object impl;
			s_Classes.TryGetValue(javaClassName, out impl);
			return impl;
		}
	}

	public class AndroidJavaObject : IDisposable
	{
		readonly string m_ClassName;
		/// <summary>The Java side of this reference; null when no class of that name is registered.</summary>
		readonly object m_Impl;

		internal AndroidJavaObject(string className, object impl)
		{
			m_ClassName = className;
			m_Impl = impl;
		}

		public void Call(string methodName, params object[] args)
		{
			Invoke(methodName, args, typeof(void));
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return (T)Invoke(methodName, args, typeof(T));
		}

		/// <summary>Nothing to free: no Java reference is held.</summary>
		public void Dispose()
		{
		}

		internal object Invoke(string methodName, object[] args, Type returnType)
		{
			if (args == null)
				args = new object[0];
			if (m_Impl == null)
				return Unanswered(methodName, returnType);
			object[] javaArgs = new object[args.Length];
			for (int i = 0; i < args.Length; i++)
				javaArgs[i] = args[i] is AndroidJavaObject ? ((AndroidJavaObject)args[i]).m_Impl : args[i];
			foreach (MethodInfo method in m_Impl.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
			{
				if (method.Name == methodName && Accepts(method.GetParameters(), javaArgs))
					return FromJava(method.Invoke(m_Impl, BindingFlags.DoNotWrapExceptions, null, javaArgs, null), returnType);
			}
			throw new MissingMethodException("java.lang.NoSuchMethodError: " + m_ClassName + "." + methodName + " taking " + args.Length + " argument(s)");
		}

		internal object GetField(string fieldName, Type type)
		{
			if (m_Impl == null)
				return Unanswered(fieldName, type);
			FieldInfo field = m_Impl.GetType().GetField(fieldName, BindingFlags.Public | BindingFlags.Instance);
			if (field != null)
				return FromJava(field.GetValue(m_Impl), type);
			PropertyInfo property = m_Impl.GetType().GetProperty(fieldName, BindingFlags.Public | BindingFlags.Instance);
			if (property != null)
				return FromJava(property.GetValue(m_Impl, null), type);
			throw new MissingFieldException("java.lang.NoSuchFieldError: " + m_ClassName + "." + fieldName);
		}

		static bool Accepts(ParameterInfo[] parameters, object[] args)
		{
			if (parameters.Length != args.Length)
				return false;
			for (int i = 0; i < args.Length; i++)
			{
				Type type = parameters[i].ParameterType;
				if (args[i] == null ? type.IsValueType : !type.IsInstanceOfType(args[i]))
					return false;
			}
			return true;
		}

		/// <summary>A Java object handed back is wrapped as a reference, as JNI hands back a jobject.</summary>
		static object FromJava(object value, Type type)
		{
			if (type == typeof(void))
				return null;
			if (value == null)
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type == typeof(AndroidJavaObject) && !(value is AndroidJavaObject))
				return new AndroidJavaObject(value.GetType().FullName, value);
			return value;
		}

		/// <summary>
		/// The default of the type asked for; an object asked for is a reference to nothing, so that
		/// calls on it are answered the same way.
		/// </summary>
		object Unanswered(string memberName, Type type)
		{
			object value = type == typeof(AndroidJavaObject) ? new AndroidJavaObject(m_ClassName + "." + memberName, null)
				: type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
			Debug.Log("AndroidJava: no Java class " + m_ClassName + " is registered; " + memberName + (type == typeof(void) ? " does nothing" : " answers " + (value == null ? "null" : value is AndroidJavaObject ? "an empty reference" : value.ToString())));
			return value;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className, AndroidJavaRegistry.Find(className))
		{
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Invoke(methodName, args, typeof(void));
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return (T)Invoke(methodName, args, typeof(T));
		}

		public T GetStatic<T>(string fieldName)
		{
			return (T)GetField(fieldName, typeof(T));
		}
	}
}
