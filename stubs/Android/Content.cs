// A stand-in of Android (Android.Content, Android.Content.Res, Android.Content.PM): contexts, intents,
// the content resolver, and Resources, which read the app's own Resources/ folder by the names of the
// ids in its Resource class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Database;
using Android.Graphics;

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		public const string InputMethodService = "input_method";

		public virtual Android.Content.Res.Resources Resources { get { return Android.Content.Res.Resources.App; } }
		public ContentResolver ContentResolver { get; } = new ContentResolver ();
		/// <summary>The app's private files folder, made on first use as Android does.</summary>
		public string FilesDir {
			get { return Directory.CreateDirectory (Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "ClpView.Droid", "files")).FullName; }
		}

		public virtual void StartActivity (Intent intent) { ActivityStack.Start (intent); }
		public void StartActivity (Type type) { StartActivity (new Intent (this, type)); }

		public virtual Java.Lang.Object GetSystemService (string name)
		{
			return name == InputMethodService ? new Android.Views.InputMethods.InputMethodManager () : null;
		}
	}

	[Flags]
	public enum ActivityFlags { NewTask = 0x10000000, ClearTop = 0x04000000 }

	public class Intent : Java.Lang.Object
	{
		public const string ActionView = "android.intent.action.VIEW";
		readonly Dictionary<string, object> _extras = new Dictionary<string, object> ();

		public Intent (Context packageContext, Type type) { ComponentType = type; }
		public Intent (string action, Android.Net.Uri uri) { Action = action; Data = uri; }

		public string Action { get; set; }
		public Android.Net.Uri Data { get; set; }
		public ActivityFlags Flags { get; private set; }
		/// <summary>The activity class that the intent names; null for an implicit intent.</summary>
		public Type ComponentType { get; }

		public Intent AddFlags (ActivityFlags flags) { Flags |= flags; return this; }
		public Intent PutExtra (string name, int value) { _extras [name] = value; return this; }
		public Intent PutExtra (string name, long value) { _extras [name] = value; return this; }
		public int GetIntExtra (string name, int defaultValue) { return _extras.TryGetValue (name, out var v) && v is int i ? i : defaultValue; }
		public long GetLongExtra (string name, long defaultValue) { return _extras.TryGetValue (name, out var v) && v is long l ? l : defaultValue; }
	}

	/// <summary>Opens file: URIs from the file system; the display name is the file's name.</summary>
	public class ContentResolver : Java.Lang.Object
	{
		public ICursor Query (Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
		{
			var cursor = new MatrixCursor (new [] { "_display_name" });
			cursor.AddRow (new [] { Path.GetFileName (uri.Path) });
			return cursor;
		}

		public Stream OpenInputStream (Android.Net.Uri uri)
		{
			return File.OpenRead (uri.Path);
		}
	}

	public enum DialogButtonType { Positive = -1, Negative = -2, Neutral = -3 }

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs (int which) { Which = which; }
		public int Which { get; }
	}
}

namespace Android.Content.PM
{
	public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }

	[Flags]
	public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }
}

namespace Android.Content.Res
{
	public class Configuration : Java.Lang.Object
	{
	}

	/// <summary>
	/// The app's resources: ids are the constants of its Resource class (found by reflection in the
	/// assembly of the Application), and each id's name leads to Resources/values/*.xml, or to
	/// Resources/layout/NAME.xml and Resources/menu/NAME.xml beside the program.
	/// </summary>
	public class Resources : Java.Lang.Object
	{
		internal static Resources App { get; private set; }

		readonly Dictionary<int, (string Kind, string Name)> _names = new Dictionary<int, (string, string)> ();
		readonly Dictionary<(string, string), int> _ids = new Dictionary<(string, string), int> ();
		readonly Dictionary<(string, string), string> _values = new Dictionary<(string, string), string> ();

		public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics ();
		public Configuration Configuration { get; } = new Configuration ();
		internal string Dir { get; }

		Resources (Assembly appAssembly)
		{
			Dir = Path.Combine (AppContext.BaseDirectory, "Resources");
			var resource = appAssembly.GetTypes ().First (t => t.Name == "Resource" && t.GetNestedType ("Id") != null);
			foreach (var kind in resource.GetNestedTypes ())
				foreach (var field in kind.GetFields ().Where (f => f.IsLiteral && f.FieldType == typeof (int))) {
					var key = (kind.Name.ToLowerInvariant (), field.Name);
					_names [(int)field.GetRawConstantValue ()] = key;
					_ids [key] = (int)field.GetRawConstantValue ();
				}
			foreach (var file in Directory.EnumerateFiles (Path.Combine (Dir, "values"), "*.xml"))
				foreach (var e in XDocument.Load (file).Root.Elements ())
					_values [(e.Name.LocalName, (string)e.Attribute ("name"))] = e.Value;
		}

		internal static void Load (Assembly appAssembly) { App = new Resources (appAssembly); }

		/// <summary>The id that a reference such as "@+id/name" or "@string/name" names; 0 if none.</summary>
		public int IdOf (string reference)
		{
			var parts = reference.TrimStart ('@', '+').Split ('/');
			var kind = parts [0] == "dimen" ? "dimension" : parts [0];
			return _ids.TryGetValue ((kind, parts [1]), out var id) ? id : 0;
		}

		public string NameOf (int id) { return _names.TryGetValue (id, out var n) ? n.Name : null; }

		internal string XmlPath (int id, string folder) { return Path.Combine (Dir, folder, NameOf (id) + ".xml"); }

		/// <summary>Text as a layout or menu gives it: "@string/name" is looked up, anything else is literal.</summary>
		internal string Text (string value)
		{
			if (value != null && value.StartsWith ("@string/"))
				return GetString (IdOf (value));
			if (value != null && value.StartsWith ("@android:string/"))
				return value.EndsWith ("ok") ? "OK" : "Cancel";
			return value;
		}

		public string GetString (int id)
		{
			if (id == Android.Resource.String.Ok)
				return "OK";
			if (id == Android.Resource.String.Cancel)
				return "Cancel";
			return _values [("string", NameOf (id))];
		}

		public Color GetColor (int id)
		{
			return Color.ParseColor (_values [("color", NameOf (id))]);
		}
	}
}

namespace Android
{
	/// <summary>The platform's own resource ids that the app names.</summary>
	public static class Resource
	{
		public static class Id { public const int Home = 16908332; }
		public static class String { public const int Cancel = 17039360; public const int Ok = 17039370; }
		public static class Animation { public const int FadeIn = 17432576; public const int FadeOut = 17432577; }
	}
}
