/*
 * Makes sure the J# redistributable is present, choosing the 64-bit or 32-bit package according to
 * the operating system. Registry keys decide whether it is already installed. If it is not, the
 * package is downloaded to the temp folder, run silently and polled once per second, with cancel
 * and one-hour timeout handling. The keys are checked again afterwards, and a still-missing
 * install only logs a warning instead of failing.
 */
using System.Diagnostics;
using System.Threading;
using Installer.com.garvidex.webservice;

namespace Installer.Worker
{
    public class jSharpInstaller
    {
        #region Events

        public event Progress OnProgress;
        public event CheckCancel OnCancelCheck;

        #endregion

        #region Actual install

        public void InstallJsharp(Log log)
        {
            var filename = "vjredist.exe";

            var is64 = Wow.Is64BitOperatingSystem;
            log.AddRecord("J# install is 64bit " + is64);
            if (is64)
                filename = "vjredist64.exe";

            log.AddRecord("J# install is 64bit - File name " + filename);

            // first see if we need to install
            if (is64 && CodeHelper.RegKeyMachineExists(@"SOFTWARE\Microsoft\Visual JSharp Setup\Redist\v2.0.50727"))
            {
                log.AddRecord("J# installed SOFTWARE\\Microsoft\\Visual JSharp Setup\\Redist\\v2.0.50727");
                return;
            }


            if (!is64 && CodeHelper.RegKeyMachineExists(@"Software\Microsoft\NET Framework Setup\NDP\v2.0.50727") &&
                CodeHelper.RegKeyMachineExists(@"SOFTWARE\Microsoft\Visual JSharp Setup\Redist\v2.0.50727"))
            {
                log.AddRecord("J# installed Software\\Microsoft\\NET Framework Setup\\NDP\\v2.0.50727 and SOFTWARE\\Microsoft\\Visual JSharp Setup\\Redist\\v2.0.50727");
                return;
            }


            log.AddRecord("Start J# download");

            //download
            var dwn = new Downloader();
            dwn.OnCancelCheck += downloader_OnCancelCheck;
            dwn.OnProgress += downloader_OnProgress;
            dwn.Init(FileLocations.FileStoreURL + filename, FileLocations.TempLocation + @"\" + filename, @"J# Redistributable");


            log.AddRecord("Start J# installer");

            //install
            downloader_OnProgress(-1, "Installing Microsoft J#");

            var processInfo = new ProcessStartInfo
                                  {
                                      Arguments = "/q:a /c:\"install /l /q\"", 
                                      WorkingDirectory = FileLocations.TempLocation, 
                                      FileName = FileLocations.TempLocation + @"\" + filename
                                  };

            var jsharpInstaller = Process.Start(processInfo);

            // Allows up to 3600 one-second polls. A cancel kills the installer and returns
            // normally, while the timeout kills it and throws.
            var seconds = 3600;
            var seconds_after = 0;
            while (!jsharpInstaller.HasExited)
            {
                seconds_after++;
                Thread.Sleep(1000);

                if (OnCancelCheck != null && OnCancelCheck())
                {
                    log.AddRecord("J# install canceled");
                    jsharpInstaller.Kill();
                    return;
                }

                if (seconds_after > seconds)
                {
                    log.AddRecord("J# install timeout");
                    jsharpInstaller.Kill();
                    throw new System.Exception("SQL Server installation timeout - 1 hour is quite a while!");
                }
            }

            // The post-install check repeats the pre-install check. Either failure returns quietly
            // after logging, so the caller is not told that J# is missing.
            if(is64 &&  !CodeHelper.RegKeyMachineExists(@"SOFTWARE\Microsoft\Visual JSharp Setup\Redist\v2.0.50727"))
            {
                log.AddRecord("WARNING: J# not installed");
                return;
            }

            if (!is64 && (!CodeHelper.RegKeyMachineExists(@"Software\Microsoft\NET Framework Setup\NDP\v2.0.50727") ||
                !CodeHelper.RegKeyMachineExists(@"SOFTWARE\Microsoft\Visual JSharp Setup\Redist\v2.0.50727")))
            {
                log.AddRecord("WARNING: J# not installed");
                return;
            }
        }

        #endregion

        #region members

        /// <summary>
        /// Forwards both Downloader progress and this class's own stage messages to OnProgress, but
        /// only when something has subscribed.
        /// </summary>
        private void downloader_OnProgress(int Percentage, string Action)
        {
            if (OnProgress != null)
                OnProgress(Percentage, Action);
        }

        /// <summary>
        /// Answers the Downloader's cancel poll from the owner's callback; it returns false when
        /// nothing has subscribed.
        /// </summary>
        private bool downloader_OnCancelCheck()
        {

            return OnCancelCheck != null && OnCancelCheck();
        }


        #endregion
    }
}
