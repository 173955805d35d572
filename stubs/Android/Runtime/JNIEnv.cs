// Stand-in for Android.Runtime.JNIEnv of Mono.Android. There is no Java VM here: handles are
// entries of a table of Java-side objects (C# classes marked [JavaClass], platform stand-ins,
// strings, arrays, lists), class handles point at JavaClass objects, and method/field ids at the
// C# members that a Java name and JNI signature resolve to (see JavaVM.cs for the dispatch).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Java.Interop;

namespace Android.Runtime
{
	public static partial class JNIEnv
	{
		// ---- classes, ids and fields ---------------------------------------------------------

		public static IntPtr FindClass(string classname)
		{
			return Handles.Ref(JavaTypes.FindClass(classname));
		}

		public static IntPtr FindClass(string classname, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = FindClass(classname);
			return cachedJniClassHandle;
		}

		public static IntPtr FindClass(Type type)
		{
			string name = JavaTypes.RegisteredName(type) ?? throw new Java.Lang.NoClassDefFoundError(type.FullName);
			return FindClass(name);
		}

		static JavaClass Class(IntPtr jclass)
		{
			return Handles.Deref(jclass) as JavaClass ?? throw new ArgumentException("JNI DETECTED ERROR: not a class handle", nameof(jclass));
		}

		public static IntPtr GetMethodID(IntPtr kls, string name, string signature)
		{
			return JavaMember.ForMethod(Class(kls), name, signature, false).Id;
		}

		public static IntPtr GetStaticMethodID(IntPtr kls, string name, string signature)
		{
			return JavaMember.ForMethod(Class(kls), name, signature, true).Id;
		}

		public static IntPtr GetStaticFieldID(IntPtr kls, string name, string signature)
		{
			return JavaMember.ForField(Class(kls), name, signature, true).Id;
		}

		static object FieldValue(JavaMember f, object target)
		{
			return f.Member is FieldInfo fi ? fi.GetValue(target) : ((PropertyInfo)f.Member).GetValue(target);
		}

		public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr jfieldID)
		{
			return Handles.Ref(FieldValue(JavaMember.Get(jfieldID), null));
		}

		public static IntPtr GetObjectClass(IntPtr jobject)
		{
			return Handles.Ref(JavaTypes.ClassOf(Target(jobject)));
		}

		public static bool IsInstanceOf(IntPtr obj, IntPtr clazz)
		{
			// JNI's IsInstanceOf counts a null reference as an instance of every class and returns
			// true. This stub returns false for it.
			if (obj == IntPtr.Zero)
				return false;
			return Class(clazz).IsAssignableFrom(JavaTypes.ClassOf(Handles.Deref(obj)));
		}

		public static string GetClassNameFromInstance(IntPtr jobject)
		{
			return JavaTypes.ClassOf(Target(jobject)).getName();
		}

		// ---- references ------------------------------------------------------------------------
		// One handle per Java object: new references are the same handle, and deleting one
		// leaves the object reachable through the others.

		public static IntPtr NewGlobalRef(IntPtr jobject) => jobject;

		/// <summary>
		/// In Mono.Android this frees the global reference so the Java object can be collected.
		/// Here the body is empty, so nothing is freed.
		/// </summary>
		public static void DeleteGlobalRef(IntPtr jobject)
		{
		}

		public static void DeleteLocalRef(IntPtr jobject)
		{
			Handles.ReleaseIfUnbound(jobject);
		}

		public static IntPtr ToLocalJniHandle(IJavaObject value)
		{
			return value == null ? IntPtr.Zero : value.Handle;
		}

		// ---- strings ---------------------------------------------------------------------------

		public static IntPtr NewString(string text)
		{
			return text == null ? IntPtr.Zero : Handles.Add(text, null, false).Handle;
		}

		// ---- object creation -------------------------------------------------------------------

