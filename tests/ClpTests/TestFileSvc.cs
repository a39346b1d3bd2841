using System;
using System.Collections.Generic;
using System.IO;
using ClpCore.Platform;

namespace ClpTests
{
    /// <summary>
    /// Test helper: the file members that the package repository calls, on the local file system.
    /// </summary>
    class TestFileSvc : IFileSvc
    {
        public string GetFileNameWithoutExtension(string path) { return Path.GetFileNameWithoutExtension(path); }
        public TextReader CreateTextReader(string path) { return File.OpenText(path); }

        public IEnumerable<string> EnumerateFiles(string path, string searchPattern) { throw new NotSupportedException(); }
        public IEnumerable<string> EnumerateFiles(string folder) { throw new NotSupportedException(); }
        public string GetFileName(string path) { throw new NotSupportedException(); }
        public string CombinePath(string folder, string filename) { throw new NotSupportedException(); }
        public DateTime GetCreationTime(string path) { throw new NotSupportedException(); }
        public bool FileExists(string path) { throw new NotSupportedException(); }
        public void FileDelete(string path) { throw new NotSupportedException(); }
        public void StreamCopy(Stream inStream, string targetPath) { throw new NotSupportedException(); }
        public void PlatformMoveFile(string filepathToOpen, string resultPath) { throw new NotSupportedException(); }
        public void PlatformCleanupAfterMoveFile(string sourceDir) { throw new NotSupportedException(); }
        public string UserDocumentsDirectory { get { throw new NotSupportedException(); } }
        public string LibraryDirectory { get { throw new NotSupportedException(); } }
        public void CopySampleProjectsToUserDocumentsFolderNoThrow() { throw new NotSupportedException(); }
        public string PathGetDirectoryName(string sourcePath) { throw new NotSupportedException(); }
    }
}
