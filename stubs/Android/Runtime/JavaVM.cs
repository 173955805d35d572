// Part of the JNI stand-in (stands in for the Java VM itself): calls into the Java side, virtual
// dispatch to managed overrides through their [Register] connectors (the n_ handlers, as Android
// does), peers of handles and the wrapping of Java objects in managed binding types.
// Java-side code uses the public members: JavaVM.Call (a Java call that a managed subclass or
// implementation may override), JavaVM.PeerOf (the managed object bound to a Java-side object).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace Android.Runtime
{
	public static class JavaVM
	{
		static readonly IntPtr jnienv = new IntPtr(1);

		/// <summary>Serialises the lazy registration of objects that are their own Java side.</summary>
		internal static readonly object RegistrationLock = new object();

		/// <summary>A Java virtual call made by the Java side: when the target was made for a
		/// managed subclass or implementation that overrides the method, its n_ handler runs;
		/// else the Java-side method itself.</summary>
		public static object Call(object target, string name, params object[] args)
		{
			if (target == null)
				throw new Java.Lang.NullPointerException($"Attempt to invoke method '{name}' on a null object reference");
			args ??= new object[0];
			var method = FindByArguments(target.GetType(), name, args)
				?? throw new Java.Lang.NoSuchMethodError($"{target.GetType().FullName}.{name} with {args.Length} argument(s)");
			string sig = SignatureOf(method);
			if (sig != null && TryDispatch(Handles.EntryOf(target), name, sig, args, out var result))
				return result;
			return InvokeJava(method, target, args);
		}

		public static T Call<T>(object target, string name, params object[] args) => (T)Call(target, name, args);

		/// <summary>The managed object bound to a Java-side object (null when none is bound yet).</summary>
		public static IJavaObject PeerOf(object java) => Handles.EntryOf(java)?.Peer;

		/// <summary>Forgets a Java-side object nothing refers to any more (e.g. a frame that was processed).</summary>
		public static void Release(object java) => Handles.Release(java);

		internal static object JavaObjectOf(IntPtr handle) => Handles.TryDeref(handle);

		static readonly ConcurrentDictionary<MethodBase, string> signatures = new ConcurrentDictionary<MethodBase, string>();

		/// <summary>JavaTypes.Signature of a method the Java side calls (Call, JavaProxy), worked
		/// out once per method: it depends only on the method's parameter and return types.</summary>
		internal static string SignatureOf(MethodBase method) => signatures.GetOrAdd(method, JavaTypes.Signature);

		/// <summary>The message of a Java-side exception (for a Throwable wrapper).</summary>
		internal static string MessageOf(IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			var java = Handles.Deref(handle);
			if (java is System.Exception e)
				return e.Message;
			var m = java?.GetType().GetMethod("getMessage", Type.EmptyTypes);
			return m?.Invoke(java, null) as string;
		}

		static readonly ConcurrentDictionary<Type, bool> ownJavaSide = new ConcurrentDictionary<Type, bool>();

		/// <summary>True for a type whose Java class is played by a platform stand-in itself (so an
		/// object of it is its own Java side even when made through the (IntPtr, JniHandleOwnership)
		/// constructor with a null handle); false for binding types of a Java-side class.</summary>
		internal static bool IsOwnJavaSide(Type type)
		{
			return ownJavaSide.GetOrAdd(type, t => {
				string name = JavaTypes.RegisteredName(t);
				if (name == null)
					return false;
				var jt = JavaTypes.JavaType(name);
				return jt != null && typeof(IJavaObject).IsAssignableFrom(jt);
			});
		}

		static MethodInfo FindByArguments(Type type, string name, object[] args)
		{
			var candidates = new List<MethodInfo>();
			for (var t = type; t != null; t = t.BaseType)
				candidates.AddRange(t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly));
			foreach (var i in type.GetInterfaces())
				candidates.AddRange(i.GetMethods());
			foreach (var m in candidates)
			{
				if (m.Name != name)
					continue;
				var ps = m.GetParameters();
				if (ps.Length != args.Length)
					continue;
				bool ok = true;
				for (int i = 0; i < ps.Length && ok; i++)
				{
					var a = args[i];
					var pt = ps[i].ParameterType;
					ok = a == null ? !pt.IsValueType : pt.IsInstanceOfType(a) || (pt.IsPrimitive && a.GetType().IsPrimitive);
				}
				if (ok)
					return m;
			}
			return null;
		}

		// ---- invoking the Java side ------------------------------------------------------

		internal static object InvokeJava(MethodBase method, object target, object[] args)
		{
			CoerceArguments(method, args);
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e) when (e.InnerException != null)
			{
				throw Translate(e.InnerException);
			}
		}

		static readonly ConcurrentDictionary<MethodInfo, Func<object, object[], object>> nonvirtuals = new ConcurrentDictionary<MethodInfo, Func<object, object[], object>>();

		/// <summary>CallNonvirtual*: exactly this implementation, even when the object's class
		/// overrides it (reflection's Invoke would dispatch virtually).</summary>
		internal static object InvokeNonvirtual(MethodInfo method, object target, object[] args)
		{
			if (!method.IsVirtual || method.IsFinal || target.GetType() == method.DeclaringType || method.DeclaringType.IsInterface)
				return InvokeJava(method, target, args);
			CoerceArguments(method, args);
			var call = nonvirtuals.GetOrAdd(method, m => {
				var dm = new System.Reflection.Emit.DynamicMethod("nonvirtual_" + m.Name, typeof(object), new[] { typeof(object), typeof(object[]) }, m.Module, true);
				var il = dm.GetILGenerator();
				il.Emit(System.Reflection.Emit.OpCodes.Ldarg_0);
				il.Emit(System.Reflection.Emit.OpCodes.Castclass, m.DeclaringType);
				var mps = m.GetParameters();
				for (int i = 0; i < mps.Length; i++)
				{
					il.Emit(System.Reflection.Emit.OpCodes.Ldarg_1);
					il.Emit(System.Reflection.Emit.OpCodes.Ldc_I4, i);
					il.Emit(System.Reflection.Emit.OpCodes.Ldelem_Ref);
					il.Emit(System.Reflection.Emit.OpCodes.Unbox_Any, mps[i].ParameterType);
				}
				il.Emit(System.Reflection.Emit.OpCodes.Call, m);
				if (m.ReturnType == typeof(void))
					il.Emit(System.Reflection.Emit.OpCodes.Ldnull);
				else if (m.ReturnType.IsValueType)
					il.Emit(System.Reflection.Emit.OpCodes.Box, m.ReturnType);
				il.Emit(System.Reflection.Emit.OpCodes.Ret);
				return (Func<object, object[], object>)dm.CreateDelegate(typeof(Func<object, object[], object>));
			});
			try
			{
				return call(target, args);
			}
			catch (System.Exception e) when (!(e is Java.Lang.Throwable))
			{
				throw Translate(e);
			}
		}

		/// <summary>Converts the arguments of a call in place to the method's parameter types.</summary>
		static void CoerceArguments(MethodBase method, object[] args)
		{
			var ps = method.GetParameters();
			for (int i = 0; i < ps.Length; i++)
				args[i] = Coerce(args[i], ps[i].ParameterType);
		}

		static object Coerce(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value))
				return value;
			if (type.IsPrimitive && value.GetType().IsPrimitive)
			{
				if (type == typeof(bool))
					return Convert.ToInt64(value) != 0;
				if (value is sbyte sb && type == typeof(byte))
					return unchecked((byte)sb);
				if (value is byte ub && type == typeof(sbyte))
					return unchecked((sbyte)ub);
				return Convert.ChangeType(value, type);
			}
			if (type.IsArray && value is Array src && src.GetType().GetElementType() == typeof(byte) && type.GetElementType() == typeof(sbyte))
				return (sbyte[])(Array)src;
			return value;
		}

		/// <summary>An exception thrown by the Java side reaches managed code as the managed
		/// Java.Lang.Throwable of its Java class (as JNI's pending exceptions do).</summary>
		static System.Exception Translate(System.Exception e)
		{
			if (e is Java.Lang.Throwable)
			{
				ExceptionDispatchInfo.Capture(e).Throw();
			}
			var cls = JavaTypes.ClassOf(e);
			if (cls != null && JavaTypes.JavaName(e.GetType()) != null)
			{
				var h = Handles.Ref(e);
				if (GetObject(h, typeof(Java.Lang.Throwable)) is System.Exception managed)
					return managed;
			}
			ExceptionDispatchInfo.Capture(e).Throw();
			return e;
		}

		// ---- dispatch to managed overrides (the n_ handlers) -------------------------------

		/// <summary>A managed override of a Java method of one signature, with what a call of it
		/// needs worked out once: the handler, its parameter types, which Java parameters are
		/// objects or arrays (passed as handles), and whether the result is one.</summary>
		sealed class Override
		{
			public readonly Delegate Handler;
			public readonly Type[] HandlerParameterTypes;
			public readonly bool[] ObjectParameters;
			public readonly bool ReturnsObject;

			public Override(Delegate handler, string sig)
			{
				Handler = handler;
				var hps = handler.Method.GetParameters();
				HandlerParameterTypes = new Type[hps.Length];
				for (int i = 0; i < hps.Length; i++)
					HandlerParameterTypes[i] = hps[i].ParameterType;
				var descs = JavaTypes.ParameterDescriptors(sig);
				ObjectParameters = new bool[descs.Count];
				for (int i = 0; i < descs.Count; i++)
					ObjectParameters[i] = descs[i][0] == 'L' || descs[i][0] == '[';
				string ret = JavaTypes.ReturnDescriptor(sig);
				ReturnsObject = ret[0] == 'L' || ret[0] == '[';
			}
		}

		static readonly ConcurrentDictionary<(Type, string, string), Override> overrides = new ConcurrentDictionary<(Type, string, string), Override>();

		internal static bool TryDispatch(HandleEntry entry, string name, string sig, object[] args, out object result)
		{
			result = null;
			if (entry == null || entry.Peer == null || !entry.Origin)
				return false;
			var peerType = entry.Peer.GetType();
			var ov = overrides.GetOrAdd((peerType, name, sig), k => FindOverride(k.Item1, k.Item2, k.Item3));
			if (ov == null)
				return false;
			var call = new object[ov.ObjectParameters.Length + 2];
			call[0] = jnienv;
			call[1] = entry.Handle;
			var locals = new List<IntPtr>();
			for (int i = 0; i < ov.ObjectParameters.Length; i++)
			{
				if (ov.ObjectParameters[i])
				{
					// Like JNI's local references of a native call: handles made for the call's
					// arguments are dropped when it returns (unless a wrapper was bound to one).
					bool known = args[i] == null || Handles.EntryOf(args[i]) != null;
					var h = Handles.Ref(args[i]);
					if (!known)
						locals.Add(h);
					call[i + 2] = h;
				}
				else
					call[i + 2] = args[i];
			}
			var hps = ov.HandlerParameterTypes;
			for (int i = 0; i < call.Length && i < hps.Length; i++)
				call[i] = Coerce(call[i], hps[i]);
			object r;
			try
			{
				r = ov.Handler.DynamicInvoke(call);
			}
			catch (TargetInvocationException e) when (e.InnerException != null)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			finally
			{
				foreach (var h in locals)
					Handles.ReleaseIfUnbound(h);
			}
			result = ov.ReturnsObject ? Handles.Deref((IntPtr)r) : r;
			return true;
		}

		/// <summary>The connector handler of a member that the managed type overrides (a virtual
		/// member of a bound class with [Register(name, sig, connector)], overridden below its
		/// declaring type), or implements (a method of a bound interface).</summary>
		static Override FindOverride(Type peerType, string name, string sig)
		{
			const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;
			for (var t = peerType; t != null && t != typeof(Java.Lang.Object); t = t.BaseType)
			{
				foreach (var m in t.GetMethods(all))
				{
					var reg = m.GetCustomAttribute<RegisterAttribute>(false);
					if (reg == null || reg.Name != name || reg.Signature != sig || string.IsNullOrEmpty(reg.Connector) || !m.IsVirtual)
						continue;
					var baseDef = m.GetBaseDefinition();
					for (var d = peerType; d != t; d = d.BaseType)
						foreach (var o in d.GetMethods(all))
							if (o.GetBaseDefinition() == baseDef)
								return new Override(Connect(reg.Connector, t), sig);
					return null;
				}
			}
			foreach (var i in peerType.GetInterfaces())
			{
				if (i.GetCustomAttribute<RegisterAttribute>(false) == null)
					continue;
				foreach (var m in i.GetMethods())
				{
					var reg = m.GetCustomAttribute<RegisterAttribute>(false);
					if (reg != null && reg.Name == name && reg.Signature == sig && !string.IsNullOrEmpty(reg.Connector))
						return new Override(Connect(reg.Connector, i), sig);
				}
			}
			return null;
		}

		static readonly ConcurrentDictionary<(string, Type), Delegate> handlers = new ConcurrentDictionary<(string, Type), Delegate>();

		/// <summary>Resolves a connector: "GetXHandler" (a static method of the declaring type) or
		/// "GetXHandler:Ns.Type, Assembly" ('/' for nested types), and returns its delegate.</summary>
		static Delegate Connect(string connector, Type declaring)
		{
			return handlers.GetOrAdd((connector, declaring), k => {
				string method = k.Item1;
				Type type = k.Item2;
				int colon = method.IndexOf(':');
				if (colon >= 0)
				{
					type = JavaTypes.ResolveTypeName(method.Substring(colon + 1), declaring.Assembly)
						?? throw new InvalidOperationException($"Connector type not found: {method}");
					method = method.Substring(0, colon);
				}
				var getter = type.GetMethod(method, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
					?? throw new MissingMethodException(type.FullName, method);
				return (Delegate)getter.Invoke(null, null);
			});
		}

		// ---- peers ---------------------------------------------------------------------------

		/// <summary>The handle of a managed object made in C# that has no Java object yet: a
		/// platform stand-in is its own Java side; a managed implementation of bound interfaces
		/// gets a Java-side proxy that hands Java's calls to its n_ handlers.</summary>
		internal static IntPtr RegisterSelf(IJavaObject obj)
		{
			var existing = Handles.EntryOf(obj);
			if (existing != null)
				return existing.Handle;
			var java = JavaSideFor(obj);
			return Handles.Add(java, obj, true).Handle;
		}

		static object JavaSideFor(IJavaObject obj)
		{
			var type = obj.GetType();
			// A type in the stand-in assembly with a Java name of its own (or a subclass of one
			// below the app) plays its own Java side.
			for (var t = type; t != null && t != typeof(Java.Lang.Object) && t != typeof(object); t = t.BaseType)
				if (JavaTypes.JavaName(t) != null)
					return obj;
			foreach (var i in type.GetInterfaces())
			{
				var reg = i.GetCustomAttribute<RegisterAttribute>(false);
				if (reg == null || !reg.Name.Contains('/'))
					continue;
				var javaIface = JavaTypes.JavaType(reg.Name);
				// A platform interface (IAttributeSet...) is played by the stand-in object itself.
				if (javaIface != null && javaIface.IsInterface && !typeof(IJavaObject).IsAssignableFrom(javaIface))
					return DispatchProxyFor(javaIface);
			}
			return obj;
		}

		static object DispatchProxyFor(Type javaInterface)
		{
			return System.Reflection.DispatchProxy.Create(javaInterface, typeof(JavaProxy));
		}

		/// <summary>SetHandle: binds a managed object to a handle (the first one bound stays the peer).</summary>
		internal static void BindPeer(IntPtr handle, IJavaObject peer)
		{
			var e = Handles.Entry(handle);
			if (e == null)
				return;
			if (e.Java == null)
			{
				Handles.SetJava(e, JavaSideFor(peer));
				e.Pending = false;
			}
			if (e.Peer == null)
				e.Peer = peer;
		}

		internal static void UnbindPeer(IntPtr handle, IJavaObject peer) => Handles.Unbind(handle, peer);

		/// <summary>GetObject: the peer of a handle when it fits the asked type, else a new wrapper.</summary>
		internal static object GetObject(IntPtr handle, Type type)
		{
			if (handle == IntPtr.Zero)
				return null;
			var e = Handles.Entry(handle);
			if (e.Peer != null && type.IsInstanceOfType(e.Peer))
				return e.Peer;
			if (e.Java is IJavaObject self && type.IsInstanceOfType(self))
			{
				e.Peer ??= self;
				return self;
			}
			if (e.Java is string s && type.IsAssignableFrom(typeof(Java.Lang.String)))
				return new Java.Lang.String(s);
			var wrapper = WrapperType(JavaTypes.ClassOf(e.Java), type)
				?? throw new InvalidCastException($"Unable to convert instance of type '{JavaTypes.ClassOf(e.Java)?.getName()}' to type '{type.FullName}'.");
			try
			{
				return Activator.CreateInstance(wrapper, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
					new object[] { handle, JniHandleOwnership.DoNotTransfer }, null);
			}
			catch (TargetInvocationException ex) when (ex.InnerException != null)
			{
				ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
				throw;
			}
		}

		static readonly ConcurrentDictionary<(string, Type), Type> wrappers = new ConcurrentDictionary<(string, Type), Type>();

		/// <summary>The managed type that wraps an object of a Java class as the asked type: the
		/// binding type registered for the class or its nearest superclass, else for one of its
		/// interfaces; abstract types and interfaces through their invoker.</summary>
		static Type WrapperType(JavaClass cls, Type asked)
		{
			if (cls == null)
				return null;
			return wrappers.GetOrAdd((cls.Name, asked), k => {
				foreach (var c in cls.Lineage())
				{
					foreach (var t in JavaTypes.ManagedTypes(c.Name))
					{
						var w = Concrete(t);
						if (w != null && asked.IsAssignableFrom(w))
							return w;
					}
				}
				foreach (var i in cls.AllInterfaces())
				{
					foreach (var t in JavaTypes.ManagedTypes(i.Name))
					{
						var w = Concrete(t);
						if (w != null && asked.IsAssignableFrom(w))
							return w;
					}
				}
				return asked.IsInterface || asked.IsAbstract ? Concrete(asked) : asked;
			});
		}

		static Type Concrete(Type t)
		{
			if (!t.IsInterface && !t.IsAbstract)
				return t;
			var reg = t.GetCustomAttribute<RegisterAttribute>(false);
			if (t.IsInterface && reg != null && !string.IsNullOrEmpty(reg.Connector))
			{
				var named = JavaTypes.ResolveTypeName(reg.Connector, t.Assembly);
				if (named != null)
					return named;
			}
			string conv = t.DeclaringType != null ? t.DeclaringType.FullName + "+" + t.Name + "Invoker" : t.FullName + "Invoker";
			return t.Assembly.GetType(conv);
		}

		// ---- allocation ----------------------------------------------------------------------

		/// <summary>Allocates the Java-side object of a class without running its constructor.</summary>
		internal static IntPtr Allocate(JavaClass cls)
		{
			if (cls.Type == null || cls.Type.IsInterface || cls.Type.IsAbstract)
				throw new Java.Lang.InstantiationException(cls.getName());
			var obj = RuntimeHelpers.GetUninitializedObject(cls.Type);
			var e = Handles.Add(obj, null, true);
			e.Pending = true;
			return e.Handle;
		}

		/// <summary>Allocates the Java side for a managed type: the class it binds (its nearest
		/// base with [Register]); a proxy or nothing yet for one that binds no Java-side class.</summary>
		internal static IntPtr Allocate(Type managedType)
		{
			string name = JavaTypes.RegisteredName(managedType);
			if (name == null || name == "java/lang/Object")
				return Handles.Add(null, null, true).Handle;
			return Allocate(name);
		}

		/// <summary>Allocates the Java side of a Java class by name ('.' or '/' separated): a
		/// Java-side class is allocated; a proxy or nothing yet for a name that is no Java-side
		/// class (an interface, a platform stand-in, a name the stand-in does not know).</summary>
		internal static IntPtr Allocate(string name)
		{
			Type javaType = JavaTypes.JavaType(name.Replace('.', '/'));
			if (javaType == null || javaType.IsInterface || javaType.IsAbstract || typeof(IJavaObject).IsAssignableFrom(javaType))
				return Handles.Add(null, null, true).Handle;
			return Allocate(JavaTypes.FindClass(name));
		}

		/// <summary>Runs the constructor of the given signature on an allocated Java-side object.</summary>
		internal static void Finish(IntPtr handle, JavaMember ctor, string sig, Func<JavaMember, object[]> args)
		{
			var e = Handles.Entry(handle);
			if (e == null || !e.Pending)
				return;
			e.Pending = false;
			ctor ??= JavaMember.ForMethod(JavaTypes.ClassFor(e.Java.GetType()), "<init>", sig, false);
			InvokeJava((ConstructorInfo)ctor.Method, e.Java, args(ctor));
		}
	}

	/// <summary>The Java side of a managed implementation of a bound interface: Java's calls of
	/// the interface go to the managed object's n_ handlers.</summary>
	public class JavaProxy : System.Reflection.DispatchProxy
	{
		protected override object Invoke(MethodInfo targetMethod, object[] args)
		{
			string sig = JavaVM.SignatureOf(targetMethod);
			if (sig != null && JavaVM.TryDispatch(Handles.EntryOf(this), targetMethod.Name, sig, args ?? new object[0], out var result))
				return result;
			throw new Java.Lang.AbstractMethodError(targetMethod.DeclaringType.Name + "." + targetMethod.Name);
		}
	}
}
