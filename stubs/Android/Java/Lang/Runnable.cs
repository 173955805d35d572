// Stand-in for Java.Lang.IRunnable and Java.Lang.Runnable of Mono.Android: a unit of work to run.
using System;
using Android.Runtime;

namespace Java.Lang
{
	public interface IRunnable : IJavaObject
	{
		void Run();
	}

	public class Runnable : Java.Lang.Object, IRunnable
	{
		readonly Action handler;

		public Runnable()
		{
		}

		public Runnable(Action handler)
		{
			this.handler = handler;
		}

		protected Runnable(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public virtual void Run() => handler?.Invoke();
	}
}
