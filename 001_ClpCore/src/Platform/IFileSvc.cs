/*
 * The file operations that the core asks of the platform through one interface: listing files,
 * splitting and joining paths, checking existence, deleting, copying a stream into a file, moving
 * a file and cleaning up after the move, the documents and library folders, and text readers.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ClpCore.Platform
{
    /// <summary>
    /// File access that the core asks of the platform.
    /// </summary>
    public interface IFileSvc
    {
        IEnumerable<string> EnumerateFiles(string path, string searchPattern);
        IEnumerable<string> EnumerateFiles(string folder);
        string GetFileName(string path);
        string GetFileNameWithoutExtension(string path);
        string CombinePath(string folder, string filename);
        DateTime GetCreationTime(string path);
        bool FileExists(string path);
        void FileDelete(string path);
        void StreamCopy(Stream inStream, string targetPath);
        void PlatformMoveFile(string filepathToOpen, string resultPath);
        void PlatformCleanupAfterMoveFile(string sourceDir);
        string UserDocumentsDirectory { get; }
        string LibraryDirectory { get; }
        void CopySampleProjectsToUserDocumentsFolderNoThrow();
        /// <summary>
        /// BDFileUtility.MakeUniqueName pairs this with CombinePath to build candidate names beside
        /// an existing file.
        /// </summary>
        string PathGetDirectoryName(string sourcePath);
        TextReader CreateTextReader(string path);
    }
}
