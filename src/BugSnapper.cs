/*
 * Installs Windows Media Encoder and follow-up components once the host setup commits. Only the
 * Committed handler does any work; the other event handlers are empty. It looks for WMEncoder.msi
 * next to this assembly, writes a patch.bat script, then runs three setup programs one after
 * another, each waiting for the previous one to exit. Every exception is caught and passed to
 * Logger.ProcessError, so a failure here does not escape the event handler.
 */
using System;
using System.Configuration.Install;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Microsoft.Win32;



namespace BugSnapper
{
    /// <summary>
    /// RunInstaller(true) lets installer tooling find and run this class as a custom installer.
    /// </summary>
    [System.ComponentModel.RunInstaller(true)]
    public class BugSnapper : System.Configuration.Install.Installer
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Handlers are attached once here. Only BugSnapper_Committed has a body.
        /// </summary>
        public BugSnapper()
        {
            InitializeComponent();
            this.Committing += new InstallEventHandler(BugSnapper_Committing);
            this.Committed += new InstallEventHandler(BugSnapper_Committed);
            this.AfterUninstall += new InstallEventHandler(BugSnapper_AfterUninstall);
            this.BeforeInstall += new InstallEventHandler(BugSnapper_BeforeInstall);
            this.AfterInstall += new InstallEventHandler(BugSnapper_AfterInstall);

        }
        private void BugSnapper_AfterInstall(object sender, InstallEventArgs e)
        {           
        }
        private void BugSnapper_BeforeInstall(object sender, InstallEventArgs e)
        {
        }
        private void BugSnapper_AfterUninstall(object sender, InstallEventArgs e)
        {
        }
        /// <summary>
        /// Committed fires after the install transaction has been committed. Any error from
        /// InstallWMEncoder is logged here rather than thrown back to the installer.
        /// </summary>
        private void BugSnapper_Committed(object sender, InstallEventArgs e)
        {
            try
            {               
                InstallWMEncoder();
            }
            catch (Exception ex) { new Logger().ProcessError(ex ); }
                
        }
        private void BugSnapper_Committing(object sender, InstallEventArgs e)
        {
        }

        /// <summary>
        /// All three setup files are expected in the folder this assembly runs from.
        /// </summary>
        private void InstallWMEncoder()
        {
            try
            {
                DirectoryInfo MyPath = new DirectoryInfo(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                // When WMEncoder.msi is absent, the method returns without writing patch.bat or
                // starting any process.
                if (System.IO.File.Exists(MyPath.ToString()+ "\\WMEncoder.msi"))
                {
                     ProcessStartInfo myProcessStartInfo1 = new ProcessStartInfo();
                     // The package path is quoted so an install folder containing spaces still
                     // forms a single argument.
                     myProcessStartInfo1.Arguments = " /i\"" + MyPath.ToString() + "\\WMEncoder.msi\" /t\"" + MyPath.ToString() + "\\temp\\\" /quiet";
                    myProcessStartInfo1.FileName = "msiexec.exe";
                    ProcessStartInfo myProcessStartInfo2 = new ProcessStartInfo();
                    myProcessStartInfo2.Arguments = "/q:n";
                    // SaveAsPDF.exe is started by its full path, so the working directory does not
                    // matter.
                    myProcessStartInfo2.FileName = MyPath.ToString() + "\\SaveAsPDF.exe";
                    ProcessStartInfo myProcessStartInfo3 = new ProcessStartInfo();
                    // The /p switch applies the .msp patch, and REINSTALL="ALL" with REINSTALLMODE
                    // reinstalls the installed features so the patch takes effect.
                    myProcessStartInfo3.Arguments = "/p \"" + MyPath.ToString() + "\\WindowsMedia9-KB929182-INTL.msp\" /qb REINSTALLMODE=\"ecmus\" REINSTALL=\"ALL\" /quiet";
                    myProcessStartInfo3.FileName = "msiexec.exe";
                    // A failure to write patch.bat is logged on its own, and the three installs
                    // still run.
                    try
                    {
                        // The script repeats the same three commands and uses cd /d into the
                        // install folder so that SaveAsPDF.exe resolves by its bare name.
                        string sPatchBat = @"@echo off" + Environment.NewLine + @"msiexec.exe /i""" +
                                   MyPath.ToString() +
                                   "\\WMEncoder.msi\" /t\"" + MyPath.ToString() + "\\temp\\\" /quiet" +
                                   Environment.NewLine +
                                   "cd\\"+Environment.NewLine +"cd /d "+
                                   MyPath.ToString() + Environment.NewLine +
                                   "SaveAsPDF.exe /q:n" + Environment.NewLine +
                                   "msiexec.exe /p \"" + MyPath.ToString() + 
                                   "\\WindowsMedia9-KB929182-INTL.msp\" /qb REINSTALLMODE=\"ecmus\" REINSTALL=\"ALL\" /quiet" +
                                   Environment.NewLine + "exit";
                        // WriteAllText replaces any existing patch.bat.
                        System.IO.File.WriteAllText(MyPath.ToString() + "\\patch.bat", sPatchBat);
                    }
                    catch (Exception ex) { new Logger().ProcessError(ex); }
                    // The nesting enforces order: the add-in setup starts only after the encoder
                    // install succeeds, and the patch only after the add-in setup exits.
                    using (Process process1 = Process.Start(myProcessStartInfo1))
                     {
                    process1.WaitForExit();
                    do{} 
                     while (!process1.HasExited);
                    // msiexec returns 3010 when the install succeeded and needs a restart.
                    if (process1.ExitCode != 0 && process1.ExitCode != 3010)
                        throw new InvalidOperationException("WMEncoder.msi install failed with exit code " + process1.ExitCode);
                     // This step is reached only if the exit-code check above did not throw. A
                     // thrown failure is logged by the outer catch, and the later steps are
                     // skipped.
                     using (Process process2 = Process.Start(myProcessStartInfo2))
                     {
                         process2.WaitForExit();
                         do
                         { } while (!process2.HasExited);
                         using (Process process3 = Process.Start(myProcessStartInfo3))
                         {
                             process3.WaitForExit();
                             do
                             { } while (!process3.HasExited);
                         }
                     }
                     }

                }

            }
            catch (Exception ex) { new Logger().ProcessError(ex); }

        }
    } 
}
