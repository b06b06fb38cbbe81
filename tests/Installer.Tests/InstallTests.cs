/*
 * Drives the install screen for the CLIENT system on a shown form. The first Save must fail with
 * "Installation not finished", and the steps must be JSHARP then FILES. Once every step reports
 * Installed, Save succeeds and the J# registry key, Garvidex.ini and the letter template exist. A
 * further J# install with the key present must not leave vjredist64.exe in the temp folder. With
 * cross-thread checks off, J# is then installed again after its key is deleted, and a package
 * download overwrites a changed template.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Installer.Screens;
using Installer.Worker;
using Microsoft.Win32;
using Xunit;

namespace Installer.Tests
{
    public class InstallTests
    {
        [Fact]
        public void InstallScreenRunsTheStepsOfTheSystemAndASecondRunFindsJSharp()
        {
            string folder = Ui.CleanMachine();
            ctrInstall screen = (ctrInstall)new Install().control;
            // The spinner turns on the shown screen without touching it from its own thread.
            Control.CheckForIllegalCrossThreadCalls = true;
            Form form = new Form();
            form.Controls.Add(screen);
            form.Show();
            PictureBox spinner = screen.Controls.OfType<PictureBox>().Single();
            HashSet<Image> frames = new HashSet<Image>();
            // These parameters must be set before InitExec, which runs inside the first Dialogs
            // call.
            screen.InternalParamteres["Log"] = new Log();
            screen.InternalParamteres["SelectedSystem"] = "CLIENT";
            screen.InternalParamteres["GoingBack"] = false;
            Assert.Equal(new[] { "Installation not finished" }, Ui.Dialogs(() => { screen.InitExec(); Assert.False(screen.Save()); }));
            Assert.Equal("JSHARP FILES", string.Join(" ", screen.InstallSteps.Select(s => s.StepType)));

            // The second lambda records the spinner's current image each time it runs and returns
            // true only once every step reports Installed.
            Assert.Empty(Ui.Dialogs(() => { }, () => { frames.Add(spinner.Image); return screen.InstallSteps.TrueForAll(s => s.Installed); }));
            // More than three distinct images means the spinner really changed frames while the
            // steps ran.
            Assert.True(frames.Count > 3);
            Assert.True(screen.Save());
            Assert.True(CodeHelper.RegKeyMachineExists(@"SOFTWARE\Microsoft\Visual JSharp Setup\Redist\v2.0.50727"));
            Assert.Equal("[Garvidex]", File.ReadAllLines(Path.Combine(folder, "Garvidex.ini"))[0]);
            Assert.True(File.Exists(Path.Combine(folder, "Templates", "Letter.txt")));

            // The file is deleted first, so the assertion below shows this install, with the key
            // already present, did not download it again.
            string download = Path.Combine(FileLocations.TempLocation, "vjredist64.exe");
            File.Delete(download);
            new jSharpInstaller().InstallJsharp(new Log());
            Assert.False(File.Exists(download));
            form.Dispose();
            // The flag is static, so it is reset here to keep it from affecting the rest of the
            // test process.
            Control.CheckForIllegalCrossThreadCalls = false;

            // The workers run without subscribers; J# is installed again and a reinstall replaces the folders.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Microsoft\Visual JSharp Setup");
            new jSharpInstaller().InstallJsharp(new Log());
            Assert.True(CodeHelper.RegKeyMachineExists(@"SOFTWARE\Microsoft\Visual JSharp Setup\Redist\v2.0.50727"));
            string letter = Path.Combine(folder, "Templates", "Letter.txt");
            // Writing "old" lets the next assertion prove the download replaced the file rather
            // than keeping it.
            File.WriteAllText(letter, "old");
            new PackageDownload().DownloadPackage(new Log());
            Assert.Equal("Letter template", File.ReadAllText(letter).Trim());
        }
    }
}
