/*
 * Static setup helpers that share no state and can be called in any order. They unpack a zip
 * archive into a folder, test for a key under HKEY_LOCAL_MACHINE, and write a GlobalSettings row
 * over a connection the caller has already opened.
 */
using System.Data.SqlClient;
using System.IO;
using System.IO.Compression;
using Microsoft.Win32;

namespace Installer
{
    public static class CodeHelper
    {
        public static void ExtractZip(string zipFile, string folder)
        {
            using (ZipArchive zip = ZipFile.OpenRead(zipFile))
            {
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    // Entries keep their relative paths, so b/c.txt lands in folder\b\c.txt. The
                    // parent folder is created first, and an entry with an empty Name (a folder
                    // entry such as b/) only gets its directory.
                    string target = Path.Combine(folder, entry.FullName);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    if (entry.Name != "")
                    {
                        entry.ExtractToFile(target, true);
                    }
                }
            }
        }

        public static bool RegKeyMachineExists(string key)
        {
            using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(key))
            {
                return regKey != null;
            }
        }

        public static void SetGlobalSetting(string name, string group, string value, SqlConnection conn)
        {
            SqlCommand cmd = new SqlCommand("UPDATE GlobalSettings SET SettingValue = @value WHERE SettingName = @name AND SettingGroup = @group", conn);
            cmd.Parameters.AddWithValue("@name", name);
            cmd.Parameters.AddWithValue("@group", group);
            cmd.Parameters.AddWithValue("@value", value);
            // An update is tried first and an insert only when no row matched, so each name and
            // group pair keeps one row. The same command and its parameters are reused for the
            // insert.
            if (cmd.ExecuteNonQuery() == 0)
            {
                cmd.CommandText = "INSERT INTO GlobalSettings (SettingName, SettingGroup, SettingValue) VALUES (@name, @group, @value)";
                cmd.ExecuteNonQuery();
            }
        }
    }
}
