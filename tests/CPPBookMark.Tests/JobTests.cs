// One test a job, each through FormMain and the controls that it joins, from a first start.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CPPBookMark.Tests {
    /// <summary>
    /// Every test runs its body through Env.Ui, so each begins with no registry key and no data
    /// folder; the static helpers here are also used by the rule tests through a using static
    /// directive.
    /// </summary>
    public class JobTests {
        /// <summary>The main window, offline, with one new profile active on the bookmarks tab.</summary>
        internal static FormMain StartWithProfile() {
            // Written to the registry before the window exists, so the new window starts in
            // offline mode; the Work Offline menu test relies on Sync being disabled after this
            // helper.
            new Reg().WorkOffline = true;
            FormMain f = Env.Start();
            // Index 1 is the tab titled Profile (checked in the start test); the profile made here
            // becomes the active one, so callers can read it through ActiveProject.
            Tabs(f).SelectedIndex = 1;
            Env.Find<CtrlProfileManager>(f, "ctrlProjectsManager").New();
            Tabs(f).SelectedIndex = 0;
            // Lets the messages queued by the tab switches run before the caller goes on.
            Env.Pump();
            return f;
        }

        /// <summary>The main window online at the given server, with a new profile of that connection active.</summary>
        internal static FormMain StartConnected(FtpServer ftp, out Manager man) {
            FormMain f = StartWithProfile();
            // The manager is a private field of FormMain, so it is read by reflection through
            // Env.Field.
            man = Env.Field<Manager>(f, "_manager");
            // Only the connection values held by Utils change here; the manager picks up the new
            // host and user when Load runs after offline mode is turned off.
            Env.Connect(ftp, "bm", "secret");
            man.bWorkOffline = false;
            // Load reads the profiles of this connection's folder, where none is active yet (the
            // sync test sees ActiveProject null after such a Load), so a fresh profile is made for
            // it below.
            man.Load();
            Tabs(f).SelectedIndex = 1;
            Env.Find<CtrlProfileManager>(f, "ctrlProjectsManager").New();
            Tabs(f).SelectedIndex = 0;
            return f;
        }

        internal static TabControl Tabs(FormMain f) {
            // Controls.Find with true searches every nested control, so the tab control is found
            // wherever the layout puts it.
            return Env.Find<TabControl>(f, "tabControl");
        }

        internal static TTreeView Tree(FormMain f) {
            return Env.Find<TTreeView>(f, "treeView");
        }

        internal static ToolStripItem Button(FormMain f, string name) {
            return Env.Item<ToolStripItem>(f, "toolStrip", name);
        }

        /// <summary>Opens a toolbar drop-down and clicks its entry with the given text.</summary>
        internal static void Choose(FormMain f, string dropDown, string text) {
            // Opening the drop-down raises its opening events before the entry is looked up; First
            // throws InvalidOperationException when no entry has exactly that text.
            ToolStripDropDownButton b = Env.Item<ToolStripDropDownButton>(f, "toolStrip", dropDown);
            b.ShowDropDown();
            ToolStripItem item = b.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == text);
            b.HideDropDown();
            item.PerformClick();
            // Runs the messages that the click queued before the test reads the window.
            Env.Pump();
        }

        /// <summary>New Bookmark in the selected folder, with its name and URL typed in.</summary>
        internal static TTreeNode NewBookmark(FormMain f, string name, string url) {
            Choose(f, "toolStripDropDownButtonNew", "New Bookmark");
            // The editor's text boxes write through to the new node: the bookmark test reads
            // "Example" back from the node's Text after typing it here.
            Env.Find<TextBox>(f, "textBoxName").Text = name;
            Env.Find<TextBox>(f, "textBoxDescription").Text = url;
            // New Bookmark leaves the new node active, so this returns it; its parent is the
            // folder that was active before.
            return Tree(f).ActiveNode;
        }

        static string ProfileFile(FormMain f) {
            // Reads the file on disk, so it shows only what the last Save wrote.
            return File.ReadAllText(Utils.FileInfo(Env.Field<Manager>(f, "_manager").ActiveProject).FullName);
        }

        [Fact]
        public void Start_ShowsWindowToolbarTabsTrayAndSettings_AndBringsBoundsBack() {
            Env.Ui(() => {
                FormMain f = Env.Start();
                ToolStrip bar = Env.Find<ToolStrip>(f, "toolStrip");
                // The toolbar's eight items, compared by text and in this order.
                Assert.Equal(new[] { "New", "Open", "Save", "Cut", "Play", "Sync", "Settings", "Menu" },
                    bar.Items.Cast<ToolStripItem>().Select(i => i.Text));
                Assert.Equal("Profile", Tabs(f).TabPages[1].Text);
                Assert.True(Tabs(f).GetTabRect(1).Height > 10);   // a click on "Profile" reaches the tab
                // Before any profile exists the tray menu has five items; once profiles exist
                // their entries come first (see the tray tests).
                Assert.Equal(5, Env.Field<ContextMenuStrip>(f, "contextMenuStripTray").Items.Count);
                Assert.True(Env.Field<NotifyIcon>(f, "notifyIcon").Visible);
                // First start: a real size, wholly on screen, and Settings over it.
                Assert.True(f.Width >= 200 && f.Height >= 300);
                // WorkingArea leaves out the taskbar, so the whole window is usable on the primary
                // screen.
                Assert.True(Screen.PrimaryScreen.WorkingArea.Contains(f.Bounds));
                // Single throws unless exactly one Settings dialog is open: a first start has no
                // FTP host, so Settings opens over the window.
                Form settings = Application.OpenForms.OfType<FormSettings>().Single();
                Assert.True(f.Bounds.Contains(settings.Bounds));
                // CheckLoginInfo tests the host before user and title, so with nothing set the
                // host is named first.
                Assert.Equal("Please, specify Ftp host", Utils.Ftp.errorString);

                // These bounds and the always-on-top flag are stored before Exit, and the second
                // start must bring both back.
                f.Bounds = new Rectangle(40, 50, 330, 380);
                new Reg().AlwaysOnTop = true;
                // No answer is queued, so Exit must close without a question while nothing has
                // changed; otherwise Env.Ui would time out.
                Choose(f, "toolStripDropDownButtonMenu", "Exit");
                Assert.True(f.IsDisposed);

                // A new FormMain in the same test reads what the first one stored on exit.
                FormMain again = Env.Start();
                Assert.Equal(new Rectangle(40, 50, 330, 380), again.Bounds);
                Assert.True(again.TopMost);
            });
        }

        [Fact]
        public void Bookmarks_NewFolderAndBookmark_EditSave_SelectionComesBack() {
            Env.Ui(() => {
                FormMain f = StartWithProfile();
                // Only the root is selected here, so the new folder goes under the root and stays
                // active.
                Choose(f, "toolStripDropDownButtonNew", "New Folder");
                TTreeNode folder = Tree(f).ActiveNode;
                Assert.Same(Tree(f).RootNode, folder.Parent);
                TTreeNode mark = NewBookmark(f, "Example", "http://example.org/");
                // The new bookmark goes into the active folder, the one just made.
                Assert.Same(folder, mark.Parent);
                Assert.Equal("Example", mark.Text);

                // Save writes the active profile's file; the URL is stored in a url attribute.
                Button(f, "toolStripButtonSave").PerformClick();
                Assert.Contains("url=\"http://example.org/\"", ProfileFile(f));

                Choose(f, "toolStripDropDownButtonMenu", "Exit");
                FormMain again = Env.Start();
                // The selected node comes back by NodeID after a restart; the pattern gives null
                // when the selected node is no TTreeNode, which fails the check.
                Assert.Equal(mark.NodeID, Tree(again).SelectedNode is TTreeNode n ? n.NodeID : null);
            });
        }

        [Fact]
        public void TreeDragDrop_UrlTextBecomesBookmarkNamedByHost() {
            Env.Ui(() => {
                FormMain f = StartWithProfile();
                TTreeView tree = Tree(f);
                // Dropped on the upper half of the root, so the text lands inside the root as its
                // first child.
                Drop(tree, tree.RootNode, new DataObject(DataFormats.Text, "http://example.org/page"));
                TTreeNode made = (TTreeNode)tree.RootNode.Nodes[0];
                Assert.Equal("example.org", made.NodeName);
                Assert.Equal("http://example.org/page", made.NodeURL);
                Assert.False(made.IsFolder);
            });
        }

        /// <summary>
        /// Drops data on the upper half of a node, where the tree takes it as "on text", or on its
        /// lower half ("between", after the node).
        /// </summary>
        internal static void Drop(TTreeView tree, TTreeNode target, IDataObject data, bool below = false) {
            // Worked example: a node at Y 40 with height 18 gets the upper drop at Y 42 and the
            // lower one at Y 56 (Bottom 58 minus 2); X is the node's middle in both cases.
            Rectangle r = target.Bounds;
            // The cursor is moved to the same screen point the event carries, so both give the
            // tree one position.
            Cursor.Position = tree.PointToScreen(new Point(r.X + r.Width / 2, below ? r.Bottom - 2 : r.Y + 2));
            // OnDragDrop is protected, so it is called by reflection; the data allows every effect
            // and the event asks for Copy.
            Env.Call(tree, "OnDragDrop", new DragEventArgs(data, 0, Cursor.Position.X, Cursor.Position.Y,
                DragDropEffects.All, DragDropEffects.Copy));
        }

        [Fact]
        public void Play_OpensTheBookmarkUrl_FoldersDoNotPlay() {
            Env.Ui(() => {
                FormMain f = StartWithProfile();
                // With only the root folder selected Play is off; it turns on once a bookmark is
                // active.
                Assert.False(Button(f, "toolStripButtonPlay").Enabled);
                NewBookmark(f, "Example", "http://example.org/");
                Assert.True(Button(f, "toolStripButtonPlay").Enabled);
                // Mono cannot shell-execute a URL here, so Process.Start ends in the error box.
                Env.Answer(DialogResult.OK);
                Button(f, "toolStripButtonPlay").PerformClick();
                // Exactly one box, the error of the failed open, was answered.
                Assert.Single(Env.Said);
            });
        }

        [Fact]
        public void Profiles_NewRenameActivateDeleteSave() {
            Env.Ui(() => {
                FormMain f = StartWithProfile();
                Manager man = Env.Field<Manager>(f, "_manager");
                Tabs(f).SelectedIndex = 1;
                // With the Profile tab shown, New in the toolbar makes a profile; NewProfile
                // exists already, so this one is numbered (2), becomes active, and the bookmarks
                // tab takes its name.
                Choose(f, "toolStripDropDownButtonNew", "New Profile");
                Assert.Equal("NewProfile(2)", man.ActiveProject.NodeName);
                Assert.Equal("NewProfile(2)", Env.Field<TabPage>(f, "tabPageBookmark").Text);

                TListView list = Env.Find<TListView>(f, "listViewProjects");
                // Renames item 1 as a finished label edit would; the tab title follows because
                // item 1 is the active profile.
                Env.Call(list, "OnAfterLabelEdit", new LabelEditEventArgs(1, "Work"));
                Assert.Equal("Work", list.Items[1].Text);
                Assert.Equal("Work", Env.Field<TabPage>(f, "tabPageBookmark").Text);

                // This drop-down lists the profiles by name; choosing one makes it active.
                Choose(f, "toolStripDropDownButton", "NewProfile");
                Assert.Equal("NewProfile", Env.Field<TabPage>(f, "tabPageBookmark").Text);

                // The file path is taken before the delete, while the item still has its profile.
                string file = Utils.FileInfo(list.Get(list.Items[1])).FullName;
                list.Items[1].Selected = true;
                // Answer starts a form timer on this thread whose ticks run inside the message
                // box's modal loop, so it must be queued before the click that opens the box, or
                // the click would never return.
                Env.Answer(DialogResult.Yes);
                // On the Profile tab the Cut button deletes the selected profile, and its file
                // with it, after a Yes.
                Button(f, "toolStripButtonCut").PerformClick();
                Assert.Equal(new[] { "NewProfile" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.False(File.Exists(file));

                // The solution file is removed first, so the check below sees only what Save
                // rewrites.
                File.Delete(Utils.SOLUTION_PATHNAME);
                Button(f, "toolStripButtonSave").PerformClick();
                Assert.Contains("name=\"NewProfile\"", File.ReadAllText(Utils.SOLUTION_PATHNAME));
            });
        }

        [Fact]
        public void ProfilesDragDrop_RightEdgeMovesAfter_TextMergesAfterYes() {
            Env.Ui(() => {
                FormMain f = StartWithProfile();
                NewBookmark(f, "Mark", "http://example.org/");
                Button(f, "toolStripButtonSave").PerformClick();
                // New without a tab switch; the second profile, NewProfile(2), becomes active and
                // has no bookmarks.
                Env.Find<CtrlProfileManager>(f, "ctrlProjectsManager").New();
                Tabs(f).SelectedIndex = 1;
                TListView list = Env.Find<TListView>(f, "listViewProjects");

                // Item 0 (NewProfile) dropped 3 px inside item 1's right edge moves after it, so
                // the order becomes NewProfile(2), NewProfile, and no question is asked.
                DropOn(list, list.Items[0], list.Items[1], new Point(-3, 8));
                Assert.Equal(new[] { "NewProfile(2)", "NewProfile" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));

                Env.Answer(DialogResult.Yes);
                // NewProfile, now item 1 and holding Mark, dropped 8 px in on item 0's text area
                // asks to merge; after Yes the target takes the name target_source, and Mark
                // arrives under the root's first child.
                DropOn(list, list.Items[1], list.Items[0], new Point(8, 3));
                Assert.Equal("NewProfile(2)_NewProfile", list.Items[0].Text);
                Assert.Equal("NewProfile(2)_NewProfile", Env.Field<TabPage>(f, "tabPageBookmark").Text);
                Assert.Equal("Mark", Tree(f).RootNode.Nodes[0].Nodes[0].Text);
            });
        }

        /// <summary>
        /// Drops the profile of one item on another, at a point given from the target's top left
        /// (a negative X counts from its right edge).
        /// </summary>
        internal static void DropOn(TListView list, ListViewItem source, ListViewItem target, Point at) {
            // Worked example: a target spanning X 0 to 120 and Y 20 to 37 with at (-3, 8) gives
            // the point (117, 28); with at (8, 3) it gives (8, 23).
            Rectangle r = target.Bounds;
            Point pt = list.PointToScreen(new Point(at.X < 0 ? r.Right + at.X : r.X + at.X, r.Y + at.Y));
            // The drag data is a clone of the source item's profile node, not the node itself.
            IDataObject data = new DataObject(list.Get(source).Clone());
            // The event asks for Move, where the tree drops ask for Copy.
            Env.Call(list, "OnDragDrop", new DragEventArgs(data, 0, pt.X, pt.Y, DragDropEffects.All, DragDropEffects.Move));
            Env.Pump();
        }

        [Fact]
        public void Tray_ListsProfilesWithBookmarks_HidesAndRestores_ExitAsksToSave() {
            Env.Ui(() => {
                FormMain f = StartWithProfile();
                NewBookmark(f, "Mark", "http://example.org/");
                ContextMenuStrip tray = Env.Field<ContextMenuStrip>(f, "contextMenuStripTray");
                // Opening and closing the menu runs its opening handling; its entries are read
                // after it.
                tray.Show(new Point(100, 100));
                tray.Close();
                ToolStripMenuItem profile = (ToolStripMenuItem)tray.Items[0];
                Assert.Equal("NewProfile", profile.Text);
                // Past the first two items and any with empty text, the tail is fixed in this
                // order.
                Assert.Equal(new[] { "CenterToScreen", "Open Manager", "Exit" },
                    tray.Items.Cast<ToolStripItem>().Skip(2).Where(i => i.Text != "").Select(i => i.Text));
                Assert.Equal("Mark", profile.DropDownItems[0].Text);
                Env.Answer(DialogResult.OK);
                // Clicking a bookmark entry opens its URL, which ends in the error box here.
                profile.DropDownItems[0].PerformClick();
                Assert.Single(Env.Said);   // the play error box of this host

                Env.Answer(DialogResult.Yes);
                // A user close only hides the window: it leaves the taskbar and stays undisposed
                // until Exit later.
                f.Close();
                Assert.False(f.ShowInTaskbar);
                // The double-click handler is not public, so reflection raises it; it brings the
                // window back in the normal state.
                Env.Call(Env.Field<NotifyIcon>(f, "notifyIcon"), "OnDoubleClick", EventArgs.Empty);
                Assert.True(f.ShowInTaskbar);
                Assert.Equal(FormWindowState.Normal, f.WindowState);
                FormClosingEventArgs sessionEnd = new FormClosingEventArgs(CloseReason.WindowsShutDown, false);
                Env.Call(f, "OnFormClosing", sessionEnd);
                Assert.False(sessionEnd.Cancel);   // a log off closes, not hides

                // Typing a new name marks the profile changed, so Exit now asks whether to save.
                Env.Find<TextBox>(f, "textBoxName").Text = "Changed";
                // Cancel on that question keeps the window open; Yes next saves and disposes it.
                Env.Answer(DialogResult.Cancel);
                tray.Items["exitToolStripMenuItem"].PerformClick();
                Assert.False(f.IsDisposed);
                Env.Answer(DialogResult.Yes);
                tray.Items["exitToolStripMenuItem"].PerformClick();
                Assert.True(f.IsDisposed);
                Assert.Equal("Would you like to save changes?", Env.Said.Last());
            });
        }

        [Fact]
        public void Settings_LoginFieldsAndOptions_SavedOnCloseAndBack() {
            Env.Ui(() => {
                FormMain f = Env.Start();
                FormSettings dlg = Application.OpenForms.OfType<FormSettings>().Single();
                // The error provider is a private field of the login control, read by reflection
                // to see which boxes are flagged.
                ErrorProvider errors = Env.Field<ErrorProvider>(Env.Find<CtrlFStorage>(dlg, "ctrlRStorage"), "errorProvider");
                TextBox host = Env.Find<TextBox>(dlg, "textBoxHost");
                // At first start the empty host box carries an error; it clears once the host
                // holds a valid value below.
                Assert.NotEqual("", errors.GetError(host));
                Env.Find<TextBox>(dlg, "textBoxTitle").Text = "Home";
                host.Text = "localhost:2121";
                Env.Find<TextBox>(dlg, "textBoxUser").Text = "bm";
                Env.Find<TextBox>(dlg, "textBoxPwd").Text = "secret";
                Assert.Equal("", errors.GetError(host));

                // Each option acts on the main window at once: offline mode disables Sync and sets
                // its tooltip, always-on-top sets TopMost.
                Env.Find<CheckBox>(dlg, "checkBoxWorkOffline").Checked = true;
                Assert.False(Button(f, "toolStripButtonSync").Enabled);
                Assert.Equal("Offline Mode", Button(f, "toolStripButtonSync").ToolTipText);
                Env.Find<CheckBox>(dlg, "checkBoxAlwaysOnTop").Checked = true;
                Assert.True(f.TopMost);
                Env.Find<CheckBox>(dlg, "checkBoxAutoSync").Checked = true;
                // Closing the dialog stores the values; Utils.Load reads them back to prove it.
                dlg.Close();

                Utils.Load();
                Assert.Equal("localhost:2121", Utils.FtpHost);
                Assert.Equal("Home", Utils.FtpTitle);
                Assert.True(Utils.bWorkOffline && Utils.bAutoSync && new Reg().AlwaysOnTop);
            });
        }

        [Fact]
        public void Connections_NewConnection_ConnectToSwitchesFolderAndProfiles() {
            Env.Ui(() => {
                FormMain f = StartWithProfile();
                // The first connection is set directly in Utils, and Load moves the manager to
                // that connection's folder.
                Utils.FtpTitle = "First";
                Utils.FtpHost = "localhost:2121";
                Utils.FtpUser = "bm";
                Env.Field<Manager>(f, "_manager").Load();   // the First connection's folder
                Tabs(f).SelectedIndex = 1;
                // One profile in the First connection's folder, to count it again after switching
                // back.
                Env.Find<CtrlProfileManager>(f, "ctrlProjectsManager").New();

                Choose(f, "toolStripDropDownButtonMenu", "Connect To");
                ToolStripMenuItem connect = Env.Item<ToolStripDropDownButton>(f, "toolStrip", "toolStripDropDownButtonMenu")
                    .DropDownItems["connectToToolStripMenuItem"] as ToolStripMenuItem;
                // NewConn opens Settings for a blank connection: the host is empty and its folder
                // has no profiles.
                connect.DropDownItems["NewConn"].PerformClick();
                Assert.Single(Application.OpenForms.OfType<FormSettings>());
                Assert.Equal("", Utils.FtpHost);
                Assert.Empty(Env.Find<TListView>(f, "listViewProjects").Items);
                Utils.FtpTitle = "Second";
                Utils.FtpHost = "localhost:2121";
                Utils.FtpUser = "bm2";

                // Once the second connection is filled in, it is listed at index 1 and checked as
                // the active one.
                Choose(f, "toolStripDropDownButtonMenu", "Connect To");
                Assert.True(((ToolStripMenuItem)connect.DropDownItems[1]).Checked);
                // Index 0 is First: the title names it, and the working folder ends in host and
                // user, here ".../localhost:2121/bm/", holding the one profile made before.
                connect.DropDownItems[0].PerformClick();
                Assert.Equal("CPPBookMark - First", f.Text);
                Assert.EndsWith("localhost:2121" + Path.DirectorySeparatorChar + "bm" + Path.DirectorySeparatorChar,
                    Path.GetFullPath(Utils.WorkingFolder));
                Assert.Single(Env.Find<TListView>(f, "listViewProjects").Items);
            });
        }

        [Fact]
        public void Sync_FirstUploadsAll_AnotherFolderDownloadsAndMerges_WrongPasswordShowsError() {
            using (FtpServer ftp = new FtpServer()) {
                Env.Ui(() => {
                    Manager man;
                    FormMain f = StartConnected(ftp, out man);
                    string id = man.ActiveProject.NodeID;
                    NewBookmark(f, "Mark", "http://example.org/");

                    // The first sync of an empty server folder uploads the solution file, which
                    // names the profile id, and the profile itself as "<id>.txt".
                    Button(f, "toolStripButtonSync").PerformClick();
                    Assert.Contains(id, ftp.Read(Utils.SOLUTION_FILENAME));
                    Assert.Contains("Mark", ftp.Read(id + ".txt"));
                    Assert.Equal("Sync done", Env.Find<Label>(Env.Field<FormProgress>(f, "_progress"), "label").Text);

                    // bm2 logs into the same server folder, but its local folder is separate, so
                    // Load finds no profile there.
                    Env.Connect(ftp, "bm2", "secret");
                    man.Load();
                    Assert.Null(man.ActiveProject);
                    // Sync downloads the server's solution and profile and makes that profile
                    // active, with Mark in its file.
                    Button(f, "toolStripButtonSync").PerformClick();
                    Assert.Equal(id, man.ActiveProject.NodeID);
                    Assert.Contains("Mark", File.ReadAllText(Utils.FileInfo(man.ActiveProject).FullName));

                    // With a wrong password the server refuses the login; the progress window
                    // turns orange and shows the FTP reply code 530.
                    Utils.FtpPwd = "wrong";
                    Button(f, "toolStripButtonSync").PerformClick();
                    FormProgress progress = Env.Field<FormProgress>(f, "_progress");
                    Assert.Equal(Color.Orange, progress.BackColor);
                    Assert.Contains("530", Env.Find<Label>(progress, "label").Text);
                });
            }
        }

        [Fact]
        public void HelpAndReportABug_OpenTheirAddresses() {
            Env.Ui(() => {
                FormMain f = Env.Start();
                // Mono cannot shell-execute a URL here: each ends in the error box.
                Env.Answer(DialogResult.OK);
                // Each entry opens an address, which ends in one error box per entry; the two
                // answers are queued one at a time.
                Choose(f, "toolStripDropDownButtonMenu", "Help");
                Env.Answer(DialogResult.OK);
                Choose(f, "toolStripDropDownButtonMenu", "Report a Bug");
                Assert.Equal(2, Env.Said.Count);
            });
        }

        [Fact]
        public void About_ShowsNameVersionCompany_OkCloses() {
            Env.Ui(() => {
                FormMain f = Env.Start();
                string[] shown = null;
                // The About dialog is modal, so its handler is queued before the menu click; it
                // reads the labels and presses OK, whose DialogResult closes the dialog.
                Env.When(x => x is FormAbout, about => {
                    shown = about.Controls.OfType<Label>().Select(l => l.Text).ToArray();
                    about.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                });
                Choose(f, "toolStripDropDownButtonMenu", "About...");
                // The labels come in the order the designer adds them: name, version, company.
                Assert.Equal(new[] { "CPPBookMark", "Version " + typeof(FormMain).Assembly.GetName().Version, "JalmeLia.net" }, shown);
                // Nothing of the dialog is left open after OK.
                Assert.Empty(Application.OpenForms.OfType<FormAbout>());
            });
        }

        [Fact]
        public void SecondInstance_SaysAlreadyRunningAndCloses_FirstRunsOn() {
            // Another process under the test runner's own name stands for the first instance.
            string dir = Path.Combine(Path.GetTempPath(), "first-" + Guid.NewGuid());
            Directory.CreateDirectory(dir);
            string exe = Path.Combine(dir, Process.GetCurrentProcess().ProcessName);
            File.Copy("/bin/sleep", exe);
            // It sleeps 60 seconds, long enough to outlive the test body, and is killed at the
            // end.
            using (Process first = Process.Start(exe, "60")) {
                Env.Ui(() => {
                    // Bounds stored as if by the first instance; the second must leave them alone.
                    new Reg().FormBounds = new Rectangle(40, 50, 330, 380);
                    Env.Answer(DialogResult.OK);
                    FormMain f = Env.Start();
                    // The second start shows only this box, then disposes its window.
                    Assert.Equal(new[] { "The application already running" }, Env.Said);
                    Assert.True(f.IsDisposed);
                    Assert.Equal(new Rectangle(40, 50, 330, 380), new Reg().FormBounds);   // the first one's
                });
                // The first instance keeps running; the second one only closed itself.
                Assert.False(first.HasExited);
                first.Kill();
            }
        }
    }
}
