/*
 * Collects an email address and one-time password in a modal dialog, and the caller can preset or
 * read the address through EmailAddress. On OK, a passing check saves the key from
 * clsPHP.ReadLicenseKey, calls UpdateAuthenticated and IncrementAuthenticatedCount, and closes
 * with OK. A failing check calls IncrementAuthenticatedTryCount and shows the first line of
 * clsPHP.Message, leaving the dialog open for another try.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Dencho;
using PHP;

namespace ライセンス認証
{
    /// <summary>
    /// ライセンス認証ダイアログ
    /// </summary>
    public partial class dlgLicense : Form
    {
        /// <summary>
        /// アカウント状態：非アクティブ（未登録もこの値になる）
        /// </summary>
        public const int AccountSatus_Revocation = 0;
        /// <summary>
        /// アカウント状態：トライアル
        /// </summary>
        public const int AccountSatus_Trial = 1;

        /// <summary>
        /// メールアドレス
        /// </summary>
        public string EmailAddress
        {
            get { return txtEmail.Text; }
            set { txtEmail.Text = value; }
        }

        public dlgLicense()
        {
            InitializeComponent();
        }

        /// <summary>
        /// OKクリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">送信された値</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            string strEmail = txtEmail.Text;
            string strPassword = txtPassword.Text;

            // 前回の失敗理由が残らないようにクリア
            clsPHP.OutputMessage("");
            // && short-circuits, so CheckOnetimepassword runs only after CheckUncertified returns
            // true, and either false leads to the failure branch.
            if (clsPHP.CheckUncertified(strEmail, strPassword) && clsPHP.CheckOnetimepassword(strEmail, strPassword))
            {
                // ライセンスキーを保存
                File.WriteAllText("AuthenticationKey.md5", clsPHP.ReadLicenseKey(strEmail, strPassword));
                clsPHP.UpdateAuthenticated(strEmail, strPassword);
                clsPHP.IncrementAuthenticatedCount(strEmail);
                DialogResult = DialogResult.OK;
            }
            else
            {
                // 失敗回数を記録
                clsPHP.IncrementAuthenticatedTryCount(strEmail);
                // 通信エラー時は例外の1行目を理由として表示
                MsgBox.Show(this, ("ライセンス認証に失敗しました。\r\n" + clsPHP.Message.Split('\n')[0]).Trim(), "エラー");
            }
        }
    }
}
