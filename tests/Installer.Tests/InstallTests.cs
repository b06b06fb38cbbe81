using System.IO;
using System.Linq;
using Installer.Screens;
using Installer.Worker;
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
            screen.InternalParamteres["Log"] = new Log();
            screen.InternalParamteres["SelectedSystem"] = "CLIENT";
            screen.InternalParamteres["GoingBack"] = false;
            Assert.Equal(new[] { "Installation not finished" }, Ui.Dialogs(() => { screen.InitExec(); Assert.False(screen.Save()); }));
            Assert.Equal("JSHARP FILES", string.Join(" ", screen.InstallSteps.Select(s => s.StepType)));

            Assert.Empty(Ui.Dialogs(() => { }, () => screen.InstallSteps.TrueForAll(s => s.Installed)));
            Assert.True(screen.Save());
            Assert.True(CodeHelper.RegKeyMachineExists(@"SOFTWARE\Microsoft\Visual JSharp Setup\Redist\v2.0.50727"));
            Assert.Equal("[Garvidex]", File.ReadAllLines(Path.Combine(folder, "Garvidex.ini"))[0]);
            Assert.True(File.Exists(Path.Combine(folder, "Templates", "Letter.txt")));

            string download = Path.Combine(FileLocations.TempLocation, "vjredist64.exe");
            File.Delete(download);
            new jSharpInstaller().InstallJsharp(new Log());
            Assert.False(File.Exists(download));
        }
    }
}
