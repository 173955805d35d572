// Stand-in for Java.Lang.Object of Mono.Android. There is no Java VM here: the JNI stand-in in
// Runtime/ keeps a table of handles to Java-side objects. Platform objects made in C# (views,
// contexts, files...) are their own Java side; binding wrappers get theirs through SetHandle.
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	[Register("java/lang/Object", DoNotGenerateAcw = true)]
	public partial class Object : IJavaObject, IJavaPeerable, IDisposable
	{
		IntPtr handle;
		// Made by a plain C# constructor: the object is its own Java side (or, for a managed
		// implementation of a bound interface, gets a Java-side proxy) the first time a handle is asked for.
		readonly bool selfPeer;

		public Object()
		{
			selfPeer = true;
		}

		public Object(IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle(handle, transfer);
		}

		public IntPtr Handle {
			get {
				if (handle == IntPtr.Zero && (selfPeer || JavaVM.IsOwnJavaSide(GetType())))
				{
					lock (JavaVM.RegistrationLock)
					{
						if (handle == IntPtr.Zero)
							handle = JavaVM.RegisterSelf(this);
					}
				}
				return handle;
			}
		}

		JniObjectReference IJavaPeerable.PeerReference => new JniObjectReference(Handle);

		protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			if (value != IntPtr.Zero)
				JavaVM.BindPeer(value, this);
		}

		protected virtual IntPtr ThresholdClass => JNIEnv.FindClass("java/lang/Object");

		protected virtual Type ThresholdType => typeof(Object);

		public virtual JniPeerMembers JniPeerMembers => null;

		public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
			=> (T)JavaVM.GetObject(handle, typeof(T));

		public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
			=> (T)JavaVM.GetObject(handle, typeof(T));

		/// <summary>A wrapper compares by its Java object's equals(); an object that is its own
		/// Java side compares by identity.</summary>
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(this, obj))
				return true;
			if (selfPeer || handle == IntPtr.Zero || !(obj is Object other) || other.handle == IntPtr.Zero)
				return false;
			var mine = JavaVM.JavaObjectOf(handle);
			var theirs = JavaVM.JavaObjectOf(other.handle);
			if (mine == null || ReferenceEquals(mine, this))
				return false;
			return ReferenceEquals(mine, theirs) || mine.Equals(theirs);
		}

		public override int GetHashCode()
		{
			if (selfPeer || handle == IntPtr.Zero)
				return RuntimeHelpers.GetHashCode(this);
			var mine = JavaVM.JavaObjectOf(handle);
			return mine == null || ReferenceEquals(mine, this) ? RuntimeHelpers.GetHashCode(this) : mine.GetHashCode();
		}

		/// <summary>A wrapper shows its Java object's toString().</summary>
		public override string ToString()
		{
			if (selfPeer || handle == IntPtr.Zero)
				return base.ToString();
			var mine = JavaVM.JavaObjectOf(handle);
			return mine == null || ReferenceEquals(mine, this) ? base.ToString() : mine.ToString();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (handle != IntPtr.Zero && !selfPeer)
			{
				JavaVM.UnbindPeer(handle, this);
				handle = IntPtr.Zero;
			}
		}
	}
}
