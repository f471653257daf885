/*
 * Fills the About dialog's three labels once InitializeComponent has made them: name and company
 * from Reg constants, version from the running assembly.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace CPPBookMark {
    public partial class FormAbout : Form {
        public FormAbout() {
            InitializeComponent();
            labelName.Text = Reg.SOFTWARE_NAME;
            labelVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
            labelCompany.Text = Reg.COMPANY_NAME;
        }
    }
}
