// Part of the JNI stand-in: a method or field id - the C# member of the Java side that a Java
// name and JNI signature resolve to.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Android.Runtime
{
	internal sealed class JavaMember
	{
		public IntPtr Id;
		public JavaClass Class;
		public string Name;
		public string Signature;
		public bool IsStatic;
		/// <summary>MethodInfo or ConstructorInfo for methods; FieldInfo or PropertyInfo for fields.</summary>
		public MemberInfo Member;
		public List<string> ParameterDescriptors;

		public MethodBase Method => Member as MethodBase;

		static readonly object gate = new object();
		/// <summary>
		/// A method or field id here is a 1-based index into this list, not an opaque pointer as in
		/// a real VM. Slot 0 stays null, so IntPtr.Zero never names a member.
		/// </summary>
		static readonly List<JavaMember> byId = new List<JavaMember> { null };
		static readonly Dictionary<(JavaClass, string, string, bool, bool), JavaMember> cache = new Dictionary<(JavaClass, string, string, bool, bool), JavaMember>();

		internal static JavaMember Get(IntPtr id)
		{
			lock (gate)
			{
				long i = id.ToInt64();
				if (i <= 0 || i >= byId.Count)
					throw new ArgumentException($"JNI DETECTED ERROR: invalid method or field id {i}", nameof(id));
				return byId[(int)i];
			}
		}

		internal static JavaMember ForMethod(JavaClass cls, string name, string sig, bool isStatic)
		{
			lock (gate)
			{
				if (cache.TryGetValue((cls, name, sig, isStatic, false), out var m))
					return m;
			}
			MethodBase found = null;
			if (name == "<init>")
			{
				if (cls.Type != null && !cls.Type.IsInterface)
					foreach (var c in cls.Type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
						if (JavaTypes.Signature(c) == sig)
							found = c;
			}
			else
				found = FindMethod(cls.Type, name, sig, isStatic);
			if (found == null)
				throw new Java.Lang.NoSuchMethodError($"no {(isStatic ? "static " : "")}method \"{cls.Name.Replace('/', '.')}.{name}{sig}\"");
			return Add(new JavaMember {
				Class = cls, Name = name, Signature = sig, IsStatic = isStatic, Member = found,
				ParameterDescriptors = JavaTypes.ParameterDescriptors(sig),
			}, false);
		}

		internal static JavaMember ForField(JavaClass cls, string name, string sig, bool isStatic)
		{
			lock (gate)
			{
				if (cache.TryGetValue((cls, name, sig, isStatic, true), out var m))
					return m;
			}
			var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
			MemberInfo found = null;
			var f = cls.Type?.GetField(name, flags);
			if (f != null && JavaTypes.Descriptor(f.FieldType) == sig)
				found = f;
			var p = cls.Type?.GetProperty(name, flags);
			if (found == null && p != null && JavaTypes.Descriptor(p.PropertyType) == sig)
				found = p;
			if (found == null)
				throw new Java.Lang.NoSuchFieldError($"no {(isStatic ? "static " : "")}field \"{cls.Name.Replace('/', '.')}.{name}\" of type {sig}");
			return Add(new JavaMember { Class = cls, Name = name, Signature = sig, IsStatic = isStatic, Member = found }, true);
		}

		static JavaMember Add(JavaMember m, bool field)
		{
			lock (gate)
			{
				// Two threads can resolve the same member outside the lock. This second check
				// makes both of them get the first entry's id, so a given class, name, signature
				// and kind keeps one id.
				if (cache.TryGetValue((m.Class, m.Name, m.Signature, m.IsStatic, field), out var old))
					return old;
				m.Id = new IntPtr(byId.Count);
				byId.Add(m);
				cache[(m.Class, m.Name, m.Signature, m.IsStatic, field)] = m;
				return m;
			}
		}

		/// <summary>A method of a Java-side type (its bases and, for interfaces, its super-interfaces
		/// included) by Java name and JNI signature.</summary>
		internal static MethodInfo FindMethod(Type type, string name, string sig, bool isStatic)
		{
			if (type == null)
				return null;
			var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
			for (var t = type; t != null; t = t.BaseType)
				foreach (var mi in t.GetMethods(flags))
					if (mi.Name == name && JavaTypes.Signature(mi) == sig)
						return mi;
			if (!isStatic)
				foreach (var i in type.GetInterfaces())
					foreach (var mi in i.GetMethods())
						if (mi.Name == name && JavaTypes.Signature(mi) == sig)
							return mi;
			return null;
		}
	}
}
