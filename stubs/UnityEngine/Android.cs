// Stand-in for the engine's Android Java bridge: a Java class name resolves to the C# class of
// that full name (the device SDK's stand-in in stubs/DorvaNexSdk), called by reflection.
using System;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected Type m_class;
		public AndroidJavaObject(string className)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
				m_class = a.GetType(className);
				if (m_class != null) break;
			}
			if (m_class == null) throw new Exception("java.lang.ClassNotFoundException: " + className);
		}
		public void CallStatic(string methodName, params object[] args) { Invoke(methodName, args); }
		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
		{
			return (ReturnType)Invoke(methodName, args);
		}
		private object Invoke(string methodName, object[] args)
		{
			Type[] types = new Type[args.Length];
			for (int i = 0; i < args.Length; i++) types[i] = args[i].GetType();
			MethodInfo m = m_class.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static, null, types, null);
			if (m == null) throw new Exception("java.lang.NoSuchMethodError: " + methodName);
			return m.Invoke(null, args);
		}
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace com.unity3d.player
{
	/// <summary>What the Java side calls to reach a script by object and method name.</summary>
	public class UnityPlayer
	{
		public static void UnitySendMessage(string gameObjectName, string methodName, string message)
		{
			UnityEngine.EnginePlayer.QueueMessage(gameObjectName, methodName, message);
		}
	}
}
