// Stand-in for Android.Arch.Lifecycle.Lifecycle (Android architecture components): observers are
// brought up to the current state when added and then hear each start/stop; an observer's methods
// marked [Lifecycle.Event.OnStart] / [Lifecycle.Event.OnStop] are called for those events.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Android.Arch.Lifecycle
{
	public abstract class Lifecycle : Java.Lang.Object
	{
		public abstract void AddObserver(ILifecycleObserver observer);

		/// <summary>
		/// The lifecycle events. Only the two that the app's observers mark are here.
		/// </summary>
		public sealed class Event : Java.Lang.Object
		{
			Event()
			{
			}

			[AttributeUsage(AttributeTargets.Method)]
			public sealed class OnStartAttribute : Attribute
			{
			}

			[AttributeUsage(AttributeTargets.Method)]
			public sealed class OnStopAttribute : Attribute
			{
			}
		}
	}

	/// <summary>
	/// A lifecycle that is started or stopped; what ProcessLifecycleOwner hands out.
	/// </summary>
	sealed class LifecycleRegistry : Lifecycle
	{
		readonly ILifecycleOwner owner;
		readonly List<ILifecycleObserver> observers = new List<ILifecycleObserver>();
		readonly Func<bool> isStarted;
		// The app run the observers belong to: a new run (the device was reset) starts with none.
		Android.App.Application app;

		/// <param name="isStarted">the owner's current state: started or not</param>
		internal LifecycleRegistry(ILifecycleOwner owner, Func<bool> isStarted)
		{
			this.owner = owner;
			this.isStarted = isStarted;
		}

		public override void AddObserver(ILifecycleObserver observer)
		{
			lock (observers)
			{
				ForgetOtherRuns();
				// An observer added twice is kept once.
				if (observers.Contains(observer))
					return;
				observers.Add(observer);
			}
			// A new observer is brought up to the current state, as Android does.
			if (isStarted())
				Dispatch(observer, typeof(Event.OnStartAttribute));
		}

		/// <summary>
		/// The owner started or stopped: start goes to the observers in the order they were
		/// added, stop in the reverse order.
		/// </summary>
		internal void Move(bool started)
		{
			ILifecycleObserver[] targets;
			lock (observers)
			{
				ForgetOtherRuns();
				targets = observers.ToArray();
			}
			if (started)
			{
				foreach (var o in targets)
					Dispatch(o, typeof(Event.OnStartAttribute));
			}
			else
			{
				foreach (var o in targets.Reverse())
					Dispatch(o, typeof(Event.OnStopAttribute));
			}
		}

		void ForgetOtherRuns()
		{
			if (app != StandIn.Device.Application)
			{
				observers.Clear();
				app = StandIn.Device.Application;
			}
		}

		void Dispatch(ILifecycleObserver observer, Type attribute)
		{
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			for (var type = observer.GetType(); type != null; type = type.BaseType)
			{
				foreach (var method in type.GetMethods(all | BindingFlags.DeclaredOnly))
				{
					if (!method.IsDefined(attribute, false))
						continue;
					var parameters = method.GetParameters();
					// An annotated method takes nothing, or the lifecycle owner.
					var args = parameters.Length == 0 ? new object[0] : new object[] { owner };
					try
					{
						method.Invoke(observer, args);
					}
					catch (TargetInvocationException e) when (e.InnerException != null)
					{
						System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					}
				}
			}
		}
	}
}
