// Stand-in for Java.Interop.JniPeerMembers / JniType / JniInstanceMethods: the member access of
// newer bindings ("name.(sig)" keys), run by the same JNI stand-in as Android.Runtime.JNIEnv.
using System;
using Android.Runtime;

namespace Java.Interop
{
	public class JniPeerMembers
	{
		JniType peerType;

		public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			InstanceMethods = new JniInstanceMethods(this);
			StaticMethods = new JniStaticMethods(this);
		}

		public string JniPeerTypeName { get; }
		public Type ManagedPeerType { get; }
		public JniInstanceMethods InstanceMethods { get; }
		public JniStaticMethods StaticMethods { get; }

		public JniType JniPeerType => peerType ??= new JniType(JniPeerTypeName);

		/// <summary>Splits an encoded member "name.(signature)" into its name and JNI signature.</summary>
		internal static (string Name, string Signature) Split(string encodedMember)
		{
			int dot = encodedMember.IndexOf(".(", StringComparison.Ordinal);
			if (dot < 0)
				throw new ArgumentException("Expected \"name.(signature)\": " + encodedMember, nameof(encodedMember));
			return (encodedMember.Substring(0, dot), encodedMember.Substring(dot + 1));
		}
	}

	public sealed class JniType
	{
		public JniType(string classname)
		{
			Name = classname;
			PeerReference = new JniObjectReference(JNIEnv.FindClass(classname));
		}

		public string Name { get; }
		public JniObjectReference PeerReference { get; }
	}

	public sealed class JniInstanceMethods
	{
		readonly JniPeerMembers members;

		internal JniInstanceMethods(JniPeerMembers members)
		{
			this.members = members;
		}

		/// <summary>Allocates the Java-side object: of this class when declaringType is the bound
		/// type itself, else of the class a managed subclass binds.</summary>
		public unsafe JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
		{
			IntPtr h = declaringType == members.ManagedPeerType
				? JNIEnv.StartCreateInstance(members.JniPeerType.PeerReference.Handle, IntPtr.Zero, (JValue*)parameters)
				: JNIEnv.StartCreateInstance(declaringType, constructorSignature, (JValue*)parameters);
			return new JniObjectReference(h);
		}

		public unsafe void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
		{
			JNIEnv.FinishCreateInstance(self.PeerReference.Handle, constructorSignature, (JValue*)parameters);
		}

		/// <summary>
		/// The method ID is looked up again on every call here, where Java.Interop's
		/// JniInstanceMethods caches it per encoded member.
		/// </summary>
		IntPtr Method(string encodedMember)
		{
			var (name, signature) = JniPeerMembers.Split(encodedMember);
			return JNIEnv.GetMethodID(members.JniPeerType.PeerReference.Handle, name, signature);
		}

		static IntPtr Self(IJavaPeerable self) => self.PeerReference.Handle;

		IntPtr Class => members.JniPeerType.PeerReference.Handle;

		// Abstract and virtual calls dispatch on the object (a managed override gets them);
		// non-virtual calls run this class's own Java implementation.

		public unsafe void InvokeAbstractVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			=> JNIEnv.CallVoidMethod(Self(self), Method(encodedMember), (JValue*)parameters);
		public unsafe bool InvokeAbstractBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			=> JNIEnv.CallBooleanMethod(Self(self), Method(encodedMember), (JValue*)parameters);
		public unsafe int InvokeAbstractInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			=> JNIEnv.CallIntMethod(Self(self), Method(encodedMember), (JValue*)parameters);
		public unsafe long InvokeAbstractInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			=> JNIEnv.CallLongMethod(Self(self), Method(encodedMember), (JValue*)parameters);
		public unsafe float InvokeAbstractSingleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			=> JNIEnv.CallFloatMethod(Self(self), Method(encodedMember), (JValue*)parameters);
		public unsafe double InvokeAbstractDoubleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			=> JNIEnv.CallDoubleMethod(Self(self), Method(encodedMember), (JValue*)parameters);
		public unsafe JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			=> new JniObjectReference(JNIEnv.CallObjectMethod(Self(self), Method(encodedMember), (JValue*)parameters));

		/// <summary>
		/// Always dispatches on the object here; Java.Interop makes a non-virtual call to the bound
		/// class instead when self's type is a managed subclass, so that a base call from a C#
		/// override runs the Java implementation.
		/// </summary>
		public unsafe void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			=> InvokeAbstractVoidMethod(encodedMember, self, parameters);
		public unsafe bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			=> InvokeAbstractBooleanMethod(encodedMember, self, parameters);
		public unsafe int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			=> InvokeAbstractInt32Method(encodedMember, self, parameters);
		public unsafe long InvokeVirtualInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			=> InvokeAbstractInt64Method(encodedMember, self, parameters);
		public unsafe float InvokeVirtualSingleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			=> InvokeAbstractSingleMethod(encodedMember, self, parameters);
		public unsafe double InvokeVirtualDoubleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			=> InvokeAbstractDoubleMethod(encodedMember, self, parameters);
		public unsafe JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			=> InvokeAbstractObjectMethod(encodedMember, self, parameters);

		public unsafe void InvokeNonvirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			=> JNIEnv.CallNonvirtualVoidMethod(Self(self), Class, Method(encodedMember), (JValue*)parameters);
		public unsafe bool InvokeNonvirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			=> JNIEnv.CallNonvirtualBooleanMethod(Self(self), Class, Method(encodedMember), (JValue*)parameters);
		public unsafe int InvokeNonvirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			=> JNIEnv.CallNonvirtualIntMethod(Self(self), Class, Method(encodedMember), (JValue*)parameters);
		public unsafe long InvokeNonvirtualInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			=> JNIEnv.CallNonvirtualLongMethod(Self(self), Class, Method(encodedMember), (JValue*)parameters);
		public unsafe float InvokeNonvirtualSingleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			=> JNIEnv.CallNonvirtualFloatMethod(Self(self), Class, Method(encodedMember), (JValue*)parameters);
		public unsafe double InvokeNonvirtualDoubleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			=> JNIEnv.CallNonvirtualDoubleMethod(Self(self), Class, Method(encodedMember), (JValue*)parameters);
		public unsafe JniObjectReference InvokeNonvirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			=> new JniObjectReference(JNIEnv.CallNonvirtualObjectMethod(Self(self), Class, Method(encodedMember), (JValue*)parameters));
	}

	public sealed class JniStaticMethods
	{
		readonly JniPeerMembers members;

		internal JniStaticMethods(JniPeerMembers members)
		{
			this.members = members;
		}

		IntPtr Class => members.JniPeerType.PeerReference.Handle;

		/// <summary>
		/// The static method ID is also looked up on each call here, where Java.Interop caches it
		/// per encoded member.
		/// </summary>
		IntPtr Method(string encodedMember)
		{
			var (name, signature) = JniPeerMembers.Split(encodedMember);
			return JNIEnv.GetStaticMethodID(Class, name, signature);
		}

		public unsafe void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters)
			=> JNIEnv.CallStaticVoidMethod(Class, Method(encodedMember), (JValue*)parameters);
		public unsafe bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters)
			=> JNIEnv.CallStaticBooleanMethod(Class, Method(encodedMember), (JValue*)parameters);
		public unsafe int InvokeInt32Method(string encodedMember, JniArgumentValue* parameters)
			=> JNIEnv.CallStaticIntMethod(Class, Method(encodedMember), (JValue*)parameters);
		public unsafe long InvokeInt64Method(string encodedMember, JniArgumentValue* parameters)
			=> JNIEnv.CallStaticLongMethod(Class, Method(encodedMember), (JValue*)parameters);
		public unsafe float InvokeSingleMethod(string encodedMember, JniArgumentValue* parameters)
			=> JNIEnv.CallStaticFloatMethod(Class, Method(encodedMember), (JValue*)parameters);
		public unsafe double InvokeDoubleMethod(string encodedMember, JniArgumentValue* parameters)
			=> JNIEnv.CallStaticDoubleMethod(Class, Method(encodedMember), (JValue*)parameters);
		public unsafe JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters)
			=> new JniObjectReference(JNIEnv.CallStaticObjectMethod(Class, Method(encodedMember), (JValue*)parameters));
	}
}
