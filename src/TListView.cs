/*
 * Shows one item per XXmlNode in the manager's project list, with item and node linked to each
 * other through Tag and Object. Dragging an item carries a clone of its node. While dragging, the
 * cursor's position on the target item picks the action. The right 20 pixels or bottom 10 pixels
 * show a thin marker (the hidden button) and mean move; anywhere else on the item selects it and
 * means merge after a confirmation. Drops are handed to the manager's MoveProject or
 * AppendProject.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Linq;

namespace CPPBookMark {
    public class TListView : System.Windows.Forms.ListView {
        /// <summary>
        /// Set by Populate; drops call into it, so Populate must run before anything is dropped.
        /// </summary>
        private Manager _manager;
        //----------------  DragN'Drop UNDERSCORE
        private enum CursorPosition : byte { none, ontext, right, under };
        /// <summary>
        /// Item selected as a merge target during a drag, remembered so it can be deselected when
        /// the cursor enters a move zone or leaves all items.
        /// </summary>
        private ListViewItem _selecteditem;
        /// <summary>
        /// Used only as the drop-position marker, kept hidden until a drag hovers over a move zone.
        /// </summary>
        private System.Windows.Forms.Button _button = new System.Windows.Forms.Button();

        public TListView() {
            _button.ClientSize = new System.Drawing.Size(40, 5);
            _button.AutoSize = false;
            _button.Text = "...";
            _button.Visible = false;
            this.Controls.Add(_button);
        }
        public void Populate(Manager manager) {
            _manager = manager;
            // ListView.Clear removes columns as well as items.
            this.Clear();
            if (_manager.Projects != null) {
                // OfType skips any entries in Projects that are not XXmlNode.
                foreach (XXmlNode node in _manager.Projects.OfType<XXmlNode>()) {
                    AddToView(node);
                }
            }
        }
        public void AddToView(XXmlNode node) {
            // Every item uses image index 0. The two-way link lets both Get overloads map without
            // searching.
            ListViewItem item = this.Items.Add(node.NodeName, 0);
            item.Tag = node;
            node.Object = item;
        }
        public XXmlNode Get(ListViewItem item) {
            return (item == null) ? null : item.Tag as XXmlNode;
        }
        public ListViewItem Get(XXmlNode node) {
            // Returns null if the node was never added here or its Object holds something other
            // than an item.
            return node.Object as ListViewItem;
        }
        // --------------------
        public ListViewItem SelectedItem {
            get {
                // Null unless exactly one item is selected, so a multiple selection yields no
                // project.
                if (this.SelectedItems.Count != 1) {
                    return null;
                }
                return this.SelectedItems[0];
            }
        }
        public XXmlNode SelectedProject() {
            ListViewItem item = this.SelectedItem;
            return this.Get(item);
        }
        public ListViewItem GetItemAt(Point pt) {
            // Linear scan in client coordinates; the first item whose bounds contain the point
            // wins.
            foreach (ListViewItem item in this.Items) {
                Rectangle rc = item.Bounds;
                if (rc.Contains(pt)) {
                    return item;
                }
            }
            return null;
        }
        public XXmlNode GetNodeAt(int x, int y) {
            // x and y are screen coordinates, as in drag event arguments, and are converted to
            // client coordinates before hit-testing.
            Point pt = this.PointToClient(new Point(x, y));
            ListViewItem item = this.GetItemAt(pt);
            return this.Get(item);
        }
        public void SelectProject(XXmlNode node) {
            this.Focus();
            ListViewItem item = this.Get(node);
            // When the node has no item here, only the focus changes. Other selected items are not
            // cleared.
            if (item != null) {
                item.Selected = true;
                item.Focused = true;
                this.EnsureVisible(item.Index);
            }
        }
        public void EditProject(XXmlNode node) {
            this.Focus();
            ListViewItem item = this.Get(node);
            if (item != null) {
                item.Selected = true;
                item.Focused = true;
                this.EnsureVisible(item.Index);
                item.BeginEdit();
            }
        }

        public void Edit() {
            if (this.CanEdit() == false)
                return;
            this.Focus();
            // CanEdit has ensured exactly one selection, so index 0 is that item.
            ListViewItem item = this.SelectedItems[0];
            this.EnsureVisible(item.Index);
            item.BeginEdit();
        }
        public bool CanEdit() {
            // CanEdit, CanDelete and CanOpen all share the same exactly-one-selection rule.
            return ((this.Items.Count > 0) && this.SelectedItems.Count == 1);
        }
        public bool CanDelete() {
            return ((this.Items.Count > 0) && this.SelectedItems.Count == 1);
        }
        public bool CanOpen() {
            return ((this.Items.Count > 0) && this.SelectedItems.Count == 1);
        }
        //---------------
        protected override void OnItemDrag(System.Windows.Forms.ItemDragEventArgs e) {
            XXmlNode node = this.Get(e.Item as ListViewItem);
            if (node == null) {
                return;
            }
            // The clone, not the listed node, travels as drag data, so the drop side receives a
            // copy.
            DoDragDrop(node.Clone(), DragDropEffects.All);
        }
        private void Select(ListViewItem item) {
            // Null deselects only the item remembered from the previous call; a non-null item is
            // selected without clearing others.
            if (item == null) {
                if (_selecteditem != null) _selecteditem.Selected = false;
            } else {
                item.Selected = true;
            }
            _selecteditem = item;
        }
        private CursorPosition GetPos(DragEventArgs e, ref ListViewItem item) {
            Point pt = this.PointToClient(new Point(e.X, e.Y));
            item = this.GetItemAt(pt);
            if (item == null) {
                return CursorPosition.none;
            }
            Rectangle r = item.Bounds;
            // For bounds X=0, Y=0, W=100, H=40, the bottom zone covers y 30..39 and the right zone
            // covers x 80..99. Right is tested first, so point (90,35) is right, (50,35) is under
            // and (50,10) is ontext.
            Rectangle rUnder = Rectangle.FromLTRB(r.X, r.Y + r.Height - 10, r.X + r.Width, r.Y + r.Height);
            Rectangle rRight = Rectangle.FromLTRB(r.X + r.Width - 20, r.Y, r.X + r.Width, r.Y + r.Height);
            if (rRight.Contains(pt)) {
                return CursorPosition.right;
            }
            if (rUnder.Contains(pt)) {
                return CursorPosition.under;
            }
            return CursorPosition.ontext;
        }
        private CursorPosition MoveUnderscore(DragEventArgs e) {
            ListViewItem item = null;
            CursorPosition pos = this.GetPos(e, ref item);
            switch (pos) {
                case CursorPosition.under:
                    e.Effect = System.Windows.Forms.DragDropEffects.Move;
                    Rectangle r = item.Bounds;
                    // A 3-pixel bar along the item's bottom edge, shifted 5 pixels right.
                    _button.Bounds = new Rectangle(r.X + 5, r.Y + r.Height - 2, r.Width, 3);
                    _button.Visible = true;
                    this.Select(null);
                    break;
                case CursorPosition.right:
                    e.Effect = System.Windows.Forms.DragDropEffects.Move;
                    Rectangle rr = item.Bounds;
                    // A 5-pixel bar just past the item's right edge.
                    _button.Bounds = new Rectangle(rr.X + rr.Width, rr.Y, 5, rr.Height);
                    _button.Visible = true;
                    this.Select(null);
                    break;
                case CursorPosition.ontext:
                    _button.Visible = false;
                    // Copy here versus Move in the marker zones shows the user whether a merge or
                    // a move will happen.
                    e.Effect = System.Windows.Forms.DragDropEffects.Copy;
                    this.Select(item);
                    break;
                default:
                    _button.Visible = false;
                    this.Select(null);
                    break;
            }
            return pos;
        }
        private void HideUnderscore() {
            _button.Visible = false;
        }
        private void CheckDragData(DragEventArgs e) {
            // Only drags carrying an XXmlNode are accepted; all others get no drop effect.
            if (!e.Data.GetDataPresent(typeof(XXmlNode))) {
                e.Effect = DragDropEffects.None;
            } else {
                this.MoveUnderscore(e);
            }
        }
        protected override void OnDragDrop(DragEventArgs e) {
            ListViewItem item = null;
            HideUnderscore();
            // The zone is recomputed from the drop point itself. Drops on empty space, or on items
            // without a node, do nothing.
            CursorPosition pos = this.GetPos(e, ref item);
            if (pos == CursorPosition.none || item == null) {
                return;
            }
            XXmlNode node = this.Get(item);
            if (node == null) {
                return;
            }
            // The dragged clone; in both manager calls it is passed first, with the target node
            // second.
            XXmlNode nodeRelease = e.Data.GetData(typeof(XXmlNode)) as XXmlNode;
            
            switch (pos) {
                case CursorPosition.ontext:
                    String sMsg = "You are about to merge profiles: '" + node.NodeName +
                        "'  and '" + nodeRelease.NodeName + "'\nAre you sure you want to do that?";
                    // Only a merge asks for confirmation; a move goes ahead at once.
                    DialogResult dr = MessageBox.Show(this, sMsg,
                        "Merging", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes) {
                        _manager.AppendProject(nodeRelease, node); 
                    }
                    break;
                case CursorPosition.right:
                case CursorPosition.under:
                    _manager.MoveProject(nodeRelease, node);
                    break;
            }
        }
        protected override void OnDragEnter(DragEventArgs e) {
            // Both entering and moving over the view rerun the check, so the effect and the marker
            // follow the cursor.
            this.CheckDragData(e);
        }
        protected override void OnDragLeave(EventArgs e) {
            base.OnDragLeave(e);
        }
        protected override void OnDragOver(DragEventArgs e) {
            this.CheckDragData(e);
        }
    }
}
