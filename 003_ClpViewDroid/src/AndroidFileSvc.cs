/*
 * Implements the platform file-service interface on Android by passing each call through to
 * System.IO, and writes the sample projects embedded in this assembly into the user's folder.
 * Directory listing, path helpers and file operations forward their arguments unchanged.
 * CopySampleProjectsToUserDocumentsFolderNoThrow runs CopySampleFiles, which picks the manifest
 * resources whose names end in the ICXP extension and writes each one to LibraryDirectory.
 * LibraryDirectory and UserDocumentsDirectory are the same folder, so the samples sit beside the
 * user's documents. The move-file pair does no work here: one throws, the other is empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ClpCore.Platform;


namespace ClpView.Droid
{
	public class AndroidFileSvc : IFileSvc
	{
		/// <summary>
		/// CopySampleFiles matches this extension ignoring case when it picks sample resources.
		/// </summary>
		public const string ICXP = ".icxp";
		/// <summary>
		/// Removed from a resource name to leave the file name, so
		/// "ClpView.Droid.Samples.Demo.icxp" becomes "Demo.icxp".
		/// </summary>
		public const string EmbeddedResourcePrefix = "ClpView.Droid.Samples.";

		public AndroidFileSvc ()	{  }

		public IEnumerable<string> EnumerateFiles (string path, string searchPattern)
		{
			return Directory.EnumerateFiles (path, searchPattern);
		}

		public IEnumerable<string> EnumerateFiles (string folder)
		{
			return Directory.EnumerateFiles (folder);
		}

		public string GetFileName (string path)
		{
			string fn = System.IO.Path.GetFileName (path);
			return fn;
		}

		public string GetFileNameWithoutExtension (string path)
		{
			return System.IO.Path.GetFileNameWithoutExtension (path);
		}

		public string CombinePath (string folder, string filename)
		{
			string combinedPath = System.IO.Path.Combine (folder, filename);
			return combinedPath;
		}

		public DateTime GetCreationTime (string path)
		{
			return File.GetCreationTime (path);
		}

		public bool FileExists (string path)
		{
			return File.Exists (path);
		}

		public void FileDelete (string path)
		{
			File.Delete (path);
		}

		public void FileCopy (string originalFn, string cloneFn)
		{
			// Passing true replaces an existing cloneFn instead of raising IOException.
			System.IO.File.Copy (originalFn, cloneFn, true);
		}

		public void StreamCopy (System.IO.Stream inStream, string targetPath)
		{
			// http://stackoverflow.com/questions/8437/how-do-i-copy-the-contents-of-one-stream-to-another-in-net
			using (var fileStream = new FileStream (targetPath, FileMode.Create))
			{
				// FileMode.Create truncates or creates the target, and the copy starts at the
				// stream's current position. The input is closed here, so callers must not use
				// inStream afterwards.
				inStream.CopyTo (fileStream);
				inStream.Close ();
			}
		}

		/// <summary>
		/// The IOS attachment system uses a fragile system for determining
		/// the actual name of an attachment to a mail
		/// </summary>
		public void PlatformMoveFile (string filepathToOpen, string resultPath)
		{
			// Throws for every call, so Android callers cannot move files through this service.
			throw new NotSupportedException ();
		}


		/// <summary>
		/// Android couldn't support as easily and the insane mechanism on IOS
		/// and works without cleanup
		/// </summary>
		public void PlatformCleanupAfterMoveFile (string sourceDir)
		{
		}

		/// <summary>
		/// Resolved on each read from SpecialFolder.Personal; LibraryDirectory returns this same
		/// path.
		/// </summary>
		public string UserDocumentsDirectory {
			get {
				var docsDir = System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal);
				return docsDir;
			}
		}

		public string LibraryDirectory {
			get { return UserDocumentsDirectory; }
		}

		public string SamplesSourceDirectory {
			get { return "Samples"; }
		}


		public void CopySampleProjectsToUserDocumentsFolderNoThrow ()
		{
			// Any exception from reading resources or writing files is swallowed, so a failure
			// part way through leaves only the samples written before it.
			try {
				CopySampleFiles ();
			} catch (Exception) {
				// Pointless to make ProjectChooser UI have to do anything with this
				// Also, can't log it. Swallow and get on with life
			}
		}

		public string PathGetExtension (string sourcePath)
		{
			return System.IO.Path.GetExtension (sourcePath);
		}

		public string PathGetDirectoryName (string sourcePath)
		{
			return System.IO.Path.GetDirectoryName (sourcePath);
		}

		public System.IO.TextReader CreateTextReader (string path)
		{
			return new StreamReader (path);
		}

		// http://forums.xamarin.com/discussion/10774/file-system-paths-what-data-directories-are-available-to-my-android-application
		private void CopySampleFiles ()
		{
			// Resources are read from the assembly that holds this class, so the samples must be
			// embedded in this project.
			var assembly = Assembly.GetAssembly (typeof (AndroidFileSvc));
			string[] resourceNames = assembly.GetManifestResourceNames ();

			List<string> cxpNames = resourceNames.Where (x => x.EndsWith (AndroidFileSvc.ICXP, StringComparison.CurrentCultureIgnoreCase)).ToList ();
			foreach (string cxpName in cxpNames) {
				string targetCxpName = cxpName.Replace (AndroidFileSvc.EmbeddedResourcePrefix, string.Empty);
				// The result is the stripped resource name placed directly in LibraryDirectory,
				// with no subfolder.
				string targetPath = this.CombinePath (LibraryDirectory, this.GetFileName (targetCxpName));
				using (var resourceStream = assembly.GetManifestResourceStream (cxpName)) {
					// Write File
					using (FileStream fileStream = File.Create (targetPath)) {
						// File.Create overwrites an existing file of the same name, so reloading
						// the samples resets any changes the user made to them.
						resourceStream.CopyTo (fileStream);
					}
				}
			}
		}
	}
}
