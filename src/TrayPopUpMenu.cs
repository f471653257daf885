/*
 * Builds the tray context menu's profile tree ahead of a fixed block of POPUP_SYS_ITEMS system
 * entries that sit at the end of the strip. Each profile under the solution root becomes an item
 * holding its bookmarks, with nested profiles inserted above those bookmarks. Show adds the tree
 * only when the strip holds no more than the system entries, and Clear removes added items from
 * the front, so the two must be paired to rebuild the menu.
 */
namespace CPPBookMark
{
    using System;
    using System.Linq;
    using System.Windows.Forms;

    public class TrayPopUpMenu: IDisposable
    {
        private const int POPUP_SYS_ITEMS = 5;
        private Manager _manager;
        private EventHandler _handler;

        public TrayPopUpMenu(Manager manager, EventHandler handler)
        {
            _manager = manager;
            _handler = handler;
        }

        public void Dispose()
        {
            _manager = null;
            _handler = null;
        }

        public Manager Man
        {
            get { return _manager; }
        }

        private void ShowBookmarks(XXmlNode xmlparent, ToolStripMenuItem item)
        {
            foreach (XXmlNode x in xmlparent.ChildNodes.OfType<XXmlNode>())
            {
                ToolStripMenuItem bookmarkItem = new ToolStripMenuItem();
                bookmarkItem.Name = "MenuItem";
                bookmarkItem.Size = new System.Drawing.Size(163, 22);
                bookmarkItem.Text = x.NodeName;
                bookmarkItem.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
                if (!x.IsType(TNodeType.Folder))
                {
                    bookmarkItem.Click += new EventHandler(_handler);
                }
                bookmarkItem.Tag = x;
                // Recurse
                item.DropDown.Items.Add(bookmarkItem);
                ShowBookmarks(x, bookmarkItem);
            }
        }

        private void ListProjects(XXmlNode rootOfProjects, ToolStripItemCollection dropDown)
        {

            foreach (XXmlNode x in rootOfProjects.ChildNodes.OfType<XXmlNode>())
            {
                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Name = "ProjectMenuItem";
                item.Size = new System.Drawing.Size(163, 22);
                item.Text = x.NodeName;
                item.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
                item.Tag = x;
                // Inserted at index 0 so the system entries stay last; with children A, B and C
                // the menu reads C, B, A.
                dropDown.Insert(0, item);
                TXmlDoc doc = Man.Doc;
                // Every profile but the active one, or every profile when none is active, is loaded
                // from disk on each rebuild so its bookmarks can be listed.
                if (Man.ActiveProject == null || Man.ActiveProject.NodeID != x.NodeID)
                {
                    doc = Man.LoadProject(x);
                }
                ShowBookmarks(doc.TopNode, item);
                // Nested profiles are also inserted at index 0 of this item, so they appear above
                // the bookmarks just appended to it.
                ListProjects(x, item.DropDownItems);
            }
        }

        public void Show(ContextMenuStrip Item)
        {
            XXmlNode rootOfProjects = Man.SolutionDoc.TopNode;
            if (rootOfProjects == null)
            {
                return;
            }
            // A count above five means profiles were already added, so the menu is left as it is.
            if (Item.Items.Count > POPUP_SYS_ITEMS)
            {
                return;
            }
            ListProjects(rootOfProjects, Item.Items);
        }

        public static void Clear(ContextMenuStrip Item)
        {
            // Removes from the front until only the system entries remain: eight items become five
            // after three removals.
            while (Item.Items.Count > POPUP_SYS_ITEMS)
            {
                Item.Items.RemoveAt(0);
            }
        }

    }
}
