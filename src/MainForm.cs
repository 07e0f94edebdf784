/*
 * Hosts two full-size panels, a snapper and a recorder, side by side, and slides between them on a
 * 20 ms timer when the left or right switch button is clicked. A tray icon carries one of two
 * context menus, and the menu is swapped when a slide finishes. Menu handlers forward to the
 * panels' own actions; most re-run themselves on the UI thread through Invoke when called from
 * another thread. IsSnapping and RecordingState keep the tray menu items' enabled state and
 * captions in step with the panels. A one-second timer stops snapping when the process working set
 * passes 512 MB, and a small keyless window is shown only while the form is not maximized and
 * snapping is on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;

namespace BugSnapper
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Both panels are created with the form; the constructor docks them to Fill, and
        /// MainForm_Load later undocks them so they can be moved for the slide animation.
        /// </summary>
        private ucBugSnapper ucBugSnapper = new ucBugSnapper();
        private ucBugRecorder ucBugRecorder = new ucBugRecorder();
        private NotifyIcon trayIcon = null;
        private ContextMenu ucBugSnapperTrayMenu = null;
        private ContextMenu ucBugRecorderTrayMenu = null;
        /// <summary>
        /// Memory watchdog timer, ticking every 1000 ms once MainForm_Load starts it; see
        /// Timer1_Tick.
        /// </summary>
        private System.Windows.Forms.Timer Timer1 = new System.Windows.Forms.Timer();
        private bool _isSnapping = false;

        /// <summary>
        /// Order matters here: Logger must exist before InitializeSysTrayDetails, because its catch
        /// block logs through it, and the tray menus must exist before anything sets IsSnapping or
        /// calls RecordingState, since both read the menus without a null check.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            this.ucBugSnapper.Dock = DockStyle.Fill;
            Controls.Add(this.ucBugSnapper);

            Controls.Add(this.ucBugRecorder);
            this.ucBugRecorder.Dock = DockStyle.Fill;
            FormClosing += MainForm_FormClosing;

            this.Timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Logger = new Logger();

            Timer1.Interval = 1000;

            InitializeSysTrayDetails();
        }

        private Logger Logger { get; set; }

        /// <summary>
        /// Setting this flips the three snapping menu items so that Start is enabled only while not
        /// snapping, and Pause and Stop only while snapping; the flag itself is also read by
        /// ShowKeyLessWindow.
        /// </summary>
        public bool IsSnapping
        {
            get
            {
                return this._isSnapping;
            }
            set
            {
                this._isSnapping = value;

                if (value)
                {
                    // Items are looked up by their Name as given in InitializeSysTrayDetails; a
                    // missing name is skipped silently instead of throwing, so renaming an item
                    // there quietly disables this sync.
                    if (this.ucBugSnapperTrayMenu.MenuItems.ContainsKey("mnuStartSnapping"))
                    { this.ucBugSnapperTrayMenu.MenuItems["mnuStartSnapping"].Enabled = false; }
                    if (this.ucBugSnapperTrayMenu.MenuItems.ContainsKey("mnuPauseSnapping"))
                    { this.ucBugSnapperTrayMenu.MenuItems["mnuPauseSnapping"].Enabled = true; }
                    if (this.ucBugSnapperTrayMenu.MenuItems.ContainsKey("mnuStopSnapping"))
                    { this.ucBugSnapperTrayMenu.MenuItems["mnuStopSnapping"].Enabled = true; }
                }
                else
                {
                    if (this.ucBugSnapperTrayMenu.MenuItems.ContainsKey("mnuStartSnapping"))
                    { this.ucBugSnapperTrayMenu.MenuItems["mnuStartSnapping"].Enabled = true; }
                    if (this.ucBugSnapperTrayMenu.MenuItems.ContainsKey("mnuPauseSnapping"))
                    { this.ucBugSnapperTrayMenu.MenuItems["mnuPauseSnapping"].Enabled = false; }
                    if (this.ucBugSnapperTrayMenu.MenuItems.ContainsKey("mnuStopSnapping"))
                    { this.ucBugSnapperTrayMenu.MenuItems["mnuStopSnapping"].Enabled = false; }
                }
            }
        }

        /// <summary>
        /// Runs the closing work of both panels, then hides the tray icon so it does not stay in
        /// the notification area after exit. Errors are logged and not rethrown, and e.Cancel is
        /// left untouched, so the form still closes. Nothing runs once the form is disposed.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.IsDisposed == false)
            {
                if (this.InvokeRequired == false)
                {
                    try
                    {
                        this.ucBugSnapper.PerformClosingActivities();
                        this.ucBugRecorder.PerformClosingActivities();
                        this.trayIcon.Visible = false;
                        this.trayIcon = null;
                    }
                    catch (Exception objException) { this.Logger.ProcessError(objException); }
                }
                else
                {
                    // Called off the UI thread, the handler wraps itself in a delegate with the
                    // same signature and re-enters through Invoke, which blocks until the UI
                    // thread has run it; the handlers below repeat this pattern.
                    var GenericDelegate = new GenericWindowsEventsHandler<FormClosingEventArgs>(this.MainForm_FormClosing);
                    this.Invoke(GenericDelegate, new object[] { sender, e });
                }
            }
        }

        /// <summary>
        /// Forwards to the snapper's own button handler, passing the form as sender, so the tray
        /// item acts exactly like the on-screen button.
        /// </summary>
        private void SnapAndSave(object sender, EventArgs e)
        {
            if (this.IsDisposed == false)
            {
                if (this.InvokeRequired == false)
                {
                    try
                    {
                        this.ucBugSnapper.btnSnapAndSave_Click(this, e);
                    }
                    catch (Exception objException) { this.Logger.ProcessError(objException); }
                }
                else
                {
                    var GenericDelegate = new GenericWindowsEventsHandler<EventArgs>(this.SnapAndSave);
                    this.Invoke(GenericDelegate, new object[] { sender, e });
                }
            }
        }

        /// <summary>
        /// Close raises FormClosing, so the panels' closing work in MainForm_FormClosing runs on
        /// this path as well.
        /// </summary>
        private void CloseApplication(object sender, EventArgs e)
        {
            if (this.IsDisposed == false)
            {
                if (this.InvokeRequired == false)
                {
                    try
                    {
                        Close();
                    }
                    catch (Exception objException) { this.Logger.ProcessError(objException); }
                }
                else
                {
                    var GenericDelegate = new GenericWindowsEventsHandler<EventArgs>(this.CloseApplication);
                    this.Invoke(GenericDelegate, new object[] { sender, e });
                }
            }
        }

        /// <summary>
        /// After stopping, the keyless window's visibility is re-evaluated against the new state;
        /// it is not forced hidden here.
        /// </summary>
        private void StopSnapping(object sender, EventArgs e)
        {
            if (this.IsDisposed == false)
            {
                if (this.InvokeRequired == false)
                {
                    try
                    {
                        this.ucBugSnapper.StopSnapping();
                        this.ShowKeyLessWindow(false);
                    }
                    catch (Exception objException) { this.Logger.ProcessError(objException); }
                }
                else
                {
                    var GenericDelegate = new GenericWindowsEventsHandler<EventArgs>(this.StopSnapping);
                    this.Invoke(GenericDelegate, new object[] { sender, e });
                }
            }
        }

        private void StartSnapping(object sender, EventArgs e)
        {
            if (this.IsDisposed == false)
            {
                if (this.InvokeRequired == false)
                {
                    try
                    {
                        this.ucBugSnapper.StartSnapping();
                        this.ShowKeyLessWindow(false);
                    }
                    catch (Exception objException) { this.Logger.ProcessError(objException); }
                }
                else
                {
                    var GenericDelegate = new GenericWindowsEventsHandler<EventArgs>(this.StartSnapping);
                    this.Invoke(GenericDelegate, new object[] { sender, e });
                }
            }
        }

        /// <summary>
        /// The recorder handlers below ignore the incoming e and pass a fresh EventArgs, with the
        /// form as sender.
        /// </summary>
        private void PauseBugRecorder(object sender, EventArgs e)
        {
            if (this.IsDisposed == false)
            {
                if (this.InvokeRequired == false)
                {
                    try
                    {
                        this.ucBugRecorder.btnPause_Click(this, new EventArgs());
                    }
                    catch (Exception objException) { this.Logger.ProcessError(objException); }
                }
                else
                {
                    var GenericDelegate = new GenericWindowsEventsHandler<EventArgs>(this.PauseBugRecorder);
                    this.Invoke(GenericDelegate, new object[] { sender, e });
                }
            }
        }

        private void StartBugRecorder(object sender, EventArgs e)
        {
            if (this.IsDisposed == false)
            {
                if (this.InvokeRequired == false)
                {
                    try
                    {
                        this.ucBugRecorder.btnStart_Click(this, new EventArgs());
                    }
                    catch (Exception objException) { this.Logger.ProcessError(objException); }
                }
                else
                {
                    var GenericDelegate = new GenericWindowsEventsHandler<EventArgs>(this.StartBugRecorder);
                    this.Invoke(GenericDelegate, new object[] { sender, e });
                }
            }
        }

        private void StopBugRecorder(object sender, EventArgs e)
        {
            if (this.IsDisposed == false)
            {
                if (this.InvokeRequired == false)
                {
                    try
                    {
                        this.ucBugRecorder.btnStop_Click(this, new EventArgs());
                    }
                    catch (Exception objException) { this.Logger.ProcessError(objException); }
                }
                else
                {
                    var GenericDelegate = new GenericWindowsEventsHandler<EventArgs>(this.StopBugRecorder);
                    this.Invoke(GenericDelegate, new object[] { sender, e });
                }
            }
        }

        /// <summary>
        /// PauseSnapping on the panel toggles between paused and running; the panel's pause button
        /// caption then tells which state it ended in.
        /// </summary>
        private void PauseSnapping(object sender, EventArgs e)
        {
            if (this.IsDisposed == false)
            {
                if (this.InvokeRequired == false)
                {
                    try
                    {
                        this.ucBugSnapper.PauseSnapping();

                        // An exact, case-sensitive match on "Pause" means the panel is running
                        // again, so the menu offers to pause; any other caption is treated as
                        // paused and the menu offers to resume.
                        if (this.ucBugSnapper.btnPauseText == "Pause")
                        {

                            if (this.ucBugSnapperTrayMenu.MenuItems.ContainsKey("mnuPauseSnapping"))
                            { this.ucBugSnapperTrayMenu.MenuItems["mnuPauseSnapping"].Text = "Pause Snapping"; }
                        }
                        else
                        {
                            if (this.ucBugSnapperTrayMenu.MenuItems.ContainsKey("mnuPauseSnapping"))
                            { this.ucBugSnapperTrayMenu.MenuItems["mnuPauseSnapping"].Text = "Resume Snapping"; }
                        }

                        this.ShowKeyLessWindow(false);
                    }
                    catch (Exception objException) { this.Logger.ProcessError(objException); }
                }
                else
                {
                    var GenericDelegate = new GenericWindowsEventsHandler<EventArgs>(this.PauseSnapping);
                    this.Invoke(GenericDelegate, new object[] { sender, e });
                }
            }
        }

        /// <summary>
        /// Created lazily on the first ShowKeyLessWindow call and kept for the form's lifetime; it
        /// is only ever shown or hidden after that, never recreated.
        /// </summary>
        private frmKeyLess frmKeyLess { get; set; }

        /// <summary>
        /// Wraps the WindowState assignment so that failures are logged instead of propagating to
        /// the event handlers that call it.
        /// </summary>
        public void SetMainFormWindowState(FormWindowState value)
        {
            try
            {
                this.WindowState = value;
            }
            catch (Exception objException) { this.Logger.ProcessError(objException); }
        }

        /// <summary>
        /// The last position captured when the keyless window was hidden while the form was not
        /// maximized; it starts as Point.Empty until the first such hide.
        /// </summary>
        public Point frmKeyLessLocation { get; set; }

        /// <summary>
        /// Hides the keyless window whenever the form is maximized. Otherwise it shows the window
        /// only when the KeyLess setting is on, the snapper panel is the one in view (left switch
        /// enabled), snapping is on and forceHide is false; in every other case it saves the
        /// window's position and hides it.
        /// </summary>
        public void ShowKeyLessWindow(bool forceHide)
        {
            try
            {
                if (this.frmKeyLess == null)
                { this.frmKeyLess = new frmKeyLess(this.ucBugSnapper); }

                if (this.WindowState != FormWindowState.Maximized)
                {
                    if (AppGlobal.KeyLess &&
                        this.btnLeftSwitch.Enabled == true &&
                        this.IsSnapping == true &&
                        forceHide == false)
                    {
                        this.frmKeyLess.Location = this.frmKeyLessLocation;
                        this.frmKeyLess.Show();
                        // Each branch pumps pending messages and then blocks the UI thread for 250
                        // ms, so every caller, including each ClientSizeChanged, pays that delay.
                        Application.DoEvents();
                        Thread.Sleep(250);
                    }
                    else
                    {
                        this.frmKeyLessLocation = this.frmKeyLess.Location;
                        this.frmKeyLess.Hide();
                        Application.DoEvents();
                        Thread.Sleep(250);
                    }
                }
                else
                {
                    // This branch does not record the position, so the location saved by the last
                    // non-maximized hide is kept.
                    this.frmKeyLess.Hide();
                    Application.DoEvents();
                    Thread.Sleep(250);
                }
            }
            catch (Exception objException) { this.Logger.ProcessError(objException); }
        }

        private delegate void GenericHandler();

        /// <summary>
        /// Matches the (sender, e) handler shape, so a handler can hand itself to Invoke with its
        /// original arguments.
        /// </summary>
        private delegate void GenericWindowsEventsHandler<TArgs>(object sender, TArgs e);

        /// <summary>
        /// Also wired to both menus' "Open" items. It maximizes the form only if it is not already
        /// maximized, then raises and focuses it.
        /// </summary>
        private void trayIcon_DoubleClick(object sender, EventArgs e)
        {
            if (this.IsDisposed == false)
            {
                if (this.InvokeRequired == false)
                {
                    try
                    {
                        if (this.WindowState != FormWindowState.Maximized)
                        {
                            this.SetMainFormWindowState(FormWindowState.Maximized);
                        }

                        this.BringToFront();
                        this.Show();
                        this.Focus();
                    }
                    catch (Exception objException) { this.Logger.ProcessError(objException); }
                }
                else
                {
                    var GenericDelegate = new GenericWindowsEventsHandler<EventArgs>(this.trayIcon_DoubleClick);
                    this.Invoke(GenericDelegate, new object[] { sender, e });
                }
            }
        }

        /// <summary>
        /// Compares the working set in whole megabytes against 512.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            if (this.IsDisposed == false)
            {
                if (this.InvokeRequired == false)
                {
                    try
                    {
                        // Integer division truncates, e.g. 600,000,000 bytes / 1024 / 1024 = 572,
                        // which is above 512 and triggers the stop; 536,870,912 bytes gives
                        // exactly 512 and does not.
                        long memSize = System.Diagnostics.Process.GetCurrentProcess().WorkingSet64 / 1024 / 1024;
                        if (memSize > 512)
                        {
                            // The timer is stopped while the window is restored and snapping is
                            // stopped, because StopSnapping pumps messages through
                            // ShowKeyLessWindow, and that could otherwise dispatch another tick
                            // into this handler. It restarts afterwards, so while memory stays
                            // above 512 MB the stop repeats every second.
                            Timer1.Stop();
                            this.SetMainFormWindowState(FormWindowState.Maximized);
                            this.Focus();
                            this.StopSnapping(this, e);
                            Timer1.Start();
                        }


                    }
                    catch (Exception objException) { this.Logger.ProcessError(objException); }
                }
                else
                {
                    var GenericDelegate = new GenericWindowsEventsHandler<EventArgs>(this.Timer1_Tick);
                    this.Invoke(GenericDelegate, new object[] { sender, e });
                }
            }
        }

        /// <summary>
        /// Maps the recorder state onto the recorder tray menu. Recording and paused leaves only
        /// Pause (captioned Resume) and Stop enabled. Recording and not paused enables Pause and
        /// Stop. Idle enables only Start. Not recording but paused matches no branch and leaves the
        /// menu as it was.
        /// </summary>
        public void RecordingState(bool isRecording, bool isPaused)
        {
            try
            {
                if (isRecording == true)
                {
                    if (isPaused == true)
                    {
                        if (this.ucBugRecorderTrayMenu.MenuItems.ContainsKey("mnuStartBugRecorder"))
                        { this.ucBugRecorderTrayMenu.MenuItems["mnuStartBugRecorder"].Enabled = false; }
                        if (this.ucBugRecorderTrayMenu.MenuItems.ContainsKey("mnuPauseBugRecorder"))
                        {
                            this.ucBugRecorderTrayMenu.MenuItems["mnuPauseBugRecorder"].Enabled = true;
                            this.ucBugRecorderTrayMenu.MenuItems["mnuPauseBugRecorder"].Text = "Resume Bug Recorder";
                        }
                        if (this.ucBugRecorderTrayMenu.MenuItems.ContainsKey("mnuStopBugRecorder"))
                        { this.ucBugRecorderTrayMenu.MenuItems["mnuStopBugRecorder"].Enabled = true; }

                        this.ucBugRecorderTrayMenu.MenuItems["mnuPauseBugRecorder"].Text = "Resume Bug Recorder";
                    }
                }

                // Resets the Pause caption, so an earlier "Resume Bug Recorder" caption is
                // replaced once recording continues.
                if (isRecording == true && isPaused == false)
                {
                    if (this.ucBugRecorderTrayMenu.MenuItems.ContainsKey("mnuStartBugRecorder"))
                    { this.ucBugRecorderTrayMenu.MenuItems["mnuStartBugRecorder"].Enabled = false; }
                    if (this.ucBugRecorderTrayMenu.MenuItems.ContainsKey("mnuPauseBugRecorder"))
                    {
                        this.ucBugRecorderTrayMenu.MenuItems["mnuPauseBugRecorder"].Enabled = true;
                        this.ucBugRecorderTrayMenu.MenuItems["mnuPauseBugRecorder"].Text = "Pause Bug Recorder";
                    }
                    if (this.ucBugRecorderTrayMenu.MenuItems.ContainsKey("mnuStopBugRecorder"))
                    { this.ucBugRecorderTrayMenu.MenuItems["mnuStopBugRecorder"].Enabled = true; }
                }

                if (isRecording == false && isPaused == false)
                {
                    if (this.ucBugRecorderTrayMenu.MenuItems.ContainsKey("mnuStartBugRecorder"))
                    { this.ucBugRecorderTrayMenu.MenuItems["mnuStartBugRecorder"].Enabled = true; }
                    if (this.ucBugRecorderTrayMenu.MenuItems.ContainsKey("mnuStopBugRecorder"))
                    { this.ucBugRecorderTrayMenu.MenuItems["mnuPauseBugRecorder"].Enabled = false; }
                    if (this.ucBugRecorderTrayMenu.MenuItems.ContainsKey("mnuStopBugRecorder"))
                    { this.ucBugRecorderTrayMenu.MenuItems["mnuStopBugRecorder"].Enabled = false; }
                }
            }
            catch (Exception objException) { this.Logger.ProcessError(objException); }
        }

        /// <summary>
        /// Builds both tray menus and the tray icon. The item Names here are the keys that
        /// IsSnapping, PauseSnapping and RecordingState look up, so they must stay in step with
        /// those methods. The icon starts with the snapper menu because the snapper panel is the
        /// one shown first.
        /// </summary>
        public void InitializeSysTrayDetails()
        {
            try
            {
                #region Bug Snapper

                this.ucBugSnapperTrayMenu = new ContextMenu();
                MenuItem objMenuItem;

                // Each item gets a fresh MenuItem; reusing objMenuItem without reassigning it
                // would add the same instance to the menu again.
                objMenuItem = new MenuItem();
                objMenuItem.Click += new System.EventHandler(this.StartSnapping);
                objMenuItem.Name = "mnuStartSnapping";
                objMenuItem.Text = "Start Snapping";
                this.ucBugSnapperTrayMenu.MenuItems.Add(objMenuItem);

                objMenuItem = new MenuItem();
                objMenuItem.Click += new System.EventHandler(this.PauseSnapping);
                objMenuItem.Name = "mnuPauseSnapping";
                objMenuItem.Text = "Pause Snapping";
                this.ucBugSnapperTrayMenu.MenuItems.Add(objMenuItem);

                objMenuItem = new MenuItem();
                objMenuItem.Click += new System.EventHandler(this.StopSnapping);
                objMenuItem.Name = "mnuStopSnapping";
                objMenuItem.Text = "Stop Snapping";
                this.ucBugSnapperTrayMenu.MenuItems.Add(objMenuItem);

                objMenuItem = new MenuItem();
                objMenuItem.Click += new System.EventHandler(this.SnapAndSave);
                objMenuItem.Name = "mnuSnapAndSave";
                objMenuItem.Text = "Snap And Save";
                this.ucBugSnapperTrayMenu.MenuItems.Add(objMenuItem);

                objMenuItem = new MenuItem();
                // "Open" reuses the double-click handler, which restores and focuses the form.
                objMenuItem.Click += new System.EventHandler(this.trayIcon_DoubleClick);
                objMenuItem.Name = "mnuOpenApplication";
                objMenuItem.Text = "Open Bug Snapper";
                this.ucBugSnapperTrayMenu.MenuItems.Add(objMenuItem);

                objMenuItem = new MenuItem();
                objMenuItem.Click += new System.EventHandler(this.AboutUs);
                objMenuItem.Name = "mnuAboutUs";
                objMenuItem.Text = "About Us";
                this.ucBugSnapperTrayMenu.MenuItems.Add(objMenuItem);

                objMenuItem = new MenuItem();
                objMenuItem.Click += new System.EventHandler(this.CloseApplication);
                objMenuItem.Name = "mnuExitApplication";
                objMenuItem.Text = "Exit Bug Snapper";
                this.ucBugSnapperTrayMenu.MenuItems.Add(objMenuItem);

                #endregion

                #region Bug Recorder

                // The recorder menu mirrors the snapper menu, with distinct Names so that lookups
                // on either menu stay unambiguous.
                this.ucBugRecorderTrayMenu = new ContextMenu();

                objMenuItem = new MenuItem();
                objMenuItem.Click += new System.EventHandler(this.StartBugRecorder);
                objMenuItem.Name = "mnuStartBugRecorder";
                objMenuItem.Text = "Start Bug Recorder";
                this.ucBugRecorderTrayMenu.MenuItems.Add(objMenuItem);

                objMenuItem = new MenuItem();
                objMenuItem.Click += new System.EventHandler(this.PauseBugRecorder);
                objMenuItem.Name = "mnuPauseBugRecorder";
                objMenuItem.Text = "Pause Bug Recorder";
                this.ucBugRecorderTrayMenu.MenuItems.Add(objMenuItem);

                objMenuItem = new MenuItem();
                objMenuItem.Click += new System.EventHandler(this.StopBugRecorder);
                objMenuItem.Name = "mnuStopBugRecorder";
                objMenuItem.Text = "Stop Bug Recorder";
                this.ucBugRecorderTrayMenu.MenuItems.Add(objMenuItem);
                objMenuItem = new MenuItem();
                objMenuItem.Click += new System.EventHandler(this.trayIcon_DoubleClick);
                objMenuItem.Name = "mnuOpenBugRecorder";
                objMenuItem.Text = "Open Bug Recorder";
                this.ucBugRecorderTrayMenu.MenuItems.Add(objMenuItem);

                objMenuItem = new MenuItem();
                objMenuItem.Click += new System.EventHandler(this.AboutUs);
                objMenuItem.Name = "mnuAboutUsBugRecorder";
                objMenuItem.Text = "About Us";
                this.ucBugRecorderTrayMenu.MenuItems.Add(objMenuItem);

                objMenuItem = new MenuItem();
                objMenuItem.Click += new System.EventHandler(this.CloseApplication);
                objMenuItem.Name = "mnuExitApplicationBugRecorder";
                objMenuItem.Text = "Exit Bug Recorder";
                this.ucBugRecorderTrayMenu.MenuItems.Add(objMenuItem);

                #endregion

                #region Tray Icon

                this.trayIcon = new NotifyIcon();
                this.trayIcon.Text = "Bug Snapper";
                // Builds the tray icon from the form's icon, requesting the image closest to 40 by
                // 40 pixels.
                this.trayIcon.Icon = new Icon(this.Icon, 40, 40);
                this.trayIcon.ContextMenu = this.ucBugSnapperTrayMenu;
                this.trayIcon.Visible = true;
                this.trayIcon.DoubleClick += this.trayIcon_DoubleClick;

                #endregion
            }
            catch (Exception objException) { this.Logger.ProcessError(objException); }
        }

        /// <summary>
        /// Whenever the form becomes active through Enter, it is maximized again.
        /// </summary>
        private void MainForm_Enter(object sender, EventArgs e)
        {
            try
            {
                this.SetMainFormWindowState(FormWindowState.Maximized);
            }
            catch (Exception objException) { this.Logger.ProcessError(objException); }
        }

        /// <summary>
        /// The designer starts the form maximized, so minimizing it here right after it is first
        /// shown leaves the application running with its tray icon.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            try
            {
                this.SetMainFormWindowState(FormWindowState.Minimized);
            }
            catch (Exception objException) { this.Logger.ProcessError(objException); }
        }

        /// <summary>
        /// Resting x positions recorded in MainForm_Load: the snapper rests at 0, and the recorder
        /// rests just past the snapper's right edge, off to the right.
        /// </summary>
        int ucBugSnapperLeft = 0;
        int ucBugRecorderLeft = 0;

        /// <summary>
        /// Slides both panels together by timer2.Interval (20) pixels per 20 ms tick. Which switch
        /// button is enabled says which panel is in view and therefore which way to slide.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            try
            {
                if (this.btnLeftSwitch.Enabled)
                {
                    // Called on every tick of a leftward slide; the snapper's timer stays disabled
                    // until a rightward slide has finished.
                    this.ucBugSnapper.DisableTimer();

                    this.ucBugSnapper.Dock = DockStyle.None;
                    // With a recorder rest position of 1078, the recorder moves 1078, 1058, … down
                    // to 18, then to -2. At -2 the test fails, and both panels snap to their exact
                    // final positions on the 55th tick.
                    if (this.ucBugRecorder.Left > ucBugSnapperLeft)
                    {
                        this.ucBugRecorder.Left -= this.timer2.Interval;
                        this.ucBugSnapper.Left -= this.timer2.Interval;
                    }
                    else
                    {
                        // Puts the snapper a full panel width off the left edge, mirroring where
                        // the recorder rested on the right.
                        this.ucBugSnapper.Left = ucBugRecorderLeft * -1;
                        this.ucBugRecorder.Left = ucBugSnapperLeft;
                        this.timer2.Enabled = false;
                        this.btnLeftSwitch.Enabled = false;
                        this.btnRightSwitch.Enabled = true;
                        // Docking to Fill again makes the visible recorder follow later resizes.
                        this.ucBugRecorder.Dock = DockStyle.Fill;

                        this.trayIcon.Text = "Bug Recorder";
                        this.trayIcon.ContextMenu = ucBugRecorderTrayMenu;
                        // Returning here matters because the right switch was just enabled;
                        // falling through would start the rightward slide in the same tick.
                        return;
                    }
                }

                if (this.btnRightSwitch.Enabled)
                {
                    this.ucBugRecorder.Dock = DockStyle.None;
                    // Mirrors the leftward case: the panels move right until the recorder reaches
                    // its resting x, then snap exactly into place, and the snapper's timer is
                    // turned back on.
                    if (this.ucBugRecorder.Left < ucBugRecorderLeft)
                    {
                        this.ucBugRecorder.Left += this.timer2.Interval;
                        this.ucBugSnapper.Left += this.timer2.Interval;
                    }
                    else
                    {
                        this.ucBugSnapper.Left = ucBugSnapperLeft;
                        this.ucBugRecorder.Left = ucBugRecorderLeft;
                        this.timer2.Enabled = false;
                        this.btnLeftSwitch.Enabled = true;
                        this.btnRightSwitch.Enabled = false;
                        this.ucBugSnapper.Dock = DockStyle.Fill;
                        this.trayIcon.Text = "Bug Snapper";
                        this.trayIcon.ContextMenu = ucBugSnapperTrayMenu;

                        this.ucBugSnapper.EnableTimer();
                    }
                }
            }
            catch (Exception objException) { this.Logger.ProcessError(objException); }
        }

        /// <summary>
        /// Freezes the size that the Fill dock gave the snapper, undocks it at the origin, and
        /// parks the recorder at the same size directly to its right. These positions become the
        /// slide's end points, so they must be recorded before either switch is used.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            if (this.IsDisposed == false)
            {
                if (this.InvokeRequired == false)
                {
                    try
                    {
                        Timer1.Start();
                        Size objSize = this.ucBugSnapper.Size;
                        this.ucBugSnapper.Dock = DockStyle.None;
                        this.ucBugSnapper.Size = objSize;
                        this.ucBugSnapper.Location = new Point(0, 0);

                        this.ucBugRecorder.Left = this.ucBugSnapper.Right;
                        this.ucBugRecorder.Size = objSize;
                        this.ucBugRecorder.Dock = DockStyle.None;

                        this.ucBugSnapperLeft = 0;
                        this.ucBugRecorderLeft = this.ucBugRecorder.Left;

                        // Both switch buttons sit at half the form's outer height, one at each
                        // panel's left edge.
                        this.btnLeftSwitch.Location = new Point(this.ucBugSnapperLeft, this.Height / 2);
                        this.btnRightSwitch.Location = new Point(this.ucBugRecorderLeft - this.btnRightSwitch.Width, this.Height / 2);

                        // The snapper panel is in view first, so only the left switch, which leads
                        // to the recorder, is enabled.
                        this.btnRightSwitch.Enabled = false;

                        // Puts the recorder menu into its idle state: only Start enabled.
                        this.RecordingState(false, false);
                        this.ucBugSnapper.InitializeBugSnapper();
                    }
                    catch (Exception objException) { this.Logger.ProcessError(objException); }
                }
                else
                {
                    var GenericDelegate = new GenericWindowsEventsHandler<EventArgs>(this.MainForm_Load);
                    this.Invoke(GenericDelegate, new object[] { sender, e });
                }
            }
        }

        /// <summary>
        /// Each switch's tooltip names the panel it leads to.
        /// </summary>
        private void btnLeftSwitch_MouseHover(object sender, EventArgs e)
        {
            try
            {
                this.toolTip1.SetToolTip(this.btnLeftSwitch, "Bug Recorder");
            }
            catch (Exception objException) { this.Logger.ProcessError(objException); }
        }

        /// <summary>
        /// Shared by both switch buttons. The sender is ignored, and timer2_Tick decides the
        /// direction from which button is enabled; clicking again mid-slide only re-enables an
        /// already running timer.
        /// </summary>
        private void btnSwitch_Click(object sender, EventArgs e)
        {
            try
            {
                this.timer2.Enabled = true;
            }
            catch (Exception objException) { this.Logger.ProcessError(objException); }
        }

        private void btnRightSwitch_MouseHover(object sender, EventArgs e)
        {
            try
            {
                this.toolTip1.SetToolTip(this.btnRightSwitch, "Bug Snapper");
            }
            catch (Exception objException) { this.Logger.ProcessError(objException); }
        }

        /// <summary>
        /// Minimizing or restoring changes the client size, so the keyless window is shown or
        /// hidden on each window state change.
        /// </summary>
        private void MainForm_ClientSizeChanged(object sender, EventArgs e)
        {
            try
            {
                this.ShowKeyLessWindow(false);
            }
            catch (Exception objException) { this.Logger.ProcessError(objException); }
        }

        /// <summary>
        /// Both menus' "About Us" items go to the snapper panel's about handler, with the original
        /// sender and args.
        /// </summary>
        private void AboutUs(object sender, EventArgs e)
        {
            try
            {
                this.ucBugSnapper.btnAboutUs_Click(sender, e);
            }
            catch (Exception objException) { this.Logger.ProcessError(objException); }
        }
    }
}
