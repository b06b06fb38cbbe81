/*
 * Central lookup of install paths and settings. TempLocation creates its folder on every read, so
 * callers can write there at once. The two URL settings come from appSettings and are null when
 * the key is missing.
 */
using System;
using System.Configuration;
using System.IO;

namespace Installer
{
    public static class FileLocations
    {
        public static string TempLocation
        {
            get
            {
                string path = Path.Combine(Path.GetTempPath(), "GarvidexInstaller");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string CurrentDirectory
        {
            get { return Environment.CurrentDirectory; }
        }

        public static string FileStoreURL
        {
            get { return ConfigurationManager.AppSettings["FileStoreURL"]; }
        }

        public static string Garvidex_Deploy
        {
            get { return ConfigurationManager.AppSettings["Garvidex_Deploy"]; }
        }
    }
}
