/*
 * Settings dialog holding the FTP login control and three options. "Always on top" is stored
 * through Reg, while "work offline" and "auto sync" are stored on the manager. The constructor
 * seeds the checkboxes and then subscribes both the login control and this form to manager events.
 * Closing saves modified Utils settings and removes both subscriptions.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace CPPBookMark {
    public partial class FormSettings : Form {
        internal Manager _manager;
        Reg reg = new Reg();
        public FormSettings(Manager manager) {
            // The manager is stored before the checkboxes are set because setting Checked can fire
            // the handlers, which read Man.
            _manager = manager;
            InitializeComponent();
            checkBoxAlwaysOnTop.Checked = reg.AlwaysOnTop;
            checkBoxWorkOffline.Checked = Man.bWorkOffline;
            checkBoxAutoSync.Checked = Man.bAutoSync;
            ctrlRStorage.AddListener(manager);
            // Setting the offline flag later also reaches this form through this subscription.
            _manager._listener += new OnEventFromManager(this.ProcessManagerEvent);
        }
        public Manager Man {
            get {
                return _manager;
            }
        }
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            UpdateStatus();
        }
        protected override void OnFormClosing(FormClosingEventArgs e) {
            // Pending Utils changes are saved before the form closes, and the manager lets it go.
            Utils.SaveModified();
            ctrlRStorage.RemoveListener(_manager);
            // A fresh delegate removes the earlier one because delegates compare equal by target
            // and method.
            _manager._listener -= new OnEventFromManager(this.ProcessManagerEvent);
            base.OnFormClosing(e);
        }
        public void ProcessManagerEvent(object sender, ManagerEventArgs e) {
            // form calls it asynchronously
            if (this.InvokeRequired) {
                // Marshals calls from other threads onto the UI thread and waits for them to
                // finish.
                Delegate eh = new OnEventFromManager(ProcessManagerEvent);
                this.Invoke(eh, new object[] { sender, e });
            } else if (e.Event == ManagerEventArgs.Act.WorkOfflineChanged) {
                UpdateStatus();
            }
        }
        private void UpdateStatus() {
            bool isOffLine = Man.bWorkOffline;
        }
        private void checkBoxAlwaysOnTop_CheckedChanged(object sender, EventArgs e) {
            // The registry value is written even when there is no manager to notify.
            reg.AlwaysOnTop = checkBoxAlwaysOnTop.Checked;
            if (Man != null) {
                Man.Notify(ManagerEventArgs.Act.AlwaysOnTopChanged, null);
            }
        }
        private void checkBoxWorkOffline_CheckedChanged(object sender, EventArgs e) {
            if (Man != null) {
                // The flag is set before Notify so that listeners, this form included, read the
                // new value.
                Man.bWorkOffline = checkBoxWorkOffline.Checked;
                Man.Notify(ManagerEventArgs.Act.WorkOfflineChanged, null);
            }
        }

        private void checkBoxAutoSync_CheckedChanged(object sender, EventArgs e) {
            if (Man != null) {
                // Unlike the other two options, this change sends no notification.
                Man.bAutoSync = checkBoxAutoSync.Checked;
            }
        }
    }
}
