/*
 * Lets the user edit the FTP login values kept in Utils (title, host, user, password) through four
 * text boxes. On load and whenever the manager reports a login change, Utils is copied into the
 * boxes with _bLockDrawings raised, so the TextChanged handlers do not write the same values
 * straight back. Outside that window, each keystroke is pushed to Utils and all four fields are
 * revalidated through the error provider. Manager events may arrive off the UI thread and are
 * marshalled onto it before any box is touched.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace CPPBookMark
{
    public partial class CtrlFStorage : IPageCtrl  {
        public CtrlFStorage() {
            InitializeComponent();
        }
        /// <summary>
        /// The settings form builds this control with the parameterless constructor and then calls
        /// AddListener itself, so only this overload registers the manager here.
        /// </summary>
        public CtrlFStorage(Manager l) {
            InitializeComponent();
            base.AddListener(l);
        }
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // If filling or the status update throws, the flag is cleared so later typing still
            // reaches Utils, though the boxes may be only partly filled.
            try {
                Populate();
                UpdateStatus();
            } catch (Exception) {
                _bLockDrawings = false;
            }
        }
        //------------------
        public void Populate() {
            // Validation runs after loading so the error marks match the loaded values rather than
            // the previous contents.
            UpdateLoginInfo(false);
            ValidateFields();
        }
        /// <summary>
        /// true copies the boxes into Utils; false copies Utils into the boxes with the flag up, so
        /// the four handlers return early instead of each writing back and revalidating.
        /// </summary>
        public void UpdateLoginInfo(bool bDir) {
            if (bDir) {
                Utils.FtpTitle = textBoxTitle.Text;
                Utils.FtpHost = textBoxHost.Text;
                Utils.FtpUser = textBoxUser.Text;
                Utils.FtpPwd = textBoxPwd.Text;
            } else {
                _bLockDrawings = true;
                textBoxHost.Text = Utils.FtpHost;
                textBoxUser.Text = Utils.FtpUser;
                textBoxPwd.Text = Utils.FtpPwd;
                textBoxTitle.Text = Utils.FtpTitle;
                _bLockDrawings = false;
            }
        }
        /// <summary>
        /// Every box is disabled while the manager works offline and enabled again otherwise.
        /// </summary>
        public void UpdateStatus() {
            bool isOffLine = Man.bWorkOffline;
            textBoxTitle.Enabled = !isOffLine;
            textBoxHost.Enabled = !isOffLine;
            textBoxUser.Enabled = !isOffLine;
            textBoxPwd.Enabled = !isOffLine;
        }
        /// <summary>
        /// Title needs one character, while host, user and password need at least three. For
        /// example, host "ab" (length 2) gets the error and "abc" clears it. Setting an empty
        /// message removes the mark.
        /// </summary>
        public void ValidateFields() {
            string sHost = textBoxHost.Text;
            if (textBoxTitle.Text.Length == 0) {
                errorProvider.SetError(textBoxTitle, "Please enter the title");
            } else {
                errorProvider.SetError(textBoxTitle, "");
            }
            if (sHost.Length < 3) {
                errorProvider.SetError(textBoxHost, "Please enter the valid host address");
            } else {
                errorProvider.SetError(textBoxHost, "");
            }
            if (textBoxPwd.Text.Length < 3) {
                errorProvider.SetError(textBoxPwd, "Please enter the password");
            } else {
                errorProvider.SetError(textBoxPwd, "");
            }
            if (textBoxUser.Text.Length < 3) {
                errorProvider.SetError(textBoxUser, "Please enter the user name");
            } else {
                errorProvider.SetError(textBoxUser, "");
            }
        }
        //------------------
        public override void ProcessManagerEvent(object sender, ManagerEventArgs e) {
            // form calls it asynchronously
            if (this.InvokeRequired) {
                // Off the UI thread the method re-enters itself through Invoke, which waits until
                // the UI thread has run the checks below.
                Delegate eh = new OnEventFromManager(ProcessManagerEvent);
                this.Invoke(eh, new object[] { sender, e });
            } else if (e.Event == ManagerEventArgs.Act.FtpLoginChanged) {
                // A login change made elsewhere reloads the boxes from Utils.
                Populate();
            } else if (e.Event == ManagerEventArgs.Act.ProjectOpened ||
                e.Event == ManagerEventArgs.Act.ProjectDeleted ||
                e.Event == ManagerEventArgs.Act.SolutionOpened ||
                e.Event == ManagerEventArgs.Act.WorkOfflineChanged) {
                    // These events only affect whether the boxes are enabled, not their contents.
                    UpdateStatus();
            }
        }
        //----------------------
        private void textBoxHost_TextChanged(object sender, EventArgs e) {
            // The same guard in each handler skips writes caused by UpdateLoginInfo filling the
            // boxes.
            if (_bLockDrawings) {
                return;
            }
            Utils.FtpHost = textBoxHost.Text;
            ValidateFields();
        }
        private void textBoxUser_TextChanged(object sender, EventArgs e) {
            if (_bLockDrawings) {
                return;
            }
            Utils.FtpUser = textBoxUser.Text;
            ValidateFields();
        }
        private void textBoxPwd_TextChanged(object sender, EventArgs e) {
            if (_bLockDrawings) {
                return;
            }
            Utils.FtpPwd = textBoxPwd.Text;
            ValidateFields();
        }
        private void textBoxTitle_TextChanged(object sender, EventArgs e) {
            if (_bLockDrawings) {
                return;
            }
            Utils.FtpTitle = textBoxTitle.Text;
            ValidateFields();
        }
    }
}
