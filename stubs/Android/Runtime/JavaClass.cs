// Part of the JNI stand-in (stands in for the Java VM's classes): a Java class as the stand-in
// sees it - its JNI name, the C# type that plays its Java side, its superclass and interfaces.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Runtime
{
	/// <summary>The Java-side object of a java.lang.Class. Class handles point at these.</summary>
	public sealed class JavaClass
	{
		JavaClass super;
		JavaClass[] interfaces;
		bool linked;

		internal JavaClass(string name, Type type)
		{
			Name = name;
			Type = type;
		}

		/// <summary>JNI name, e.g. "com/telvavo/cameraview/Size" or "[B".</summary>
		public string Name { get; }
		/// <summary>The C# type that plays the Java side (null for a class known by name only).</summary>
		public Type Type { get; }
		internal string ExtendsName;

		public bool IsInterface => Type != null && Type.IsInterface;

		public JavaClass Super {
			get { Link(); return super; }
		}

		public IReadOnlyList<JavaClass> Interfaces {
			get { Link(); return interfaces; }
		}

		void Link()
		{
			if (linked)
				return;
			lock (this)
			{
				if (linked)
					return;
				var ifaces = new List<JavaClass>();
				if (Type != null && !Type.IsArray)
				{
					foreach (var i in Type.GetInterfaces())
					{
						string n = JavaTypes.JavaName(i);
						if (n != null && n != Name)
							ifaces.Add(JavaTypes.ClassFor(i));
					}
				}
				interfaces = ifaces.ToArray();
				if (Name != "java/lang/Object" && !IsInterface)
				{
					if (ExtendsName != null)
						super = JavaTypes.FindClass(ExtendsName);
					else
					{
						for (var b = Type?.BaseType; b != null && b != typeof(object); b = b.BaseType)
						{
							if (JavaTypes.JavaName(b) != null)
							{
								super = JavaTypes.ClassFor(b);
								break;
							}
							var jc = JavaTypes.JavaClassAttr(b);
							if (jc?.Extends != null)
							{
								super = JavaTypes.FindClass(jc.Extends);
								break;
							}
						}
						super ??= JavaTypes.FindClass("java/lang/Object");
					}
				}
				linked = true;
			}
		}

		/// <summary>Java's Class.isAssignableFrom: this class is other, or a superclass or interface of it.</summary>
		public bool IsAssignableFrom(JavaClass other)
		{
			if (other == null)
				return false;
			if (Name == "java/lang/Object" || other.Name == Name)
				return true;
			if (other.Super != null && IsAssignableFrom(other.Super))
				return true;
			return other.Interfaces.Any(IsAssignableFrom);
		}

		/// <summary>This class, then its superclasses (most derived first).</summary>
		internal IEnumerable<JavaClass> Lineage()
		{
			for (var c = this; c != null; c = c.Super)
				yield return c;
		}

		/// <summary>All interfaces of this class and its superclasses, transitively.</summary>
		internal IEnumerable<JavaClass> AllInterfaces()
		{
			var seen = new HashSet<string>();
			var queue = new Queue<JavaClass>(Lineage().SelectMany(c => c.Interfaces));
			while (queue.Count > 0)
			{
				var i = queue.Dequeue();
				if (!seen.Add(i.Name))
					continue;
				yield return i;
				foreach (var s in i.Interfaces)
					queue.Enqueue(s);
			}
		}

		/// <summary>Java's Class.getName(): dots instead of slashes.</summary>
		public string getName() => Name.Replace('/', '.');

		public override string ToString() => (IsInterface ? "interface " : "class ") + getName();
	}
}
