// The rules, branches and error paths that the jobs rest on, grouped by part.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static CPPBookMark.Tests.JobTests;

namespace CPPBookMark.Tests {
    public class ProfileRuleTests {
        [Fact]
        public void NewProfileNames_CountUp_RenameToTakenNameCountsToo_BlankRenameKeepsName() {
            Env.Ui(() => {
                FormMain f = StartWithProfile();
                CtrlProfileManager profiles = Env.Find<CtrlProfileManager>(f, "ctrlProjectsManager");
                // Each New takes the next free number: NewProfile, then (2), then (3).
                profiles.New();
                profiles.New();
                TListView list = Env.Find<TListView>(f, "listViewProjects");
                Assert.Equal(new[] { "NewProfile", "NewProfile(2)", "NewProfile(3)" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));

                // A blank or null label edit is refused and the old name stays.
                Env.Call(list, "OnAfterLabelEdit", new LabelEditEventArgs(0, "   "));
                Env.Call(list, "OnAfterLabelEdit", new LabelEditEventArgs(0, null));
                Assert.Equal("NewProfile", list.Items[0].Text);
                // Renaming NewProfile(2) to the taken name NewProfile counts on: (2) is its own
                // name and (3) is taken, yet it becomes (4), so its current name is not offered
                // back.
                Env.Call(list, "OnAfterLabelEdit", new LabelEditEventArgs(1, "NewProfile"));
                Assert.Equal("NewProfile(4)", list.Items[1].Text);
            });
        }

