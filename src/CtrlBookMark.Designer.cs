namespace CPPBookMark
{
  partial class CtrlBookMark
  {
    private System.ComponentModel.IContainer components = null;
    private TTreeView treeView;
    private System.Windows.Forms.TextBox textBoxDescription;
    private System.Windows.Forms.TextBox textBoxName;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
    private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem playToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem addFolderToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem addDocumentToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;

    protected override void Dispose( bool disposing ) {
      if ( disposing && ( components != null ) ) {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.textBoxDescription = new System.Windows.Forms.TextBox();
      this.textBoxName = new System.Windows.Forms.TextBox();
      this.treeView = new TTreeView();
      this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip( this.components );
      this.playToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.addFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.addDocumentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.contextMenuStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // textBoxDescription
      // 
      this.textBoxDescription.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left )
                  | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.textBoxDescription.Location = new System.Drawing.Point( 0, 220 );
      this.textBoxDescription.Name = "textBoxDescription";
      this.textBoxDescription.Size = new System.Drawing.Size( 150, 20 );
      this.textBoxDescription.TabIndex = 2;
      this.textBoxDescription.TextChanged += new System.EventHandler( this.textBoxDescription_TextChanged );
      // 
      // textBoxName
      // 
      this.textBoxName.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left )
                  | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.textBoxName.Location = new System.Drawing.Point( 0, 194 );
      this.textBoxName.Name = "textBoxName";
      this.textBoxName.Size = new System.Drawing.Size( 150, 20 );
      this.textBoxName.TabIndex = 1;
      this.textBoxName.TextChanged += new System.EventHandler( this.textBoxName_TextChanged );
      // 
      // treeView
      // 
      this.treeView.AllowDrop = true;
      this.treeView.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                  | System.Windows.Forms.AnchorStyles.Left )
                  | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.treeView.ContextMenuStrip = this.contextMenuStrip;
      this.treeView.HideSelection = false;
      this.treeView.ImageIndex = 0;
      this.treeView.Location = new System.Drawing.Point( 0, 0 );
      this.treeView.Name = "treeView";
      this.treeView.SelectedImageIndex = 0;
      this.treeView.Size = new System.Drawing.Size( 150, 188 );
      this.treeView.TabIndex = 0;
      this.treeView.DoubleClick += new System.EventHandler( this.treeView_DoubleClick );
      this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler( this.treeView_AfterSelect );
      this.treeView.KeyUp += new System.Windows.Forms.KeyEventHandler( this.treeView_KeyUp );
      // 
      // contextMenuStrip
      // 
      this.contextMenuStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.playToolStripMenuItem,
            this.toolStripSeparator1,
            this.addFolderToolStripMenuItem,
            this.addDocumentToolStripMenuItem,
            this.toolStripSeparator2,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.toolStripSeparator3,
            this.deleteToolStripMenuItem} );
      this.contextMenuStrip.Name = "contextMenuStrip";
      this.contextMenuStrip.Size = new System.Drawing.Size( 156, 198 );
      this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler( this.contextMenuStrip_Opening );
      // 
      // playToolStripMenuItem
      // 
      this.playToolStripMenuItem.Name = "playToolStripMenuItem";
      this.playToolStripMenuItem.Size = new System.Drawing.Size( 155, 22 );
      this.playToolStripMenuItem.Text = "Play";
      this.playToolStripMenuItem.Click += new System.EventHandler( this.playToolStripMenuItem_Click );
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size( 152, 6 );
      // 
      // addFolderToolStripMenuItem
      // 
      this.addFolderToolStripMenuItem.Name = "addFolderToolStripMenuItem";
      this.addFolderToolStripMenuItem.Size = new System.Drawing.Size( 155, 22 );
      this.addFolderToolStripMenuItem.Text = "New Folder";
      this.addFolderToolStripMenuItem.Click += new System.EventHandler( this.addFolderToolStripMenuItem_Click );
      // 
      // addDocumentToolStripMenuItem
      // 
      this.addDocumentToolStripMenuItem.Name = "addDocumentToolStripMenuItem";
      this.addDocumentToolStripMenuItem.Size = new System.Drawing.Size( 155, 22 );
      this.addDocumentToolStripMenuItem.Text = "New Bookmark";
      this.addDocumentToolStripMenuItem.Click += new System.EventHandler( this.addDocumentToolStripMenuItem_Click );
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size( 152, 6 );
      // 
      // pasteToolStripMenuItem
      // 
      this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
      this.pasteToolStripMenuItem.Size = new System.Drawing.Size( 155, 22 );
      this.pasteToolStripMenuItem.Text = "Paste";
      this.pasteToolStripMenuItem.Click += new System.EventHandler( this.pasteToolStripMenuItem_Click );
      // 
      // copyToolStripMenuItem
      // 
      this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
      this.copyToolStripMenuItem.Size = new System.Drawing.Size( 155, 22 );
      this.copyToolStripMenuItem.Text = "Copy";
      this.copyToolStripMenuItem.Click += new System.EventHandler( this.copyToolStripMenuItem_Click );
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size( 152, 6 );
      // 
      // deleteToolStripMenuItem
      // 
      this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
      this.deleteToolStripMenuItem.Size = new System.Drawing.Size( 155, 22 );
      this.deleteToolStripMenuItem.Text = "Delete";
      this.deleteToolStripMenuItem.Click += new System.EventHandler( this.deleteToolStripMenuItem_Click );
      // 
      // cutToolStripMenuItem
      // 
      this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
      this.cutToolStripMenuItem.Size = new System.Drawing.Size( 155, 22 );
      this.cutToolStripMenuItem.Text = "Cut";
      this.cutToolStripMenuItem.Click += new System.EventHandler( this.cutToolStripMenuItem_Click );
      // 
      // CtrlBookMark
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add( this.textBoxName );
      this.Controls.Add( this.textBoxDescription );
      this.Controls.Add( this.treeView );
      this.Name = "CtrlBookMark";
      this.Size = new System.Drawing.Size( 150, 243 );
      this.contextMenuStrip.ResumeLayout( false );
      this.ResumeLayout( false );
      this.PerformLayout();
    }
  }
}
