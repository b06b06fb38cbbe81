/*
 * Appends timestamped lines to install.log in the temp folder, locking so that threads sharing one
 * instance write whole lines.
 */
using System;
using System.IO;

namespace Installer
{
    public class Log
    {
        private readonly string _FileName = Path.Combine(FileLocations.TempLocation, "install.log");

        public void AddRecord(string record)
        {
            lock (this)
            {
                File.AppendAllText(_FileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + record + Environment.NewLine);
            }
        }
    }
}
