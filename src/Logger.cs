/*
 * Appends timestamped error text to a per-day log file in a Logs folder under the current
 * directory, creating the folder and file when absent. Both ProcessError overloads route into
 * LogError, which appends the text and then grants the Everyone account write access to that file.
 */
using System;
using System.IO;
using System.Security.AccessControl;
/// <summary>
/// Purpose: Class for error logging process
/// </summary>
namespace BugSnapper
{
    public class Logger
    {
        static void AddRule(string filePath, string account, FileSystemRights rights, AccessControlType controlType)
        {
            FileSecurity ss = File.GetAccessControl(filePath);
            ss.AddAccessRule(new FileSystemAccessRule(account, rights, controlType));
            File.SetAccessControl(filePath, ss);
        }
        static void SetRule(string filePath, string account, FileSystemRights rights, AccessControlType controlType)
        {
            FileSecurity ss = File.GetAccessControl(filePath);
            // ResetAccessRule replaces any existing rules for this account instead of adding
            // another rule alongside them.
            ss.ResetAccessRule(new FileSystemAccessRule(account, rights, controlType));
            File.SetAccessControl(filePath, ss);
        }
        string FileName
        {
            get
            {
                if (!Directory.Exists(Environment.CurrentDirectory + @"\Logs\"))
                {
                    Directory.CreateDirectory(Environment.CurrentDirectory + @"\Logs\");
                }
                // Slashes are stripped from the culture-dependent short date so it fits in a file
                // name; other separators stay as they are.
                string sFile = Environment.CurrentDirectory + @"\Logs\ErrorLog" + System.DateTime.Today.ToShortDateString().Replace("/", "") + ".Log";
                if (!File.Exists(sFile))
                {
                    // Closing the stream returned by Create releases the handle before
                    // AppendAllText opens the file.
                    File.Create(sFile).Close();
                }
                return sFile;
            }
        }
        void LogError(string ErrorMessage)
        {
            // Any exception from writing or setting access is swallowed, so a logging failure
            // never reaches the caller.
            try
            {
                ErrorMessage =
                    Environment.NewLine +
                    Environment.NewLine + System.DateTime.Now +
                    Environment.NewLine + ErrorMessage;

                // FileName is read once, so the rule is set on the file that was appended to.
                string sFile = FileName;
                File.AppendAllText(sFile, ErrorMessage);
                SetRule(sFile, "Everyone", FileSystemRights.Write, AccessControlType.Allow);
            }
            catch { }
            return;
        }
        public void ProcessError(string ErrorMessage)
        {
            LogError(ErrorMessage);
            return;
        }
        public void ProcessError(System.Exception ex)
        {
            LogError(ex.Message + Environment.NewLine + ex.StackTrace);
            return;
        }
    }
}
