/*
 * Fills WinForms drop-down menus from XML node trees: one menu of profiles under the solution root
 * and one of bookmarks under the project root. Each tree level becomes a menu item whose Tag holds
 * its node, recursing into children, and every non-folder item is wired to the caller's click
 * handler. The manager constructor reads the solution, the project document and the active profile
 * up front; the document constructor has no manager or solution root, so only the bookmark menus
 * produce items. Dispose drops the stored references but leaves handlers already attached to built
 * items.
 */
namespace CPPBookMark {
    using System;
    using System.Linq;
    using System.Windows.Forms;

    public class MenuBuilder : IDisposable {
        private Manager _manager;
        private EventHandler _handler;

        private XXmlNode _rootNodeSolution;
        private XXmlNode _rootNodeProject;
        private XXmlNode _projectNode;


        public MenuBuilder(Manager manager, EventHandler handler) {
            _manager = manager;
            _handler = handler;
            // init
            _rootNodeSolution = Man.SolutionDoc.TopNode;
            // Man is the property over _manager, which is assigned just above; reading it before
            // that assignment would dereference null.
            _rootNodeProject = Man.Doc.TopNode;
            _projectNode = Man.ActiveProject;
        }

        public MenuBuilder(TXmlDoc doc, XXmlNode project, EventHandler handler) {
            _handler = handler;
            _rootNodeProject = doc.TopNode;
            _projectNode = project;
        }

        public void Dispose() {
            _manager = null;
            _handler = null;
            _rootNodeProject = null;
            _rootNodeSolution = null;
            _projectNode = null;
        }

        public Manager Man {
            get { return _manager; }
        }

        private void ShowProjectsMenu(XXmlNode activeNode, XXmlNode xmlparent, ToolStripItemCollection dropDown) {
            foreach (XXmlNode x in xmlparent.ChildNodes.OfType<XXmlNode>()) {
                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Name = "ProjectMenuItem";
                item.Size = new System.Drawing.Size(163, 22);
                item.Text = x.NodeName;
                item.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
                if (!x.IsType(TNodeType.Folder)) {
                    item.Click += new EventHandler(_handler);
                }
                item.Tag = x;
                // The active profile is matched by NodeID rather than by reference, so a
                // separately loaded node still gets its check mark; a null active node checks
                // nothing.
                if (activeNode != null && x.NodeID == activeNode.NodeID) {
                    item.Checked = true;
                }
                dropDown.Add(item);
                ShowProjectsMenu(activeNode, x, item.DropDownItems);
            }
        }

        public void ShowOpenProfileMenu(ToolStripDropDownButton toolStrip) {
            if (_rootNodeSolution == null) {
                return;
            }
            // Items are appended without clearing, so calling this twice on the same button lists
            // every profile twice.
            ShowProjectsMenu(_projectNode, _rootNodeSolution, toolStrip.DropDownItems);
        }

        public void ShowOpenProfileMenuTray(ToolStripMenuItem Item) {
            if (_rootNodeSolution == null) {
                return;
            }
            // Cleared first so that opening the tray menu again rebuilds the list instead of
            // adding to it.
            Item.DropDownItems.Clear();
            Item.Name = "ProjectMenuItem";
            Item.Size = new System.Drawing.Size(163, 22);
            Item.Text = "Activate Profile";
            Item.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
            ShowProjectsMenu(_projectNode, _rootNodeSolution, Item.DropDownItems);
        }

        private void ShowBookmarkMenu(XXmlNode xmlparent, ToolStripItemCollection dropDown) {
            foreach (XXmlNode x in xmlparent.ChildNodes.OfType<XXmlNode>()) {
                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Name = "MenuItem";
                item.Size = new System.Drawing.Size(163, 22);
                item.Text = x.NodeName;
                item.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
                // Folders only open submenus; because they get no handler, clicking one never
                // reaches the caller.
                if (!x.IsType(TNodeType.Folder)) {
                    item.Click += new EventHandler(_handler);
                }
                item.Tag = x;
                dropDown.Add(item);
                ShowBookmarkMenu(x, item.DropDownItems);
            }
        }

        public void ShowBookmarkMenuTray(ToolStripMenuItem bookmarksMenuItem) {
            if (_rootNodeProject == null) {
                return;
            }
            // Falls back to the "Bookmarks" caption when no profile is active.
            string name = _projectNode == null ? "Bookmarks" : _projectNode.NodeName;
            bookmarksMenuItem.DropDownItems.Clear();
            bookmarksMenuItem.Name = "MenuItem";
            bookmarksMenuItem.Size = new System.Drawing.Size(163, 22);
            bookmarksMenuItem.Text = name;
            bookmarksMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
            ShowBookmarkMenu(_rootNodeProject, bookmarksMenuItem.DropDownItems);
        }

        /// <summary>
        /// A ToolStripMenuItem argument binds to the more specific overload above; this one serves
        /// other drop-down items and leaves RightToLeft unchanged.
        /// </summary>
        public void ShowBookmarkMenuTray(ToolStripDropDownItem bookmarksMenuItem) {
            if (_rootNodeProject == null) {
                return;
            }
            string name = _projectNode == null ? "Bookmarks" : _projectNode.NodeName;
            bookmarksMenuItem.DropDownItems.Clear();
            bookmarksMenuItem.Name = "MenuItem";
            bookmarksMenuItem.Size = new System.Drawing.Size(163, 22);
            bookmarksMenuItem.Text = name;
            ShowBookmarkMenu(_rootNodeProject, bookmarksMenuItem.DropDownItems);
        }

    }
}
