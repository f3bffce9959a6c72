// Stand-in for the device behind Unity's Android Java bridge: each call is printed with its class,
// method and arguments, a runnable handed to runOnUiThread runs at once, and results are defaults.
using System;
using System.Linq;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject : IDisposable
	{
		protected string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		public T GetStatic<T>(string field)
		{
			Console.WriteLine("Android: " + className + "." + field);
			return Default<T>(className + "." + field);
		}

		public void Call(string method, params object[] args)
		{
			Call<object>(method, args);
		}

		public T Call<T>(string method, params object[] args)
		{
			Console.WriteLine("Android: " + className + "." + method + "(" + string.Join(", ", args.Select(a => a is AndroidJavaRunnable ? "runnable" : "" + a)) + ")");
			foreach (object a in args)
				if (method == "runOnUiThread" && a is AndroidJavaRunnable r) r();
			return Default<T>(className + "." + method + "()");
		}

		public void CallStatic(string method, params object[] args)
		{
			Call<object>(method, args);
		}

		public T CallStatic<T>(string method, params object[] args)
		{
			return Call<T>(method, args);
		}

		public void Dispose() { }

		public override string ToString()
		{
			return className;
		}

		static T Default<T>(string what)
		{
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(what) : default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
