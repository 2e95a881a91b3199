// Stand-in for the Steam client API (not its code): SteamRemoteStorage, cloud files kept as plain files in one folder.
using System;
using System.IO;

namespace Steamworks
{
    public static class SteamRemoteStorage
    {
        static string _folder;

        /// <summary>Host setting: where the files live. Default: $STEAM_REMOTE_STORAGE, else ./steam_remote.</summary>
        public static string folder
        {
            get
            {
                if (_folder != null) return _folder;
                string env = Environment.GetEnvironmentVariable("STEAM_REMOTE_STORAGE");
                return string.IsNullOrEmpty(env) ? Path.Combine(Directory.GetCurrentDirectory(), "steam_remote") : env;
            }
            set { _folder = value; }
        }

        public static bool FileWrite(string pchFile, byte[] pvData, int cubData)
        {
            string path = Path.Combine(folder, pchFile);
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                using (FileStream f = File.Create(path)) f.Write(pvData, 0, cubData);
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }
        }

        public static bool FileExists(string pchFile) { return File.Exists(Path.Combine(folder, pchFile)); }

        // Returns the number of bytes read: the file's length, at most cubDataToRead; 0 when it is missing.
        public static int FileRead(string pchFile, byte[] pvData, int cubDataToRead)
        {
            string path = Path.Combine(folder, pchFile);
            if (!File.Exists(path)) return 0;
            byte[] data = File.ReadAllBytes(path);
            int n = Math.Min(data.Length, cubDataToRead);
            Array.Copy(data, pvData, n);
            return n;
        }
    }
}
