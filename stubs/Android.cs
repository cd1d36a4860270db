// Stand-in for Unity's Android Java bridge and the mail plugin behind it: each call prints
// "android <class>.<method>(<args>)".
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }

		public void Call(string methodName, params object[] args) => Print(methodName, args);

		protected void Print(string methodName, object[] args) =>
			Console.WriteLine("android " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T CallStatic<T>(string methodName, params object[] args) where T : AndroidJavaObject
		{
			Print(methodName, args);
			return (T)new AndroidJavaObject(className);
		}
	}
}
