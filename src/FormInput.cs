/*
 * A modal prompt for one required text value, prefilled by the caller and read back from _sValue
 * after the OK button closes it.
 */
namespace CPPBookMark
{
    using System;
    using System.Windows.Forms;

    public partial class FormInput : Form
    {
        public string _sValue = "";

        /// <param name="sValue">Value</param>
        /// <param name="sCap">Caption</param>
        /// <param name="sTitle">Title</param>
        public FormInput(string sValue, string sCap, string sTitle)
        {
            InitializeComponent();
            textBoxValue.Text= sValue;
            Text = sTitle;
            labelCap.Text = sCap;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // _sValue is written only on an OK close, so other closes leave its previous value;
            // blank or whitespace-only input keeps the dialog open.
            if (DialogResult == DialogResult.OK) {
                _sValue = textBoxValue.Text;
                if (_sValue.Trim().Length == 0) {
                    MessageBox.Show(this, "Value is required");
                    e.Cancel = true;
                }
            }
        }

    }
}
