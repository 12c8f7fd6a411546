// Stand-in for Unity's Android bridge (AndroidJavaObject, AndroidJavaClass, AndroidJNI): off Android each call throws, as in Unity.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		internal static Exception offAndroid() { return new Exception("AndroidJavaObject is only available on Android"); }

		public AndroidJavaObject(string className, params object[] args) { throw offAndroid(); }
		public T Call<T>(string methodName, params object[] args) { throw offAndroid(); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) {}
		public T GetStatic<T>(string fieldName) { throw offAndroid(); }
		public T CallStatic<T>(string methodName, params object[] args) { throw offAndroid(); }
	}

	public static class AndroidJNI
	{
		public static int AttachCurrentThread() { throw AndroidJavaObject.offAndroid(); }
	}
}
