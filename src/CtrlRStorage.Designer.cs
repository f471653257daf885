namespace CPPBookMark
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class CtrlRStorage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxRStorage = new GroupBox();
            this.linkLabelConnect = new LinkLabel();
            this.textBoxPwd = new TextBox();
            this.label2 = new Label();
            this.linkLabelRegister = new LinkLabel();
            this.textBoxEMail = new TextBox();
            this.label1 = new Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxTitle = new System.Windows.Forms.TextBox();
            this.groupBoxRStorage.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxRStorage
            // 
            this.groupBoxRStorage.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.groupBoxRStorage.Controls.Add(this.textBoxTitle);
            this.groupBoxRStorage.Controls.Add(this.label3);
            this.groupBoxRStorage.Controls.Add(this.linkLabelConnect);
            this.groupBoxRStorage.Controls.Add(this.textBoxPwd);
            this.groupBoxRStorage.Controls.Add(this.label2);
            this.groupBoxRStorage.Controls.Add(this.linkLabelRegister);
            this.groupBoxRStorage.Controls.Add(this.textBoxEMail);
            this.groupBoxRStorage.Controls.Add(this.label1);
            this.groupBoxRStorage.Location = new System.Drawing.Point(3, 3);
            this.groupBoxRStorage.Name = "groupBoxRStorage";
            this.groupBoxRStorage.Size = new System.Drawing.Size(145, 182);
            this.groupBoxRStorage.TabIndex = 0;
            this.groupBoxRStorage.TabStop = false;
            this.groupBoxRStorage.Text = "Login Info";
            // 
            // linkLabelConnect
            // 
            this.linkLabelConnect.Anchor = AnchorStyles.Right;
            this.linkLabelConnect.AutoSize = true;
            this.linkLabelConnect.Location = new System.Drawing.Point(92, 157);
            this.linkLabelConnect.Name = "linkLabelConnect";
            this.linkLabelConnect.Size = new System.Drawing.Size(47, 13);
            this.linkLabelConnect.TabIndex = 6;
            this.linkLabelConnect.TabStop = true;
            this.linkLabelConnect.Text = "Connect";
            this.linkLabelConnect.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelConnect_LinkClicked);
            // 
            // textBoxPwd
            // 
            this.textBoxPwd.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.textBoxPwd.Location = new System.Drawing.Point(6, 128);
            this.textBoxPwd.Name = "textBoxPwd";
            this.textBoxPwd.Size = new System.Drawing.Size(133, 20);
            this.textBoxPwd.TabIndex = 3;
            this.textBoxPwd.UseSystemPasswordChar = true;
            this.textBoxPwd.TextChanged += new EventHandler(this.textBoxPwd_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 111);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Password:";
            // 
            // linkLabelRegister
            // 
            this.linkLabelRegister.Anchor = AnchorStyles.Left;
            this.linkLabelRegister.AutoSize = true;
            this.linkLabelRegister.Location = new System.Drawing.Point(3, 157);
            this.linkLabelRegister.Name = "linkLabelRegister";
            this.linkLabelRegister.Size = new System.Drawing.Size(46, 13);
            this.linkLabelRegister.TabIndex = 5;
            this.linkLabelRegister.TabStop = true;
            this.linkLabelRegister.Text = "Register";
            this.linkLabelRegister.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelRegister_LinkClicked);
            // 
            // textBoxEMail
            // 
            this.textBoxEMail.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.textBoxEMail.Location = new System.Drawing.Point(6, 84);
            this.textBoxEMail.Name = "textBoxEMail";
            this.textBoxEMail.Size = new System.Drawing.Size(133, 20);
            this.textBoxEMail.TabIndex = 1;
            this.textBoxEMail.TextChanged += new EventHandler(this.textBoxEMail_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 67);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Email:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Title:";
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new System.Drawing.Point(6, 37);
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new System.Drawing.Size(133, 20);
            this.textBoxTitle.TabIndex = 8;
            this.textBoxTitle.TextChanged += new System.EventHandler(this.textBoxTitle_TextChanged);
            // 
            // CtrlRStorage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxRStorage);
            this.Name = "CtrlRStorage";
            this.Size = new System.Drawing.Size(150, 188);
            this.groupBoxRStorage.ResumeLayout(false);
            this.groupBoxRStorage.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        private GroupBox groupBoxRStorage;
        private TextBox textBoxPwd;
        private Label label2;
        private TextBox textBoxEMail;
        private Label label1;
        private LinkLabel linkLabelRegister;
        private LinkLabel linkLabelConnect;
        private System.Windows.Forms.TextBox textBoxTitle;
        private System.Windows.Forms.Label label3;
    }
}
