// Stand-in for Java.Lang.Throwable, Exception, RuntimeException and Error of Mono.Android (and the
// JNI errors the stand-in raises). A Throwable is a System.Exception with a Java-side object: one
// made in C# is its own Java side; one that wraps a Java-side exception reads its message.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	[Register("java/lang/Throwable", DoNotGenerateAcw = true)]
	public class Throwable : System.Exception, IJavaObject, IJavaPeerable
	{
		IntPtr handle;
		readonly bool selfPeer;

		public Throwable() : this((string)null)
		{
		}

		public Throwable(string message) : base(message)
		{
			selfPeer = true;
		}

		public Throwable(string message, Throwable cause) : base(message, cause)
		{
			selfPeer = true;
		}

		public Throwable(IntPtr javaReference, JniHandleOwnership transfer) : base(JavaVM.MessageOf(javaReference))
		{
			if (javaReference != IntPtr.Zero)
				SetHandle(javaReference, transfer);
		}

		/// <summary>
		/// A Throwable made in C# gets its handle only on the first read here, through
		/// JavaVM.RegisterSelf; Mono.Android's creates the Java-side object in the constructor.
		/// </summary>
		public IntPtr Handle {
			get {
				if (handle == IntPtr.Zero && selfPeer)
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

		/// <summary>
		/// Null here; Mono.Android's Throwable returns peer members for java/lang/Throwable.
		/// </summary>
		public virtual JniPeerMembers JniPeerMembers => null;

		protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			if (value != IntPtr.Zero)
				JavaVM.BindPeer(value, this);
		}

		protected virtual IntPtr ThresholdClass => JNIEnv.FindClass("java/lang/Throwable");

		protected virtual Type ThresholdType => typeof(Throwable);

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// A Throwable made in C# keeps its handle after Dispose here; Mono.Android's Dispose
		/// releases the JNI reference whichever way the Throwable was made.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (handle != IntPtr.Zero && !selfPeer)
			{
				JavaVM.UnbindPeer(handle, this);
				handle = IntPtr.Zero;
			}
		}
	}

	[Register("java/lang/Exception", DoNotGenerateAcw = true)]
	public class Exception : Throwable
	{
		public Exception()
		{
		}

		public Exception(string message) : base(message)
		{
		}

		public Exception(string message, Throwable cause) : base(message, cause)
		{
		}

		protected Exception(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}

	[Register("java/lang/RuntimeException", DoNotGenerateAcw = true)]
	public class RuntimeException : Exception
	{
		public RuntimeException()
		{
		}

		public RuntimeException(string message) : base(message)
		{
		}

		public RuntimeException(string message, Throwable cause) : base(message, cause)
		{
		}

		protected RuntimeException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		protected override IntPtr ThresholdClass => JNIEnv.FindClass("java/lang/RuntimeException");

		protected override Type ThresholdType => typeof(RuntimeException);
	}

	[Register("java/lang/NullPointerException", DoNotGenerateAcw = true)]
	public class NullPointerException : RuntimeException
	{
		public NullPointerException(string message) : base(message)
		{
		}
	}

	[Register("java/lang/InstantiationException", DoNotGenerateAcw = true)]
	public class InstantiationException : Exception
	{
		public InstantiationException(string message) : base(message)
		{
		}
	}

	[Register("java/lang/Error", DoNotGenerateAcw = true)]
	public class Error : Throwable
	{
		public Error(string message) : base(message)
		{
		}

		protected Error(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}

	/// <summary>A method that a JNI name and signature do not resolve to.</summary>
	[Register("java/lang/NoSuchMethodError", DoNotGenerateAcw = true)]
	public class NoSuchMethodError : Error
	{
		public NoSuchMethodError(string message) : base(message)
		{
		}
	}

	[Register("java/lang/NoSuchFieldError", DoNotGenerateAcw = true)]
	public class NoSuchFieldError : Error
	{
		public NoSuchFieldError(string message) : base(message)
		{
		}
	}

	[Register("java/lang/NoClassDefFoundError", DoNotGenerateAcw = true)]
	public class NoClassDefFoundError : Error
	{
		public NoClassDefFoundError(string message) : base(message)
		{
		}
	}

	[Register("java/lang/AbstractMethodError", DoNotGenerateAcw = true)]
	public class AbstractMethodError : Error
	{
		public AbstractMethodError(string message) : base(message)
		{
		}
	}
}
