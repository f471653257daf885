/*
 * Lets the user edit a title, email and password held in static Utils properties through three
 * text boxes, and disables them while the manager reports offline work. Data flows both ways:
 * Populate copies Utils into the boxes, while each TextChanged handler copies one box back into
 * Utils as the user types. The _bLockDrawings flag is raised while Populate writes the boxes, so
 * those handlers skip and a fill from code is not written back. Manager events drive refreshes: a
 * login change re-populates, and offline, solution or project changes re-check the enabled state,
 * while the two link labels pass register and connect clicks to the manager.
 */
namespace CPPBookMark
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Register control
    /// </summary>
    public partial class CtrlRStorage : IPageCtrl
    {

        public CtrlRStorage(Manager l)
        {
 			InitializeComponent();
            AddListener(l);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
			try {
                Populate();
				UpdateStatus();
			}
			catch {
				// Any exception from filling or enabling is swallowed here; clearing the flag
				// keeps later typing flowing into Utils even if Populate stopped between raising
				// and lowering it.
				_bLockDrawings = false;
			}
        }

        /// <summary>Populate the user data to text boxes</summary>
        public void Populate()
        {
            UpdateLoginInfo(false);
        }

        /// <summary>
        /// in direction true the input is from text, otherwise from values
        /// </summary>
        public void UpdateLoginInfo(bool bDir)
        {
            if (bDir) {
                Utils.FtpEmail = textBoxEMail.Text;
                Utils.FtpPwd = textBoxPwd.Text;
                Utils.FtpTitle = textBoxTitle.Text;
            }
            else {
                _bLockDrawings = true;
                textBoxEMail.Text = Utils.FtpEmail;
                textBoxPwd.Text = Utils.FtpPwd;
                textBoxTitle.Text = Utils.FtpTitle;
                _bLockDrawings = false;
            }
        }

        public void UpdateStatus()
        {
            // Every input box and both links are disabled together while offline and enabled
            // together otherwise.
            bool bOffLine = Man.bWorkOffline;

            textBoxEMail.Enabled = !bOffLine;
            textBoxPwd.Enabled = !bOffLine;
            textBoxTitle.Enabled = !bOffLine;
            linkLabelConnect.Enabled = !bOffLine;
            linkLabelRegister.Enabled = !bOffLine;
        }

        public override void ProcessManagerEvent(object sender, ManagerEventArgs e)
        {
            switch (e.Event) {
                case ManagerEventArgs.Act.FtpLoginChanged:
                    Populate();
                    break;
                case ManagerEventArgs.Act.WorkOfflineChanged:
                case ManagerEventArgs.Act.SolutionOpened:
                case ManagerEventArgs.Act.ProjectOpened:
                case ManagerEventArgs.Act.ProjectDeleted:
                    UpdateStatus();
                    break;
            }
        }

        private void textBoxTitle_TextChanged(object sender, EventArgs e)
        {
            if (_bLockDrawings) {
                return;
            }
            Utils.FtpTitle = textBoxTitle.Text;
        }

        private void textBoxEMail_TextChanged(object sender, EventArgs e)
        {
            if (_bLockDrawings) {
                return;
            }
            Utils.FtpEmail = textBoxEMail.Text;
        }

        private void textBoxPwd_TextChanged(object sender, EventArgs e)
        {
            if (_bLockDrawings) {
                return;
            }
            Utils.FtpPwd = textBoxPwd.Text;
        }

        private void linkLabelRegister_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Man.DoRegister();
        }

        private void linkLabelConnect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Man.DoConnect();
        }
    }
}
