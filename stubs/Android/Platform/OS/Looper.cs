// Stand-in for Android.OS.Looper of Mono.Android: the device's ONE main thread runs the main looper's
// queue of messages (due times in real time); a SynchronizationContext on that thread posts to it,
// so `await` continues on the main thread.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
	public sealed class Looper : Java.Lang.Object
	{
		sealed class Message
		{
			public long Due;
			public long Seq;
			public Action Action;
			public object Owner;
			public object Token;
		}

		static readonly Lazy<Looper> main = new Lazy<Looper>(() => new Looper("main"));

		readonly object gate = new object();
		readonly List<Message> queue = new List<Message>();
		readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		readonly Thread thread;
		long seq;
		bool running;

		Looper(string name)
		{
			thread = new Thread(Loop) { IsBackground = true, Name = name };
			thread.Start();
		}

		public static Looper MainLooper => main.Value;

		public bool IsCurrentThread => System.Threading.Thread.CurrentThread == thread;

		/// <summary>Milliseconds since the looper started (the clock of due times).</summary>
		internal long Now => clock.ElapsedMilliseconds;

		internal void Enqueue(Action action, long delayMillis, object owner = null, object token = null)
		{
			if (action == null)
				throw new ArgumentNullException(nameof(action));
			lock (gate)
			{
				var m = new Message { Due = (long)Math.Ceiling(clock.Elapsed.TotalMilliseconds) + Math.Max(0, delayMillis), Seq = seq++, Action = action, Owner = owner, Token = token };
				int i = queue.Count;
				while (i > 0 && (queue[i - 1].Due > m.Due))
					i--;
				queue.Insert(i, m);
				Monitor.PulseAll(gate);
			}
		}

		/// <summary>Removes queued messages of an owner (a Handler); with a token, only those posted with it.</summary>
		internal void Remove(object owner, object token)
		{
			lock (gate)
				queue.RemoveAll(m => m.Owner == owner && (token == null || Equals(m.Token, token)));
		}

		internal void Clear()
		{
			lock (gate)
				queue.Clear();
		}

		/// <summary>True while a message runs or one is due now.</summary>
		internal bool Busy
		{
			get
			{
				lock (gate)
					return running || (queue.Count > 0 && queue[0].Due <= Now);
			}
		}

		void Loop()
		{
			SynchronizationContext.SetSynchronizationContext(new MainSynchronizationContext(this));
			while (true)
			{
				Message next;
				lock (gate)
				{
					while (queue.Count == 0 || queue[0].Due > Now)
					{
						if (queue.Count == 0)
							Monitor.Wait(gate);
						else
							Monitor.Wait(gate, (int)Math.Max(1, queue[0].Due - Now));
					}
					next = queue[0];
					queue.RemoveAt(0);
					running = true;
				}
				try
				{
					next.Action();
				}
				catch (Exception e)
				{
					StandIn.Device.ReportCrash(e);
				}
				finally
				{
					// Continuations that an action's own `await` scheduled are queued already.
					SynchronizationContext.SetSynchronizationContext(new MainSynchronizationContext(this));
					lock (gate)
						running = false;
				}
			}
		}

		sealed class MainSynchronizationContext : SynchronizationContext
		{
			readonly Looper looper;

			public MainSynchronizationContext(Looper looper)
			{
				this.looper = looper;
			}

			public override void Post(SendOrPostCallback d, object state) => looper.Enqueue(() => d(state), 0);

			public override void Send(SendOrPostCallback d, object state) => StandIn.Device.Run(() => d(state));

			public override SynchronizationContext CreateCopy() => this;
		}
	}
}
