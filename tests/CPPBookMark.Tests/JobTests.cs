// One test a job, each through FormMain and the controls that it joins, from a first start.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CPPBookMark.Tests {
    public class JobTests {
        [Fact]
        public void Start_ShowsWindowToolbarTabsTrayAndSettings_AndBringsBoundsBack() {
            Env.Ui(() => {
                FormMain f = Env.Start();
                ToolStrip bar = Env.Find<ToolStrip>(f, "toolStrip");
                Assert.Equal(new[] { "New", "Open", "Save", "Cut", "Play", "Sync", "Settings", "Menu" },
                    bar.Items.Cast<ToolStripItem>().Select(i => i.Text));
                TabControl tabs = Env.Find<TabControl>(f, "tabControl");
                Assert.Equal("Profile", tabs.TabPages[1].Text);
                Assert.Equal(5, Env.Field<ContextMenuStrip>(f, "contextMenuStripTray").Items.Count);
                Assert.True(Env.Field<NotifyIcon>(f, "notifyIcon").Visible);
                // First start: a real size, wholly on screen, and Settings over it.
                Assert.True(f.Width >= 200 && f.Height >= 300);
                Assert.True(Screen.PrimaryScreen.WorkingArea.Contains(f.Bounds));
                Form settings = Application.OpenForms.OfType<FormSettings>().Single();
                Assert.True(f.Bounds.Contains(settings.Bounds));
                Assert.Equal("Please, specify Ftp host", Utils.Ftp.errorString);

                f.Bounds = new Rectangle(40, 50, 330, 380);
                new Reg().AlwaysOnTop = true;
                Env.Item<ToolStripDropDownButton>(f, "toolStrip", "toolStripDropDownButtonMenu")
                    .DropDownItems["exitToolStripMenuItemTray"].PerformClick();
                Assert.True(f.IsDisposed);

                FormMain again = Env.Start();
                Assert.Equal(new Rectangle(40, 50, 330, 380), again.Bounds);
                Assert.True(again.TopMost);
            });
        }
    }
}
