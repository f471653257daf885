/*
 * Shows the profiles of the current solution in a list view and drives them through a context
 * menu, a Delete key handler and toolbar menus built on request. Each user action is checked
 * against the list view's selection and then handed to Man, which does the opening, renaming,
 * deleting, creating and saving. The list is refilled only inside ProcessManagerEvent, on a
 * delete, solution open, FTP login change or creation event, after that handler has moved itself
 * onto the UI thread. Menus of profiles are rebuilt recursively from the solution document's
 * element tree.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CPPBookMark
{
    public partial class CtrlProfileManager : IPageCtrl
    {
        /// <summary>
        /// Holds the single 32×32 icon used as the large image for every list item; it stays empty
        /// if loading fails.
        /// </summary>
        ImageList _imageList = new ImageList();
        /// <summary>
        /// Joined straight onto Reg.AppImagesFolder, so that folder value must end with a path
        /// separator.
        /// </summary>
        string sFileName = "file-icon32.png";

        public CtrlProfileManager()
        {
            InitializeComponent();

            try
            {
                // Set before the image is added so the icon is stored at this size.
                _imageList.ImageSize = new Size(32, 32);
                //
                string fileAndPath = Reg.AppImagesFolder + sFileName;
                // Any failure here, such as a missing file, is swallowed by the empty catch,
                // leaving the list without large icons but the control usable.
                _imageList.Images.Add(System.Drawing.Image.FromFile(fileAndPath));
                //
                listViewProjects.LargeImageList = _imageList;
            }
            catch {
            }
        }

        public override bool BMCanDoAction(Action a)
        {
            // New is always offered and Save always passes, since CanSave returns true; Delete
            // follows the list's selection, and any other action, Open included, reports false.
            switch (a)
            {
                case IPageCtrl.Action.New:
                    return true;
                case IPageCtrl.Action.Save:
                    return this.CanSave();
                case IPageCtrl.Action.Delete:
                    return CanDelete();
                default:
                    return false;
            }
        }
        public override void OnTabActivated()
        {
            // Man is prepared before being told the page is active; the console line is only a
            // trace between the two calls.
            Man.OnPrepare();
            Console.WriteLine(Name + "::OnActivated");
            Man.OnGUIActivated();
        }
        public override void Save()
        {
            Man.SaveSolution();
        }
        public override void Delete()
        {
            try
            {
                // The selection is checked again because this is reached from the Delete key and
                // the context menu as well as from the toolbar.
                if (this.CanDelete() == false)
                    return;

                XXmlNode selected = SelectedProject();
                if (selected != null)
                {
                    string text = "Are you sure you want to delete the project '"
                                    + selected.NodeName + "'?";
                    DialogResult res =
                        MessageBox.Show(this,
                            text,
                            "Confirmation",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question);
                    // Anything but Yes, including closing the dialog, leaves the project in place.
                    if (res != DialogResult.Yes)
                        return ;
                    // The list is not touched here; it is refilled when a ProjectDeleted event
                    // reaches ProcessManagerEvent.
                    Man.DeleteProject(selected);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from Man are shown to the user instead of propagating out of the
                // click or key handler.
                MessageBox.Show(ex.Message);
            }
        }
        public override bool CanDelete()
        {
            // CanDelete, CanOpen and CanEdit all defer to the list view's own rules about the
            // current selection.
            return listViewProjects.CanDelete();
        }
        public override bool CanOpen()
        {
            return listViewProjects.CanOpen();
        }
        public bool CanEdit()
        {
            return listViewProjects.CanEdit();
        }
        public override bool CanSave()
        {
            return true;
        }
        public override void Open()
        {
            if (this.CanOpen() == false)
                return;

            Man.OpenProject(SelectedProject());
        }
        void Populate()
        {
            // Rebuilds the list view from Man's current data; each refreshing case of
            // ProcessManagerEvent ends here.
            listViewProjects.Populate(Man);
        }
        XXmlNode Get(ListViewItem item)
        {
            return listViewProjects.Get(item);
        }
        XXmlNode SelectedProject()
        {
            return listViewProjects.SelectedProject();
        }
        void SelectProject(XXmlNode node)
        {
            listViewProjects.SelectProject(node);
        }
        void EditProject(XXmlNode node)
        {
            listViewProjects.EditProject(node);
        }
        void Edit()
        {
            listViewProjects.Edit();
        }
        /// <summary>
        /// Only asks Man to create the project; opening it, refilling the list and starting the
        /// rename happen later in the ProjectCreated branch of ProcessManagerEvent.
        /// </summary>
        public void New()
        {
            try
            {
                Man.CreateNewProject();
            }
            catch (Exception other)
            {
                MessageBox.Show(other.Message);
            }
        }
        public void ShowProjectsMenu(XXmlNode activeNode, XXmlNode xmlparent, ToolStripItemCollection dropDown)
        {
            ToolStripMenuItem item;

            // Every element child becomes an item, and the recursion at the end nests that child's
            // own children in the item's drop-down, so folders turn into submenus.
            foreach (XXmlNode xmlchild in xmlparent.ChildNodes.OfType<XXmlNode>())
            {
                item = new ToolStripMenuItem();
                item.Name = "ProjectMenuItem";
                item.Size = new System.Drawing.Size(163, 22);
                item.Text = xmlchild.NodeName;
                item.RightToLeft = RightToLeft.Inherit;
                // Folder items get no click handler; they only open their submenu.
                if (xmlchild.IsType(TNodeType.Folder)==false)
                    item.Click += OpenProjectMenuItem_Click;
                // The click handler reads the node back from Tag to know which project to open.
                item.Tag = xmlchild;

                // The active project is matched by id, so its item is checked wherever it sits in
                // the tree.
                if (activeNode!=null 
                    && xmlchild.NodeID == activeNode.NodeID)
                {
                    item.Checked = true;
                }
                dropDown.Add(item);

                ShowProjectsMenu(activeNode, xmlchild, item.DropDownItems);
            }
        }
        /// <summary>
        /// Fills the given item with a menu of the whole tree under the solution's top node; the
        /// top node itself gets no entry.
        /// </summary>
        public void ShowProjectsMenu(ToolStripMenuItem Item)
        {
            TXmlDoc xmlDoc = Man.SolutionDoc;
            XXmlNode xmlNode = xmlDoc.TopNode;
            // With no top node it returns before clearing, so any items from an earlier call stay.
            if (xmlNode == null)
                return;

            XXmlNode activeNode = Man.ActiveProject;

            // Cleared first so that repeated calls replace entries rather than append them.
            Item.DropDownItems.Clear();

            Item.Name = "ProjectMenuItem";
            Item.Size = new System.Drawing.Size(163, 22);
            Item.Text = "Activate Profile";
            Item.RightToLeft = RightToLeft.Inherit;

            ShowProjectsMenu(activeNode, xmlNode, Item.DropDownItems);
        }
        public override void PopulateMenuOpen(ToolStripDropDownButton toolStrip)
        {
            // The builder receives the same click handler as the recursive menu above and is
            // disposed once the menu is filled.
            using (MenuBuilder menu = new MenuBuilder(Man, new System.EventHandler(this.OpenProjectMenuItem_Click)))
            {
                menu.ShowOpenProfileMenu(toolStrip);
            }
        }
        public override void PopulateMenuNew(ToolStripDropDown toolStrip)
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Name = "newProfileToolStripMenuItem";
            item.Size = new System.Drawing.Size(157, 22);
            item.Text = "New Profile";
            item.Enabled = true;
            item.Click += new System.EventHandler(this.newProfileToolStripMenuItem_Click);
            // Appends a fresh item on each call; nothing already in the drop-down is removed.
            toolStrip.Items.Add(item);
        }
        void OpenProjectMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null)
            {
                // Tag holds the node set in ShowProjectsMenu; a Tag that is not an XXmlNode
                // reaches OpenProject as null.
                XXmlNode xmlnode = item.Tag as XXmlNode;
                Man.OpenProject(xmlnode);
            }
        }
        private void newProfileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.New();
        }
        void RenameProject(ref ListViewItem item, string sLabel)
        {
            XXmlNode node = Get(item);
            // A null label (edit abandoned) or a blank one skips the rename; the item still gets
            // its text back from the stored node.
            if (sLabel != null && sLabel.Trim().Length > 0)
            {
                // Man returns the node to show; a null result leaves the item as it was.
                node = Man.RenameProject(sLabel, node);
            }

            if (node != null)
            {
                item.Text = node.NodeName;
                SelectProject(node);
            }
        }
        public override void ProcessManagerEvent(object sender, ManagerEventArgs e)
        {
            // Manager events may come from another thread; Invoke reruns this method synchronously
            // on the control's thread, and the early return keeps the first call from touching the
            // controls too.
            if (this.InvokeRequired)
            {
                OnEventFromManager d = new OnEventFromManager(ProcessManagerEvent);
                this.Invoke(d, new object[] { sender, e });
                return;
            }
            switch (e.Event)
            {
                case ManagerEventArgs.Act.ProjectDeleted:
                case ManagerEventArgs.Act.SolutionOpened:
                case ManagerEventArgs.Act.FtpLoginChanged:
                    Populate();
                    break;

                case ManagerEventArgs.Act.ProjectCreated:
                    {
                        XXmlNode node = e.Node;
                        // The new node is opened and the list refilled before the rename, so the
                        // item to edit exists in the list.
                        Man.OpenProject(node);

                        Populate();

                        // Expects the control to sit directly on a TabPage inside a TabControl;
                        // label editing starts only when that page is the one shown.
                        TabPage tabPage = this.Parent as TabPage;
                        TabControl tabControl = tabPage.Parent as TabControl;
                        if (tabControl.SelectedTab == tabPage)
                        {
                            EditProject(node);
                        }
                    }
                    break;
                // Opened, progress and error events need no change to this list.
                case ManagerEventArgs.Act.ProjectOpened:
                    break;
                case ManagerEventArgs.Act.ProgressStatus:
                    break;
                case ManagerEventArgs.Act.ErrorStatus:
                    break;
            }
        }
        void listViewProjects_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
        {
            ListViewItem item = (sender as ListView).Items[e.Item];
            // The list view never applies the typed text itself; RenameProject sets the item text
            // from the node, so a null label or a null result from Man leaves the old name.
            e.CancelEdit = true;
            this.RenameProject(ref item, e.Label);
        }
        void listViewProjects_KeyUp(object sender, KeyEventArgs keyEvent)
        {
            if (keyEvent.KeyCode == System.Windows.Forms.Keys.Delete)
            {
                Delete();
            }
        }

        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // Re-evaluated every time the menu opens, so the items follow the current selection;
            // New Profile stays enabled.
            deleteToolStripMenuItem.Enabled = CanDelete();
            renameToolStripMenuItem.Enabled = CanEdit();
            activateToolStripMenuItem.Enabled = CanOpen();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Delete();
        }

        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts in-place label editing; the rename itself happens in
            // listViewProjects_AfterLabelEdit.
            Edit();
        }

        private void activateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Open();
        }

        /// <summary>
        /// Handles the context menu's New Profile item, while newProfileToolStripMenuItem_Click
        /// serves the toolbar item from PopulateMenuNew; both call New.
        /// </summary>
        private void newProfileToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            this.New();
        }
    }
}
