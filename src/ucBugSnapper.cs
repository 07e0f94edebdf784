using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace BugSnapper
{
    /// <summary>
    /// The snapper panel. A session keeps one snap of the primary screen per timer1 tick in
    /// memory while it is not paused; Stop saves them as PNG files in a new folder under Snaps\.
    /// Its form is MainForm, whose IsSnapping it keeps in step.
    /// </summary>
    public partial class ucBugSnapper : UserControl
    {
        private List<Bitmap> objSnaps = new List<Bitmap>();
        private bool isPaused = false;

        public ucBugSnapper()
        {
            InitializeComponent();
            this.Logger = new Logger();
        }

        private Logger Logger { get; set; }

        private MainForm MainForm
        {
            get { return (MainForm)this.ParentForm; }
        }

        /// <summary>
        /// "Pause" while snapping runs, "Resume" while it is paused.
        /// </summary>
        public string btnPauseText
        {
            get { return this.btnPause.Text; }
        }

        /// <summary>
        /// MainForm calls this from its Load, after the tray menus exist.
        /// </summary>
        public void InitializeBugSnapper()
        {
            this.SetSnappingState(false);
            this.chkKeyLess.Checked = AppGlobal.KeyLess;
            this.EnableTimer();
        }

        public void EnableTimer()
        {
            this.timer1.Enabled = true;
        }

        public void DisableTimer()
        {
            this.timer1.Enabled = false;
        }

        public void StartSnapping()
        {
            this.ClearSnaps();
            this.lstSnaps.Items.Clear();
            this.SetSnappingState(true);
        }

        public void PauseSnapping()
        {
            if (this.MainForm.IsSnapping)
            {
                this.isPaused = !this.isPaused;
                this.btnPause.Text = this.isPaused ? "Resume" : "Pause";
            }
        }

        /// <summary>
        /// Saves the session's snaps as Snap1.png, Snap2.png, ... in Snaps\yyyyMMdd_HHmmss\ under
        /// the current directory and lists that folder.
        /// </summary>
        public void StopSnapping()
        {
            if (this.MainForm.IsSnapping)
            {
                string sFolder = Path.Combine(Environment.CurrentDirectory, "Snaps", DateTime.Now.ToString("yyyyMMdd_HHmmss"));
                Directory.CreateDirectory(sFolder);
                for (int i = 0; i < this.objSnaps.Count; i++)
                {
                    this.objSnaps[i].Save(Path.Combine(sFolder, "Snap" + (i + 1) + ".png"), ImageFormat.Png);
                }

                this.lstSnaps.Items.Add(sFolder);
                this.ClearSnaps();
                this.SetSnappingState(false);
            }
        }

        /// <summary>
        /// MainForm calls this when it closes: a running session is saved.
        /// </summary>
        public void PerformClosingActivities()
        {
            this.DisableTimer();
            this.StopSnapping();
        }

        /// <summary>
        /// One snap saved at once in Snaps\ under a time-stamped name. It is not part of a session.
        /// </summary>
        public void btnSnapAndSave_Click(object sender, EventArgs e)
        {
            try
            {
                string sFolder = Path.Combine(Environment.CurrentDirectory, "Snaps");
                Directory.CreateDirectory(sFolder);
                string sFile = Path.Combine(sFolder, "Snap" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".png");
                using (Bitmap objSnap = this.TakeSnap())
                {
                    objSnap.Save(sFile, ImageFormat.Png);
                }

                this.lstSnaps.Items.Add(sFile);
            }
            catch (Exception objException) { this.Logger.ProcessError(objException); }
        }

        public void btnAboutUs_Click(object sender, EventArgs e)
        {
            try
            {
                MessageBox.Show("Bug Snapper" + Environment.NewLine + "Version " + Assembly.GetExecutingAssembly().GetName().Version,
                    "About Us", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception objException) { this.Logger.ProcessError(objException); }
        }

        /// <summary>
        /// A copy of the whole primary screen. The recorder panel takes its frames with it too.
        /// </summary>
        internal static Bitmap CopyPrimaryScreen()
        {
            Rectangle objBounds = Screen.PrimaryScreen.Bounds;
            Bitmap objBitmap = new Bitmap(objBounds.Width, objBounds.Height);
            using (Graphics objGraphics = Graphics.FromImage(objBitmap))
            {
                objGraphics.CopyFromScreen(objBounds.Location, Point.Empty, objBounds.Size);
            }

            return objBitmap;
        }

        /// <summary>
        /// The keyless window is hidden while the screen is copied, so it is not in the snap.
        /// </summary>
        private Bitmap TakeSnap()
        {
            this.MainForm.ShowKeyLessWindow(true);
            Bitmap objSnap = CopyPrimaryScreen();
            this.MainForm.ShowKeyLessWindow(false);
            return objSnap;
        }

        private void ClearSnaps()
        {
            foreach (Bitmap objSnap in this.objSnaps)
            {
                objSnap.Dispose();
            }

            this.objSnaps.Clear();
        }

        /// <summary>
        /// A new or ended session: not paused, and the buttons and MainForm.IsSnapping follow
        /// isSnapping.
        /// </summary>
        private void SetSnappingState(bool isSnapping)
        {
            this.isPaused = false;
            this.btnPause.Text = "Pause";
            this.MainForm.IsSnapping = isSnapping;
            this.btnStart.Enabled = !isSnapping;
            this.btnPause.Enabled = isSnapping;
            this.btnStop.Enabled = isSnapping;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                if (this.MainForm.IsSnapping && this.isPaused == false)
                {
                    this.objSnaps.Add(this.TakeSnap());
                    this.lstSnaps.Items.Add("Snap" + this.objSnaps.Count);
                }
            }
            catch (Exception objException) { this.Logger.ProcessError(objException); }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                this.StartSnapping();
                this.MainForm.ShowKeyLessWindow(false);
            }
            catch (Exception objException) { this.Logger.ProcessError(objException); }
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            try
            {
                this.PauseSnapping();
            }
            catch (Exception objException) { this.Logger.ProcessError(objException); }
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            try
            {
                this.StopSnapping();
                this.MainForm.ShowKeyLessWindow(false);
            }
            catch (Exception objException) { this.Logger.ProcessError(objException); }
        }

        private void chkKeyLess_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                AppGlobal.KeyLess = this.chkKeyLess.Checked;
            }
            catch (Exception objException) { this.Logger.ProcessError(objException); }
        }
    }
}
