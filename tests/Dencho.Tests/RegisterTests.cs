/*
 * Exercises the register screen end to end. A started frmMain supplies its frmRegister child, and
 * files enter through the private CreateNewTab method. Results are checked on the selected tab's
 * uctlRegist panel and in the database. OpenRegister resets the database and restriction mode
 * before frmMain is built, so each test starts with an empty transaction table in full mode. Tests
 * that open the screen close frm.MdiParent at the end, which disposes the main window together
 * with its children. The two transfer-file and export tests call clsCsvAnalyze and
 * clsCommon.ExportDb directly instead.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Dencho.Tests
{
    /// <summary>
    /// 登録画面(frmRegister)とそのパネル(uctlRegist)
    /// </summary>
    public class RegisterTests
    {
        /// <summary>The register screen of a started frmMain, in full mode, on a new database.</summary>
        static frmRegister OpenRegister()
        {
            TestEnv.NewDatabase();
            clsCommon.RestrictionMode = false;
            var main = new frmMain();
            main.Show();
            // Single() assumes that showing frmMain opens exactly one frmRegister among its MDI
            // children; with none, or more than one, it throws.
            return main.MdiChildren.OfType<frmRegister>().Single();
        }

        /// <summary>
        /// Takes the first match anywhere below c, and throws an index exception when no control
        /// has that name.
        /// </summary>
        static Control Find(Control c, string name) => c.Controls.Find(name, true)[0];

        /// <summary>
        /// The panel is the first control of whichever tab is selected. The result therefore
        /// follows tab changes made by opening a file or registering.
        /// </summary>
        static uctlRegist Panel(frmRegister frm) => (uctlRegist)((TabControl)Find(frm, "tabRegist")).SelectedTab.Controls[0];

        /// <summary>What the open button, the scanner and a drop do with a file.</summary>
        static void OpenFile(frmRegister frm, string path) =>
            typeof(frmRegister).GetMethod("CreateNewTab", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { path });

        static string DrawReceipt()
        {
            string path = Path.Combine(TestEnv.NewFolder(), "receipt.png");
            using (var bmp = new Bitmap(900, 560))
            using (var g = Graphics.FromImage(bmp))
            using (var font = new Font("IPAGothic", 36))
            {
                g.Clear(Color.White);
                string[] lines = { "領収書", "株式会社テスト商事", "発行日 2024年4月15日", "合計 1,500 円" };
                for (int i = 0; i < lines.Length; i++) g.DrawString(lines[i], font, Brushes.Black, 40, 40 + i * 120);
                bmp.Save(path, ImageFormat.Png);
            }
            return path;
        }

        /// <summary>A saved receipt record, as the list screen finds it.</summary>
        static string WriteRecord(byte[] image)
        {
            string id = "20240415-007";
            // The loading tests expect 山田商店 and 2200 back in the panel, and the file-save test
            // rebuilds its file name from these same values.
            Assert.True(clsSqliteData.WriteTransaction(id, new DateTime(2024, 4, 15), 1, "山田商店", "", "", "文具", "自社", 2200, "", image));
            return id;
        }

        /// <summary>
        /// A blank 20x30 PNG; the save test also uses its bytes as the exact expected file content.
        /// </summary>
        static byte[] SmallPng()
        {
            var ms = new MemoryStream();
            using (var bmp = new Bitmap(20, 30)) bmp.Save(ms, ImageFormat.Png);
            return ms.ToArray();
        }

        [Fact]
        public void OpenReceiptImage_FillsDateAmountAndIssuer()
        {
            var frm = OpenRegister();
            string path = DrawReceipt();

            OpenFile(frm, path);

            var p = Panel(frm);
            Assert.Equal(path, p.FilePath);
            Assert.Equal(new DateTime(2024, 4, 15), ((DateTimePicker)Find(p, "dtpTransactionDate")).Value.Date);
            Assert.Equal("1500", Find(p, "txtPrice").Text);
            Assert.Contains("テスト商事", Find(p, "cmbDistributor").Text);
            // The heading 領収書 on the image selects the transaction class of the same name.
            Assert.Equal("領収書", Find(p, "cmbTransactionClass").Text);
            frm.MdiParent.Close();
        }

        [Fact]
        public void Regist_WritesRecordWithFileMd5AndAddsMasters()
        {
            var frm = OpenRegister();
            string path = DrawReceipt();
            OpenFile(frm, path);
            var p = Panel(frm);
            // The ID is read before the click, because a successful register moves the panel on to
            // a new ID, as the last assertion checks.
            string id = p.RegistId;
            Find(p, "cmbItem").Text = "事務用品";
            Find(p, "txtInvoiceNo").Text = "T1234567890123";

            Ui.Click(Find(frm, "btnRegist"));

            DataRow r = clsSqliteData.ReadTransaction(" strRegistId = '" + id + "' ", "").Tables[0].Rows[0];
            // The stored authentication code is compared with the MD5 of the file bytes on disk,
            // computed by the same helper.
            Assert.Equal(clsCommon.GetMD5HushValue(File.ReadAllBytes(path)), r["strAuthenticationCode"]);
            Assert.Equal("1500", r["intPrice"].ToString());
            // Registering also writes the typed invoice number onto the distributor master, and
            // adds the new item 事務用品 to m_Item with a positive code.
            Assert.Equal("T1234567890123", clsSqliteData.GetDistributorInvoiceCode(r["strDistributor"].ToString()));
            Assert.True(clsSqliteData.GetMaterTableCode("m_Item", "事務用品") > 0);
            Assert.NotEqual(id, Panel(frm).RegistId);
            frm.MdiParent.Close();
        }

        [Fact]
        public void LoadRecord_BringsItBackIntoTabNamedById()
        {
            var frm = OpenRegister();
            string id = WriteRecord(SmallPng());

            frm.LoadRecord(id, "t_Transaction");

            // The tab caption becomes the record ID, and the register button changes its label to
            // 再登録.
            Assert.Equal(id, ((TabControl)Find(frm, "tabRegist")).SelectedTab.Text);
            var p = Panel(frm);
            Assert.Equal(id, p.RegistId);
            Assert.Equal("山田商店", Find(p, "cmbDistributor").Text);
            Assert.Equal("2200", Find(p, "txtPrice").Text);
            Assert.NotNull(((PictureBox)Find(p, "picViewer")).Image);
            Assert.Equal("再登録", Find(frm, "btnRegist").Text);
            frm.MdiParent.Close();
        }

        [Fact]
        public void Regist_RefusesAmountThatIsNoNumber()
        {
            var frm = OpenRegister();
            string id = WriteRecord(SmallPng());
            frm.LoadRecord(id, "t_Transaction");
            // 2千円 is not a number. The click must produce exactly this input error, which
            // Ui.Answerer records instead of showing, and the stored price must stay 2200.
            Find(Panel(frm), "txtPrice").Text = "2千円";
            using (var answerer = new Ui.Answerer())
            {
                Ui.Click(Find(frm, "btnRegist"));
                Assert.Equal(new[] { "入力エラー:取引金額は数値で入力して下さい。" }, answerer.Messages);
            }
            Assert.Equal("2200", clsSqliteData.ReadTransaction(" strRegistId = '" + id + "' ", "").Tables[0].Rows[0]["intPrice"].ToString());
            frm.MdiParent.Close();
        }

        [Fact]
        public void SaveDocumentFile_WritesFileUnderRuleMadeName()
        {
            var frm = OpenRegister();
            byte[] png = SmallPng();
            string id = WriteRecord(png);
            frm.LoadRecord(id, "t_Transaction");
            string dir = TestEnv.NewFolder();

            // The file goes into dir under the name built by CreateTransactionFileName from the
            // record's values, with the extension .PNG in upper case.
            Assert.True(Panel(frm).SaveDocumentFile(dir));

            string name = clsCommon.CreateTransactionFileName(new DateTime(2024, 4, 15), "山田商店", 2200, "文具", "自社", "", 1, 0, false, "", id);
            Assert.Equal(png, File.ReadAllBytes(Path.Combine(dir, name + ".PNG")));
            frm.MdiParent.Close();
        }

        /// <summary>The bank's own CRLF lines; a requester in the description goes to 配布元.</summary>
        [Fact]
        public void BankCsv_IsSavedUnderItsBankClass()
        {
            var frm = OpenRegister();
            int viewed = -1;
            // RequestUpdate reports a class number; -1 remains if the event is never raised.
            frm.RequestUpdate += c => viewed = c;

            // Opening the CSV registers its rows at once, with no 保存 click.
            OpenFile(frm, Csv("取引日,入出金(円),取引後残高(円),入出金内容", "20240105,-1200,48800,振込手数料", "20240110,30000,78800,振込（依頼人名：ヤマダ　タロウ）"));

            Assert.Equal(22, viewed);
            DataTable t = clsSqliteData.ReadTransaction(" intTransactionClass = 22 ", " strRegistId ").Tables[0];
            // IDs are the row's date plus a per-day counter starting at 001, so 20240105-001 and
            // 20240110-001. Amounts keep their sign, so the fee row stays -1200.
            Assert.Equal(new[] { "20240105-001", "20240110-001" }, t.Rows.Cast<DataRow>().Select(r => r["strRegistId"].ToString()));
            Assert.Equal(new[] { "-1200", "30000" }, t.Rows.Cast<DataRow>().Select(r => r["intPrice"].ToString()));
            Assert.Equal("振込手数料", t.Rows[0]["strItem"]);
            // The name inside （依頼人名：…） is stored with its full-width space intact.
            Assert.Equal("ヤマダ　タロウ", t.Rows[1]["strDistributor"]);
            frm.MdiParent.Close();
        }

        static string Csv(params string[] lines)
        {
            string csv = Path.Combine(TestEnv.NewFolder(), "rakuten.csv");
            // Each line, the last one included, ends in CRLF, and the text is written as
            // Shift_JIS.
            File.WriteAllText(csv, string.Join("\r\n", lines) + "\r\n", Encoding.GetEncoding("shift_jis"));
            return csv;
        }

        /// <summary>A transfer-format file (header, data, trailer and end records) gives its
        /// transfers, dated by the header's month and day.</summary>
        [Fact]
        public void ZenginCsv_GivesTransfersDatedByHeader()
        {
            // Each line starts with its record type: 1 header, 2 data, 8 trailer, 9 end. The
            // header field 0415 supplies month and day only.
            var ca = new clsCsvAnalyze(Csv("1,21,0,1234567890,ｶ)ﾃｽﾄｼｮｳｼﾞ,0415,0001,ﾐｽﾞﾎ,001,ﾎﾝﾃﾝ,1,1234567,",
                "2,0009,ﾐﾂｲｽﾐﾄﾓ,123,ｼﾌﾞﾔ,,1,7654321,ﾔﾏﾀﾞ ﾀﾛｳ,30000,0,,,7,,", "8,1,30000,", "9,"));

            Assert.Equal(clsCsvAnalyze.CSVFormat.Zengin, ca.Format);
            DataRow r = ca.Record.Rows.Cast<DataRow>().Single();
            // The year is not in the file, so the expected date is April 15 of the current year.
            Assert.Equal(new DateTime(DateTime.Today.Year, 4, 15), r["日付"]);
            // 配布元 is the header's company name, 配布先 the data record's recipient name, and 金額 the
            // transfer amount 30000.
            Assert.Equal("ｶ)ﾃｽﾄｼｮｳｼﾞ ﾔﾏﾀﾞ ﾀﾛｳ 30000", r["配布元"] + " " + r["配布先"] + " " + r["金額"]);
        }

        /// <summary>エクスポート's bank CSV: a record with 品名 and 配布先 still gets its amount and
        /// 品名.</summary>
        [Fact]
        public void BankExport_WritesRecordsWithItemAndReceiver()
        {
            TestEnv.NewDatabase();
            clsCommon.RestrictionMode = false;
            // The structure is updated before writing, as the viewer's Open helper also does. The
            // record then uses class 22, item 振込手数料, 楽天 and -165.
            clsSqliteData.UpdateStrcuture();
            clsSqliteData.WriteTransaction("r", new DateTime(2024, 4, 15), 22, "", "", "", "振込手数料", "楽天", -165, "");
            string dir = TestEnv.NewFolder();

            // ExportDb receives the list query's table sorted by 取引日. The CSV must hold one line:
            // date, amount, a single space, the item, and an empty last field.
            clsCommon.ExportDb(clsSqliteData.ReadTransaction_Viewer("", " `取引日` ASC ").Tables[0], dir, false);

            Assert.Equal("20240415,-165, ,振込手数料,", File.ReadAllLines(Path.Combine(dir, "楽天銀行取引情報.csv")).Single());
        }

        /// <summary>Opens a scanned image in the register screen and fills in what 保存 needs.</summary>
        static void OpenScanReadyToSave(frmRegister frm)
        {
            string path = Path.Combine(TestEnv.NewFolder(), "scan.png");
            File.WriteAllBytes(path, SmallPng());
            OpenFile(frm, path);
            var p = Panel(frm);
            ((ComboBox)Find(p, "cmbTransactionClass")).SelectedIndex = 0;
            Find(p, "txtPrice").Text = "100";
        }

        /// <summary>A CSV record dated today leaves the open tab its ID; the tab's document saved
        /// afterwards is a record of its own.</summary>
        [Fact]
        public void BankCsvDatedToday_KeepsOpenTabsDocument()
        {
            var frm = OpenRegister();
            OpenScanReadyToSave(frm);

            // The CSV row is dated today, the same day that gives the open scan tab its ID.
            OpenFile(frm, Csv("取引日,入出金(円),取引後残高(円),入出金内容", DateTime.Today.ToString("yyyyMMdd") + ",-500,1000,振込手数料"));
            Ui.Click(Find(frm, "btnRegist"));

            // Both rows must exist: one of class 22 from the CSV and one of another class from the
            // scan, so neither record replaced the other.
            Assert.Equal(1, clsSqliteData.ReadTransaction(" intTransactionClass = 22 ", "").Tables[0].Rows.Count);
            Assert.Equal(1, clsSqliteData.ReadTransaction(" intTransactionClass <> 22 ", "").Tables[0].Rows.Count);
            frm.MdiParent.Close();
        }

        /// <summary>保存 on the only tab leaves it cleared and named New, and the next file opens in
        /// it under the next ID.</summary>
        [Fact]
        public void Regist_OnOnlyTab_LeavesNewTabForNextFile()
        {
            var frm = OpenRegister();
            var tabs = (TabControl)Find(frm, "tabRegist");
            OpenScanReadyToSave(frm);
            Ui.Click(Find(frm, "btnRegist"));
            // After 保存 the only tab stays open, cleared and captioned New, instead of being
            // closed.
            Assert.Equal("New", tabs.SelectedTab.Text);

            OpenScanReadyToSave(frm);

            Assert.Equal(1, tabs.TabPages.Count);
            // The second scan reuses that tab, so one tab remains, and it gets today's -002
            // because the first save took -001.
            Assert.Equal(DateTime.Today.ToString("yyyyMMdd") + "-002", Panel(frm).RegistId);
            frm.MdiParent.Close();
        }
    }
}
