// Test helpers: a first-start state per test, one UI thread per test, answers to the program's
// message boxes, and the FTP server that Sync talks to.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CPPBookMark.Tests {
    static class Env {
        /// <summary>Texts of the message boxes answered so far in this test.</summary>
        public static List<string> Said = new List<string>();

        public static string DataRoot {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Reg.COMPANY_NAME); }
        }

        /// <summary>
        /// Runs a test body on its own STA thread, as Program runs the forms, from a first-start
        /// state: no registry key, no data folder, the connections loaded again.
        /// </summary>
        public static void Ui(Action body) {
            Exception failure = null;
            Thread t = new Thread(() => {
                try {
                    Said.Clear();
                    Wipe();
                    Utils.Load();
                    Wipe();
                    body();
                } catch (Exception e) {
                    failure = e;
                } finally {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
                }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.IsBackground = true;
            t.Start();
            if (!t.Join(TimeSpan.FromSeconds(60))) throw new TimeoutException("the test still waits, on a dialog perhaps");
            if (failure != null) throw new Exception(failure.Message, failure);
        }

        static void Wipe() {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + Reg.COMPANY_NAME, false);
            if (Directory.Exists(DataRoot)) Directory.Delete(DataRoot, true);
        }

        /// <summary>Creates and shows the main window as Program does, and lets it load.</summary>
        public static FormMain Start() {
            FormMain f = new FormMain();
            f.Show();
            Pump();
            return f;
        }

        public static void Pump() {
            for (int i = 0; i < 5; i++) { Application.DoEvents(); Thread.Sleep(20); }
        }

        public static T Find<T>(Control root, string name) where T : class {
            return root.Controls.Find(name, true).FirstOrDefault() as T;
        }

        public static T Item<T>(Control root, string strip, string name) where T : ToolStripItem {
            return Find<ToolStrip>(root, strip).Items[name] as T;
        }

        public static T Field<T>(object o, string name) {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args) {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>Runs act on the first visible open form that matches, once it opens.</summary>
        public static void When(Func<Form, bool> match, Action<Form> act) {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = 50;
            t.Tick += (s, e) => {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && match(x));
                if (f == null) return;
                t.Stop();
                t.Dispose();
                act(f);
            };
            t.Start();
        }

        /// <summary>
        /// Answers the next message box that the program opens with the given button, and keeps
        /// its text in Said.
        /// </summary>
        public static void Answer(DialogResult r) {
            When(f => f.GetType().Name == "MessageBoxForm", box => {
                Said.Add(Field<string>(box, "msgbox_text"));
                box.DialogResult = r;
            });
        }

        /// <summary>Makes the active connection point at the given FTP server and user.</summary>
        public static void Connect(FtpServer ftp, string user, string pwd) {
            Utils.FtpTitle = "Test " + user;
            Utils.FtpHost = "127.0.0.1:" + ftp.Port;
            Utils.FtpUser = user;
            Utils.FtpPwd = pwd;
        }
    }

    /// <summary>Debian's pyftpdlib on a free loopback port, users bm and bm2, password "secret".</summary>
    public sealed class FtpServer : IDisposable {
        public readonly int Port;
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "ftp-" + Guid.NewGuid());
        readonly Process _process;

        public FtpServer() {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            Port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Directory.CreateDirectory(Dir);
            // Two users share one folder, as two logins of one account on the same server.
            ProcessStartInfo psi = new ProcessStartInfo("/usr/bin/python3", "-c \"import sys;"
                + " from pyftpdlib.authorizers import DummyAuthorizer;"
                + " from pyftpdlib.handlers import FTPHandler; from pyftpdlib.servers import FTPServer;"
                + " a = DummyAuthorizer(); [a.add_user(u, 'secret', sys.argv[2], perm='elradfmwMT') for u in ('bm', 'bm2')];"
                + " FTPHandler.authorizer = a; FTPServer(('127.0.0.1', int(sys.argv[1])), FTPHandler).serve_forever()\" "
                + Port + " " + Dir);
            psi.UseShellExecute = false;
            psi.RedirectStandardError = true;
            _process = Process.Start(psi);
            _process.ErrorDataReceived += (s, e) => { };
            _process.BeginErrorReadLine();
            for (int i = 0; i < 100; i++) {
                try {
                    using (new TcpClient("127.0.0.1", Port)) return;
                } catch (SocketException) {
                    Thread.Sleep(100);
                }
            }
            throw new Exception("the FTP server did not start");
        }

        public string Read(string name) {
            return File.ReadAllText(Path.Combine(Dir, name));
        }

        public void Dispose() {
            _process.Kill();
            _process.WaitForExit();
        }
    }
}