		/// <summary>Allocates the Java-side object of the Java class a managed subclass binds (its
		/// nearest base with [Register]); FinishCreateInstance runs its constructor.</summary>
		public static IntPtr StartCreateInstance(Type type, string jniCtorSignature, params JValue[] constructorParameters)
		{
			return JavaVM.Allocate(type);
		}

		public static unsafe IntPtr StartCreateInstance(Type type, string jniCtorSignature, JValue* constructorParameters)
		{
			return JavaVM.Allocate(type);
		}

		/// <summary>Java class by name: a Java-side class is allocated; a name the stand-in does not
		/// know (a generated "mono/..." callable wrapper) gets its Java side when the peer is bound.</summary>
		public static IntPtr StartCreateInstance(string jniClassName, string jniCtorSignature, params JValue[] constructorParameters)
		{
			return JavaVM.Allocate(jniClassName);
		}

		public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
		{
			return JavaVM.Allocate(Class(jclass));
		}

		public static unsafe IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
		{
			return JavaVM.Allocate(Class(jclass));
		}

		public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters)
		{
			JavaVM.Finish(instance, null, jniCtorSignature, m => Args(m, constructorParameters));
		}

		public static unsafe void FinishCreateInstance(IntPtr instance, string jniCtorSignature, JValue* constructorParameters)
		{
			JavaVM.Finish(instance, null, jniCtorSignature, m => Args(m, constructorParameters));
		}

		public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
		{
			var ctor = JavaMember.Get(constructorId);
			JavaVM.Finish(instance, ctor, ctor.Signature, m => Args(m, constructorParameters));
		}

		public static unsafe void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
		{
			var ctor = JavaMember.Get(constructorId);
			JavaVM.Finish(instance, ctor, ctor.Signature, m => Args(m, constructorParameters));
		}

		// ---- calls -----------------------------------------------------------------------------

		static object Target(IntPtr jobject)
		{
			// In JNI, calling a method on a null object reference is undefined, and CheckJNI
			// reports it as a fatal error. This stub throws Java.Lang.NullPointerException
			// instead.
			return Handles.Deref(jobject) ?? throw new Java.Lang.NullPointerException("Attempt to invoke a method on a null object reference");
		}

		static readonly Func<JavaMember, object[]> Args0 = m => new object[m.ParameterDescriptors.Count];

		internal static unsafe object[] Args(JavaMember m, JValue* parms)
		{
			var descs = m.ParameterDescriptors;
			var r = new object[descs.Count];
			for (int i = 0; i < r.Length; i++)
			{
				var v = parms[i];
				switch (descs[i][0])
				{
					case 'Z': r[i] = v.Z; break;
					case 'B': r[i] = v.B; break;
					case 'C': r[i] = v.C; break;
					case 'S': r[i] = v.S; break;
					case 'I': r[i] = v.I; break;
					case 'J': r[i] = v.J; break;
					case 'F': r[i] = v.F; break;
					case 'D': r[i] = v.D; break;
					default: r[i] = Handles.Deref(v.L); break;
				}
			}
			return r;
		}

		internal static unsafe object[] Args(JavaMember m, JValue[] parms)
		{
			if (parms == null || parms.Length == 0)
				return Args0(m);
			fixed (JValue* p = parms)
				return Args(m, p);
		}

		/// <summary>Call*Method (virtual: a managed override gets it through its connector) and
		/// CallNonvirtual*Method (the Java side's own implementation).</summary>
		static object Invoke(IntPtr jobject, IntPtr jmethod, Func<JavaMember, object[]> args, bool nonvirtual)
		{
			var m = JavaMember.Get(jmethod);
			var target = Target(jobject);
			var a = args(m);
			if (!nonvirtual && JavaVM.TryDispatch(Handles.Entry(jobject), m.Name, m.Signature, a, out var result))
				return result;
			var method = m.Method;
			if (!method.DeclaringType.IsInstanceOfType(target))
				method = JavaMember.FindMethod(target.GetType(), m.Name, m.Signature, false)
					?? throw new Java.Lang.AbstractMethodError($"{JavaTypes.ClassOf(target).getName()}.{m.Name}{m.Signature}");
			// JNI's CallNonvirtual*Method runs the implementation that the given jclass defines.
			// Every Invoke caller drops that jclass argument. The implementation run is the member
			// that the method id resolved to, or else the match found on the target's own C# type.
			return nonvirtual ? JavaVM.InvokeNonvirtual((MethodInfo)method, target, a) : JavaVM.InvokeJava(method, target, a);
		}

		static object InvokeStatic(IntPtr jmethod, Func<JavaMember, object[]> args)
		{
			var m = JavaMember.Get(jmethod);
			return JavaVM.InvokeJava(m.Method, null, args(m));
		}

		public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod)
		{
			Invoke(jobject, jmethod, Args0, false);
		}

		public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			Invoke(jobject, jmethod, m => Args(m, parms), false);
		}

		public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			Invoke(jobject, jmethod, m => Args(m, parms), false);
		}

		public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod)
		{
			Invoke(jobject, jmethod, Args0, true);
		}

		public static unsafe void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			Invoke(jobject, jmethod, m => Args(m, parms), true);
		}

		public static unsafe void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			Invoke(jobject, jmethod, m => Args(m, parms), true);
		}

		public static void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod)
		{
			InvokeStatic(jmethod, Args0);
		}

		public static unsafe void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			InvokeStatic(jmethod, m => Args(m, parms));
		}

		public static unsafe void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			InvokeStatic(jmethod, m => Args(m, parms));
		}

		public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod)
		{
			return Handles.Ref(Invoke(jobject, jmethod, Args0, false));
		}

		public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			return Handles.Ref(Invoke(jobject, jmethod, m => Args(m, parms), false));
		}

		public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return Handles.Ref(Invoke(jobject, jmethod, m => Args(m, parms), false));
		}

		public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod)
		{
			return Handles.Ref(Invoke(jobject, jmethod, Args0, true));
		}

		public static unsafe IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return Handles.Ref(Invoke(jobject, jmethod, m => Args(m, parms), true));
		}

		public static unsafe IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return Handles.Ref(Invoke(jobject, jmethod, m => Args(m, parms), true));
		}

		public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod)
		{
			return Handles.Ref(InvokeStatic(jmethod, Args0));
		}

		public static unsafe IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return Handles.Ref(InvokeStatic(jmethod, m => Args(m, parms)));
		}

		public static unsafe IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return Handles.Ref(InvokeStatic(jmethod, m => Args(m, parms)));
		}

		public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod)
		{
			return (bool)Invoke(jobject, jmethod, Args0, false);
		}

		public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			return (bool)Invoke(jobject, jmethod, m => Args(m, parms), false);
		}

		public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return (bool)Invoke(jobject, jmethod, m => Args(m, parms), false);
		}

		public static bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod)
		{
			return (bool)Invoke(jobject, jmethod, Args0, true);
		}

		public static unsafe bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return (bool)Invoke(jobject, jmethod, m => Args(m, parms), true);
		}

		public static unsafe bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return (bool)Invoke(jobject, jmethod, m => Args(m, parms), true);
		}

		public static bool CallStaticBooleanMethod(IntPtr jclass, IntPtr jmethod)
		{
			return (bool)InvokeStatic(jmethod, Args0);
		}

		public static unsafe bool CallStaticBooleanMethod(IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return (bool)InvokeStatic(jmethod, m => Args(m, parms));
		}

		public static unsafe bool CallStaticBooleanMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return (bool)InvokeStatic(jmethod, m => Args(m, parms));
		}

		public static int CallIntMethod(IntPtr jobject, IntPtr jmethod)
		{
			return Convert.ToInt32(Invoke(jobject, jmethod, Args0, false));
		}

		public static unsafe int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			return Convert.ToInt32(Invoke(jobject, jmethod, m => Args(m, parms), false));
		}

		public static unsafe int CallIntMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return Convert.ToInt32(Invoke(jobject, jmethod, m => Args(m, parms), false));
		}

		public static int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod)
		{
			return Convert.ToInt32(Invoke(jobject, jmethod, Args0, true));
		}

		public static unsafe int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return Convert.ToInt32(Invoke(jobject, jmethod, m => Args(m, parms), true));
		}

		public static unsafe int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return Convert.ToInt32(Invoke(jobject, jmethod, m => Args(m, parms), true));
		}

		public static int CallStaticIntMethod(IntPtr jclass, IntPtr jmethod)
		{
			return Convert.ToInt32(InvokeStatic(jmethod, Args0));
		}

		public static unsafe int CallStaticIntMethod(IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return Convert.ToInt32(InvokeStatic(jmethod, m => Args(m, parms)));
		}

		public static unsafe int CallStaticIntMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return Convert.ToInt32(InvokeStatic(jmethod, m => Args(m, parms)));
		}

		public static long CallLongMethod(IntPtr jobject, IntPtr jmethod)
		{
			return Convert.ToInt64(Invoke(jobject, jmethod, Args0, false));
		}

		public static unsafe long CallLongMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			return Convert.ToInt64(Invoke(jobject, jmethod, m => Args(m, parms), false));
		}

		public static unsafe long CallLongMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return Convert.ToInt64(Invoke(jobject, jmethod, m => Args(m, parms), false));
		}

		public static long CallNonvirtualLongMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod)
		{
			return Convert.ToInt64(Invoke(jobject, jmethod, Args0, true));
		}

		public static unsafe long CallNonvirtualLongMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return Convert.ToInt64(Invoke(jobject, jmethod, m => Args(m, parms), true));
		}

		public static unsafe long CallNonvirtualLongMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return Convert.ToInt64(Invoke(jobject, jmethod, m => Args(m, parms), true));
		}

		public static long CallStaticLongMethod(IntPtr jclass, IntPtr jmethod)
		{
			return Convert.ToInt64(InvokeStatic(jmethod, Args0));
		}

		public static unsafe long CallStaticLongMethod(IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return Convert.ToInt64(InvokeStatic(jmethod, m => Args(m, parms)));
		}

		public static unsafe long CallStaticLongMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return Convert.ToInt64(InvokeStatic(jmethod, m => Args(m, parms)));
		}

		public static float CallFloatMethod(IntPtr jobject, IntPtr jmethod)
		{
			return Convert.ToSingle(Invoke(jobject, jmethod, Args0, false));
		}

		public static unsafe float CallFloatMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			return Convert.ToSingle(Invoke(jobject, jmethod, m => Args(m, parms), false));
		}

		public static unsafe float CallFloatMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return Convert.ToSingle(Invoke(jobject, jmethod, m => Args(m, parms), false));
		}

		public static float CallNonvirtualFloatMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod)
		{
			return Convert.ToSingle(Invoke(jobject, jmethod, Args0, true));
		}

		public static unsafe float CallNonvirtualFloatMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return Convert.ToSingle(Invoke(jobject, jmethod, m => Args(m, parms), true));
		}

		public static unsafe float CallNonvirtualFloatMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return Convert.ToSingle(Invoke(jobject, jmethod, m => Args(m, parms), true));
		}

		public static float CallStaticFloatMethod(IntPtr jclass, IntPtr jmethod)
		{
			return Convert.ToSingle(InvokeStatic(jmethod, Args0));
		}

		public static unsafe float CallStaticFloatMethod(IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return Convert.ToSingle(InvokeStatic(jmethod, m => Args(m, parms)));
		}

		public static unsafe float CallStaticFloatMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return Convert.ToSingle(InvokeStatic(jmethod, m => Args(m, parms)));
		}

		public static double CallDoubleMethod(IntPtr jobject, IntPtr jmethod)
		{
			return Convert.ToDouble(Invoke(jobject, jmethod, Args0, false));
		}

		public static unsafe double CallDoubleMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			return Convert.ToDouble(Invoke(jobject, jmethod, m => Args(m, parms), false));
		}

		public static unsafe double CallDoubleMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return Convert.ToDouble(Invoke(jobject, jmethod, m => Args(m, parms), false));
		}

		public static double CallNonvirtualDoubleMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod)
		{
			return Convert.ToDouble(Invoke(jobject, jmethod, Args0, true));
		}

		public static unsafe double CallNonvirtualDoubleMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return Convert.ToDouble(Invoke(jobject, jmethod, m => Args(m, parms), true));
		}

		public static unsafe double CallNonvirtualDoubleMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return Convert.ToDouble(Invoke(jobject, jmethod, m => Args(m, parms), true));
		}

		public static double CallStaticDoubleMethod(IntPtr jclass, IntPtr jmethod)
		{
			return Convert.ToDouble(InvokeStatic(jmethod, Args0));
		}

		public static unsafe double CallStaticDoubleMethod(IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return Convert.ToDouble(InvokeStatic(jmethod, m => Args(m, parms)));
		}

		public static unsafe double CallStaticDoubleMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return Convert.ToDouble(InvokeStatic(jmethod, m => Args(m, parms)));
		}
		// ---- arrays ----------------------------------------------------------------------------

		/// <summary>The Java-side element type of an array of a managed type.</summary>
		static Type JavaElementType(Type managed)
		{
			if (managed.IsPrimitive || managed == typeof(string))
				return managed;
			string name = JavaTypes.RegisteredName(managed);
			return (name == null ? null : JavaTypes.JavaType(name)) ?? typeof(object);
		}

		internal static object ToJava(object managed)
		{
			return managed is IJavaObject jo ? Handles.Deref(jo.Handle) : managed;
		}

		internal static object ToManaged(object java, Type type)
		{
			if (java == null || type.IsPrimitive || type == typeof(string))
				return java;
			return JavaVM.GetObject(Handles.Ref(java), type);
		}

		public static IntPtr NewArray<T>(T[] array)
		{
			if (array == null)
				return IntPtr.Zero;
			if (typeof(T).IsPrimitive || typeof(T) == typeof(string))
				return Handles.Add(array.Clone(), null, false).Handle;
			var java = Array.CreateInstance(JavaElementType(typeof(T)), array.Length);
			for (int i = 0; i < array.Length; i++)
				java.SetValue(ToJava(array[i]), i);
			return Handles.Add(java, null, false).Handle;
		}

		public static void CopyArray<T>(IntPtr src, T[] dest)
		{
			if (src == IntPtr.Zero || dest == null)
				return;
			var java = (Array)Handles.Deref(src);
			if (java.GetType().GetElementType() == typeof(T))
			{
				Array.Copy(java, dest, Math.Min(java.Length, dest.Length));
				if (typeof(T).IsPrimitive)
					return;
			}
			for (int i = 0; i < dest.Length && i < java.Length; i++)
				dest[i] = (T)ToManaged(java.GetValue(i), typeof(T));
		}

		public static void CopyArray<T>(T[] src, IntPtr dest)
		{
			if (src == null || dest == IntPtr.Zero)
				return;
			var java = (Array)Handles.Deref(dest);
			if (typeof(T).IsPrimitive && java.GetType().GetElementType() == typeof(T))
			{
				Array.Copy(src, java, Math.Min(java.Length, src.Length));
				return;
			}
			for (int i = 0; i < src.Length && i < java.Length; i++)
				java.SetValue(ToJava(src[i]), i);
		}

		public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			if (array_ptr == IntPtr.Zero)
				return null;
			var java = (Array)Handles.Deref(array_ptr);
			element_type ??= java.GetType().GetElementType();
			if (transfer == JniHandleOwnership.TransferLocalRef)
				Handles.ReleaseIfUnbound(array_ptr);
			if (element_type.IsPrimitive && java.GetType().GetElementType() == element_type)
				return (Array)java.Clone();
			var r = Array.CreateInstance(element_type, java.Length);
			for (int i = 0; i < java.Length; i++)
				r.SetValue(ToManaged(java.GetValue(i), element_type), i);
			return r;
		}
	}
}
