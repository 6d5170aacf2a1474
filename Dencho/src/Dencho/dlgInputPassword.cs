/*
 * Shows one password dialog whose layout RestructureForm switches among five modes, and reports
 * the outcome through DialogResult, the two text boxes and a shut-down request. RestructureForm
 * also clears both boxes and the flag, so a reused dialog starts empty. The shut-down button
 * closes with Cancel like the Cancel button, but it also sets RequestShutDownFlag and raises
 * RequestShutDown, which lets callers tell it apart from a plain cancel.
 */
using System;
using System.Windows.Forms;

namespace Dencho
{
    /// <summary>
    /// DBパスワード入力ダイアログ
    /// </summary>
    public partial class dlgInputPassword : Form
    {
        /// <summary>
        /// 終了要求イベント
        /// </summary>
        public event EventHandler RequestShutDown;

        /// <summary>
        /// 終了要求されたかどうか
        /// </summary>
        public bool RequestShutDownFlag { get; private set; } = false;

        /// <summary>
        /// 入力されたパスワード(モード4では現在のパスワード)
        /// </summary>
        public string Password
        {
            // Read live from the text box; it stays empty in mode 0, where the box is hidden.
            get { return txtPassword.Text; }
        }

        /// <summary>
        /// 新しいパスワード(モード4)
        /// </summary>
        public string NewPassword
        {
            get { return txtNewPassword.Text; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public dlgInputPassword()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 画面構成の変更
        /// </summary>
        /// <param name="intMode">0:制限モードのロック 1:自動ロック 2:起動時のDBパスワード 3:選択したDBファイルのパスワード 4:パスワード設定</param>
        public void RestructureForm(int intMode)
        {
            string[] strTitle = { "ロック中です。OKで解除します。", "ロック中です。パスワードを入力して下さい。", "DBファイルのパスワードを入力して下さい。", "選択したDBファイルのパスワードを入力して下さい。", "現在のパスワードと新しいパスワードを入力して下さい。" };
            // intMode must be 0 to 4; any other value throws here, before the layout changes.
            Text = strTitle[intMode];
            txtPassword.Text = "";
            txtNewPassword.Text = "";
            RequestShutDownFlag = false;

            //モード0はパスワード無し、モード4のみ新しいパスワードを入力する
            lblPassword.Visible = txtPassword.Visible = intMode != 0;
            lblNewPassword.Visible = txtNewPassword.Visible = intMode == 4;
            //モード1はキャンセルの代わりにアプリケーション終了
            btnCancel.Visible = intMode != 1;
            // Both buttons share one location, so mode 1 shows shut-down in Cancel's place and
            // every other mode shows Cancel.
            btnShutDown.Visible = intMode == 1;
        }

        /// <summary>
        /// OKボタンクリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">送信された値</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            clsCommon.LastOperationTime = DateTime.Now;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// キャンセルボタンクリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">送信された値</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            clsCommon.LastOperationTime = DateTime.Now;
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// アプリケーション終了ボタンクリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">送信された値</param>
        private void btnShutDown_Click(object sender, EventArgs e)
        {
            // Setting the flag first means anyone checking it after ShowDialog returns, or inside
            // a RequestShutDown handler, sees true.
            RequestShutDownFlag = true;
            DialogResult = DialogResult.Cancel;
            RequestShutDown?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// マウス移動時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">送信された値</param>
        private void dlgInputPassword_MouseMove(object sender, MouseEventArgs e)
        {
            // Only moves over the form's own surface, not over its child controls, raise this
            // event.
            clsCommon.LastOperationTime = DateTime.Now;
        }
    }
}
