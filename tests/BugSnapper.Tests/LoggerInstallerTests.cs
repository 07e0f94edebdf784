/*
 * Tests error logging and the installer, each running in the Folder that FolderTest supplies. The
 * logger test logs an exception and a plain message, then reads back that day's log file; the
 * installer test copies the built assembly into Folder and runs installutil under mono, checking
 * when patch.bat appears and what it contains.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace BugSnapper.Tests
{
    public class LoggerTests : FolderTest
    {
        [Fact]
        public void ProcessErrorAppendsTimeStampMessageAndStackTrace()
        {
            // The exception is really thrown so it carries a stack trace naming this test method,
            // which the regex below looks for.
            Exception error;
            try { throw new InvalidOperationException("first failure"); }
            catch (Exception thrown) { error = thrown; }

            new Logger().ProcessError(error);
            new Logger().ProcessError("second failure");

            // The log name embeds the short date with slashes removed, so the current culture's
            // date format decides the file name.
            var log = File.ReadAllText(Path.Combine(Folder, "Logs",
                "ErrorLog" + DateTime.Today.ToShortDateString().Replace("/", "") + ".Log"));
            // Newlines become spaces so one regex can require the timestamp, message and stack
            // trace in that order.
            Assert.Matches(@"^\s+\S.*\d\s+first failure\s+.*ProcessErrorAppendsTimeStampMessageAndStackTrace", log.Replace(Environment.NewLine, " "));
            // The plain message was logged last, so the file ends with it and has no trailing
            // newline.
            Assert.EndsWith(Environment.NewLine + "second failure", log);
        }
    }

    public class InstallerTests : FolderTest
    {
        /// <summary>
        /// Runs installutil, as users do, on a copy of the built assembly in the test's folder.
        /// </summary>
        private void InstallUtil()
        {
            File.Copy(typeof(BugSnapper).Assembly.Location, Path.Combine(Folder, "BugSnapper.exe"), true);
            var start = new ProcessStartInfo("mono", "/usr/lib/mono/4.5/installutil.exe BugSnapper.exe")
            { WorkingDirectory = Folder, UseShellExecute = false, RedirectStandardOutput = true };
            using (var process = Process.Start(start))
            {
                // Draining redirected output before waiting keeps the child from blocking on a
                // full pipe.
                process.StandardOutput.ReadToEnd();
                process.WaitForExit();
            }
        }

        [Fact]
        public void CommitWritesPatchBatOnlyBesideWMEncoderMsi()
        {
            var batch = Path.Combine(Folder, "patch.bat");
            InstallUtil();
            Assert.False(File.Exists(batch));

            File.WriteAllText(Path.Combine(Folder, "WMEncoder.msi"), "");
            InstallUtil();
            var text = File.ReadAllText(batch);
            var encoder = text.IndexOf("WMEncoder.msi");
            var saveAsPdf = text.IndexOf("SaveAsPDF.exe /q:n");
            var patch = text.IndexOf("WindowsMedia9-KB929182-INTL.msp");
            // The text is passed as the failure message, so a wrong batch file shows its contents.
            Assert.True(encoder > 0 && encoder < saveAsPdf && saveAsPdf < patch, text);
        }
    }
}
