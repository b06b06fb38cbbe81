/*
 * Sets up the local SQL Server instance and the application database as one long blocking
 * sequence. It reports through OnProgress and polls OnCancelCheck between stages, so the caller
 * can stop it. An existing named instance is reused only if it accepts the token as the sa
 * password; otherwise SQL Express is downloaded and run silently, with XMO components added on
 * 64-bit systems. It then connects, creates the database if it is missing, fetches a schema script
 * from a web service and runs it line by line, and adds an admin user. A newly installed instance
 * is also registered with the account service.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using Installer.com.garvidex.acc;

namespace Installer.Worker
{
    public class ServerInstaller
    {
        #region Events

        /// <summary>
        /// Raised through downloader_OnProgress; -1 is passed for stages where no percentage is
        /// known.
        /// </summary>
        public event Progress OnProgress;
        /// <summary>
        /// Polled between stages and once per second while a child installer runs; returning true
        /// makes InstallServer return early, killing any installer that is still running.
        /// </summary>
        public event CheckCancel OnCancelCheck;

        #endregion

        #region interface

        /// <summary>
        /// Blocks the calling thread for the whole install, which can take up to an hour for each
        /// child installer. InternalParamteres must hold Email and Password whenever a database is
        /// created or SQL Server is installed, because both are read with ToString and a missing
        /// key gives a NullReferenceException. DataBaseInstalled is set to true in the table when a
        /// new database is created.
        /// </summary>
        public void InstallServer(RegVerify regVerify, Log log, System.Collections.Hashtable InternalParamteres)
        {
            // The registration token is used as the sa password in every connection string and on
            // the SQL Express command line, which is why the log records it masked.
            var sqlToken = regVerify.Token;
            log.AddRecord("TOKEN = ***");

            if (OnCancelCheck != null && OnCancelCheck())
                return;

            downloader_OnProgress(0, "Install SQL Server");

            var InstallSQLServer = true;

            // The registry key means the instance already exists. It is reused only if it accepts
            // the token as the sa password; otherwise the install stops with an exception telling
            // the user to uninstall it first.
            if (CodeHelper.RegKeyMachineExists("SOFTWARE\\Microsoft\\Microsoft SQL Server\\RALRIREX"))
            {
                var testconnection = new SqlConnection(@"Data Source=(local)\RALRIREX;Initial Catalog=master;User Id=sa;Password=" + sqlToken + @";");
                try
                {
                    testconnection.Open();
                    InstallSQLServer = false;
                    testconnection.Close();
                    log.AddRecord("SQL SERVER Do not need to install, can connect to (local)\\RALRIREX as SA");
                }
                catch (Exception)
                {
                    log.AddRecord("SQL SERVER - Cannot connect to RALRIREX instance, can connect to (local)\\RALRIREX as SA");
                    throw new Exception(
                        "This computer already has Garvidex database instance installed. If you want to reinstall go to Control Panel > Programs and uninstall Microsoft SQL Server 2005 Express, RALRIREX Instance.");
                }
            }

            if (OnCancelCheck != null && OnCancelCheck())
                return;

            // install stuff
            if (InstallSQLServer)
            {
                log.AddRecord("Download SQL Server");

                try
                {
                    var dwn = new Downloader();
                    dwn.OnCancelCheck += downloader_OnCancelCheck;
                    dwn.OnProgress += downloader_OnProgress;
                    // Downloader gets the source URL, the temp path that the process start below
                    // runs from, and a display name; progress and cancel polls are routed back
                    // through this class's handlers. Any exception is only logged, and the
                    // installer launch below is still attempted.
                    dwn.Init(FileLocations.FileStoreURL + "SQLEXPR.EXE", FileLocations.TempLocation + @"\SQLEXPR.EXE", @"Microsoft Sql Server 2005 Express Installer");

                }
                catch (Exception exWe) 
                {
                    log.AddRecord("ERROR: Download SQL Server - " + exWe.ToString());
                }

                if (OnCancelCheck != null && OnCancelCheck())
                    return;

                //install
                downloader_OnProgress(-1, "Installing SQL Server 2005 Express. Please wait...");

                log.AddRecord("Start SQL Server installation");

                var processInfo = new System.Diagnostics.ProcessStartInfo();
                // Well-known SQL Express setup switches: basic UI, a single named instance with
                // only the database engine, mixed-mode authentication with the token as sa
                // password, and network protocols enabled.
                processInfo.Arguments = "/qb instancename=RALRIREX ADDLOCAL=SQL_Engine SECURITYMODE=SQL SAPWD=" + sqlToken +
                                        " DISABLENETWORKPROTOCOLS=0";
                processInfo.WorkingDirectory = FileLocations.TempLocation;
                processInfo.FileName = FileLocations.TempLocation + @"\SQLEXPR.EXE";
                var sqlInstaller = System.Diagnostics.Process.Start(processInfo);
                // Polls once per second. After 3600 polls, about an hour, the installer is killed
                // and the install fails with an exception; a cancel kills it and returns without
                // error.
                var seconds = 3600;
                var seconds_after = 0;
                while (!sqlInstaller.HasExited)
                {
                    seconds_after++;
                    System.Threading.Thread.Sleep(1000);

                    if (OnCancelCheck != null && OnCancelCheck())
                    {
                        sqlInstaller.Kill();
                        return;
                    }

                    if (seconds_after > seconds)
                    {
                        log.AddRecord("Terminate sql server install - taking too long");
                        sqlInstaller.Kill();
                        throw new Exception("SQL Server installation timeout - 1 hour is quite a while!");
                    }
                }
            }

            if (OnCancelCheck != null && OnCancelCheck())
                return;

            log.AddRecord("SQL SERVER Check if we need XMO");

            // check if 64bit system and do we need to install XMO?
            if(Wow.Is64BitOperatingSystem && !CodeHelper.RegKeyMachineExists(@"SOFTWARE\Microsoft\Microsoft SQL Server 2005 Redist\XMO"))
            {
                log.AddRecord("SQL SERVER - 64Bit need XMO");
                // for 64bit systems we need to install XMO separately.
                try
                {
                    downloader_OnProgress(0, "Download SQL Server 64bit XMO");
                    // now download and install
                    var dwn = new Downloader();
                    dwn.OnCancelCheck += downloader_OnCancelCheck;
                    dwn.OnProgress += downloader_OnProgress;
                    dwn.Init(FileLocations.FileStoreURL + "SQLServer2005_XMO_x64.msi", FileLocations.TempLocation + @"\SQLServer2005_XMO_x64.msi", @"SQL Server 2005 XMO 64bit");

                    if (OnCancelCheck != null && OnCancelCheck())
                        return;

                    downloader_OnProgress(-1, "Installing SQL Server 64bit XMO components");

                    var processInfo = new System.Diagnostics.ProcessStartInfo();
                    // /passive runs the MSI with a progress bar and no prompts; the .msi file is
                    // started directly, so the shell's file association launches Windows
                    // Installer.
                    processInfo.Arguments = "/passive";
                    processInfo.WorkingDirectory = FileLocations.TempLocation;
                    processInfo.FileName = FileLocations.TempLocation + @"\SQLServer2005_XMO_x64.msi";
                    var xmoInstaller = System.Diagnostics.Process.Start(processInfo);
                    var seconds = 3600;
                    var seconds_after = 0;
                    while (!xmoInstaller.HasExited)
                    {
                        seconds_after++;
                        System.Threading.Thread.Sleep(1000);

                        if (OnCancelCheck != null && OnCancelCheck())
                        {
                            xmoInstaller.Kill();
                            return;
                        }

                        if (seconds_after > seconds)
                        {
                            xmoInstaller.Kill();
                            throw new Exception("SQL Server XMO timeout - 1 hour is quite a while!");
                        }
                    }
                }
                catch (Exception exX)
                {
                    log.AddRecord("WARNING: XMO is not installed. " + exX.ToString());
                }
            }

            if (OnCancelCheck != null && OnCancelCheck())
                return;


            downloader_OnProgress(-1, "Test Connection with SQL Server");
            log.AddRecord("SQL Server - Test connection");

            var CreateDatabase = true;

            // try to connect
            var conn = new SqlConnection(@"Data Source=(local)\RALRIREX;Initial Catalog=master;User Id=sa;Password=" + sqlToken + @";");
            try
            {
                conn.Open();
                // check if db exists
                log.AddRecord("SQL Server - check garvidex_ralrirex database exists");
                // Selects 1 when the database exists and 0 otherwise, so the cast below always
                // sees one of those two int values.
                var cmd = new SqlCommand(@"if db_id('garvidex_ralrirex') is not null
	select 1
else 
	select 0", conn);
                var o = cmd.ExecuteScalar();
                if ((int)o == 1)
                {
                    log.AddRecord("SQL Server - garvidex_ralrirex database exists");
                    CreateDatabase = false;
                }
                conn.Close();
            }
            catch (Exception exConn)
            {
                conn.Close();
                log.AddRecord("SQL Server - Connection ERROR " + exConn.Message);
                throw new Exception(
                    @"Could not connect to SQL Server. (local)\RALRIREX. The server might not install properly or service is not started. Try Garvidex Anywhere or install SQL Server manually. Reported error " +
                    exConn.Message);
            }

            log.AddRecord("SQL Server - Connection OK");

            // Runs only when the database is missing. An existing database is left untouched, and
            // neither the schema script nor the admin user step runs.
            if (CreateDatabase)
            {
                log.AddRecord("SQL Server - Creating database");

                downloader_OnProgress(-1, "Creating database");

                // Set before the create attempt, so the flag stays true in the shared parameters
                // even if a later step throws.
                InternalParamteres["DataBaseInstalled"] = true;

                using (var conn2 = new SqlConnection(@"Data Source=(local)\RALRIREX;Initial Catalog=master;User Id=sa;Password=" + sqlToken + @";"))
                {
                    conn2.Open();

                    // get database file locations
                    log.AddRecord("SQL Server - Check path");

                    // The directory of master's data file is where the code looks for leftover
                    // files with the target database's names.
                    const string masterpath = @"SELECT physical_name
FROM sys.master_files WHERE name='master'";
                    try
                    {
                        var cmd = new SqlCommand(masterpath, conn2);
                        var o = cmd.ExecuteScalar();
                        if (o != null)
                        {
                            log.AddRecord("SQL Server - path is " + o);

                            var path = System.IO.Path.GetDirectoryName(o.ToString());

                            // check if db files exist and if exist move them away
                            if (System.IO.Directory.Exists(path) && System.IO.File.Exists(path + @"\garvidex_ralrirex.mdf"))
                            {
                                System.IO.File.Move(path + @"\garvidex_ralrirex.mdf", path + @"\garvidex_ralrirex_old" + Guid.NewGuid() + ".mdf");
                            }
                            if (System.IO.Directory.Exists(path) && System.IO.File.Exists(path + @"\garvidex_ralrirex_log.LDF"))
                            {
                                System.IO.File.Move(path + @"\garvidex_ralrirex_log.LDF",
                                                    path + @"\garvidex_ralrirex_log_old" + Guid.NewGuid() + ".LDF");
                            }
                        }
                    }
                    catch (Exception exPath)
                    {
                        log.AddRecord("WARNING: error moving existing files " + exPath.Message);
                    }

                    log.AddRecord("SQL Server Create Database");

                    // create
                    try
                    {
                        // SIMPLE recovery truncates the log at checkpoints, so the log file does
                        // not keep growing without log backups.
                        var cmd = new SqlCommand("create database garvidex_ralrirex;\r\n\r\nALTER DATABASE garvidex_ralrirex SET RECOVERY SIMPLE;", conn2);
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception exCreate)
                    {
                        log.AddRecord("ERROR: SQL Server - Create Database " + exCreate.ToString());
                        throw new Exception("Could not create database garvidex_ralrirex " + exCreate.Message);
                    }

                    log.AddRecord("Database created");

                    conn2.Close();
                }

                downloader_OnProgress(-1, "Getting database schema script");

                // now run the database script
                var ws = new com.garvidex.webservice.Garvidex();
                // The service address comes from the ScriptServiceURL app setting. Only the first
                // object returned is used; if none comes back, the schema step is skipped but the
                // admin user is still added.
                ws.Url = ConfigurationManager.AppSettings["ScriptServiceURL"];
                log.AddRecord("Get Database Create Script");
                var objs = ws.GetObjectListByType("WEBSCRIPT", "DATABASE", false);
                if (objs.Length > 0)
                {
                    var str = ws.GetObjectXML(objs[0].Pkobjectid);
                    var doc = new System.Xml.XmlDocument();
                    doc.LoadXml(str);
                    var script = MaintetanceScript.Deserialize(doc);

                    // make connection to the newly created DB
                    var conn3 = new SqlConnection(@"Data Source=(local)\RALRIREX;Initial Catalog=garvidex_ralrirex;User Id=sa;Password=" + sqlToken + @";");
                    try
                    {
                        conn3.Open();
                        var i = 0;
                        foreach (var line in script.Lines)
                        {
                            i++;
                            downloader_OnProgress(Math.Min(100, (int)((double)i / script.Lines.Count * 100)), line.Description);

                            var cmd = new SqlCommand(line.Script, conn3);
                            // Blank lines only advance progress. Each real line may run for up to
                            // 300 seconds, and the first failure closes the connection and aborts
                            // the install, naming that line's description.
                            if (line.Script.Trim() != "")
                            {
                                cmd.CommandTimeout = 300;
                                try
                                {
                                    cmd.ExecuteNonQuery();
                                }
                                catch (Exception ex)
                                {
                                    conn3.Close();
                                    log.AddRecord("Error running database create script " + line.Description + ": " + line.Script);
                                    throw new Exception("Failed to run database creation script " + line.Description + " error " + ex.Message);
                                }
                            }
                        }

                        // This global setting is written only after every script line has
                        // succeeded.
                        CodeHelper.SetGlobalSetting("SETUP_TEMPLATES", "SETUP", "True", conn3);

                        conn3.Close();
                    }
                    finally
                    {
                        conn3.Dispose();
                    }
                }

                // add admin user to database
                Configurator.AddAdminUser(@"(local)\RALRIREX", "garvidex_ralrirex", "sa", regVerify.Token, InternalParamteres["Email"].ToString(), InternalParamteres["Password"].ToString());

            }

            // Only a freshly installed instance is registered with the account service, under this
            // machine's name plus the instance suffix, and then marked as the account's local
            // system. A reused instance is not registered again.
            if (InstallSQLServer)
            {
                // add the installed service to garvidex
                var machineName = Environment.MachineName;

                var ws = new Verify {Url = ConfigurationManager.AppSettings["AccountServiceURL"]};

                ws.LocalSystemInstalled(InternalParamteres["Email"].ToString(), InternalParamteres["Password"].ToString(), machineName + @"\RALRIREX");
                ws.SetInstalledSystem(InternalParamteres["Email"].ToString(), InternalParamteres["Password"].ToString(), "LOCAL");
            }
        }

        #endregion

        #region members

        /// <summary>
        /// Used by InstallServer for its own stage messages and by each Downloader, so all progress
        /// reaches callers through the single OnProgress event.
        /// </summary>
        private void downloader_OnProgress(int Percentage, string Action)
        {
            if (OnProgress != null)
                OnProgress(Percentage, Action);
        }

        /// <summary>
        /// Lets a Downloader consult the owner's cancel callback; with no subscriber it reports
        /// false, so downloads go on.
        /// </summary>
        private bool downloader_OnCancelCheck()
        {
            return OnCancelCheck != null && OnCancelCheck();
        }

        #endregion
    }
}