        [Fact]
        public void NoActiveProfile_DeleteAndMergeWork() {
            Env.Ui(() => {
                FormMain f = StartWithProfile();
                NewBookmark(f, "Mark", "http://example.org/");
                CtrlProfileManager profiles = Env.Find<CtrlProfileManager>(f, "ctrlProjectsManager");
                // Four profiles exist after these calls; the last, NewProfile(4) at index 3, is
                // active.
                profiles.New();
                profiles.New();
                profiles.New();
                Tabs(f).SelectedIndex = 1;
                TListView list = Env.Find<TListView>(f, "listViewProjects");
                Manager man = Env.Field<Manager>(f, "_manager");
                // Deleting the active profile at index 3 leaves none active, and deleting index 2
                // afterwards keeps it that way.
                foreach (int active in new[] { 3, 2 }) {
                    list.Items[active].Selected = true;
                    Env.Answer(DialogResult.Yes);
                    Button(f, "toolStripButtonCut").PerformClick();
                    Assert.Null(man.ActiveProject);
                }
                Assert.Equal(new[] { "NewProfile", "NewProfile(2)" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                // Each delete asked once before going ahead.
                Assert.Equal(2, Env.Said.Count(s => s.StartsWith("Are you sure")));

                Env.Answer(DialogResult.Yes);
                // With no profile active, NewProfile (holding Mark) merges into NewProfile(2), and
                // the result is written to the merged profile's file on disk.
                DropOn(list, list.Items[0], list.Items[1], new Point(8, 3));
                Assert.Equal("NewProfile(2)_NewProfile", list.Items[1].Text);
                Assert.Contains("Mark", File.ReadAllText(Utils.FileInfo(list.Get(list.Items[1])).FullName));
            });
        }

        [Fact]
        public void NoActiveProfile_TrayMenuListsEveryProfile() {
            Env.Ui(() => {
                FormMain f = StartWithProfile();
                // Mark is saved in NewProfile, the profile later listed in the tray.
                NewBookmark(f, "Mark", "http://example.org/");
                Button(f, "toolStripButtonSave").PerformClick();
                CtrlProfileManager profiles = Env.Find<CtrlProfileManager>(f, "ctrlProjectsManager");
                // NewProfile(2) is made active and then deleted, twice over, so the number (2) is
                // free again each time and in the end no profile is active.
                profiles.New();
                Tabs(f).SelectedIndex = 1;
                TListView list = Env.Find<TListView>(f, "listViewProjects");
                list.Items[1].Selected = true;
                Env.Answer(DialogResult.Yes);
                Button(f, "toolStripButtonCut").PerformClick();
                profiles.New();
                list.Items[1].Selected = true;
                Env.Answer(DialogResult.Yes);
                Button(f, "toolStripButtonCut").PerformClick();

                ContextMenuStrip tray = Env.Field<ContextMenuStrip>(f, "contextMenuStripTray");
                tray.Show(new Point(100, 100));
                tray.Close();
                // Five fixed items as at start, plus one entry for the single profile left.
                Assert.Equal(6, tray.Items.Count);
                ToolStripMenuItem profile = (ToolStripMenuItem)tray.Items[0];
                Assert.Equal("NewProfile", profile.Text);
                Assert.Equal("Mark", profile.DropDownItems[0].Text);
            });
        }

        [Fact]
        public void UnreadableSolutionFile_IsKeptAtStart() {
            Env.Ui(() => {
                Directory.CreateDirectory(Utils.WorkingFolder);
                // A truncated solution file that cannot be parsed.
                File.WriteAllText(Utils.SOLUTION_PATHNAME, "<Solution name=\"Solution\"><Project");
                new Reg().WorkOffline = true;
                Env.Start();
                // The start leaves the unreadable file as it was instead of replacing it.
                Assert.Equal("<Solution name=\"Solution\"><Project", File.ReadAllText(Utils.SOLUTION_PATHNAME));
            });
        }

        [Fact]
        public void ProfileFileThatCannotBeWritten_KeepsTheEditAndTheActiveProfile() {
            Env.Ui(() => {
                FormMain f = StartWithProfile();
                Manager man = Env.Field<Manager>(f, "_manager");
                Env.Find<CtrlProfileManager>(f, "ctrlProjectsManager").New();
                NewBookmark(f, "Mark", "http://example.org/");
                // FileShare.None keeps the active profile's file locked, so saving it while
                // switching profiles fails.
                using (new FileStream(Utils.FileInfo(man.ActiveProject).FullName, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) {
                    Choose(f, "toolStripDropDownButton", "NewProfile");
                }
                // The failed save stops the switch: NewProfile(2) stays active and Mark stays in
                // the tree.
                Assert.Equal("NewProfile(2)", man.ActiveProject.NodeName);
                Assert.Equal("Mark", Tree(f).RootNode.Nodes[0].Text);
            });
        }

        [Fact]
        public void ProfileList_DropOnEmptySpaceOrItselfChangesNothing() {
            Env.Ui(() => {
                FormMain f = StartWithProfile();
                Env.Find<CtrlProfileManager>(f, "ctrlProjectsManager").New();
                Tabs(f).SelectedIndex = 1;
                TListView list = Env.Find<TListView>(f, "listViewProjects");
                // Item 0 dropped on itself near its right edge, then on a point 400, 150 from item
                // 1's corner, away from the items.
                DropOn(list, list.Items[0], list.Items[0], new Point(-3, 8));
                DropOn(list, list.Items[0], list.Items[1], new Point(400, 150));
                Assert.Equal(new[] { "NewProfile", "NewProfile(2)" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                // Neither drop asks anything.
                Assert.Empty(Env.Said);
            });
        }
    }

    public class BookmarkRuleTests {
        static ToolStripItem Context(FormMain f, string name) {
            // The bookmark control's context menu is a private field; its items are taken by name.
            return Env.Field<ContextMenuStrip>(Env.Find<CtrlBookMark>(f, "ctrlBookMark"), "contextMenuStrip").Items[name];
        }

        /// <summary>A new folder in the root, and after it the bookmark "Mark".</summary>
        static TTreeNode FolderAndMark(FormMain f, out TTreeNode folder) {
            Choose(f, "toolStripDropDownButtonNew", "New Folder");
            folder = Tree(f).ActiveNode;
            // The root is selected again so Mark goes into the root after the folder, not into the
            // folder.
            Tree(f).SelectedNode = Tree(f).RootNode;
            return NewBookmark(f, "Mark", "http://example.org/");
        }

        [Fact]
        public void Delete_AsksFirst_NoKeepsTheNode_RootNeverGoes() {
            Env.Ui(() => {
                FormMain f = StartWithProfile();
                TTreeView tree = Tree(f);
                // Cut is off while the root is active and on for a bookmark.
                Assert.False(Button(f, "toolStripButtonCut").Enabled);
                NewBookmark(f, "Mark", "http://example.org/");
                Assert.True(Button(f, "toolStripButtonCut").Enabled);
                // No keeps the node; then the Delete key, raised through the control's key-up
                // handler, removes it after Yes.
                Env.Answer(DialogResult.No);
                Context(f, "deleteToolStripMenuItem").PerformClick();
                Assert.Single(tree.RootNode.Nodes);
                Env.Answer(DialogResult.Yes);
                Env.Call(Env.Find<CtrlBookMark>(f, "ctrlBookMark"), "treeView_KeyUp", tree, new KeyEventArgs(Keys.Delete));
                Assert.Empty(tree.RootNode.Nodes);
                Assert.Equal(2, Env.Said.Count);
                // After the delete the root becomes active.
                Assert.Same(tree.RootNode, tree.ActiveNode);
                // Deleting with only the root active asks nothing and removes nothing: the count
                // stays 2.
                Context(f, "deleteToolStripMenuItem").PerformClick();
                Assert.Equal(2, Env.Said.Count);
            });
        }

        [Fact]
        public void CutCopyPaste_PastesIntoFoldersOnly_CopyGetsNewIds() {
            Env.Ui(() => {
                FormMain f = StartWithProfile();
                TTreeView tree = Tree(f);
                TTreeNode folder;
                TTreeNode mark = FolderAndMark(f, out folder);
                // A name with characters outside ASCII, set before the copy, must come back
                // unchanged from the clipboard.
                string name = "Caf\u00e9 \u65e5\u672c";
                Env.Find<TextBox>(f, "textBoxName").Text = name;
                Context(f, "copyToolStripMenuItem").PerformClick();
                // The clipboard holds a node now; a bookmark cannot take a paste, a folder can.
                Assert.False(mark.CanPasteFromClipboard());
                Assert.True(folder.CanPasteFromClipboard());

                tree.SelectedNode = folder;
                Context(f, "pasteToolStripMenuItem").PerformClick();
                TTreeNode copy = (TTreeNode)folder.Nodes[0];
                Assert.Equal(name, copy.NodeName);
                Assert.Equal("http://example.org/", copy.NodeURL);
                // The pasted copy keeps name and URL but gets a new id.
                Assert.NotEqual(mark.NodeID, copy.NodeID);

                tree.SelectedNode = mark;
                // Cut takes the node out of the tree at once; pasting on the root appends it after
                // the folder, at index 1.
                Context(f, "cutToolStripMenuItem").PerformClick();
                Assert.Single(tree.RootNode.Nodes);
                tree.SelectedNode = tree.RootNode;
                Context(f, "pasteToolStripMenuItem").PerformClick();
                Assert.Equal(name, ((TTreeNode)tree.RootNode.Nodes[1]).NodeName);
            });
        }

        [Fact]
        public void NoProfile_CopyIsOff() {
            Env.Ui(() => {
                new Reg().WorkOffline = true;
                FormMain f = Env.Start();
                ContextMenuStrip menu = Env.Field<ContextMenuStrip>(Env.Find<CtrlBookMark>(f, "ctrlBookMark"), "contextMenuStrip");
                menu.Show(Tree(f), new Point(50, 50));
                menu.Close();
                // With no profile, opening the menu disables Copy, and a click on it does nothing.
                Assert.False(Context(f, "copyToolStripMenuItem").Enabled);
                Context(f, "copyToolStripMenuItem").PerformClick();
            });
        }

        [Fact]
        public void TextAndCommentsInTheFiles_ArePassedOverAndCopied() {
            Env.Ui(() => {
                FormMain f = StartWithProfile();
                Manager man = Env.Field<Manager>(f, "_manager");
                Button(f, "toolStripButtonSave").PerformClick();
                // A hand-made profile with a comment node and text inside the bookmark element.
                File.WriteAllText(Utils.FileInfo(man.ActiveProject).FullName, "<Folder id=\"r\" name=\"Root\"><!-- by hand -->"
                    + "<Document id=\"m\" name=\"Mark\" url=\"http://example.org/\">note</Document></Folder>");
                // A comment is put before the first Project element of the solution file as well.
                File.WriteAllText(Utils.SOLUTION_PATHNAME, File.ReadAllText(Utils.SOLUTION_PATHNAME).Replace("<Project", "<!-- by hand --><Project"));
                man.Load();
                Assert.Equal("Mark", Tree(f).RootNode.Nodes[0].Text);
                Utils.FtpActiveProjectId = "";   // none stored: the first profile
                man.Load();
                TTreeView tree = Tree(f);
                Assert.Equal("Mark", tree.RootNode.Nodes[0].Text);
                // FindLatest returns the bookmark node "m", passing over the comment.
                Assert.Equal("m", man.Doc.TopNode.FindLatest().NodeID);
                // The solution's comment is not listed as a profile.
                Assert.Single(Env.Find<TListView>(f, "listViewProjects").Items);

                ContextMenuStrip tray = Env.Field<ContextMenuStrip>(f, "contextMenuStripTray");
                tray.Show(new Point(100, 100));
                tray.Close();
                Assert.Equal("Mark", ((ToolStripMenuItem)tray.Items[0]).DropDownItems[0].Text);

                tree.SelectedNode = tree.RootNode.Nodes[0];
                Context(f, "copyToolStripMenuItem").PerformClick();
                tree.SelectedNode = tree.RootNode;
                Context(f, "pasteToolStripMenuItem").PerformClick();
                // The copy carries the text "note" along with the element.
                Assert.Contains(">note</Document>", tree.RootNode.Nodes[1].ToString());
                Env.Find<CtrlProfileManager>(f, "ctrlProjectsManager").New();
                // New still works after these files: the next name is NewProfile(2).
                Assert.Equal("NewProfile(2)", man.ActiveProject.NodeName);
            });
        }

        [Fact]
        public void TreeDrop_NodeIntoFolderOrAfterNode_FilesBecomeFileBookmarks_WrongDestinationsRefused() {
            Env.Ui(() => {
                FormMain f = StartWithProfile();
                TTreeView tree = Tree(f);
                TTreeNode folder;
                TTreeNode mark = FolderAndMark(f, out folder);

                // Dropped on the folder's upper half, Mark moves into the folder and leaves the
                // root.
                Drop(tree, folder, new DataObject(mark));
                Assert.Equal("Mark", ((TTreeNode)folder.Nodes[0]).NodeName);
                Assert.Single(tree.RootNode.Nodes);
                // Expanded so the folder's children have bounds for the drops below.
                folder.Expand();

                string file = Path.Combine(Path.GetTempPath(), "notes.txt");
                File.WriteAllText(file, "x");
                DataObject files = new DataObject();
                files.SetData(DataFormats.FileDrop, new[] { file });
                // A dropped file becomes a bookmark named by its file name, with the file's URI as
                // URL.
                Drop(tree, tree.RootNode, files);
                TTreeNode dropped = (TTreeNode)tree.RootNode.Nodes[1];
                Assert.Equal("notes.txt", dropped.NodeName);
                Assert.Equal(new Uri(file).ToString(), dropped.NodeURL);

                Env.Answer(DialogResult.OK);
                // A folder cannot go onto a bookmark or into its own child; each refusal shows a
                // box and the root keeps its two nodes.
                Drop(tree, dropped, new DataObject(folder));
                Env.Answer(DialogResult.OK);
                Drop(tree, (TTreeNode)folder.Nodes[0], new DataObject(folder));
                Assert.Equal(new[] { "Wrong destination folder", "Wrong destination folder" }, Env.Said);
                Assert.Equal(2, tree.RootNode.Nodes.Count);

                // The lower half of Mark: notes.txt goes after Mark inside the folder.
                Drop(tree, (TTreeNode)folder.Nodes[0], new DataObject(dropped), true);
                Assert.Equal(new[] { "Mark", "notes.txt" }, folder.Nodes.Cast<TTreeNode>().Select(n => n.NodeName));
                Assert.Single(tree.RootNode.Nodes);
                // The XML under the profile's top node matches the tree: its first child, the
                // folder, holds the two nodes.
                Assert.Equal(2, Env.Field<Manager>(f, "_manager").Doc.TopNode.FirstChild.ChildNodes.Count);
            });
        }

        [Fact]
        public void TreeDrag_WithTheMouse_MovesThePressedNode_AfterOrIntoAFolder() {
            Env.Ui(() => {
                FormMain f = StartWithProfile();
                TTreeView tree = Tree(f);
                TTreeNode folder;
                TTreeNode mark = FolderAndMark(f, out folder);
                // The root is selected again so Mail is made in the root, after Mark.
                tree.SelectedNode = tree.RootNode;
                TTreeNode mail = NewBookmark(f, "Mail", "http://mail.example.org/");
                tree.SelectedNode = tree.RootNode;

                // Mail pressed unselected, dropped on the lower edge of the folder: after it.
                MouseDrag(tree, mail, folder, folder.Bounds.Bottom - 3);
                Assert.False(f.IsDisposed);
                // Mail dragged to the folder's lower edge lands after it: folder, Mark, Mail
                // becomes folder, Mail, Mark.
                Assert.Equal(new[] { folder, mail, mark }, tree.RootNode.Nodes.Cast<TTreeNode>());

                // Near the folder's top the drop goes into the folder.
                MouseDrag(tree, mark, folder, folder.Bounds.Y + 3);
                Assert.Same(folder, mark.Parent);
                Assert.Equal(new[] { folder, mail }, tree.RootNode.Nodes.Cast<TTreeNode>());
            });
        }

        /// <summary>
        /// Presses on a node and drags it up to the given height over another node with real X mouse
        /// events (xdotool), 10 px a step, while the form's messages run.
        /// </summary>
        static void MouseDrag(TTreeView tree, TTreeNode node, TTreeNode over, int y) {
            // Both points become screen coordinates, as the X mouse events work on the screen.
            Point from = tree.PointToScreen(new Point(node.Bounds.X + 5, node.Bounds.Y + node.Bounds.Height / 2));
            Point to = tree.PointToScreen(new Point(over.Bounds.X + 5, y));
            string steps = "mousemove " + from.X + " " + from.Y + " sleep 0.2 mousedown 1";
            // Worked example: from Y 300 to Y 255 the moves go to 290, 280, 270 and 260 at the
            // target X, then to 255; the first step already shifts X to the target.
            for (int at = from.Y - 10; at > to.Y; at -= 10) steps += " sleep 0.05 mousemove " + to.X + " " + at;
            steps += " sleep 0.05 mousemove " + to.X + " " + to.Y + " sleep 0.3 mouseup 1";
            ProcessStartInfo psi = new ProcessStartInfo("xdotool", steps);
            psi.UseShellExecute = false;
            Process xdotool = Process.Start(psi);
            while (!xdotool.HasExited) Env.Pump();
            Env.Pump();
        }
    }

    public class SettingsRuleTests {
        [Fact]
        public void LoginInfoCheck_NamesTheFirstMissingField() {
            // The checks run in the order host, user, title, and the first failing one is named.
            LoginInfo info = new LoginInfo();
            // "ab" is too short for a host; the login field test flags it too.
            info._host = "ab";
            Assert.False(info.CheckLoginInfo());
            Assert.Equal("Please, specify Ftp host", info.errorString);
            info._host = "localhost:2121";
            Assert.False(info.CheckLoginInfo());
            Assert.Equal("Please, specify Ftp user name", info.errorString);
            info._user = "bm";
            Assert.False(info.CheckLoginInfo());
            Assert.Equal("Please, specify Ftp Connection title", info.errorString);
            info._title = "Home";
            // No password is needed to pass this check.
            Assert.True(info.CheckLoginInfo());
        }

        [Fact]
        public void LoginFields_FlagEmptyTitleAndShortHostUserPassword() {
            Env.Ui(() => {
                FormMain f = Env.Start();
                FormSettings dlg = Application.OpenForms.OfType<FormSettings>().Single();
                CtrlFStorage login = Env.Find<CtrlFStorage>(dlg, "ctrlRStorage");
                ErrorProvider errors = Env.Field<ErrorProvider>(login, "errorProvider");
                string[] boxes = { "textBoxTitle", "textBoxHost", "textBoxUser", "textBoxPwd" };
                // Worked example: "ab" flags host, user and password but not the title; an empty
                // title is flagged, while "abc" clears the other three, so those fail at two
                // characters and pass at three.
                foreach (string box in boxes) Env.Find<TextBox>(login, box).Text = "ab";
                Assert.Equal(new[] { false, true, true, true }, boxes.Select(b => errors.GetError(Env.Find<TextBox>(login, b)) != ""));
                Env.Find<TextBox>(login, "textBoxTitle").Text = "";
                foreach (string box in boxes.Skip(1)) Env.Find<TextBox>(login, box).Text = "abc";
                Assert.Equal(new[] { true, false, false, false }, boxes.Select(b => errors.GetError(Env.Find<TextBox>(login, b)) != ""));
            });
        }

        [Fact]
        public void SettingOfAnotherType_IsReportedAtStart() {
            Env.Ui(() => {
                // SetValue with an int stores a DWORD, while the program keeps FtpCount as a
                // string ("2" in the storage test), so the value has the wrong type.
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Reg.RegPath(Reg.SETTINGS_SEC)).SetValue(Reg.FTP_COUNT, 1);
                Env.Answer(DialogResult.OK);
                Env.Start();
                // The start reports it in one box and goes on.
                Assert.Single(Env.Said);
            });
        }

        [Fact]
        public void MenuWorkOffline_TurnsSyncOffAndOn() {
            Env.Ui(() => {
                FormMain f = StartWithProfile();
                Assert.False(Button(f, "toolStripButtonSync").Enabled);
                // The menu entry turns offline mode off: Sync is enabled, with the tooltip "Sync".
                Choose(f, "toolStripDropDownButtonMenu", "Work Offline");
                Assert.True(Button(f, "toolStripButtonSync").Enabled);
                Assert.Equal("Sync", Button(f, "toolStripButtonSync").ToolTipText);
                Assert.False(Utils.bWorkOffline);
            });
        }
    }

    public class StorageRuleTests {
        [Fact]
        public void Connections_EmptyOnesSkipped_ActiveComesBack() {
            Env.Ui(() => {
                // Connection A is the active one, set through Utils; the blank LoginInfo added
                // next is left out on save.
                Utils.FtpTitle = "A";
                Utils.FtpHost = "hostA";
                Utils.FtpUser = "userA";
                Utils.FtpAdd(new LoginInfo());
                LoginInfo b = new LoginInfo();
                b._title = "B";
                b._host = "hostB";
                b._user = "userB";
                Utils.FtpAdd(b);
                Utils.Save();
                // Two entries are counted: A and B, without the blank one.
                Assert.Equal("2", new Reg().FtpCount);

                Utils.Load();
                Assert.Equal(new[] { "A", "B" }, Utils._logins.Select(l => l._title));
                // B, the last added, is active again after the reload, by host and by id.
                Assert.Equal("hostB", Utils.FtpHost);
                Assert.Equal(b._id, Utils.FtpId);
            });
        }

        [Fact]
        public void SelectedNodes_FileKeepsOneSection_SplitsAtFirstEquals() {
            Env.Ui(() => {
                Directory.CreateDirectory(Utils.WorkingFolder);
                // Only the "[Selected Nodes]" section is read; a line with no '=' is passed over,
                // and "p2=a=b" splits at its first '=' into key p2 and value "a=b".
                File.WriteAllLines(Utils.SETTINGS_FILENAME, new[] {
                    "[Other]", "x=1", "[Selected Nodes]", "p1=n1", "p2=a=b", "no delimiter", "[Later]", "p3=n3" });
                SelNodes nodes = new SelNodes();
                nodes.Load();
                Assert.Equal(new[] { "p1=n1", "p2=a=b" }, nodes.Select(p => p.Key + "=" + p.Value));

                nodes["p3"] = "n3";
                // Saving writes that section alone, so the other sections and the skipped line are
                // gone from the file.
                nodes.SaveModified();
                Assert.Equal(new[] { "[Selected Nodes]", "p1=n1", "p2=a=b", "p3=n3" }, File.ReadAllLines(Utils.SETTINGS_FILENAME));
            });
        }

        [Fact]
        public void FindNotOlder_FindsTheNodeOnlyWhenItIsAsRecent() {
            TXmlDoc here = new TXmlDoc("Solution", "Solution");
            XXmlNode local = here.TopNode.Add("Project", "P");
            TXmlDoc there = new TXmlDoc("Solution", "Solution");
            // CreateCopy gives the remote node the same id and time stamp as the local one.
            XXmlNode remote = (XXmlNode)there.CreateCopy(local);
            there.TopNode.AppendChild(remote);

            Assert.Same(remote, there.TopNode.FindNotOlder(local));   // same stamp: nothing to send
            // "R" writes the RFC 1123 format; the remote copy is now a minute older.
            remote.SetAttribute(Attr.LastWriteTimeUtc, DateTime.UtcNow.AddMinutes(-1).ToString("R"));
            Assert.Null(there.TopNode.FindNotOlder(local));            // newer here: upload
            Assert.Same(local, here.TopNode.FindNotOlder(remote));     // older there: no download
            // An empty document holds no node with that id.
            Assert.Null(new TXmlDoc("Solution", "Solution").TopNode.FindNotOlder(local));
        }
    }

    public class SyncRuleTests {
        [Fact]
        public void EditSavedBeforeQuitting_ReachesTheServerAtTheNextSync() {
            using (FtpServer ftp = new FtpServer()) {
                Env.Ui(() => {
                    Env.Connect(ftp, "bm", "secret");
                    Manager man = new Manager();
                    // OnPrepare runs before DoSync, here and wherever a Manager is used without
                    // the window.
                    man.OnPrepare();
                    XXmlNode profile = man.CreateNewProject();
                    man.OpenProject(profile);   // as the profile list does on ProjectCreated
                    string id = profile.NodeID;
                    // The first sync uploads the new profile.
                    Assert.True(man.DoSync());
                    Thread.Sleep(1100);   // the stamps count whole seconds

                    // The edit goes in as a Document node with a URL; SetModified, SaveProject and
                    // Utils.Save leave it on disk, as after quitting.
                    man.Doc.TopNode.Add(TNodeType.Document.ToString(), "Later").SetAttribute(Attr.URL, "http://example.org/");
                    man.SetModified();
                    man.SaveProject();
                    Utils.Save();

                    // A new Manager stands for the next run; its sync finds the local profile
                    // newer and uploads it.
                    Utils.Load();
                    Manager again = new Manager();
                    again.OnPrepare();
                    Assert.True(again.DoSync());
                    Assert.Contains("Later", ftp.Read(id + ".txt"));
                });
            }
        }

        [Fact]
        public void AutoSync_RunsOnTheWindowsThread() {
            using (FtpServer ftp = new FtpServer()) {
                Env.Ui(() => {
                    Manager man;
                    FormMain f = StartConnected(ftp, out man);
                    Button(f, "toolStripButtonSync").PerformClick();
                    Button(f, "toolStripButtonSync").PerformClick();   // finds the server's copy: connected
                    // With auto sync on, the bookmark made below starts a sync without the button.
                    man.bAutoSync = true;
                    int syncThread = 0;
                    // The listener records the thread that raises SyncStarted.
                    man._listener += (s, e) => { if (e.Event == ManagerEventArgs.Act.SyncStarted) syncThread = Thread.CurrentThread.ManagedThreadId; };
                    Thread.Sleep(1100);   // the stamps count whole seconds
                    NewBookmark(f, "Mark", "http://example.org/");
                    Stopwatch waited = Stopwatch.StartNew();
                    while (syncThread == 0 && waited.Elapsed.TotalSeconds < 45) Env.Pump();
                    // The sync ran on the window's thread, not on a worker.
                    Assert.Equal(Thread.CurrentThread.ManagedThreadId, syncThread);
                    Assert.Contains("Mark", ftp.Read(man.ActiveProject.NodeID + ".txt"));
                });
            }
        }

        [Fact]
        public void Storage_MissingRemoteFileKeepsTheLocalOne_FailuresThrow_EmptyFolderListsNothing() {
            // The server is started and stopped, leaving a port with no server behind it.
            FtpServer dead = new FtpServer();
            dead.Dispose();
            using (FtpServer ftp = new FtpServer()) {
                Env.Ui(() => {
                    Env.Connect(ftp, "bm", "secret");
                    string dir = Path.Combine(Path.GetTempPath(), "local-" + Guid.NewGuid()) + Path.DirectorySeparatorChar;
                    Directory.CreateDirectory(dir);
                    File.WriteAllText(dir + "p.txt", "<Folder />");
                    FStorage storage = new FStorage(dir, Utils.Ftp);
                    // The new server folder has no files, so the list is empty.
                    Assert.Empty(storage.GetFileList());
                    // p.txt is not on the server; the download leaves the local file unchanged.
                    storage.Download("p.txt");
                    Assert.Equal("<Folder />", File.ReadAllText(dir + "p.txt"));

                    Env.Connect(dead, "bm", "secret");
                    // Against the dead port both transfers throw BiException, and the local file
                    // is still unchanged.
                    Assert.Throws<BiException>(() => storage.Upload("p.txt"));
                    Assert.Throws<BiException>(() => storage.Download("p.txt"));
                    Assert.Equal("<Folder />", File.ReadAllText(dir + "p.txt"));
                });
            }
        }

        [Fact]
        public void DeadServer_EndsInTheErrorStatus() {
            FtpServer ftp = new FtpServer();
            ftp.Dispose();
            Env.Ui(() => {
                Env.Connect(ftp, "bm", "secret");
                Manager man = new Manager();
                string error = null;
                man._listener += (s, e) => { if (e.Event == ManagerEventArgs.Act.ErrorStatus) error = e.Text; };
                man.OnPrepare();
                // DoSync returns false and the ErrorStatus event carries a message.
                Assert.False(man.DoSync());
                Assert.NotNull(error);
            });
        }
    }
}
