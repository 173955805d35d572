// Stand-in for Android.Content.Context of Mono.Android: the app's access to the device (files under
// the device's data folder, system services, services, activities, preferences).
using System;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using StandIn;

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		public const string NotificationService = "notification";
		public const string ClipboardService = "clipboard";
		public const string ConnectivityService = "connectivity";
		public const string InputMethodService = "input_method";

		protected Context()
		{
		}

		protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public virtual Context ApplicationContext => (Context)Device.Application ?? this;

		public virtual string PackageName => Device.PackageName;

		public virtual Resources Resources => Resources.Instance;

		public virtual AssetManager Assets => AssetManager.Instance;

		public virtual PackageManager PackageManager => PackageManager.Instance;

		public virtual Java.IO.File FilesDir => Dir("files");

		public virtual Java.IO.File CacheDir => Dir("cache");

		static Java.IO.File Dir(string name)
		{
			var path = System.IO.Path.Combine(Device.DataDirectory, name);
			System.IO.Directory.CreateDirectory(path);
			return new Java.IO.File(path);
		}

		public virtual Java.Lang.Object GetSystemService(string name) => Device.GetSystemService(name);

		/// <summary>
		/// The mode argument is ignored in this stub, and the store is opened by name alone as a
		/// JSON file under the device's data folder, where Android keeps an XML file.
		/// </summary>
		public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
			=> SharedPreferences.Open(name);

		public virtual void StartActivity(Intent intent) => Device.StartActivity(this, intent, -1);

		public virtual ComponentName StartService(Intent service) => Device.StartService(this, service);

		public virtual bool BindService(Intent service, IServiceConnection conn, Bind flags)
			=> Device.BindService(this, service, conn, flags);

		public virtual void UnbindService(IServiceConnection conn) => Device.UnbindService(conn);
	}

	public class ContextWrapper : Context
	{
		protected ContextWrapper()
		{
		}

		protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}

	public enum FileCreationMode
	{
		Private = 0,
		Append = 32768,
	}
}
