/*
 * Hosts the bookmark page: a tree of folders and bookmarks, with a name box and a URL box beneath
 * it, all bound to the shared Manager reached through Man. Selecting a node copies its name and
 * URL into the boxes and records its ID on the manager. Edits in the boxes flow back into the
 * active node and mark the project modified, with _bLockDrawings holding that write-back off while
 * code itself fills the boxes. Toolbar, context-menu, key and double-click actions funnel into
 * Play, NewFolder, NewDoc and Delete, each guarded by its Can check, and manager events redraw the
 * whole tree.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CPPBookMark
{
  public partial class CtrlBookMark : IPageCtrl
  {
    public CtrlBookMark() {
      InitializeComponent();
    }

    #region IFACE:IPageCtrl
    /// <summary>
    /// Open, Sync and None fall to default and report false on this page.
    /// </summary>
    public override bool BMCanDoAction( IPageCtrl.Action a ) {
      switch ( a ) {
      case IPageCtrl.Action.Save:         return CanSave();
      case IPageCtrl.Action.New:          return CanNew(); 
      case IPageCtrl.Action.Delete:		    return CanDelete();
      case IPageCtrl.Action.Play:         return CanPlay();
      default:                            return false;
      }
    }
    public override void Save() {
      Man.SaveProject();
    }
    public override bool CanSave() {
      return true;
    }
    /// <summary>
    /// The manager is prepared before it is told the page became active; the console line is only a
    /// trace.
    /// </summary>
    public override void OnTabActivated() {
      Man.OnPrepare();
      Console.WriteLine( this.Name + "::OnActivated" );
      Man.OnGUIActivated();
    }
    #endregion

    #region Show
    /// <summary>
    /// Rebuilds the tree from the manager and clears both boxes with the lock set, so the clearing
    /// does not write empty text back into a node. It then reselects the node ID remembered by the
    /// manager, falling back to the root when that ID is not in the rebuilt tree.
    /// </summary>
    private bool ShowProject() {
      _bLockDrawings = true;
      treeView.Show( Man );
      textBoxDescription.Text = "";
      textBoxName.Text = "";
      treeView.SelectNode( Man.SelectedNodeID );
      if ( treeView.SelectedNode == null ) {
        treeView.SelectNode( treeView.RootNode );
      }
      _bLockDrawings = false;
      return true;
    }
    #endregion
    #region Play
    public override void Play() {
      TTreeNode n = treeView.ActiveNode;
      if ( n != null ) {
        Man.Play( n.NodeURL );
      }
    }
    /// <summary>
    /// Only bookmarks play; a folder or no active node reports false.
    /// </summary>
    public override bool CanPlay() {
      TTreeNode n = treeView.ActiveNode;
      return n != null && n.IsFolder == false;
    }
    #endregion
    #region MENU_completion
    public override void PopulateMenuOpen( ToolStripDropDownButton toolStrip ) {
      // The builder is disposed once the menu is built, and clicks on its items come back to
      // OpenProjectMenuItem_Click.
      using ( MenuBuilder mb = new MenuBuilder( Man, OpenProjectMenuItem_Click ) ) {
        mb.ShowOpenProfileMenu( toolStrip );
      }
    }
    private void OpenProjectMenuItem_Click( object sender, EventArgs e ) {
      ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
      if ( tsmi != null ) {
        // The clicked item's Tag carries the project node; a Tag of any other type reaches
        // OpenProject as null.
        XXmlNode o = tsmi.Tag as XXmlNode;
        Man.OpenProject( o );
      }
    }

    public override void PopulateMenuNew( ToolStripDropDown toolStrip ) {
      ToolStripMenuItem tsmi = new ToolStripMenuItem();
      tsmi.Name = "newFolderToolStripMenuItem";
      tsmi.Size = new Size( 157, 22 );
      tsmi.Text = "New Folder";
      // Enabled state is computed once, when the menu is built, not when an item is clicked.
      tsmi.Enabled = CanNew();
      tsmi.Click += new EventHandler( NewFolderMenuItem_Click );
      toolStrip.Items.Add( tsmi );
      //---------------------------
      tsmi = new ToolStripMenuItem();
      tsmi.Name = "newDocumentToolStripMenuItem";
      tsmi.Size = new Size( 157, 22 );
      tsmi.Text = "New Bookmark";
      tsmi.Enabled = CanNew();
      tsmi.Click += new EventHandler( NewDocumentMenuItem_Click );
      toolStrip.Items.Add( tsmi );
    }
    private void PlayMenuItem_Click( object sender, EventArgs e ) {
      ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
      if ( tsmi != null ) {
        XXmlNode o = tsmi.Tag as XXmlNode;
        Man.Play( o );
      }
    }
    #endregion

    #region New
    public void NewFolder() {
      // New nodes can only be created while a folder is active. Selecting the new node fires
      // AfterSelect, which fills the boxes before focus moves to the name box.
      if ( CanNew() == false ) { return; }
      TTreeNode n = treeView.AddNew( TNodeType.Folder, "NewFolder" );
      treeView.SelectedNode = n;
      textBoxName.Focus(); //we do not want to step into rename mode, but edit immediately name textbox
    }
    public void NewDoc() {
      if ( CanNew() == false ) { return; }
      TTreeNode n = treeView.AddNew( TNodeType.Document, "NewBookmark" );
      treeView.SelectedNode = n;
      textBoxName.Focus();
    }
    public bool CanNew() {
      TTreeNode n = treeView.ActiveNode;
      return n != null && n.IsFolder == true;
    }
    #endregion
    #region Delete
    /// <summary>
    /// Only a Yes answer in the confirmation dialog removes the node; removing it also marks the
    /// project modified.
    /// </summary>
    public override void Delete() {
      if ( CanDelete() == false ) { return; }
      TTreeNode n = treeView.ActiveNode;
      if ( n == null ) { return; }
      string sError = "Are you sure you want to delete node '" + n.NodeName + "'?";
      DialogResult x = MessageBox.Show( this, sError, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question );
      if ( x != DialogResult.Yes ) { return; }
      n.RemoveNode();
      SetModified();
    }
    public override bool CanDelete() {
      TTreeNode root = treeView.RootNode;
      TTreeNode n = treeView.ActiveNode;
      // The root can never be deleted or cut.
      return n != null && n != root;
    }
    #endregion
    #region ProcessManagerEvent
    public override void ProcessManagerEvent( object sender, ManagerEventArgs e ) {
      // Manager events may arrive on another thread, so the call is re-sent to the UI thread and
      // waits there until it is handled.
      if ( this.InvokeRequired ) {
        OnEventFromManager op = new OnEventFromManager( ProcessManagerEvent );
        this.Invoke( op, new object[] { sender, e } );
        return;
      }
      //---
      switch ( e.Event ) {
      default: return;
      // Opening or deleting a project and changing the login all redraw the tree; every other
      // event is ignored.
      case ManagerEventArgs.Act.ProjectOpened:
        ShowProject(); return;
      case ManagerEventArgs.Act.ProjectDeleted:
      case ManagerEventArgs.Act.FtpLoginChanged:
        ShowProject(); return;
      case ManagerEventArgs.Act.SolutionOpened:
      case ManagerEventArgs.Act.ProgressStatus:
      case ManagerEventArgs.Act.ErrorStatus:    return;
      }
    }
    #endregion
    #region EVENTS
    private void treeView_AfterSelect( object sender, TreeViewEventArgs e ) {
      //sender is treeView
      //treeView can be locked because user choose node, but we need to process as node is selected
      TTreeNode n = treeView.ActiveNode;
      if ( n == null ) { return; }
      // The lock keeps the TextChanged handlers from copying these values back into the node and
      // marking the project modified. The node ID stored on the manager is what ShowProject
      // reselects later.
      _bLockDrawings = true;
      textBoxDescription.Text = n.NodeURL;
      textBoxName.Text = n.NodeName;
      Man.SelectedNodeID = n.NodeID;
      _bLockDrawings = false;
    }
    private void textBoxName_TextChanged( object sender, EventArgs e ) {
      if ( _bLockDrawings ) { return; }
      //sender is textBoxName
      TTreeNode n = treeView.ActiveNode;
      if ( n == null ) { return; }
      TextBox tb = sender as TextBox;
      // Each keystroke writes the whole box text into the node's name and marks the project
      // modified.
      n.NodeName = tb.Text;
      SetModified();
    }
    private void textBoxDescription_TextChanged( object sender, EventArgs e ) {
      if ( _bLockDrawings ) { return; }
      //sender is textBoxDescription
      TTreeNode n = treeView.ActiveNode;
      if ( n == null ) { return; }
      TextBox tb = sender as TextBox;
      // This box holds the node's URL, not a separate description.
      n.NodeURL = tb.Text;
      SetModified();
    }
    private void treeView_DoubleClick( object sender, EventArgs e ) {
      Play();
    }
    private void treeView_KeyUp( object sender, KeyEventArgs e ) {
      if ( e.KeyCode == Keys.Delete ) { Delete(); }
    }
    private void contextMenuStrip_Opening( object sender, CancelEventArgs e ) {
      // The enabled states below are computed for the node the menu was opened over, once it is
      // selected.
      TTreeNode nodexy = treeView.GetNodeUnderCursor(); //get node under cursor
      if ( nodexy != null ) { treeView.SelectNode( nodexy ); } //sender is treeView (attached in designer)
      //---
      deleteToolStripMenuItem.Enabled = CanDelete();
      playToolStripMenuItem.Enabled = CanPlay();
      addFolderToolStripMenuItem.Enabled = CanNew();
      addDocumentToolStripMenuItem.Enabled = CanNew();
      // Paste is offered only when the menu was opened over a node that reports it can accept the
      // clipboard content.
      pasteToolStripMenuItem.Enabled = nodexy != null && nodexy.CanPasteFromClipboard();
      copyToolStripMenuItem.Enabled = treeView.ActiveNode != null; // no profile, no node
      // Cut removes the node, so it follows the same rule as Delete.
      cutToolStripMenuItem.Enabled = CanDelete();
    }
    private void deleteToolStripMenuItem_Click( object sender, EventArgs e ) {
      Delete();
    }
    private void playToolStripMenuItem_Click( object sender, EventArgs e ) {
      Play();
    }
    private void addFolderToolStripMenuItem_Click( object sender, EventArgs e ) {
      NewFolder();
    }
    private void addDocumentToolStripMenuItem_Click( object sender, EventArgs e ) {
      NewDoc();
    }
    private void NewFolderMenuItem_Click( object sender, EventArgs e ) {
      NewFolder();
    }
    private void NewDocumentMenuItem_Click( object sender, EventArgs e ) {
      NewDoc();
    }
    private void copyToolStripMenuItem_Click( object sender, EventArgs e ) {
      TTreeNode nc = treeView.ActiveNode;
      nc.CopyToClipboard();
    }
    private void pasteToolStripMenuItem_Click( object sender, EventArgs e ) {
      TTreeNode nc = treeView.ActiveNode;
      nc.PasteFromClipboard();
      SetModified();
    }
    private void cutToolStripMenuItem_Click( object sender, EventArgs e ) {
      TTreeNode nc = treeView.ActiveNode;
      // Cut is a copy followed by removal, with no confirmation, unlike Delete.
      nc.CopyToClipboard();
      nc.RemoveNode();
      SetModified();
    }
    #endregion
  }
}
