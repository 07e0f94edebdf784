using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BugSnapper.Tests
{
    /// <summary>
    /// Each test runs in a new empty current directory, where the program writes Snaps\,
    /// Recordings\ and Logs\.
    /// </summary>
    public abstract class FolderTest : IDisposable
    {
        private readonly string previousDirectory = Environment.CurrentDirectory;
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "BugSnapperTests", Guid.NewGuid().ToString("N"));

        protected FolderTest()
        {
            Directory.CreateDirectory(Folder);
            Environment.CurrentDirectory = Folder;
        }

        public virtual void Dispose()
        {
            Environment.CurrentDirectory = previousDirectory;
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// Starts MainForm as Program does: shown, loaded, and its messages pumped on this thread.
    /// </summary>
    public class FormTests : FolderTest
    {
        private readonly MainForm form = new MainForm();

        public FormTests()
        {
            form.Show();
            Pump(500);
        }

        public override void Dispose()
        {
            AppGlobal.KeyLess = false;
            if (!form.IsDisposed) { form.Close(); }
            Pump(100);
            base.Dispose();
        }

        private static bool Pump(int milliseconds, Func<bool> until = null)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                if (until != null && until()) { return true; }
                Thread.Sleep(10);
            }
            return until == null;
        }

        private static object Member(object owner, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            var field = owner.GetType().GetField(name, flags);
            return field != null ? field.GetValue(owner) : owner.GetType().GetProperty(name, flags).GetValue(owner);
        }

        private MenuItem Item(string name)
        {
            var menu = name.Contains("Recorder") ? "ucBugRecorderTrayMenu" : "ucBugSnapperTrayMenu";
            return ((ContextMenu)Member(form, menu)).MenuItems[name];
        }

        private void AssertEnabled(bool start, bool pause, bool stop, string suffix)
        {
            var prefix = suffix == "Snapping" ? "mnu{0}Snapping" : "mnu{0}BugRecorder";
            Assert.Equal(new[] { start, pause, stop },
                new[] { "Start", "Pause", "Stop" }.Select(verb => Item(string.Format(prefix, verb)).Enabled).ToArray());
        }

        private ucBugSnapper Snapper => form.Controls.OfType<ucBugSnapper>().Single();

        private ListBox Snaps => (ListBox)Snapper.Controls["lstSnaps"];

        private string[] Files(string folder, string pattern) =>
            Directory.Exists(folder) ? Directory.GetFiles(folder, pattern, SearchOption.AllDirectories) : new string[0];

        /// <summary>
        /// Starts a session from the tray and waits for its first snap.
        /// </summary>
        private void StartSession()
        {
            Item("mnuStartSnapping").PerformClick();
            Assert.True(Pump(10000, () => Snaps.Items.Count >= 1));
        }

        [Fact]
        public void StartLeavesBothTrayMenusIdle()
        {
            AssertEnabled(true, false, false, "Snapping");
            AssertEnabled(true, false, false, "Recorder");
        }

        /// <summary>
        /// Without a window manager, Xvfb reports no window state, so only Show is seen here.
        /// </summary>
        [Fact]
        public void OpenShowsTheWindow()
        {
            form.Hide();
            Item("mnuOpenApplication").PerformClick();
            Assert.True(form.Visible);
        }

        [Fact]
        public void SessionSavesOnePngPerListedSnapAndReturnsToIdle()
        {
            StartSession();
            AssertEnabled(false, true, true, "Snapping");
            Pump(3000);
            Item("mnuStopSnapping").PerformClick();

            var listed = Snaps.Items.Cast<string>().ToList();
            var folder = listed.Last();
            Assert.Equal(Path.Combine(Folder, "Snaps"), Path.GetDirectoryName(folder));
            Assert.Equal(Enumerable.Range(1, listed.Count - 1).Select(n => "Snap" + n + ".png"),
                Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(name => name.Length).ThenBy(name => name));
            AssertEnabled(true, false, false, "Snapping");
            Assert.False(form.IsSnapping);
        }

        [Fact]
        public void PauseRelabelsTheTrayItemAndTakesNoSnapsUntilResumed()
        {
            StartSession();
            Item("mnuPauseSnapping").PerformClick();
            Assert.Equal("Resume Snapping", Item("mnuPauseSnapping").Text);
            var count = Snaps.Items.Count;
            Pump(4500);
            Assert.Equal(count, Snaps.Items.Count);

            Item("mnuPauseSnapping").PerformClick();
            Assert.Equal("Pause Snapping", Item("mnuPauseSnapping").Text);
            Assert.True(Pump(5000, () => Snaps.Items.Count > count));
        }

        [Fact]
        public void SnapAndSaveWritesOnePng()
        {
            Item("mnuSnapAndSave").PerformClick();
            Assert.Single(Files(Path.Combine(Folder, "Snaps"), "*.png"));
            Assert.False(form.IsSnapping);
        }

        [Fact]
        public void StopWithoutASessionWritesNothing()
        {
            Item("mnuStopSnapping").PerformClick();
            Assert.False(Directory.Exists(Path.Combine(Folder, "Snaps")));
            AssertEnabled(true, false, false, "Snapping");
        }

        [Fact]
        public void ExitDuringASessionSavesItAndRemovesTheTrayIcon()
        {
            StartSession();
            Item("mnuExitApplication").PerformClick();
            Pump(200);
            Assert.True(form.IsDisposed);
            Assert.Null(Member(form, "trayIcon"));
            Assert.NotEmpty(Files(Path.Combine(Folder, "Snaps"), "Snap1.png"));
        }

        [Fact]
        public void MemoryGuardStopsARunningSession()
        {
            StartSession();
            const int size = 600 * 1024 * 1024;
            var memory = Marshal.AllocHGlobal(size);
            try
            {
                for (int offset = 0; offset < size; offset += 4096) { Marshal.WriteByte(memory, offset, 1); }
                typeof(MainForm).GetMethod("Timer1_Tick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { form, EventArgs.Empty });
            }
            finally { Marshal.FreeHGlobal(memory); }

            Assert.False(form.IsSnapping);
            Assert.NotEmpty(Files(Path.Combine(Folder, "Snaps"), "Snap1.png"));
        }

        [Fact]
        public void KeyLessWindowShowsDuringSnappingAndItsStopEndsTheSession()
        {
            ((CheckBox)Snapper.Controls["chkKeyLess"]).Checked = true;
            Item("mnuStartSnapping").PerformClick();
            var keyLess = (Form)Member(form, "frmKeyLess");
            Assert.True(keyLess.Visible);

            ((Button)keyLess.Controls["btnStop"]).PerformClick();
            Assert.False(keyLess.Visible);
            Assert.False(form.IsSnapping);
            AssertEnabled(true, false, false, "Snapping");
        }

        [Fact]
        public void SwitchesSlideBetweenThePanelsAndTheTrayFollows()
        {
            var trayIcon = (NotifyIcon)Member(form, "trayIcon");
            var timer2 = (System.Windows.Forms.Timer)Member(form, "timer2");

            ((Button)form.Controls["btnLeftSwitch"]).PerformClick();
            Assert.True(Pump(10000, () => !timer2.Enabled));
            Assert.Equal("Bug Recorder", trayIcon.Text);
            Assert.Same(Member(form, "ucBugRecorderTrayMenu"), trayIcon.ContextMenu);

            ((Button)form.Controls["btnRightSwitch"]).PerformClick();
            Assert.True(Pump(10000, () => !timer2.Enabled));
            Assert.Equal("Bug Snapper", trayIcon.Text);
            Assert.Same(Member(form, "ucBugSnapperTrayMenu"), trayIcon.ContextMenu);
        }

        [Fact]
        public void RecorderWritesFramesPausesAndStops()
        {
            var recordings = Path.Combine(Folder, "Recordings");
            Item("mnuStartBugRecorder").PerformClick();
            AssertEnabled(false, true, true, "Recorder");
            Assert.True(Pump(10000, () => Files(recordings, "Frame2.jpg").Any()));

            Item("mnuPauseBugRecorder").PerformClick();
            Assert.Equal("Resume Bug Recorder", Item("mnuPauseBugRecorder").Text);
            var count = Files(recordings, "*.jpg").Length;
            Pump(1500);
            Assert.Equal(count, Files(recordings, "*.jpg").Length);

            Item("mnuStopBugRecorder").PerformClick();
            AssertEnabled(true, false, false, "Recorder");
        }

        [Fact]
        public void RecorderStopWithoutARecordingWritesNothing()
        {
            Item("mnuStopBugRecorder").PerformClick();
            Pump(1000);
            Assert.False(Directory.Exists(Path.Combine(Folder, "Recordings")));
            AssertEnabled(true, false, false, "Recorder");
        }

        [Fact]
        public void AboutUsShowsAMessageBox()
        {
            string caption = null;
            using (var closer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                closer.Tick += (sender, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open.Text == "About Us");
                    if (box != null) { caption = box.Text; box.Close(); }
                };
                closer.Start();
                Item("mnuAboutUs").PerformClick();
            }
            Assert.Equal("About Us", caption);
        }
    }
}
