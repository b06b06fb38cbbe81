// Stand-in for the installers that the wizard downloads (J# redistributable, SQL Server 2005 Express, XMO).
// One program: by its own file name it leaves behind what the real installer would, so that the installer's checks find it.
using System;
using System.IO;
using Microsoft.Win32;

namespace Installers
{
    static class Program
    {
        static int Main(string[] args)
        {
            string name = Path.GetFileName(typeof(Program).Assembly.Location).ToUpperInvariant();
            Console.WriteLine(name + " " + string.Join(" ", args));
            switch (name)
            {
                // Each case only writes registry keys (SQLEXPR.EXE also writes an sa.pwd file) and
                // exits with 0; the real installers install their software, which this stub does
                // not.
                case "VJREDIST.EXE":
                    Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\NET Framework Setup\NDP\v2.0.50727").Close();
                    Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Visual JSharp Setup\Redist\v2.0.50727").Close();
                    return 0;
                case "VJREDIST64.EXE":
                    Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Visual JSharp Setup\Redist\v2.0.50727").Close();
                    return 0;
                case "SQLSERVER2005_XMO_X64.MSI":
                    Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server 2005 Redist\XMO").Close();
                    return 0;
                case "SQLEXPR.EXE":
                    string instance = Argument(args, "instancename=").ToUpperInvariant();
                    string password = Argument(args, "SAPWD=");
                    if (instance == "" || password == "")
                    {
                        Console.Error.WriteLine("instancename= and SAPWD= are required");
                        return 1;
                    }
                    // The SQL Server stand-in serves each instance folder that holds its sa password.
                    string folder = Path.Combine(Path.GetTempPath(), "garvidex-sqlserver", instance);
                    Directory.CreateDirectory(folder);
                    File.WriteAllText(Path.Combine(folder, "sa.pwd"), password);
                    using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\" + instance))
                    {
                        key.SetValue("DataPath", folder);
                    }
                    return 0;
            }
            Console.Error.WriteLine("Unknown installer " + name);
            return 1;
        }

        private static string Argument(string[] args, string prefix)
        {
            foreach (string arg in args)
            {
                if (arg.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                {
                    return arg.Substring(prefix.Length);
                }
            }
            return "";
        }
    }
}
