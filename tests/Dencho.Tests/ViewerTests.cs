/*
 * Tests the list screen frmViewer. Open builds a new database, turns restriction mode off, updates
 * the table structure and runs the given writes, and only then shows the form, so the first
 * listing already contains those records. Write fills in defaults so that each test states only
 * the values it varies. Filters are driven through named controls, and grid events through Ui.Call
 * on the private handlers. Message boxes and dialogs are recorded by Ui.Answerer instead of being
 * shown. Ids sorts the listed IDs, so the checks do not depend on grid order.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Dencho.Tests
{
    /// <summary>一覧画面(frmViewer)</summary>
    public class ViewerTests
    {
        static byte[] Png()
        {
            using (var bmp = new Bitmap(40, 60))
            using (var ms = new MemoryStream())
            {
                bmp.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// One blank page. With a password the PDF is encrypted, which the preview test uses to
        /// reach the password prompt.
        /// </summary>
        static byte[] Pdf(string password = null)
        {
            using (var ms = new MemoryStream())
            {
                var doc = new PdfSharp.Pdf.PdfDocument();
                doc.AddPage();
                if (password != null) doc.SecuritySettings.UserPassword = password;
                doc.Save(ms);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// The defaults are today, class 1, distributor ACME, item 品, 先, price 100 and a fresh PNG.
        /// A date left null becomes today when the call runs, so the record falls in the current
        /// term.
        /// </summary>
        static void Write(string id, int price = 100, DateTime? d = null, int cls = 1, string dist = "ACME", string voucher = "", string memo = "", byte[] file = null) =>
            clsSqliteData.WriteTransaction(id, d ?? DateTime.Today, cls, dist, "", voucher, "品", "先", price, memo, file ?? Png());

        /// <summary>The list screen on a new database, the licence check passed.</summary>
        static frmViewer Open(Action records)
        {
            TestEnv.NewDatabase();
            clsCommon.RestrictionMode = false;
            clsSqliteData.UpdateStrcuture();
            records();
            var v = new frmViewer();
            v.Show();
            // DoEvents lets the messages queued by Show run before the test reads the grid.
            Application.DoEvents();
            return v;
        }

        static DataGridView Grid(frmViewer v) => Ui.Find<DataGridView>(v, "dataGridView1");

        /// <summary>
        /// Every row needs a non-null 登録ID cell, or ToString throws. Sorting makes the expected
        /// arrays independent of grid order.
        /// </summary>
        static string[] Ids(frmViewer v) => Grid(v).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["登録ID"].Value.ToString()).OrderBy(s => s).ToArray();

        static void Search(frmViewer v) => Ui.Click(Ui.Find<Button>(v, "btnSearch"));

        /// <summary>
        /// Calls the private CellContentClick handler for row 0 of the named column, as if that
        /// cell's content were clicked. The tests that use it write a single record.
        /// </summary>
        static void ClickCell(frmViewer v, string column) =>
            Ui.Call(v, "dataGridView1_CellContentClick", Grid(v), new DataGridViewCellEventArgs(Grid(v).Columns[column].Index, 0));

        static string Total(frmViewer v) => Ui.Find<Label>(v, "lblTotalPrice").Text;

        [Fact]
        public void Search_ByClassVoucherTermAndBank_TotalsNonNcRows()
        {
            using (var v = Open(() =>
            {
                // Five records: a and b are class 1 with vouchers, c is class 2, d is dated a year
                // ago, and k is class 21. Record b is then flagged NC.
                Write("a", 1000, voucher: "V-1");
                Write("b", 2000, voucher: "V-2");
                Write("c", cls: 2);
                Write("d", d: DateTime.Today.AddYears(-1));
                Write("k", 700, cls: 21);
                clsSqliteData.SetTransactionRecordStatus("b", clsCommon.RecordSatusBit_NC);
            }))
            {
                // The first listing holds only a, b and c. Record d belongs to the previous term,
                // and k appears only once its bank box is ticked.
                Assert.Equal(new[] { "a", "b", "c" }, Ids(v));
                // With no class chosen, the total reads "-".
                Assert.Equal("-", Total(v));
                Ui.Find<ComboBox>(v, "cmbSearchTransactionClass").SelectedIndex = 1;
                Search(v);
                Assert.Equal(new[] { "a", "b" }, Ids(v));
                // Class index 1 lists a and b, yet the total is 1000 in currency format, because
                // b's 2000 is left out for its NC bit.
                Assert.Equal(1000.ToString("C"), Total(v));
                Ui.Find<TextBox>(v, "txtSearchVoucherNo").Text = "V-2";
                Search(v);
                Assert.Equal(new[] { "b" }, Ids(v));
                Ui.Find<TextBox>(v, "txtSearchVoucherNo").Text = "";
                // Clicking the term radio button applies the filter at once, with no Search click,
                // and lists only d.
                Ui.Click(Ui.Find<RadioButton>(v, "btnSearchPreTerm"));
                Assert.Equal(new[] { "d" }, Ids(v));
                Ui.Click(Ui.Find<RadioButton>(v, "btnSearchThisTerm"));
                Ui.Find<CheckBox>(v, "chkSearchBankShinkin").Checked = true;
                // Ticking the Shinkin bank box also filters at once: it lists k, and the total is
                // 700.
                Assert.Equal(new[] { "k" }, Ids(v));
                Assert.Equal(700.ToString("C"), Total(v));
            }
        }

        /// <summary>GMO銀行 totals its rows as the other bank buttons do, and 抽出プレビュー refuses it.</summary>
        [Fact]
        public void GmoBank_TotalsAndRefusesPreview()
        {
            // Checking GMO lists only g, class 24, with a total of 500. The preview button then
            // raises only the refusal message.
            using (var v = Open(() => { Write("g", 500, cls: 24); Write("a"); }))
            using (var ans = new Ui.Answerer())
            {
                Ui.Find<CheckBox>(v, "chkSearchBankGMO").Checked = true;
                Assert.Equal(new[] { "g" }, Ids(v));
                Assert.Equal(500.ToString("C"), Total(v));
                Ui.Click(Ui.Find<Button>(v, "btnPreviewerPdf"));
                Assert.Equal(new[] { "確認:銀行取引情報は抽出プレビューできません。" }, ans.Messages);
            }
        }

        /// <summary>GMO銀行 checked over a chosen class stays the filter when the list is activated again.</summary>
        [Fact]
        public void GmoBank_KeptWhenListIsActivatedAgain()
        {
            TestEnv.NewDatabase();
            clsCommon.RestrictionMode = false;
            MainWindowTests.WithMain(main =>
            {
                // Single() assumes the main window passed in has exactly one frmViewer among its
                // MDI children.
                var v = main.MdiChildren.OfType<frmViewer>().Single();
                v.Show();
                Ui.Find<ComboBox>(v, "cmbSearchTransactionClass").SelectedIndex = 1;
                Ui.Find<CheckBox>(v, "chkSearchBankGMO").Checked = true;
                // The Activated handler is called directly after choosing class index 1 and
                // ticking GMO, and the box must still be ticked afterwards.
                Ui.Call(v, "frmViewer_Activated", v, EventArgs.Empty);
                Assert.True(Ui.Find<CheckBox>(v, "chkSearchBankGMO").Checked);
            });
        }

        /// <summary>抽出解除 puts the invoice and voucher number boxes back as well.</summary>
        [Fact]
        public void Reset_ClearsInvoiceAndVoucherFilters()
        {
            using (var v = Open(() => { Write("a", voucher: "V-004"); Write("b"); }))
            {
                Ui.Find<TextBox>(v, "txtSearchInvoiceNo").Text = "T5555";
                Search(v);
                // Invoice filter T5555 matches neither record. Reset must clear it so both records
                // return, and then does the same for the voucher filter V-004.
                Assert.Empty(Ids(v));
                Ui.Click(Ui.Find<Button>(v, "btnSearchReset"));
                Assert.Equal(new[] { "a", "b" }, Ids(v));
                Ui.Find<TextBox>(v, "txtSearchVoucherNo").Text = "V-004";
                Search(v);
                Assert.Equal(new[] { "a" }, Ids(v));
                Ui.Click(Ui.Find<Button>(v, "btnSearchReset"));
                Assert.Equal(new[] { "a", "b" }, Ids(v));
            }
        }

        /// <summary>今日 lists what was registered today, whatever its transaction date.</summary>
        [Fact]
        public void Today_ListsRecordsRegisteredToday()
        {
            using (var v = Open(() => Write("old", d: new DateTime(2020, 1, 1))))
            {
                // The record dated 2020 lies outside the default term, so the list starts empty;
                // ticking the box brings it back.
                Assert.Empty(Ids(v));
                Ui.Click(Ui.Find<CheckBox>(v, "chkSearchToday"));
                Assert.Equal(new[] { "old" }, Ids(v));
            }
        }

        /// <summary>Pages hold DisplayNumberLimit rows, also under a 備考 filter.</summary>
        [Fact]
        public void Pages_OfDisplayNumberLimitRows()
        {
            // The limit is set before Open so the form reads 2, and the finally block puts 100
            // back for the other tests.
            Properties.Settings.Default["DisplayNumberLimit"] = 2;
            try
            {
                using (var v = Open(() => { foreach (string id in new[] { "a", "b", "c" }) Write(id, memo: "月次"); Write("x"); }))
                {
                    Ui.Find<TextBox>(v, "txtSearchMemo").Text = "月次";
                    Search(v);
                    // Three of the four records carry the memo 月次: page one holds 2 of them, the
                    // next page the remaining 1, and x never appears.
                    Assert.Equal(2, Ids(v).Length);
                    Ui.Click(Ui.Find<Button>(v, "btnPageNext"));
                    Assert.Single(Ids(v));
                }
            }
            finally
            {
                Properties.Settings.Default["DisplayNumberLimit"] = 100;
            }
        }

        /// <summary>NC and NP set their status bits; NP非表示 then leaves the row out.</summary>
        [Fact]
        public void NcNp_SetStatusBits()
        {
            using (var v = Open(() => Write("a")))
            {
                ClickCell(v, "chkNC");
                ClickCell(v, "chkNP");
                // Clicking the two checkbox cells of row 0 stores both bits, combined by OR, in
                // the record's status.
                Assert.Equal(clsCommon.RecordSatusBit_NC | clsCommon.RecordSatusBit_NP, clsSqliteData.GetTransactionRecordStatus("a"));
                Ui.Find<CheckBox>(v, "chkSearchNp").Checked = true;
                Assert.Empty(Ids(v));
            }
        }

        /// <summary>呼出 (here a double-click) opens the record in the 登録 screen.</summary>
        [Fact]
        public void DoubleClick_OpensRecordInRegisterScreen()
        {
            TestEnv.NewDatabase();
            Write("a");
            MainWindowTests.WithMain(main =>
            {
                Ui.Find<ToolStrip>(main, "tlsFooter").Items["一　覧"].PerformClick();
                var v = main.MdiChildren.OfType<frmViewer>().Single();
                Ui.Call(v, "dataGridView1_CellDoubleClick", Grid(v), new DataGridViewCellEventArgs(Grid(v).Columns["品名"].Index, 0));
                var register = main.MdiChildren.OfType<frmRegister>().Single();
                Assert.True(register.Visible);
                Assert.Equal("a", Ui.Find<TabControl>(register, "tabRegist").SelectedTab.Controls.OfType<uctlRegist>().Single().RegistId);
            });
        }

        /// <summary>印刷 of a PDF opens dlgPdfViewer (an image goes to a print preview, which needs a printer).</summary>
        [Fact]
        public void Print_PdfOpensInPdfViewer()
        {
            using (var v = Open(() => Write("a", file: Pdf())))
            using (var ans = new Ui.Answerer())
            {
                ClickCell(v, "btnPrint");
                // Answerer records the type of every form opened; exactly one dlgPdfViewer must
                // appear.
                Assert.Equal(new[] { typeof(dlgPdfViewer) }, ans.Forms);
            }
        }

        /// <summary>The right-click menu: データチェック (正常, then 改竄 once the file changed) and copying a cell.</summary>
        [Fact]
        public void RightClickMenu_ChecksFileAndCopiesCell()
        {
            using (var v = Open(() => Write("a")))
            using (var ans = new Ui.Answerer())
            {
                ToolStripItemCollection menu = Grid(v).ContextMenuStrip.Items;
                // The first check runs against the file as registered.
                menu["tsmiCheckFile"].PerformClick();
                var sqlite = new clsSqlite();
                sqlite.Open(Properties.Settings.Default.DbFilePath, "");
                // The blob of every row is overwritten directly through clsSqlite with a PDF, so
                // the second check must report possible tampering.
                sqlite.WriteRecord("UPDATE t_Transaction SET blobImage = @file_binary", Pdf());
                sqlite.Close();
                menu["tsmiCheckFile"].PerformClick();
                // Only the text before ':' in each message is compared.
                Assert.Equal(new[] { "データチェックOK", "ファイル改竄可能性" }, ans.Messages.Select(m => m.Split(':')[0]));
                menu["tsmiCopyDistributor"].PerformClick();
                Assert.Equal("ACME", Clipboard.GetText());
            }
        }

        /// <summary>抽出プレビュー: one PDF of every listed record; an encrypted PDF asks its password.</summary>
        [Fact]
        public void ExtractPreview_OnePdfOfListedRecords()
        {
            string desk = TestEnv.NewFolder();
            // The preview PDF is expected in this fresh folder, given as the desktop through
            // XDG_DESKTOP_DIR.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desk);
            using (var v = Open(() => { Write("a"); Write("b", file: Pdf()); Write("c", file: Pdf("pdfpw")); }))
            using (var ans = new Ui.Answerer { Passwords = { "pdfpw" } })
            {
                Ui.Click(Ui.Find<Button>(v, "btnPreviewerPdf"));
                string pdf = Directory.GetFiles(desk, "*.pdf").Single();
                // Three records give one file of three pages: a PNG, a plain PDF, and a PDF opened
                // with pdfpw, which Answerer supplies to the password prompt.
                Assert.Equal(3, PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).PageCount);
                // The count in the message uses a full-width slash.
                Assert.Contains("(3／3)", ans.Messages.Single());
            }
        }

        /// <summary>抽出プレビュー with nothing listed writes no file and says so.</summary>
        [Fact]
        public void ExtractPreview_NothingListedWritesNoFile()
        {
            string desk = TestEnv.NewFolder();
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desk);
            using (var v = Open(() => { }))
            using (var ans = new Ui.Answerer())
            {
                Ui.Click(Ui.Find<Button>(v, "btnPreviewerPdf"));
                Assert.Empty(Directory.GetFiles(desk, "*.pdf"));
                // The message reports zero of zero, and no PDF is written.
                Assert.Contains("(0／0)", ans.Messages.Single());
            }
        }

        /// <summary>ダウンロード: the filtered records to the chosen folder, named by the file-name rule.</summary>
        [Fact]
        public void Download_ExportsFilteredRecords()
        {
            string desk = TestEnv.NewFolder();
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desk);
            Directory.CreateDirectory(Path.Combine(desk, "out"));
            using (var v = Open(() => { Write("a"); Write("b", dist: "他社"); }))
            using (new Ui.Answerer { Folder = "out" })
            {
                Ui.Find<TextBox>(v, "txtSearchDistributor").Text = "ACME";
                Ui.Click(Ui.Find<Button>(v, "btnDownload"));
                // Only a passes the ACME filter. Its file name is built from the same values Write
                // stored, and the extension .PNG is added in upper case.
                string name = clsCommon.CreateTransactionFileName(DateTime.Today, "ACME", 100, "品", "先", "", 1, 0, false, "", "a");
                Assert.Equal(new[] { name + ".PNG" }, Directory.GetFiles(Path.Combine(desk, "out"), "*.PNG").Select(Path.GetFileName));
            }
        }
    }
}
