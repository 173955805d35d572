// Stand-in for the collection adapters of Android.Runtime in Mono.Android (JavaList<T>,
// JavaSet<T>, JavaCollection): here FromJniHandle copies a Java-side list, set or collection into
// a managed one (elements wrapped as T), and ToLocalJniHandle makes a Java-side one from a managed one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Android.Runtime
{
	internal static class JavaCollectionHelper
	{
		internal static IEnumerable<object> Read(IntPtr handle, JniHandleOwnership transfer, Type elementType)
		{
			var java = Handles.Deref(handle) as IEnumerable
				?? throw new InvalidCastException("Not a java.util.Collection: " + JavaTypes.ClassOf(Handles.Deref(handle))?.getName());
			var items = new List<object>();
			foreach (var o in java)
				items.Add(JNIEnv.ToManaged(o, elementType));
			if (transfer == JniHandleOwnership.TransferLocalRef)
				Handles.ReleaseIfUnbound(handle);
			return items;
		}
	}

	public class JavaList<T> : Collection<T>
	{
		public JavaList()
		{
		}

		public JavaList(IEnumerable<T> items) : base(new List<T>(items))
		{
		}

		public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			var list = new JavaList<T>();
			foreach (var o in JavaCollectionHelper.Read(handle, transfer, typeof(T)))
				list.Add((T)o);
			return list;
		}

		public static IntPtr ToLocalJniHandle(IList<T> items)
		{
			if (items == null)
				return IntPtr.Zero;
			var java = new List<object>();
			foreach (var i in items)
				java.Add(JNIEnv.ToJava(i));
			return Handles.Add(java, null, false).Handle;
		}
	}

	public class JavaSet<T> : Collection<T>
	{
		public static ICollection<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			// The returned object is a plain Collection<T>, so it keeps duplicates and later edits
			// do not reach the Java side. The Mono.Android JavaSet<T> forwards Add to the
			// java.util.Set, which ignores an element already present.
			var set = new JavaSet<T>();
			foreach (var o in JavaCollectionHelper.Read(handle, transfer, typeof(T)))
				set.Add((T)o);
			return set;
		}

		public static IntPtr ToLocalJniHandle(ICollection<T> items)
		{
			if (items == null)
				return IntPtr.Zero;
			var java = new HashSet<object>();
			foreach (var i in items)
				java.Add(JNIEnv.ToJava(i));
			return Handles.Add(java, null, false).Handle;
		}
	}

	public class JavaCollection : Collection<object>, ICollection
	{
		public static ICollection FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			var c = new JavaCollection();
			foreach (var o in JavaCollectionHelper.Read(handle, transfer, typeof(Java.Lang.Object)))
				c.Add(o);
			return c;
		}

		public static IntPtr ToLocalJniHandle(ICollection items)
		{
			if (items == null)
				return IntPtr.Zero;
			var java = new List<object>();
			foreach (var i in items)
				java.Add(JNIEnv.ToJava(i));
			return Handles.Add(java, null, false).Handle;
		}
	}
}
