/*
 * Drives frmMasterManager through its named controls and checks the effect in the database and in
 * other screens. Each test starts from its own copy of the template database via
 * TestEnv.NewDatabase. The first two tests turn clsCommon.RestrictionMode off before opening any
 * form, and set it back to true in a finally block, so a failed assertion does not leave it off
 * for later tests. Button presses go through PerformClick, and results are read straight from
 * clsSqliteData rather than from the form.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using 情報抽出;

namespace Dencho.Tests
{
    public class MasterManagerTests
    {
        /// <summary>
        /// Searches the whole control tree (searchAllChildren is true), so a control nested in a
        /// panel is found too. An unknown name fails with an index exception from [0], and a wrong
        /// T fails the cast.
        /// </summary>
        private static T Ctl<T>(Form frm, string strName) where T : Control
        {
            return (T)frm.Controls.Find(strName, true)[0];
        }

        /// <summary>
        /// Reads the invoice column of row 0 from the list query, with no filter and no order. The
        /// tests that use it hold exactly one transaction, so row 0 is that one; an empty list
        /// would throw.
        /// </summary>
        private static object InvoiceInList()
        {
            return clsSqliteData.ReadTransaction_Viewer("", "").Tables[0].Rows[0]["ｲﾝﾎﾞｲｽNo"];
        }

        /// <summary>
        /// 配布元を追加するとインボイス番号が一覧の取引に付き、変更で変わり、削除で消える。
        /// </summary>
        [Fact]
        public void Distributor_AddChangeDelete_ReachesListQuery()
        {
            TestEnv.NewDatabase();
            clsCommon.RestrictionMode = false;
            try
            {
                // The transaction is written before any distributor exists, so any invoice number
                // the list shows later can only come from the master entry added through the form.
                clsSqliteData.WriteTransaction("20250401-001", new DateTime(2025, 4, 1), 1, "山田商店", "", "", "", "", 1000, "");
                using (var frm = new frmMasterManager())
                {
                    // The form is shown first because Button.PerformClick raises Click only when
                    // the button can be selected, and that needs a visible form.
                    frm.Show();
                    Ctl<TextBox>(frm, "txtContents").Text = "山田商店";
                    Ctl<TextBox>(frm, "txtInvoiceCode").Text = "T1234567890123";
                    Ctl<Button>(frm, "btnAdd").PerformClick();
                    Assert.Equal("T1234567890123", InvoiceInList());

                    Ctl<TextBox>(frm, "txtInvoiceCode").Text = "T9876543210987";
                    Ctl<Button>(frm, "btnUpdate").PerformClick();
                    Assert.Equal("T9876543210987", InvoiceInList());
                    // Update changes the existing entry rather than adding a second one, so the
                    // master still holds exactly one row.
                    Assert.Single(clsSqliteData.ReadMasterTable("m_Distributor", "", "").Tables[0].Rows);

                    Ctl<Button>(frm, "btnDelete").PerformClick();
                    // ToString makes DBNull and an empty string compare alike, so either one
                    // counts as the invoice being gone.
                    Assert.Equal("", InvoiceInList().ToString());
                    Assert.Empty(clsSqliteData.ReadMasterTable("m_Distributor", "", "").Tables[0].Rows);
                }
            }
            finally
            {
                clsCommon.RestrictionMode = true;
            }
        }

        /// <summary>
        /// ここで保存した自分の名前は、登録画面を作るときに伝票解析のキーワードになる。
        /// </summary>
        [Fact]
        public void OwnerName_ReachesSlipAnalysisOfRegisterScreen()
        {
            TestEnv.NewDatabase();
            clsCommon.RestrictionMode = false;
            try
            {
                using (var frm = new frmMasterManager())
                {
                    frm.Show();
                    Ctl<TextBox>(frm, "txtOwnerName").Text = "電帳試験太郎";
                    Ctl<Button>(frm, "btnSaveSetting").PerformClick();
                }
                // Only constructing frmRegister is needed here; the using block disposes it
                // without showing it. The input puts the honorific 様 after a space, and the saved
                // name alone is expected back as the keyword.
                using (new frmRegister())
                {
                    DataTable dt = clsSlipAnalysis.SearchKeyWords("電帳試験太郎 様");
                    Assert.Contains(dt.Rows.Cast<DataRow>(), dr => dr["項目"].ToString() == "取引相手" && dr["キーワード"].ToString() == "電帳試験太郎");
                }
            }
            finally
            {
                clsCommon.RestrictionMode = true;
            }
        }

        /// <summary>
        /// DBバックアップを入れると現在のDBが電帳BK.dbに複写され、以後登録した取引はそこにも入る。
        /// </summary>
        [Fact]
        public void DbBackupOn_RegisteredTransactionAlsoInBackupDb()
        {
            TestEnv.NewDatabase();
            string strBackupDir = TestEnv.NewFolder();
            using (var frm = new frmMasterManager())
            {
                frm.Show();
                // Index 1 of the backup mode combo is chosen together with a folder, and the save
                // button stores both.
                Ctl<ComboBox>(frm, "cmbBackupMode").SelectedIndex = 1;
                Ctl<TextBox>(frm, "txtBackupPathDb").Text = strBackupDir;
                Ctl<Button>(frm, "btnSaveSetting").PerformClick();
            }

            Assert.True(clsSqliteData.WriteTransaction("20250401-001", new DateTime(2025, 4, 1), 1, "山田商店", "", "", "", "", 1000, ""));
            // ExistTransaction takes a WHERE condition and a database path, so this looks for the
            // new ID in 電帳BK.db inside the chosen folder.
            Assert.True(clsSqliteData.ExistTransaction("strRegistId = '20250401-001'", strBackupDir + "\\電帳BK.db"));
        }

        /// <summary>
        /// 電子証明区分なしで書いた配布元は、読むと区分が空のままで、int を超えるコードもそのまま読める。
        /// </summary>
        [Fact]
        public void Distributor_NullAndLongInteger_ReadBackUnchanged()
        {
            TestEnv.NewDatabase();
            // The table has only two columns, so intCertificationCode is never set and has to be
            // stored as NULL.
            DataTable dt = new DataTable();
            dt.Columns.Add("intCode", typeof(long));
            dt.Columns.Add("strContents", typeof(string));
            DataRow dr = dt.NewRow();
            // 3000000000 is larger than int.MaxValue (2147483647), so a code stored or read as a
            // 32-bit int could not hold it.
            dr["intCode"] = 3000000000L;
            dr["strContents"] = "山田商店";
            Assert.True(clsSqliteData.WriteMasterTable("m_Distributor", dr));

            DataRow drRead = clsSqliteData.ReadMasterTable("m_Distributor", "", "").Tables[0].Rows[0];
            // Assert.Equal compares against the boxed cell, so the cell has to come back as a long
            // with the same value.
            Assert.Equal(3000000000L, drRead["intCode"]);
            Assert.True(drRead.IsNull("intCertificationCode"));
        }
    }
}
