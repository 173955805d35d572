// Java side of java.lang for the JNI stand-in: the base classes that Java-side replacements of
// Java enums and exceptions derive from (there is no Java VM; these play the Java objects).
using System;
using Android.Runtime;

namespace JavaSide.Lang
{
	[JavaClass("java/lang/Enum")]
	public abstract class Enum : IComparable<Enum>
	{
		readonly string constantName;
		readonly int constantOrdinal;

		protected Enum(string name, int ordinal)
		{
			constantName = name;
			constantOrdinal = ordinal;
		}

		public string name() => constantName;

		public int ordinal() => constantOrdinal;

		public override string ToString() => constantName;

		public int CompareTo(Enum other) => constantOrdinal.CompareTo(other.constantOrdinal);

		/// <summary>Enum.valueOf: the constant of this name, else IllegalArgumentException as in Java.</summary>
		protected static T ValueOf<T>(T[] values, string name) where T : Enum
		{
			if (name == null)
				throw new Java.Lang.NullPointerException("Name is null");
			foreach (var v in values)
				if (v.constantName == name)
					return v;
			throw new IllegalArgumentException("No enum constant " + typeof(T).Name + "." + name);
		}
	}

	[JavaClass("java/lang/Throwable")]
	public class Throwable : System.Exception
	{
		public Throwable(string message) : base(message)
		{
		}

		public Throwable(string message, System.Exception cause) : base(message, cause)
		{
		}

		public string getMessage() => Message;
	}

	[JavaClass("java/lang/Exception")]
	public class Exception : Throwable
	{
		public Exception(string message) : base(message)
		{
		}

		public Exception(string message, System.Exception cause) : base(message, cause)
		{
		}
	}

	[JavaClass("java/lang/RuntimeException")]
	public class RuntimeException : Exception
	{
		public RuntimeException(string message) : base(message)
		{
		}

		public RuntimeException(string message, System.Exception cause) : base(message, cause)
		{
		}
	}

	[JavaClass("java/lang/IllegalArgumentException")]
	public class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException(string message) : base(message)
		{
		}
	}

	[JavaClass("java/lang/IllegalStateException")]
	public class IllegalStateException : RuntimeException
	{
		public IllegalStateException(string message) : base(message)
		{
		}
	}
}
