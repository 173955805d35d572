// Part of the JNI stand-in: maps Java names and JNI descriptors to the C# types that play the
// Java side ([JavaClass] classes, platform stand-ins, strings, arrays, collections) and to the
// managed binding types that carry [Register] with the same Java name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Android.Runtime
{
	internal static class JavaTypes
	{
		/// <summary>Platform stand-ins that are their own Java side, by Java name. A stand-in can
		/// also name itself with [Register("java/name")] or [JavaClass].</summary>
		static readonly Dictionary<string, string> platform = new Dictionary<string, string> {
			{ "java/lang/Object", "Java.Lang.Object" },
			{ "android/content/Context", "Android.Content.Context" },
			{ "android/content/ContextWrapper", "Android.Content.ContextWrapper" },
			{ "android/view/ContextThemeWrapper", "Android.Views.ContextThemeWrapper" },
			{ "android/app/Activity", "Android.App.Activity" },
			{ "android/app/Application", "Android.App.Application" },
			{ "android/util/AttributeSet", "Android.Util.IAttributeSet" },
			{ "android/view/View", "Android.Views.View" },
			{ "android/view/ViewGroup", "Android.Views.ViewGroup" },
			{ "android/widget/FrameLayout", "Android.Widget.FrameLayout" },
			{ "android/graphics/PointF", "Android.Graphics.PointF" },
			{ "android/graphics/Bitmap", "Android.Graphics.Bitmap" },
			{ "android/location/Location", "Android.Locations.Location" },
			{ "java/io/File", "Java.IO.File" },
			{ "com/mapbox/mapboxsdk/maps/MapView", "Com.Mapbox.Mapboxsdk.Maps.MapView" },
			{ "com/mapbox/mapboxsdk/maps/MapboxMap", "Com.Mapbox.Mapboxsdk.Maps.MapboxMap" },
			{ "com/mapbox/mapboxsdk/maps/MapboxMap$CancelableCallback", "Com.Mapbox.Mapboxsdk.Maps.MapboxMap+ICancelableCallback" },
			{ "com/mapbox/android/core/location/LocationEngine", "Com.Mapbox.Android.Core.Location.LocationEngine" },
		};

		static readonly Dictionary<string, Type> fixedTypes = new Dictionary<string, Type> {
			{ "java/lang/String", typeof(string) },
			{ "java/lang/Class", typeof(JavaClass) },
			{ "java/util/List", typeof(IList) },
			{ "java/util/ArrayList", typeof(List<object>) },
			{ "java/util/Set", typeof(ISet<object>) },
			{ "java/util/HashSet", typeof(HashSet<object>) },
			{ "java/util/Collection", typeof(ICollection<object>) },
		};

		static readonly Dictionary<Type, string> fixedNames = new Dictionary<Type, string> {
			{ typeof(object), "java/lang/Object" },
			{ typeof(string), "java/lang/String" },
			{ typeof(JavaClass), "java/lang/Class" },
			{ typeof(IList), "java/util/List" },
			{ typeof(IList<object>), "java/util/List" },
			{ typeof(List<object>), "java/util/ArrayList" },
			{ typeof(ISet<object>), "java/util/Set" },
			{ typeof(HashSet<object>), "java/util/HashSet" },
			{ typeof(ICollection<object>), "java/util/Collection" },
			{ typeof(ICollection), "java/util/Collection" },
		};

		static readonly object gate = new object();
		static Dictionary<string, Type> javaSide;
		static readonly Dictionary<string, JavaClass> byName = new Dictionary<string, JavaClass>();
		static readonly Dictionary<Type, JavaClass> byType = new Dictionary<Type, JavaClass>();
		static readonly Dictionary<string, List<Type>> managed = new Dictionary<string, List<Type>>();
		static readonly HashSet<Assembly> scanned = new HashSet<Assembly>();

		internal static JavaClassAttribute JavaClassAttr(Type t) => t.GetCustomAttribute<JavaClassAttribute>(false);

		static Dictionary<string, Type> JavaSide {
			get {
				if (javaSide == null)
				{
					var d = new Dictionary<string, Type>();
					foreach (var t in SafeTypes(typeof(JavaTypes).Assembly))
					{
						var a = JavaClassAttr(t);
						if (a != null)
							d[a.Name] = t;
					}
					javaSide = d;
				}
				return javaSide;
			}
		}

		static Type[] SafeTypes(Assembly a)
		{
			try
			{
				return a.GetTypes();
			}
			catch (ReflectionTypeLoadException e)
			{
				return e.Types.Where(t => t != null).ToArray();
			}
		}

		/// <summary>The Java name a C# type stands for, or null when it stands for none.</summary>
		internal static string JavaName(Type t)
		{
			if (fixedNames.TryGetValue(t, out var n))
				return n;
			if (t.IsArray)
			{
				string d = Descriptor(t);
				return d;
			}
			var jc = JavaClassAttr(t);
			if (jc != null)
				return jc.Name;
			if (t.Assembly == typeof(JavaTypes).Assembly)
			{
				var reg = t.GetCustomAttribute<RegisterAttribute>(false);
				if (reg != null && reg.Name.Contains('/'))
					return reg.Name;
				string full = t.FullName;
				foreach (var kv in platform)
					if (kv.Value == full)
						return kv.Key;
			}
			return null;
		}

		/// <summary>The C# type that plays the Java side of a Java name (null if unknown).</summary>
		internal static Type JavaType(string name)
		{
			if (name.StartsWith("["))
			{
				var e = TypeOfDescriptor(name.Substring(1));
				return e?.MakeArrayType();
			}
			if (fixedTypes.TryGetValue(name, out var f))
				return f;
			lock (gate)
			{
				if (JavaSide.TryGetValue(name, out var t))
					return t;
			}
			if (platform.TryGetValue(name, out var full))
			{
				var t = typeof(JavaTypes).Assembly.GetType(full);
				if (t != null)
					return t;
			}
			foreach (var t in SafeTypes(typeof(JavaTypes).Assembly))
			{
				var reg = t.GetCustomAttribute<RegisterAttribute>(false);
				if (reg != null && reg.Name == name && !t.Name.EndsWith("Invoker"))
					return t;
			}
			return null;
		}

		static Type TypeOfDescriptor(string d)
		{
			switch (d[0])
			{
				case 'Z': return typeof(bool);
				case 'B': return typeof(byte);
				case 'C': return typeof(char);
				case 'S': return typeof(short);
				case 'I': return typeof(int);
				case 'J': return typeof(long);
				case 'F': return typeof(float);
				case 'D': return typeof(double);
				case 'V': return typeof(void);
				case '[':
					return TypeOfDescriptor(d.Substring(1))?.MakeArrayType();
				case 'L':
					return JavaType(d.Substring(1, d.Length - 2));
			}
			return null;
		}

		/// <summary>FindClass: the class of a Java name; NoClassDefFoundError if unknown.</summary>
		internal static JavaClass FindClass(string name)
		{
			name = name.Replace('.', '/');
			lock (gate)
			{
				if (byName.TryGetValue(name, out var c))
					return c;
			}
			var t = JavaType(name);
			if (t == null)
				throw new Java.Lang.NoClassDefFoundError(name);
			return ClassFor(t, name);
		}

		/// <summary>The class of a Java-side C# type (a synthetic one for a type that names no Java class).</summary>
		internal static JavaClass ClassFor(Type t, string name = null)
		{
			lock (gate)
			{
				if (name == null && byType.TryGetValue(t, out var c))
					return c;
				name ??= JavaName(t) ?? SyntheticName(t);
				if (byName.TryGetValue(name, out c))
				{
					if (!byType.ContainsKey(t) && c.Type == t)
						byType[t] = c;
					if (c.Type == t)
						return c;
					// Another C# type standing for the same Java name (e.g. a managed exception
					// made in C#): give it its own class object with the same name.
					if (!byType.TryGetValue(t, out var other))
						byType[t] = other = new JavaClass(name, t) { ExtendsName = JavaClassAttr(t)?.Extends };
					return other;
				}
				c = new JavaClass(name, t) { ExtendsName = JavaClassAttr(t)?.Extends };
				byName[name] = c;
				byType[t] = c;
				return c;
			}
		}

		static string SyntheticName(Type t) => "$managed/" + (t.FullName ?? t.Name).Replace('.', '/');

		/// <summary>The Java class of a Java-side object.</summary>
		internal static JavaClass ClassOf(object o)
		{
			switch (o)
			{
				case null:
					return null;
				case JavaClass _:
					return FindClass("java/lang/Class");
				case string _:
					return FindClass("java/lang/String");
			}
			if (o is IList && !(o is Array))
				return FindClass("java/util/ArrayList");
			if (o is ISet<object>)
				return FindClass("java/util/HashSet");
			return ClassFor(o.GetType());
		}

		/// <summary>JNI descriptor of a C# type of the Java side ("I", "[B", "Ljava/lang/String;"), or null.</summary>
		internal static string Descriptor(Type t)
		{
			if (t == typeof(void)) return "V";
			if (t == typeof(bool)) return "Z";
			if (t == typeof(byte) || t == typeof(sbyte)) return "B";
			if (t == typeof(char)) return "C";
			if (t == typeof(short)) return "S";
			if (t == typeof(int)) return "I";
			if (t == typeof(long)) return "J";
			if (t == typeof(float)) return "F";
			if (t == typeof(double)) return "D";
			if (t.IsArray)
			{
				string e = Descriptor(t.GetElementType());
				return e == null ? null : "[" + e;
			}
			string n = JavaName(t);
			if (n == "java/util/ArrayList")
				n = "java/util/List";
			if (n == "java/util/HashSet")
				n = "java/util/Set";
			return n == null ? null : "L" + n + ";";
		}

		/// <summary>JNI signature of a Java-side method or constructor, or null if a type has no Java name.</summary>
		internal static string Signature(MethodBase m)
		{
			var sb = new StringBuilder("(");
			foreach (var p in m.GetParameters())
			{
				string d = Descriptor(p.ParameterType);
				if (d == null)
					return null;
				sb.Append(d);
			}
			sb.Append(')');
			string r = m is MethodInfo mi ? Descriptor(mi.ReturnType) : "V";
			if (r == null)
				return null;
			return sb.Append(r).ToString();
		}

		/// <summary>Splits "(ILjava/lang/String;[B)V" into its parameter descriptors.</summary>
		internal static List<string> ParameterDescriptors(string sig)
		{
			var list = new List<string>();
			int i = 1;
			while (sig[i] != ')')
			{
				int start = i;
				while (sig[i] == '[')
					i++;
				if (sig[i] == 'L')
					i = sig.IndexOf(';', i);
				i++;
				list.Add(sig.Substring(start, i - start));
			}
			return list;
		}

		internal static string ReturnDescriptor(string sig) => sig.Substring(sig.IndexOf(')') + 1);

		/// <summary>Managed binding types (any loaded assembly) whose class-level [Register] names this Java class.</summary>
		internal static List<Type> ManagedTypes(string javaName)
		{
			lock (gate)
			{
				foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
				{
					if (a.IsDynamic || scanned.Contains(a))
						continue;
					scanned.Add(a);
					string an = a.GetName().Name;
					if (an.StartsWith("System") || an.StartsWith("Microsoft") || an.StartsWith("xunit") || an == "netstandard"
						|| an == "mscorlib" || an.StartsWith("SkiaSharp") || an.StartsWith("testhost"))
						continue;
					foreach (var t in SafeTypes(a))
					{
						RegisterAttribute reg;
						try
						{
							reg = t.GetCustomAttribute<RegisterAttribute>(false);
						}
						catch
						{
							continue;
						}
						if (reg == null || !reg.Name.Contains('/') || JavaClassAttr(t) != null)
							continue;
						if (!managed.TryGetValue(reg.Name, out var l))
							managed[reg.Name] = l = new List<Type>();
						l.Add(t);
					}
				}
				return managed.TryGetValue(javaName, out var r) ? r : new List<Type>();
			}
		}

		/// <summary>The Java name a managed binding type binds: its own [Register], else its nearest base's.</summary>
		internal static string RegisteredName(Type t)
		{
			for (; t != null; t = t.BaseType)
			{
				var reg = t.GetCustomAttribute<RegisterAttribute>(false);
				if (reg != null && reg.Name.Contains('/'))
					return reg.Name;
				string n = JavaName(t);
				if (n != null)
					return n;
			}
			return null;
		}

		/// <summary>Resolves "Ns.Type, Assembly" (with '/' for nested types) as the connectors write it.</summary>
		internal static Type ResolveTypeName(string name, Assembly near)
		{
			string typeName = name;
			string asm = null;
			int comma = name.IndexOf(',');
			if (comma >= 0)
			{
				typeName = name.Substring(0, comma).Trim();
				asm = name.Substring(comma + 1).Trim();
			}
			typeName = typeName.Replace('/', '+');
			Type t = near?.GetType(typeName);
			if (t != null)
				return t;
			foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (asm != null && a.GetName().Name != asm)
					continue;
				t = a.GetType(typeName);
				if (t != null)
					return t;
			}
			return null;
		}
	}
}
