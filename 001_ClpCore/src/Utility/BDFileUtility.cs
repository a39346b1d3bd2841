using System.IO;
using ClpCore.Platform;

namespace ClpCore.Utility
{
    public static class BDFileUtility
    {
        /// <summary>
        /// Returns path itself when no file is there; otherwise the first free "name N.ext"
        /// beside it, counting from 2.
        /// </summary>
        public static string MakeUniqueName(IFileSvc fs, string path)
        {
            string dir = fs.PathGetDirectoryName(path);
            string name = fs.GetFileNameWithoutExtension(path);
            string ext = Path.GetExtension(path);
            string candidate = path;
            for (int n = 2; fs.FileExists(candidate); n++)
            {
                candidate = fs.CombinePath(dir, string.Format("{0} {1}{2}", name, n, ext));
            }
            return candidate;
        }
    }
}
