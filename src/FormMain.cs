/*
 * Ties one Manager to the bookmark and profile page controls and reflects its events in the
 * toolbar, the title, the tab caption and the tray. The constructor hands both page controls the
 * same Manager and subscribes ProcessManagerEvent. OnLoad then restores the window bounds and
 * settings, loads the Manager and, when online without valid login data, opens the settings
 * window. Toolbar actions go to the IPageCtrl that is the first child of the selected tab, and
 * UpdateStatus recomputes button states after tab changes and Manager events. Status, warning and
 * error text appear in one FormProgress window placed below or over the main window. Closing hides
 * the form to the tray unless Exit was chosen, a second instance was found or Windows is shutting
 * down.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace CPPBookMark
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Set only by an explicit Exit or by a second instance; without it, or a session end,
        /// OnFormClosing cancels the close and merely hides the window to the tray.
        /// </summary>
        private bool _bExit;
        /// <summary>
        /// Set once OnLoad has read the settings; a close before that writes none of them back.
        /// </summary>
        private bool _bLoaded;
        /// <summary>
        /// The single status window; it is created on demand by ShowProgress and set to null when
        /// it closes, so the next status call builds a fresh one.
        /// </summary>
        private FormProgress _progress;
        /// <summary>
        /// The single modeless settings window; it is cleared in its FormClosing handler so that
        /// DoSettings opens a new one next time.
        /// </summary>
        private FormSettings _dlgSettings;

        /// <summary>
        /// Created by the field initializer, so it already exists when the constructor hands it to
        /// the page controls.
        /// </summary>
        private Manager _manager = new Manager();
        public FormMain()
        {
            InitializeComponent();
            ctrlProjectsManager.AddListener(_manager);
            ctrlBookMark.AddListener(_manager);
            // Together with the next line this creates the progress window once, with empty title
            // and text, and hides it again, so later status calls find a window that already
            // exists.
            WriteStatus("", "", false);
            ShowProgress(false, "", Color.White, false);
            // Manager events arrive through ProcessManagerEvent, which moves itself onto the UI
            // thread when needed.
            _manager._listener += new OnEventFromManager(ProcessManagerEvent);
        }
        /// <summary>
        /// Read-only alias for _manager; both names refer to the same object.
        /// </summary>
        private Manager Man { get {return _manager;} }

        protected override void OnActivated(EventArgs e)
        {
            Console.WriteLine("FormMain::OnActivated");
            base.OnActivated(e);
            // The Manager is told every time the window becomes active, after the base class has
            // raised Activated.
            Man.OnGUIActivated();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // Close from inside OnLoad does not stop the rest of this method, so the duplicate
                // instance returns here, before loading anything.
                if (IsApplicationAlreadyRunning())
                {
                    _bExit = true;
                    MessageBox.Show(this, "The application already running", "CPPBookMark");
                    Close();
                    return;
                }

                // Bounds are restored first and then checked against the screens, because a saved
                // position may lie on a monitor that is gone. With nothing saved the designed size
                // stays; saved bounds take Manual, as Mono centres a CenterScreen form after OnLoad.
                Reg reg = new Reg();
                Rectangle rectSaved = reg.FormBounds;
                if (!rectSaved.IsEmpty)
                {
                    StartPosition = FormStartPosition.Manual;
                    Bounds = rectSaved;
                }
                AdjustFormPosition();
                // Utils.Load runs before _bLoaded is set; if it throws, the flag stays false and
                // OnFormClosing writes no settings back.
                Utils.Load();
                _bLoaded = true;
                TopMost = reg.AlwaysOnTop;
                reg.Close();
                // The Manager is loaded before UpdateStatus so that the button states reflect the
                // loaded data.
                _manager.Load();
                UpdateStatus();

                // The login check is skipped in offline mode; otherwise a failed check shows the
                // Ftp error as a warning and opens the settings window.
                if( !Man.bWorkOffline && !Utils.CheckLoginInfo() )
                {
                    WriteWarning(Utils.Ftp.errorString, "Please, specify connection");
                    DoSettings();
                }
            }
            catch (BiException exc)
            {
                Console.WriteLine("FormMain::OnLoad::BiException: {0}", exc.Message);
                // Pending window messages are processed before the modal box appears.
                Application.DoEvents();
                MessageBox.Show(this, exc.Message, "CPPBookMark");
            }
            catch (Exception exc)
            {
                Console.WriteLine("FormMain::OnLoad::Exception: {0}", exc.Message);
                MessageBox.Show(this, exc.Message, "CPPBookMark");
            }
        }

        /// <summary>
        /// Counts processes sharing this process's name, this one included, so a count above one
        /// means another process with that name is running.
        /// </summary>
        private bool IsApplicationAlreadyRunning()
        {
            String appName = Process.GetCurrentProcess().ProcessName;
            Process[] processes = Process.GetProcessesByName(appName);
            if (processes.Length > 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The window counts as visible only when its whole rectangle lies inside a single screen's
        /// working area; one straddling two monitors fails the test. Example: working area 0,0 to
        /// 1920,1040 and the form at X 1800 with width 318 gives Right 2118 &gt; 1920, so the form
        /// is resized to 200x300 and centred.
        /// </summary>
        private void AdjustFormPosition()
        {
            bool bWasVisible = false;
            Screen[] scrns  = Screen.AllScreens;
            // The loop stops at the first screen that fully contains the form.
            for (int i = 0; i < scrns.Length && !bWasVisible; i++)
            {
                Screen screen = scrns[i];
                Rectangle rectWork = screen.WorkingArea;
                bWasVisible = rectWork.Left <= Bounds.Left && rectWork.Top <= Bounds.Top && Bounds.Right <= rectWork.Right
                    && Bounds.Bottom <= rectWork.Bottom;
            }

            if (!bWasVisible)
            {
                // The fallback size also replaces the designed size before centring.
                Rectangle rect = new Rectangle(0, 0, 200, 300);
                Bounds = rect;
                CenterToScreen();
            }
        }

        /// <summary>
        /// The page control is taken to be the first child of the selected tab; the result is null
        /// when no tab is selected, the tab has no children or that child is not an IPageCtrl, and
        /// every caller checks for null.
        /// </summary>
        private IPageCtrl SelectedPage
        {
            get
            {
                if (tabControl.SelectedTab == null ) return null;
                Control.ControlCollection cc = tabControl.SelectedTab.Controls;
                if ( cc == null) return null;
                if (cc.Count <= 0) return null;
                return cc[0] as IPageCtrl;
            }
        }

        /// <summary>
        /// Cut, Play and Save follow the page's BMCanDoAction answers; with no page they keep their
        /// previous state. Sync and the Work Offline check mark follow Man.bWorkOffline on every
        /// call.
        /// </summary>
        public void UpdateStatus()
        {
            IPageCtrl page = SelectedPage;
            if (page != null)
            {
                toolStripButtonCut.Enabled = page.BMCanDoAction(IPageCtrl.Action.Delete);
                toolStripButtonPlay.Enabled = page.BMCanDoAction(IPageCtrl.Action.Play);
                toolStripButtonSave.Enabled = page.BMCanDoAction(IPageCtrl.Action.Save);
            }
            bool bWorkOffline = Man.bWorkOffline;
            workOfflineToolStripMenuItem.Checked = bWorkOffline;
            toolStripButtonSync.Enabled = !bWorkOffline;
            toolStripButtonSync.ToolTipText = bWorkOffline ? "Offline Mode" : "Sync";
        }

        /// <summary>
        /// Shows the progress window even for empty text; a balloon appears only when requested and
        /// the text is not empty. DoEvents lets the window repaint while the caller keeps the UI
        /// thread busy.
        /// </summary>
        public void WriteStatus(string s, string sTitle, bool bShowBalloon)
        {
            ShowProgress(true, sTitle, Color.White, false);
            if (_progress != null)
            {
                _progress.WriteStatus(s);
            }
            if (bShowBalloon && s.Length > 0)
            {
                notifyIcon.ShowBalloonTip(500, "CPPBookMark", s, ToolTipIcon.Info);
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Shorthand titled "Synchronizing"; ProgressStatus events from the Manager use it.
        /// </summary>
        public void WriteStatus(string s)
        {
            WriteStatus(s, "Synchronizing", false);
        }

        /// <summary>
        /// Light yellow and centred over the main window; unlike WriteStatus, it shows a balloon
        /// for any non-empty text.
        /// </summary>
        public void WriteWarning(string s, string sTitle)
        {
            ShowProgress(true, sTitle, Color.LightYellow, true);
            if (_progress != null)
            {
                _progress.WriteStatus(s);
            }
            if (s.Length > 0)
            {
                notifyIcon.ShowBalloonTip(5, "CPPBookMark", s, ToolTipIcon.Info);
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Orange and centred over the main window, and it passes an extra argument to
        /// FormProgress.WriteStatus that the other writers do not.
        /// </summary>
        public void WriteErrorStatus(string s, string sTitle)
        {
            ShowProgress(true, sTitle, Color.Orange, true);
            if (_progress != null)
            {
                _progress.WriteStatus(s, 10);
            }
            if (s.Length > 0)
            {
                notifyIcon.ShowBalloonTip(5, "CPPBookMark", s, ToolTipIcon.Info);
            }
            Application.DoEvents();
        }

        /// <summary>
        /// The progress window takes the main window's width and its own height. It sits just below
        /// the main window, or, when centred, is shifted up so the two centres align. Example: main
        /// at Y 200 with height 356 and progress height 60 gives Y 556; centred, delta is -(178 +
        /// 30) = -208, so Y is 348 and both centres are at 378.
        /// </summary>
        private void ShowProgress(bool bShow, string sTitle, Color color, bool bCenter)
        {
            if (bShow)
            {
                // A new window is built when none exists or its handle is gone after a close.
                if (_progress == null || !_progress.Created)
                {
                    _progress = new FormProgress("");
                    _progress.FormClosed += new FormClosedEventHandler(OnFormProgressClosed);
                }
                _progress.Text = sTitle;
                _progress.SetColor(color);

                Rectangle rProgress = _progress.Bounds;
                Rectangle rMain = Bounds;
                Rectangle rect = new Rectangle(rMain.X, rMain.Y + rMain.Height, rMain.Width, rProgress.Height);
                int delta = bCenter ? -(rMain.Height / 2 + rProgress.Height / 2) : 0;
                _progress.SetBounds(rect.X, rect.Y + delta, rect.Width, rect.Height);
                if (!_progress.Visible)
                {
                    _progress.Show(this);
                }
            }
            else if (_progress != null)
            {
                _progress.Hide();
            }
        }

        /// <summary>
        /// Clearing the field makes the next ShowProgress create a new window; the buttons are
        /// refreshed afterwards.
        /// </summary>
        void OnFormProgressClosed(object sender, FormClosedEventArgs e)
        {
            _progress = null;
            UpdateStatus();
        }

        /// <summary>
        /// Without a prompt it saves everything and returns Yes. With a prompt and nothing modified
        /// it returns Yes without asking. Yes saves, No reloads through _manager.Load and so
        /// discards the edits, and Cancel changes nothing, which makes OnFormClosing keep the
        /// window open.
        /// </summary>
        public DialogResult SaveModified(bool bPrompt)
        {
            DialogResult res = DialogResult.Yes;
            if (!bPrompt)
            {
                _manager.SaveModifiedAll();
            }
            else if (_manager.bModified)
            {
                res = MessageBox.Show(this, "Would you like to save changes?", "Confirmation", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (res == DialogResult.Yes)
                {
                    _manager.SaveModifiedAll();
                }
                else if (res == DialogResult.No)
                {
                    _manager.Load();
                }
            }

            return res;
        }

        private void Play(string sURL)
        {
            _manager.Play(sURL);
        }

        private void Play(XXmlNode node)
        {
            _manager.Play(node);
        }

        /// <summary>
        /// Uses integer division; for example (10, 20, 101, 51) gives (60, 45).
        /// </summary>
        public Point Center(Rectangle rect)
        {
            return new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
        }

        /// <summary>
        /// Moves the rectangle, keeping its size, so that its centre lands on the given point.
        /// Example: (0, 0, 100, 50) with centre (200, 200) has its own centre at (50, 25), is
        /// offset by (150, 175) and becomes (150, 175, 100, 50).
        /// </summary>
        public Rectangle Center(Rectangle rect, Point center)
        {
            Point ptCenter = Center(rect);
            Rectangle newRect = rect;
            int dx = center.X - ptCenter.X;
            int dy = center.Y - ptCenter.Y;
            newRect.Offset(dx, dy);
            return newRect;
        }

        /// <summary>
        /// Places the settings window so that its centre matches the main window's centre.
        /// </summary>
        private void AdjustSettings(FormSettings dlgSettings)
        {
            bool bCenter = true;

            Rectangle rectSettings = dlgSettings.Bounds;
            Rectangle rectMain = Bounds;
            Screen screen = Screen.FromControl(this);
            Rectangle rectWork = screen.WorkingArea;
            Rectangle rectTo = new Rectangle(rectMain.X - rectSettings.Width, rectMain.Y, rectSettings.Width, rectSettings.Height);

            if (bCenter)
            {
                Point ptMainCenter = Center(rectMain);
                Rectangle rect = Center(rectSettings, ptMainCenter);
                dlgSettings.SetBounds(rect.X, rect.Y, rect.Width, rect.Height);
                return;
            }

            int dx = rectTo.X - rectWork.X;
            int dy = -rectTo.Y + (rectWork.Y + rectWork.Height - rectTo.Height);
            if (dx < 0)
            {
                rectTo.Offset(rectTo.Width + rectMain.Width, 0);
            }
            if (dy < 0)
            {
                rectTo.Offset(0, dy);
            }
            dlgSettings.SetBounds(rectTo.X, rectTo.Y, rectTo.Width, rectTo.Height);
        }

        /// <summary>
        /// Keeps a single modeless settings window: an existing one whose handle is still created
        /// is only focused. Manual start position keeps the bounds set by AdjustSettings when the
        /// window is shown.
        /// </summary>
        private void DoSettings()
        {
            if (_dlgSettings != null && _dlgSettings.Created)
            {
                _dlgSettings.Focus();
                return;
            }
            _dlgSettings = new FormSettings(_manager);
            _dlgSettings.FormClosing += new FormClosingEventHandler(OnFormSettings_FormClosing);
            _dlgSettings.StartPosition = FormStartPosition.Manual;
            AdjustSettings(_dlgSettings);
            _dlgSettings.Show(this);
        }

        void OnFormSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing the field lets the next DoSettings create a new window.
            _dlgSettings = null;
        }

        /// <summary>
        /// All modified data is saved without a prompt before syncing; an exception from either
        /// step is shown prefixed with the error line.
        /// </summary>
        private void DoSync()
        {
            string sError = "Cannot make sync:\n";
            try
            {
                SaveModified(false);
                _manager.DoSync();
            }
            catch (Exception ex)
            {
                 MessageBox.Show(this, sError + ex.Message, "Error");
            }
        }

        /// <summary>
        /// May be raised from another thread; Invoke calls this method again on the UI thread and
        /// blocks the caller until it has finished.
        /// </summary>
        public void ProcessManagerEvent(object sender, ManagerEventArgs e)
        {
            if (this.InvokeRequired)
            {
                OnEventFromManager d = new OnEventFromManager(ProcessManagerEvent);
                this.Invoke(d, new object[] { sender, e });
            }
            else
            {
                switch (e.Event)
                {
                    // While a sync runs, the tabs and toolbar are disabled and the window is
                    // dimmed; SyncDone restores them.
                    case ManagerEventArgs.Act.SyncStarted:
                        tabControl.Enabled = false;
                        toolStrip.Enabled = false;
                        this.Opacity = 0.44;
                        Console.WriteLine("Syncing");
                        break;
                    case ManagerEventArgs.Act.SyncDone:
                        tabControl.Enabled = true;
                        toolStrip.Enabled = true;
                        this.Opacity = 1;
                        break;
                    case ManagerEventArgs.Act.WorkOfflineChanged:
                    case ManagerEventArgs.Act.NodeSelected:
                        UpdateStatus();
                        break;
                    // The bookmark tab caption shows the opened node's name, and the window title
                    // shows the current connection title.
                    case ManagerEventArgs.Act.ProjectOpened:
                        if (e.Node != null)
                        {
                            tabPageBookmark.Text = e.Node.NodeName;
                        }
                        else
                        {
                            tabPageBookmark.Text = "...";   // Mono lays out a tab with empty text at almost no height
                        }
                        this.Text = "CPPBookMark - " + Utils.FtpTitle;
                        UpdateStatus();
                        break;

                    case ManagerEventArgs.Act.ProjectDeleted:
                    case ManagerEventArgs.Act.FtpLoginChanged:
                        this.Text = "CPPBookMark - " + Utils.FtpTitle;
                        // The tab title goes back to "..." only when it matches the affected node's name.
                        if (e.Node != null && tabPageBookmark.Text == e.Node.NodeName)
                        {
                            tabPageBookmark.Text = "...";
                        }
                        UpdateStatus();
                        break;
                    case ManagerEventArgs.Act.ProgressStatus:
                        WriteStatus(e.Text);
                        break;
                    case ManagerEventArgs.Act.ErrorStatus:
                        WriteErrorStatus(e.Text, "Problem");
                        break;
                    case ManagerEventArgs.Act.SolutionOpened:
                        UpdateStatus();
                        break;
                    // The setting is read back from the registry rather than from the event
                    // arguments.
                    case ManagerEventArgs.Act.AlwaysOnTopChanged:
                        using (Reg reg = new Reg())
                        {
                            TopMost = reg.AlwaysOnTop;
                        }
                        break;
                    case ManagerEventArgs.Act.ProjectCreated:
                        break;
                    case ManagerEventArgs.Act.Modified:
                        // contextMenuStrip_Opening fills the tray menu again through a new
                        // TrayPopUpMenu the next time it opens.
                        TrayPopUpMenu.Clear(contextMenuStripTray);
                        break;

                }
            }
        }

        /// <summary>
        /// Like the other toolbar handlers below, this does nothing when the selected tab holds no
        /// page control.
        /// </summary>
        private void toolStripButtonSave_Click(object sender, EventArgs e)
        {
            IPageCtrl page = SelectedPage;
            if (page == null) return;
            page.Save();
        }

        private void toolStripButtonPlay_Click(object sender, EventArgs e)
        {
            IPageCtrl page = SelectedPage;
            if (page == null) return;
            page.Play();
        }

        private void treeView_DoubleClick(object sender, EventArgs e)
        {
            IPageCtrl page = SelectedPage;
            if (page == null) return;
            page.Play();
        }

        private void toolStripButtonCut_Click(object sender, EventArgs e)
        {
            IPageCtrl page = SelectedPage;
            if (page == null) return;
            page.Delete();
        }

        private void toolStripButtonOpen_Click(object sender, EventArgs e)
        {
            IPageCtrl page = SelectedPage;
            if (page == null) return;
            page.Open();
        }

        private void toolStripButtonSync_Click(object sender, EventArgs e)
        {
            DoSync();
        }

        /// <summary>
        /// Hiding means minimising and leaving the taskbar, so the form can only be reached through
        /// the tray icon; showing restores the normal state.
        /// </summary>
        private void ShowForm(bool bYes)
        {
            if (bYes)
            {
                WindowState = FormWindowState.Normal;
                ShowInTaskbar = true;
            }
            else
            {
                WindowState = FormWindowState.Minimized;
                ShowInTaskbar = false;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Bounds and settings are saved before the save prompt, so they persist even when the
            // close is cancelled. A window hidden to the tray keeps its normal bounds aside.
            if (_bLoaded)
            {
                using (Reg reg = new Reg())
                {
                    reg.FormBounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
                }
                Utils.Save();
            }

            // The save prompt appears even when the close is about to become a hide to the tray.
            if (SaveModified(true) == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
            else if (!_bExit && e.CloseReason != CloseReason.WindowsShutDown)
            {
                e.Cancel = true;
                ShowForm(false);
            }
        }

        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            ShowForm(true);
        }

        /// <summary>
        /// Minimising by any route also removes the form from the taskbar.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (FormWindowState.Minimized == WindowState)
            {
                ShowForm(false);
            }
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowForm(true);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _bExit = true;
            Close();
        }

        private void centerToScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Centres first and then restores, so the window reappears in the middle of the
            // screen.
            CenterToScreen();
            ShowForm(true);
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            IPageCtrl page = SelectedPage;
            if (page != null) page.OnTabActivated();
            UpdateStatus();
        }

        /// <summary>
        /// Tray menu items carry their XXmlNode in Tag, and it is passed on to the Manager to play.
        /// </summary>
        private void PlayMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null)
            {
                XXmlNode node = item.Tag as XXmlNode;
                Play(node);
            }
        }

        /// <summary>
        /// The tray menu is rebuilt on each opening from the Manager's current data; the
        /// TrayPopUpMenu helper is disposed once it has filled the menu.
        /// </summary>
        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            using (TrayPopUpMenu menu = new TrayPopUpMenu(Man, PlayMenuItem_Click))
            {
                menu.Show(this.contextMenuStripTray);
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormAbout dlg = new FormAbout();
            dlg.ShowDialog(this);
            dlg.Dispose();
        }

        /// <summary>
        /// CheckOnClick has already flipped Checked before Click fires, so the item holds the new
        /// mode; the notification then runs UpdateStatus through ProcessManagerEvent.
        /// </summary>
        private void workOfflineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_manager != null)
            {
                Man.bWorkOffline = workOfflineToolStripMenuItem.Checked;
                _manager.Notify(ManagerEventArgs.Act.WorkOfflineChanged, null);
            }
        }

        /// <summary>
        /// The New menu is rebuilt by the current page each time it opens; with no page, the
        /// previous items stay.
        /// </summary>
        private void toolStripDropDownButtonNew_DropDownOpening(object sender, EventArgs e)
        {
            IPageCtrl page = SelectedPage;
            if (page == null) return;
            toolStripDropDownButtonNew.DropDown.Items.Clear();
            page.PopulateMenuNew(toolStripDropDownButtonNew.DropDown);
        }

        private void toolStripDropDownButton_DropDownOpening(object sender, EventArgs e)
        {
            IPageCtrl page = SelectedPage;
            if (page == null) return;
            toolStripDropDownButton.DropDown.Items.Clear();
            // The page receives the Open button itself rather than its drop-down.
            page.PopulateMenuOpen(toolStripDropDownButton);
        }

        /// <summary>
        /// Help and Report a Bug open fixed addresses through the Manager's Play.
        /// </summary>
        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Play("http://www.product-site.example/help");
        }

        private void reportABugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Play("http://www.product-site.example/support");
        }

        private void settingsMenuItem_Click(object sender, EventArgs e)
        {
            DoSettings();
        }

        private void toolStripButtonSettings_Click(object sender, EventArgs e)
        {
            DoSettings();
        }

        /// <summary>
        /// Adds one item per entry in Utils._logins, checking the one whose id equals Utils.FtpId,
        /// then a separator and "New Connection...". Example: two logins with ids 1 and 2 and FtpId
        /// 2 give four items, with the second login checked.
        /// </summary>
        public void PopulateMenuConnectTo(ToolStripMenuItem toolStrip)
        {
            ToolStripDropDown ddm = toolStrip.DropDown;
            ddm.Items.Clear();

            for (int i = 0; i < Utils._logins.Count; i++)
            {
                LoginInfo li = Utils._logins[i]; 
                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Name = "NewLoginInfoMenuItem";
                item.Size = new System.Drawing.Size(157, 22);
                item.Text = li._title;
                item.Enabled = true;
                item.Checked = Utils.FtpId == li._id;
                item.Tag = li;
                item.Click += new EventHandler(activateConnectionMenuItem_Click);
                ddm.Items.Add(item);
            }
            ToolStripSeparator separator = new ToolStripSeparator();
            separator.Name = "Separator";
            separator.Size = new System.Drawing.Size(149, 6);
            ddm.Items.Add(separator);
            ToolStripMenuItem miNew = new ToolStripMenuItem();
            miNew.Name = "NewConn";
            miNew.Text = "New Connection...";
            miNew.Size = new System.Drawing.Size(157, 22);
            miNew.Enabled = true;
            miNew.Checked = false;
            miNew.CheckOnClick = false;
            miNew.Click += new EventHandler(newConnectionToolStripMenuItem_Click);
            ddm.Items.Add(miNew);
        }

        void activateConnectionMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            // The LoginInfo comes from the item's Tag, set in PopulateMenuConnectTo.
            LoginInfo li = item.Tag as LoginInfo;
            Man.FtpActivateConnection(li);
        }

        void newConnectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new connection is created through the Manager before the settings window opens.
            Man.FtpNew();
            DoSettings();
        }

        /// <summary>
        /// The Connect To submenu is rebuilt each time Menu opens, so it lists the current logins
        /// and the active connection.
        /// </summary>
        private void toolStripDropDownButtonMenu_DropDownOpening(object sender, EventArgs e)
        {
            ToolStripMenuItem mi = connectToToolStripMenuItem;
            if (mi != null)
            {
                PopulateMenuConnectTo(mi);
            }
        }
    }
}
