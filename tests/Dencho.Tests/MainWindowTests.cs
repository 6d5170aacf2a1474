/*
 * Drives the main window end to end. WithMain shows frmMain, lets its startup run and hands it to
 * a job that clicks menu or footer items found through Ui, then closes it. Meanwhile a Ui.Answerer
 * timer answers each modal form that startup or the job opens: passwords, folder and file pickers,
 * message boxes. The tests then check files, Properties.Settings.Default and the database through
 * clsSqliteData. Settings, clsCommon flags, the current database and the XDG variables are
 * process-wide, so each test sets what it relies on before starting the window.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.CSharp;
using Xunit;

namespace Dencho.Tests
{
    /// <summary>Reaches the screens' controls and handlers, and answers the modal forms of a job.</summary>
    internal static class Ui
    {
        /// <summary>
        /// Searches child controls at every depth. Throws IndexOutOfRangeException when none has
        /// the name and InvalidCastException when the match is not a T.
        /// </summary>
        public static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true)[0];

        static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        /// <summary>
        /// Walks drop-down items at every depth, so a menu item is found however deeply it is
        /// nested.
        /// </summary>
        static IEnumerable<ToolStripItem> All(ToolStripItemCollection c) =>
            c.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem d ? All(d.DropDownItems) : new ToolStripItem[0]));

        /// <summary>
        /// Matches the item's Name, not its text, and throws InvalidOperationException when no item
        /// under mnsMenu has it.
        /// </summary>
        public static ToolStripItem Menu(Form main, string name) => All(Find<MenuStrip>(main, "mnsMenu").Items).First(i => i.Name == name);

        /// <summary>
        /// Looks the method up by name alone among non-public instance methods, so the method must
        /// not be overloaded. Exceptions it throws arrive wrapped in TargetInvocationException.
        /// </summary>
        public static object Call(object o, string method, params object[] args) =>
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);

        /// <summary>Clicks as the mouse does (a check box or radio button changes first).</summary>
        public static void Click(Control c) => Call(c, "OnClick", EventArgs.Empty);

        /// <summary>From a timer: folder dialog picks Folder (on the desktop), file dialog takes File,
        /// password dialog the next Passwords (cancelled when none is left), a message box goes to
        /// Messages; other forms close.</summary>
        public sealed class Answerer : IDisposable
        {
            /// <summary>
            /// Folder is the Text of a child of the folder tree's first node. File is typed into
            /// the file dialog's name box; when File is null, the dialog is accepted as it stands.
            /// </summary>
            public string Folder, File;
            /// <summary>
            /// Passwords are taken front to back, one per visible password box. Each message box
            /// adds its caption, a colon and its text to Messages.
            /// </summary>
            public List<string> Passwords = new List<string>(), Messages = new List<string>();
            /// <summary>
            /// Every tick that finds a modal form adds its type. A form left open after OK, as with
            /// a wrong password, is therefore counted again on the next tick.
            /// </summary>
            public List<Type> Forms = new List<Type>();
            readonly Timer m_tmr = new Timer { Interval = 100 };

            public Answerer()
            {
                // Ticks come on the thread that made the Answerer, and only while that thread
                // pumps messages, as in a modal loop or Application.DoEvents.
                m_tmr.Tick += (s, e) => Answer();
                m_tmr.Start();
            }

            void Answer()
            {
                // Only visible modal forms are answered; the main window and its MDI children are
                // not modal and are left alone.
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.Modal);
                if (f == null) return;
                Forms.Add(f.GetType());
                if (f is dlgInputPassword || f is dlgPdfPassword)
                {
                    if (Passwords.Count == 0)
                    {
                        // Closing without a password is how a cancel reaches the code that showed
                        // the dialog.
                        f.Close();
                        return;
                    }
                    // Boxes are filled in the order txtPassword, then txtNewPassword, and hidden
                    // boxes are skipped. With Passwords "" and 新pw and both boxes visible, the
                    // current password is empty and the new one is 新pw.
                    foreach (Control txt in new[] { "txtPassword", "txtNewPassword" }.SelectMany(n => f.Controls.Find(n, true)).Where(t => t.Visible))
                    {
                        txt.Text = Passwords[0];
                        Passwords.RemoveAt(0);
                    }
                    Find<Button>(f, "btnOk").PerformClick();
                }
                else if (f.GetType().DeclaringType == typeof(CommonDialog))
                {
                    // A tree view marks the folder dialog. Its first node is expanded and the
                    // child whose Text equals Folder is chosen; First throws when there is none.
                    TreeView tv = All(f).OfType<TreeView>().FirstOrDefault();
                    if (tv != null)
                    {
                        tv.Nodes[0].Expand();
                        tv.SelectedNode = tv.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == Folder);
                    }
                    else if (File != null)
                    {
                        // The name box is the combo of exactly type ComboBox with the editable
                        // DropDown style; subclasses and drop-down lists are passed over.
                        All(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = File;
                    }
                    f.AcceptButton.PerformClick();
                }
                else
                {
                    // A message box is recognized by its private msgbox_text field. Any other form
                    // is closed without being recorded in Messages.
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null) Messages.Add(f.Text + ":" + text.GetValue(f));
                    f.Close();
                }
            }

            public void Dispose() => m_tmr.Dispose();
        }
    }

    /// <summary>メイン画面(frmMain)の起動とメニュー</summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Closes and disposes the window in finally, so a failing assertion in job still leaves no
        /// window behind for the next test.
        /// </summary>
        internal static void WithMain(Action<frmMain> job)
        {
            var main = new frmMain();
            try
            {
                main.Show();
                Application.DoEvents();
                job(main);
            }
            finally
            {
                main.Close();
                main.Dispose();
            }
        }

        /// <summary>clsCommon.WorkDirectory lies under XDG_DATA_HOME on Mono.</summary>
        static string NewWorkFolder()
        {
            // Only points XDG_DATA_HOME at a fresh folder and returns the work folder expected
            // under it. The work folder is not created: tests that need it beforehand create it,
            // while the start test leaves that to frmMain.
            string data = TestEnv.NewFolder();
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
            return Path.Combine(data, "SystemZero", "電帳DB");
        }

        /// <summary>A database with record x, the licence check passed.</summary>
        static void Licensed()
        {
            // Clears FreeMode and RestrictionMode as after a passed licence check, and updates the
            // structure before record x is written with today's date and class 1.
            TestEnv.NewDatabase();
            clsCommon.FreeMode = false;
            clsCommon.RestrictionMode = false;
            clsSqliteData.UpdateStrcuture();
            Write("x", DateTime.Today, 1);
        }

        /// <summary>
        /// Every record gets the same ACME, V-9, 紙, 私, 100 and data bytes; only id, date and class
        /// vary.
        /// </summary>
        static void Write(string id, DateTime d, int cls) =>
            clsSqliteData.WriteTransaction(id, d, cls, "ACME", "", "V-9", "紙", "私", 100, "", new byte[] { 1, 2, 3 });

        static string Encrypted(string password)
        {
            // Copies the current database, opened with an empty password, into a new folder,
            // encrypted with the given password. The copy holds whatever was written before the
            // call.
            string enc = Path.Combine(TestEnv.NewFolder(), "暗号.db");
            clsSqliteData.CopyEncryptDb(Properties.Settings.Default.DbFilePath, "", enc, password);
            return enc;
        }

        /// <summary>
        /// Sorted, so comparisons ignore row order. Viewer results name the id column 登録ID; raw
        /// table reads name it strRegistId.
        /// </summary>
        static string[] Ids(DataSet ds, string column = "登録ID") => ds.Tables[0].Rows.Cast<DataRow>().Select(r => r[column].ToString()).OrderBy(s => s).ToArray();

        [Fact]
        public void Start_InNewWorkFolder_CopiesTemplateStoresSettingsBuildsScreens()
        {
            string work = NewWorkFolder();
            TestEnv.NewDatabase();
            // With DbFilePath empty, start copies the template into the work folder and stores
            // that path.
            Properties.Settings.Default["DbFilePath"] = "";
            WithMain(main =>
            {
                Assert.True(File.Exists(Path.Combine(work, "電帳.db")));
                Assert.Equal(clsCommon.WorkDirectory + "電帳.db", Properties.Settings.Default.DbFilePath);
                Assert.Equal("Maximized", clsSqliteData.ReadParameter("ViewerWindowState"));
                Assert.Equal(new[] { "frmMasterManager", "frmRegister", "frmViewer" }, main.MdiChildren.Select(f => f.GetType().Name).OrderBy(n => n));
            });
        }

        /// <summary>新規DBファイル作成 is in use at once, also after a database with a password.</summary>
        [Fact]
        public void NewDbFile_InUseAtOnce()
        {
            string work = NewWorkFolder();
            Directory.CreateDirectory(work);
            Licensed();
            // Start has to open this encrypted copy, which the Answerer's one password does; the
            // new file is then made in work.
            Properties.Settings.Default["DbFilePath"] = Encrypted("pw");
            using (new Ui.Answerer { Passwords = { "pw" } })
                WithMain(main => Ui.Menu(main, "tsmiCreateDbFile").PerformClick());
            Assert.True(File.Exists(Path.Combine(work, "電帳.db")));
            Assert.Empty(Ids(clsSqliteData.ReadTransaction_Viewer("", "")));
            Assert.Equal(21, clsSqliteData.GetTransactionClassCode("信用金庫取引情報"));
        }

        /// <summary>新規DBファイル作成 rebuilds the screens: the list and the 配布元 combo hold nothing of the old database.</summary>
        [Fact]
        public void NewDbFile_ScreensShowNewDatabase()
        {
            string work = NewWorkFolder();
            Directory.CreateDirectory(work);
            Licensed();
            // Written to the old database before start, so the 配布元 combo would still list 旧社 if it
            // were not rebuilt.
            clsSqliteData.WriteMasterTable("m_Distributor", Distributor("旧社"));
            using (new Ui.Answerer())
                WithMain(main =>
                {
                    ToolStripItemCollection footer = Ui.Find<ToolStrip>(main, "tlsFooter").Items;
                    // Both screens are opened before the new file is made, so the check covers
                    // screens that were already built.
                    footer["一　覧"].PerformClick();
                    footer["登　録"].PerformClick();
                    Ui.Menu(main, "tsmiCreateDbFile").PerformClick();
                    footer["一　覧"].PerformClick();
                    var list = Ui.Find<DataGridView>(main.MdiChildren.OfType<frmViewer>().Single(), "dataGridView1");
                    Assert.Equal(0, list.Rows.Count);
                    var combo = Ui.Find<ComboBox>(main.MdiChildren.OfType<frmRegister>().Single(), "cmbDistributor");
                    Assert.DoesNotContain("旧社", combo.Items.Cast<clsComboBoxMember>().Select(m => m.Name));
                });
        }

        static DataRow Distributor(string name)
        {
            var t = new DataTable();
            t.Columns.Add("intCode", typeof(int));
            t.Columns.Add("strContents", typeof(string));
            DataRow r = t.NewRow();
            r["intCode"] = clsSqliteData.GetMasterTableNewCode("m_Distributor");
            r["strContents"] = name;
            return r;
        }

        [Fact]
        public void SelectDbFile_AsksItsPassword()
        {
            Licensed();
            string enc = Encrypted("pw");
            // Replaces the current database after the copy, so x exists only in enc and can only
            // come back by opening it.
            TestEnv.NewDatabase();
            using (new Ui.Answerer { File = enc, Passwords = { "pw" } })
                WithMain(main => Ui.Menu(main, "tsmiSelectDbFile").PerformClick());
            Assert.Equal(enc, Properties.Settings.Default.DbFilePath);
            Assert.Equal(new[] { "x" }, Ids(clsSqliteData.ReadTransaction_Viewer("", "")));
        }

        /// <summary>パスワード設定: an encrypted copy that opens with the new password only, used from then on.</summary>
        [Fact]
        public void SetPassword_GoesOnWithEncryptedCopy()
        {
            Directory.CreateDirectory(NewWorkFolder());
            Licensed();
            // The empty password goes to the current-password box, since the database has none,
            // and 新pw goes to the new-password box.
            using (new Ui.Answerer { Passwords = { "", "新pw" } })
                WithMain(main => Ui.Menu(main, "tsmiSetPassword").PerformClick());
            string enc = Properties.Settings.Default.DbFilePath;
            Assert.Equal(clsCommon.WorkDirectory + "電帳-Encrypt.db", enc);
            Assert.False(clsSqliteData.CheckPassword(enc, "")); // and DbPassword opens it:
            Assert.Equal(new[] { "x" }, Ids(clsSqliteData.ReadTransaction_Viewer("", "")));
        }

        /// <summary>エクスポート: records (archived too) as rule-named files, bank ones as CSV; インポート brings them back.</summary>
        [Fact]
        public void ExportThenImport_RoundTripsRecords()
        {
            string desk = TestEnv.NewFolder();
            // The folder dialog's tree starts on the desktop, so out must exist there before the
            // Answerer can pick it.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desk);
            Directory.CreateDirectory(Path.Combine(desk, "out"));
            Licensed();
            Write("old", new DateTime(2020, 5, 1), 1);
            Write("bank", DateTime.Today, 21);
            // Moves old, dated 2020, into a term table before export, so the export has to reach
            // archived records too.
            clsSqliteData.DivideTable();
            using (new Ui.Answerer { Folder = "out" })
                WithMain(main => Ui.Menu(main, "tsmiExportFile").PerformClick());
            Assert.StartsWith(DateTime.Today.ToString("yyyy/MM/dd"), File.ReadAllText(Path.Combine(desk, "out", "信用金庫取引情報.csv")));

            // Empties the database, so every record found afterwards came back through the import.
            TestEnv.NewDatabase();
            using (var ans = new Ui.Answerer { Folder = "out" })
                WithMain(main =>
                {
                    Ui.Menu(main, "tsmiImportFile").PerformClick();
                    Assert.Contains("(2／5)", ans.Messages.Single());
                    DataRow r = clsSqliteData.ReadTransaction("strRegistId = 'old'", "").Tables[0].Rows[0];
                    // Traces old back field by field: 20200501, class 1, then ACME, 紙, 私, 100 and
                    // V-9, just as Write stored them.
                    Assert.Equal("20200501 1 ACME 紙 私 100 V-9", string.Join(" ", new[] { "dTransaction", "intTransactionClass",
                        "strDistributor", "strItem", "strReciever", "intPrice", "strVoucherNo" }.Select(c => r[c])));
                });
        }

        /// <summary>A setting the program saves comes back at its next start: Mono takes the values
        /// under an exe's .config, so this runs as an exe whose .config is Dencho.exe's.</summary>
        [Fact]
        public void SavedSetting_ComesBackAfterReload()
        {
            // Environment variables are process-wide, so the exe run in the new AppDomain sees
            // this fresh XDG_DATA_HOME too.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", TestEnv.NewFolder());
            string exe = Path.Combine(TestEnv.NewFolder(), "SettingsCheck.exe");
            var options = new CompilerParameters(new[] { Path.Combine(TestEnv.BinDir, "Dencho.Tests.dll") }, exe) { GenerateExecutable = true };
            Assert.False(new CSharpCodeProvider().CompileAssemblyFromSource(options,
                "static class P { static void Main() { Dencho.Tests.SettingsCheck.SaveChangeReload(); } }").Errors.HasErrors);
            // Giving the exe Dencho.exe.config lets Properties.Settings find the program's
            // settings sections.
            File.Copy(Path.Combine(TestEnv.BinDir, "Dencho.exe.config"), exe + ".config");
            // ApplicationBase BinDir lets the domain load Dencho.Tests.dll and the program's
            // assemblies from the build folder.
            AppDomain domain = AppDomain.CreateDomain("SettingsCheck", null, new AppDomainSetup { ApplicationBase = TestEnv.BinDir });
            try
            {
                domain.ExecuteAssembly(exe);
                Assert.Equal(@"C:\db\電帳-Encrypt.db", domain.GetData("DbFilePath"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>PDF表示選択 is kept in the PdfViewer parameter and read at the next start.</summary>
        [Fact]
        public void PdfViewerChoice_Kept()
        {
            TestEnv.NewDatabase();
            WithMain(main => Ui.Menu(main, "tsmiAcrobatReader").PerformClick());
            Assert.Equal("AcrobatReader", clsSqliteData.ReadParameter("PdfViewer"));
            // Cleared by hand, so a true value after the next start can only come from the stored
            // PdfViewer parameter.
            clsCommon.PdfViewer = false;
            WithMain(main => Assert.True(clsCommon.PdfViewer));
        }

        /// <summary>PDF表示選択 also after the start's password was cancelled, with no screens built.</summary>
        [Fact]
        public void PdfViewerChoice_WithoutScreens()
        {
            Licensed();
            Properties.Settings.Default["DbFilePath"] = Encrypted("pw");
            // With no passwords, the Answerer closes the start's password dialog, so no screens
            // are built and the menu must work without them.
            using (new Ui.Answerer())
                WithMain(main => Ui.Menu(main, "tsmiAcrobatReader").PerformClick());
            Assert.True(clsCommon.PdfViewer);
        }

        /// <summary>After MinutesUntilLocking idle minutes the password is asked until it is right.</summary>
        [Fact]
        public void AutoLock_UnlocksWithPassword()
        {
            Licensed();
            Properties.Settings.Default["DbFilePath"] = Encrypted("pw");
            using (var ans = new Ui.Answerer { Passwords = { "pw", "違う", "pw" } })
            {
                WithMain(main =>
                {
                    clsSqliteData.WriteParameter("MinutesUntilLocking", "5");
                    // Six idle minutes against a five-minute limit. The handler is called directly
                    // instead of waiting for the timer.
                    clsCommon.LastOperationTime = DateTime.Now.AddMinutes(-6);
                    Ui.Call(main, "tmrLock_Tick", null, EventArgs.Empty);
                });
                // Three forms in all: pw at start; then at the lock 違う, which leaves the dialog
                // open so it is counted again; then pw.
                Assert.Equal(3, ans.Forms.Count);
                Assert.Empty(ans.Passwords);
            }
        }

        /// <summary>Closing moves records before the period into a term table that the list still shows.</summary>
        [Fact]
        public void Closing_DividesTable()
        {
            string db = Path.Combine(TestEnv.NewDatabase(), "電帳.db");
            // old, dated 2023-05-01, falls in the term 2023-04-01 to 2024-03-31 that names the
            // table read below. new, dated today, stays in the transaction table.
            Write("old", new DateTime(2023, 5, 1), 1);
            Write("new", DateTime.Today, 1);
            // Starting and closing the window with no job is enough to make the move.
            WithMain(main => { });
            Assert.Equal(new[] { "old" }, Ids(clsSqliteData.ReadTable("", "", "", "t_Transaction20230401_20240331", db), "strRegistId"));
            Assert.Equal(new[] { "new" }, Ids(clsSqliteData.ReadTransaction("", ""), "strRegistId"));
            Assert.Equal(new[] { "new", "old" }, Ids(clsSqliteData.ReadTransaction_Viewer("", "")));
        }

        /// <summary>DB分割 moves a record before the period whole, memo, voucher number and status too, into an archive file.</summary>
        [Fact]
        public void DivideDb_MovesWholeRecordsIntoArchiveFile()
        {
            Directory.CreateDirectory(NewWorkFolder());
            TestEnv.NewDatabase();
            clsSqliteData.WriteTransaction("old", new DateTime(2023, 5, 1), 1, "ACME", "", "V-9", "紙", "私", 100, "メモ", new byte[] { 1, 2, 3 });
            // Given a status so the test can check that it moves with the record; the status reads
            // back as 2.
            clsSqliteData.SetTransactionRecordStatus("old", clsCommon.RecordSatusBit_NC);
            Assert.True(clsSqliteData.DivideDb());
            // The archive is named after the same term and lies in the work folder, which is why
            // that folder is created first.
            DataRow r = clsSqliteData.ReadTransaction("", "", clsCommon.WorkDirectory + "電帳Archive20230401-20240331.db").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(new[] { "old", "V-9", "メモ", "2" }, new[] { "strRegistId", "strVoucherNo", "strMemo", "intRecordStatus" }.Select(c => r[c].ToString()));
            Assert.Empty(Ids(clsSqliteData.ReadTransaction("", ""), "strRegistId"));
        }
    }

    /// <summary>Run by SavedSetting_ComesBackAfterReload's exe: saves, changes and reloads DbFilePath.</summary>
    public static class SettingsCheck
    {
        public static void SaveChangeReload()
        {
            // Saved and then overwritten in memory, so Reload must bring back the saved value, not
            // the empty one.
            Properties.Settings.Default["DbFilePath"] = @"C:\db\電帳-Encrypt.db";
            Properties.Settings.Default.Save();
            Properties.Settings.Default["DbFilePath"] = "";
            Properties.Settings.Default.Reload();
            // Hands the value to the creating domain, which reads it with GetData.
            AppDomain.CurrentDomain.SetData("DbFilePath", Properties.Settings.Default.DbFilePath);
        }
    }
}
