using System;
using System.Windows.Forms;

namespace BugSnapper
{
    /// <summary>
    /// A small window over the desktop that pauses or stops the snapper's session without the
    /// tray or the keyboard. MainForm.ShowKeyLessWindow shows and hides it.
    /// </summary>
    public partial class frmKeyLess : Form
    {
        private ucBugSnapper ucBugSnapper;

        public frmKeyLess(ucBugSnapper ucBugSnapper)
        {
            InitializeComponent();
            this.ucBugSnapper = ucBugSnapper;
            this.Logger = new Logger();
        }

        private Logger Logger { get; set; }

        private void btnPause_Click(object sender, EventArgs e)
        {
            try
            {
                this.ucBugSnapper.PauseSnapping();
                this.btnPause.Text = this.ucBugSnapper.btnPauseText;
            }
            catch (Exception objException) { this.Logger.ProcessError(objException); }
        }

        /// <summary>
        /// The session is saved; snapping no longer runs, so the window hides.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            try
            {
                this.ucBugSnapper.StopSnapping();
                this.Hide();
            }
            catch (Exception objException) { this.Logger.ProcessError(objException); }
        }
    }
}
