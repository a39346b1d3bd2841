// A stand-in of Android (Android.Util, Android.Net, Android.Database, Android.Text, Android.Preferences):
// attribute sets from layout XML, display metrics, URIs, cursors, HTML text and shared preferences.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Content;

namespace Android.Util
{
	public interface IAttributeSet
	{
		string GetAttributeValue (string ns, string name);
	}

	/// <summary>The attributes of one element of a layout file, by local name.</summary>
	public class XmlAttributeSet : IAttributeSet
	{
		readonly Dictionary<string, string> _values;
		public XmlAttributeSet (Dictionary<string, string> values) { _values = values; }
		/// <summary>
		/// The namespace argument is ignored, so any attribute with this local name matches;
		/// Android's AttributeSet also requires the namespace to match.
		/// </summary>
		public string GetAttributeValue (string ns, string name) { return _values.TryGetValue (name, out var v) ? v : null; }
	}

	public class DisplayMetrics : Java.Lang.Object
	{
		/// <summary>
		/// These are fixed values, not the device's as on Android; with Density 1, 16 dip gives 16
		/// pixels.
		/// </summary>
		public float Density = 1f;
		public float ScaledDensity = 1f;
		public int WidthPixels = 1080;
		public int HeightPixels = 1920;
	}

	public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2 }

	public static class TypedValue
	{
		public static float ApplyDimension (ComplexUnitType unit, float value, DisplayMetrics metrics)
		{
			switch (unit) {
			case ComplexUnitType.Dip: return value * metrics.Density;
			case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
			default: return value;
			}
		}
	}
}

namespace Android.Net
{
	public class Uri : Java.Lang.Object
	{
		readonly System.Uri _uri;
		Uri (System.Uri uri) { _uri = uri; }

		/// <summary>
		/// System.Uri throws on a relative or malformed string, where Android's Uri.parse does not.
		/// </summary>
		public static Uri Parse (string uriString) { return new Uri (new System.Uri (uriString)); }
		public static Uri FromFile (string path) { return new Uri (new System.Uri (System.IO.Path.GetFullPath (path))); }

		public string Scheme { get { return _uri.Scheme; } }
		public string Path { get { return _uri.IsFile ? _uri.LocalPath : _uri.AbsolutePath; } }
		public override string ToString () { return _uri.ToString (); }
	}
}

namespace Android.Database
{
	public interface ICursor : IDisposable
	{
		bool MoveToFirst ();
		int GetColumnIndex (string columnName);
		string GetString (int columnIndex);
		void Close ();
	}

	/// <summary>A cursor over rows held in memory.</summary>
	public class MatrixCursor : Java.Lang.Object, ICursor
	{
		readonly string[] _columns;
		readonly List<string[]> _rows = new List<string[]> ();
		int _position = -1;

		public MatrixCursor (string[] columnNames) { _columns = columnNames; }
		public void AddRow (string[] row) { _rows.Add (row); }
		public bool MoveToFirst () { _position = 0; return _rows.Count > 0; }
		public int GetColumnIndex (string columnName) { return Array.IndexOf (_columns, columnName); }
		public string GetString (int columnIndex) { return _rows [_position] [columnIndex]; }
		public void Close () { }
	}
}

namespace Android.Text
{
	public static class TextUtils
	{
		public enum TruncateAt { Start, Middle, End, Marquee }
	}

	public interface ISpanned
	{
	}

	/// <summary>Styled text with its markup dropped: what a screen reading shows.</summary>
	public class SpannedString : Java.Lang.Object, ISpanned
	{
		readonly string _text;
		public SpannedString (string text) { _text = text; }
		public override string ToString () { return _text; }
	}

	public static class Html
	{
		public static ISpanned FromHtml (string source)
		{
			var text = Regex.Replace (source, "<br\\s*/?>", "\n", RegexOptions.IgnoreCase);
			text = Regex.Replace (text, "<[^>]+>", string.Empty);
			text = Regex.Replace (text, "[ \t]+", " ");
			return new SpannedString (System.Net.WebUtility.HtmlDecode (text));
		}
	}
}

namespace Android.Preferences
{
	public static class PreferenceManager
	{
		public static ISharedPreferences GetDefaultSharedPreferences (Context context)
		{
			// Each call reads a new object from the file, unlike Android, which hands back one
			// shared instance; an object opened earlier does not see later commits.
			return FileSharedPreferences.Open (System.IO.Path.Combine (context.FilesDir, "shared_prefs.txt"));
		}
	}
}

namespace Android.Content
{
	public interface ISharedPreferences
	{
		bool GetBoolean (string key, bool defValue);
		int GetInt (string key, int defValue);
		ISharedPreferencesEditor Edit ();
	}

	public interface ISharedPreferencesEditor
	{
		ISharedPreferencesEditor PutBoolean (string key, bool value);
		ISharedPreferencesEditor PutInt (string key, int value);
		ISharedPreferencesEditor Remove (string key);
		bool Commit ();
	}

	/// <summary>Preferences kept as "key=type:value" lines in one file, written on Commit.</summary>
	public class FileSharedPreferences : ISharedPreferences
	{
		readonly string _path;
		readonly Dictionary<string, string> _values = new Dictionary<string, string> ();

		FileSharedPreferences (string path) { _path = path; }

		public static FileSharedPreferences Open (string path)
		{
			var prefs = new FileSharedPreferences (path);
			if (File.Exists (path))
				foreach (var line in File.ReadAllLines (path).Where (l => l.Contains ('='))) {
					var i = line.IndexOf ('=');
					prefs._values [line.Substring (0, i)] = line.Substring (i + 1);
				}
			return prefs;
		}

		public bool GetBoolean (string key, bool defValue) { return _values.TryGetValue (key, out var v) ? bool.Parse (v) : defValue; }
		public int GetInt (string key, int defValue) { return _values.TryGetValue (key, out var v) ? int.Parse (v) : defValue; }
		public ISharedPreferencesEditor Edit () { return new Editor (this); }

		class Editor : ISharedPreferencesEditor
		{
			readonly FileSharedPreferences _prefs;
			readonly Dictionary<string, string> _puts = new Dictionary<string, string> ();
			readonly HashSet<string> _removes = new HashSet<string> ();

			public Editor (FileSharedPreferences prefs) { _prefs = prefs; }

			public ISharedPreferencesEditor PutBoolean (string key, bool value) { _puts [key] = value.ToString (); return this; }
			public ISharedPreferencesEditor PutInt (string key, int value) { _puts [key] = value.ToString (); return this; }
			public ISharedPreferencesEditor Remove (string key) { _removes.Add (key); return this; }

			public bool Commit ()
			{
				// As on Android, removals apply before the puts of the same edit.
				foreach (var key in _removes)
					_prefs._values.Remove (key);
				foreach (var pair in _puts)
					_prefs._values [pair.Key] = pair.Value;
				_removes.Clear ();
				_puts.Clear ();
				Directory.CreateDirectory (System.IO.Path.GetDirectoryName (_prefs._path));
				File.WriteAllLines (_prefs._path, _prefs._values.Select (p => p.Key + "=" + p.Value));
				// This is always true; a failed write throws from File.WriteAllLines instead of
				// giving false as Android's commit does.
				return true;
			}
		}
	}
}
