/*
 * Installs the deploy package in three phases: it gets the zip through a Downloader, extracts it
 * into a temporary folder, then moves its top-level files and folders into the current directory.
 * Progress and cancellation pass through the OnProgress and OnCheckCancel events. The Downloader's
 * own events are routed to these too. Cancellation is polled between phases and before each item
 * is moved. Download and extract failures are logged and rethrown, while failures on single items
 * are only logged.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Installer.Worker
{
   public  class PackageDownload
    {
       public void DownloadPackage(Log log)
       {
           log.AddRecord("Download package start");

           try
           {
               // Init gets the deploy source, the zip path under the temp location and a label;
               // both handlers must be attached before that call.
               Downloader packageDownloader = new Downloader();
               packageDownloader.OnProgress += new Progress(packageDownloader_OnProgress);
               packageDownloader.OnCancelCheck += new CheckCancel(packageDownloader_OnCancelCheck);
               packageDownloader.Init(FileLocations.Garvidex_Deploy, FileLocations.TempLocation + "\\garvidex_deploy.zip", "Garvidex Files");

           }
           catch (Exception ex)
           {
               // The log keeps the full exception text, but the exception thrown to the caller
               // carries only the message.
               log.AddRecord("Download package error " + ex.ToString());
               throw new Exception("Download Garvidex files failed. Error " + ex.Message);
           }

           // A cancel here returns quietly and leaves the zip in the temp folder.
           if (OnCheckCancel != null)
               if ( OnCheckCancel() == true) 
                   return;

           // A percentage of -1 marks the extract phase, which reports no numeric progress.
           packageDownloader_OnProgress(-1, "Extracting files");
           if (!Directory.Exists(FileLocations.TempLocation + "\\garvidex_deploy"))
               Directory.CreateDirectory(FileLocations.TempLocation + "\\garvidex_deploy");
           
           try
           {
                CodeHelper.ExtractZip(FileLocations.TempLocation + "\\garvidex_deploy.zip", FileLocations.TempLocation + "\\garvidex_deploy");
           }
           catch (Exception ex)
           {
               log.AddRecord("Extract packages " + ex.ToString());
               throw new Exception("Extract package error " + ex.Message);
           }
           if (OnCheckCancel != null)
               if (OnCheckCancel() == true) 
                   return;


           packageDownloader_OnProgress(0, "Copying files");

           // Only files at the top level are listed here; subfolders are moved as whole units in
           // the loop below.
           string[] Files = Directory.GetFiles(FileLocations.TempLocation + "\\garvidex_deploy");
           int Counter =0;
           foreach (string sFile in Files)
           { 
               log.AddRecord("Copy file " + Path.GetFileName(sFile) + " to " + FileLocations.CurrentDirectory);

               if (OnCheckCancel != null)
                   if (OnCheckCancel() == true)
                       return;

               try
               {
                   // The percentage is taken before Counter is incremented, so with 4 files the
                   // reports are 0, 25, 50 and 75.
                   packageDownloader_OnProgress(Math.Min(100, (int)(((double)Counter / Files.Length) * 100)),
                        "Copying " + Path.GetFileName(sFile));

                   // Any existing copy in the target is deleted first, since File.Move fails when
                   // the destination already exists.
                   if (File.Exists(FileLocations.TempLocation + "\\garvidex_deploy\\" + Path.GetFileName(sFile)))
                       File.Delete(FileLocations.CurrentDirectory + "\\" + Path.GetFileName(sFile));

                   File.Move(sFile, FileLocations.CurrentDirectory + "\\" + Path.GetFileName(sFile));
                   // Counter grows only when a move succeeds, so failed files do not advance later
                   // percentages.
                   Counter++;
               }
               catch (Exception ex)
               {
                   // A failed file is logged and skipped, and the remaining files are still
                   // processed.
                   log.AddRecord("ERROR copying file " + ex.Message);
               }
           }

           string[] Directories = Directory.GetDirectories(FileLocations.TempLocation + "\\garvidex_deploy");
           foreach (string sDir in Directories)
           {
               log.AddRecord("Move directory " + Path.GetFileName(sDir) + " to " + FileLocations.CurrentDirectory);

               // Breaking ends the folder loop, and with it the method, so the remaining folders
               // stay in the temp folder.
               if (OnCheckCancel != null)
                   if (OnCheckCancel() == true) 
                       break;

               try
               {
                   packageDownloader_OnProgress(100, "Copying directory " + Path.GetFileName(sDir));
                   // An existing target folder is deleted recursively so the moved folder replaces
                   // it completely.
                   if (Directory.Exists(FileLocations.CurrentDirectory + "\\" + Path.GetFileName(sDir)))
                       Directory.Delete(FileLocations.CurrentDirectory + "\\" + Path.GetFileName(sDir), true);
                   Directory.Move(sDir, FileLocations.CurrentDirectory + "\\" + Path.GetFileName(sDir));
               }
               catch (Exception ex)
               {
                   log.AddRecord("ERROR Move directory " + ex.Message);
               }
           }
       }

       /// <summary>
       /// Reports "not cancelled" when no one has subscribed to OnCheckCancel.
       /// </summary>
       bool packageDownloader_OnCancelCheck()
       {
           if (OnCheckCancel != null)
               return OnCheckCancel();
           return false;
       }
       bool Canceling =false;

       void packageDownloader_OnProgress(int Percentage, string Action)
       {
           if (OnProgress != null)
               OnProgress(Percentage, Action);
       }

       public event Progress OnProgress;
       public event CheckCancel OnCheckCancel;

    }
}
