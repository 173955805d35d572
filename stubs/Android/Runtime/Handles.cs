// Part of the JNI stand-in (stands in for the JVM's reference tables): one handle per Java-side
// object, with the managed peer bound to it.
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
	internal sealed class HandleEntry
	{
		public IntPtr Handle;
		/// <summary>The Java-side object (null while a created instance waits for its peer).</summary>
		public object Java;
		/// <summary>The managed object bound to the handle (a wrapper, or the managed object the
		/// Java object was made for).</summary>
		public IJavaObject Peer;
		/// <summary>True when the Java object was made for its managed peer (a managed subclass
		/// or implementation), so the peer's overrides receive Java's calls.</summary>
		public bool Origin;
		/// <summary>Allocated by StartCreateInstance; its Java constructor has not run yet.</summary>
		public bool Pending;
	}

	internal static class Handles
	{
		static readonly object gate = new object();
		static readonly Dictionary<IntPtr, HandleEntry> entries = new Dictionary<IntPtr, HandleEntry>();
		static readonly Dictionary<object, HandleEntry> byObject = new Dictionary<object, HandleEntry>(ReferenceEqualityComparer.Instance);
		static long next = 0x1000;

		/// <summary>The handle of a Java-side object, registering it on first use (0 for null).</summary>
		internal static IntPtr Ref(object java)
		{
			if (java == null)
				return IntPtr.Zero;
			lock (gate)
			{
				if (byObject.TryGetValue(java, out var e))
					return e.Handle;
				return Add(java, null, false).Handle;
			}
		}

		internal static HandleEntry Add(object java, IJavaObject peer, bool origin)
		{
			lock (gate)
			{
				next += 4;
				var e = new HandleEntry { Handle = new IntPtr(next), Java = java, Peer = peer, Origin = origin };
				entries[e.Handle] = e;
				if (java != null)
					byObject[java] = e;
				return e;
			}
		}

		internal static void SetJava(HandleEntry e, object java)
		{
			lock (gate)
			{
				e.Java = java;
				byObject[java] = e;
			}
		}

		internal static HandleEntry Entry(IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (gate)
			{
				if (entries.TryGetValue(handle, out var e))
					return e;
			}
			throw new ArgumentException($"JNI DETECTED ERROR: invalid handle 0x{handle.ToInt64():x}", nameof(handle));
		}

		internal static HandleEntry EntryOf(object java)
		{
			if (java == null)
				return null;
			lock (gate)
				return byObject.TryGetValue(java, out var e) ? e : null;
		}

		internal static object Deref(IntPtr handle) => Entry(handle)?.Java;

		/// <summary>The Java object of a handle, or null when the handle is 0 or was released.</summary>
		internal static object TryDeref(IntPtr handle)
		{
			lock (gate)
				return handle != IntPtr.Zero && entries.TryGetValue(handle, out var e) ? e.Java : null;
		}

		/// <summary>Drops a Java object that nothing refers to any more (e.g. a delivered frame).</summary>
		internal static void Release(object java)
		{
			lock (gate)
			{
				if (java != null && byObject.TryGetValue(java, out var e) && !e.Origin)
				{
					byObject.Remove(java);
					entries.Remove(e.Handle);
				}
			}
		}

		/// <summary>DeleteLocalRef and ownership transfers: a handle with no peer bound (an array,
		/// a string, a list passed for one call) is dropped; the Java object itself lives on and
		/// gets a new handle when it is passed again.</summary>
		internal static void ReleaseIfUnbound(IntPtr handle)
		{
			lock (gate)
			{
				if (handle != IntPtr.Zero && entries.TryGetValue(handle, out var e) && e.Peer == null && !e.Pending && !e.Origin
					&& !(e.Java is JavaClass))
				{
					entries.Remove(handle);
					if (e.Java != null && byObject.TryGetValue(e.Java, out var cur) && cur == e)
						byObject.Remove(e.Java);
				}
			}
		}

		internal static void Unbind(IntPtr handle, IJavaObject peer)
		{
			lock (gate)
			{
				if (entries.TryGetValue(handle, out var e) && ReferenceEquals(e.Peer, peer) && !e.Origin)
					e.Peer = null;
			}
		}
	}
}
