using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace BugSnapper
{
    /// <summary>
    /// The recorder panel. While a recording runs and is not paused, each timer1 tick saves the
    /// primary screen as the next frame, Frame1.jpg, Frame2.jpg, ..., in a new folder under
    /// Recordings\. Its form is MainForm, whose recorder tray menu it keeps in step.
    /// </summary>
    public partial class ucBugRecorder : UserControl
    {
        private bool isRecording = false;
        private bool isPaused = false;
        private string sFolder = null;
        private int iFrames = 0;

        public ucBugRecorder()
        {
            InitializeComponent();
            this.Logger = new Logger();
        }

        private Logger Logger { get; set; }

        public void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.isRecording == false)
                {
                    this.sFolder = Path.Combine(Environment.CurrentDirectory, "Recordings", DateTime.Now.ToString("yyyyMMdd_HHmmss"));
                    Directory.CreateDirectory(this.sFolder);
                    this.iFrames = 0;
                    this.isRecording = true;
                    this.isPaused = false;
                    this.timer1.Enabled = true;
                    this.SetState();
                }
            }
            catch (Exception objException) { this.Logger.ProcessError(objException); }
        }

        public void btnPause_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.isRecording)
                {
                    this.isPaused = !this.isPaused;
                    this.SetState();
                }
            }
            catch (Exception objException) { this.Logger.ProcessError(objException); }
        }

        public void btnStop_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.isRecording)
                {
                    this.timer1.Enabled = false;
                    this.isRecording = false;
                    this.isPaused = false;
                    this.SetState();
                }
            }
            catch (Exception objException) { this.Logger.ProcessError(objException); }
        }

        /// <summary>
        /// MainForm calls this when it closes: a running recording ends.
        /// </summary>
        public void PerformClosingActivities()
        {
            this.btnStop_Click(this, EventArgs.Empty);
        }

        private void SetState()
        {
            ((MainForm)this.ParentForm).RecordingState(this.isRecording, this.isPaused);
            this.btnStart.Enabled = !this.isRecording;
            this.btnPause.Enabled = this.isRecording;
            this.btnStop.Enabled = this.isRecording;
            this.btnPause.Text = this.isPaused ? "Resume" : "Pause";
            this.lblStatus.Text = this.sFolder + ": " + this.iFrames + " frames";
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                if (this.isRecording && this.isPaused == false)
                {
                    using (Bitmap objFrame = ucBugSnapper.CopyPrimaryScreen())
                    {
                        objFrame.Save(Path.Combine(this.sFolder, "Frame" + (this.iFrames + 1) + ".jpg"), ImageFormat.Jpeg);
                    }

                    this.iFrames++;
                    this.lblStatus.Text = this.sFolder + ": " + this.iFrames + " frames";
                }
            }
            catch (Exception objException) { this.Logger.ProcessError(objException); }
        }
    }
}
