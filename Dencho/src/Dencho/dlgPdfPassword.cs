/*
 * A fixed-size dialog that asks for a PDF password, with the title-bar close removed so it ends
 * only through OK, Cancel or Enter. OK checks the typed password against the bytes stored by the
 * latest CheckPdfPassword call. For that reason, the caller must call CheckPdfPassword with the
 * file's bytes before the user presses OK. The dialog closes with DialogResult.OK only when that
 * check succeeds, and the result text is shown in the read-only message box. Mouse movement,
 * typing and button presses record the time in clsCommon.LastOperationTime. Closing the form drops
 * the stored bytes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf;
using PdfiumViewer;


namespace Dencho
{
	/// <summary>
	/// PDFパスワード入力ダイアログ
	/// </summary>
	public class dlgPdfPassword : System.Windows.Forms.Form
	{
		#region Windows フォーム デザイナで生成されたコード 
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgPdfPassword));
			this.tlpForm = new System.Windows.Forms.TableLayoutPanel();
			this.tlpPassword = new System.Windows.Forms.TableLayoutPanel();
			this.chkVisualization = new System.Windows.Forms.CheckBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.tlpButtons = new System.Windows.Forms.TableLayoutPanel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.txtMessage = new System.Windows.Forms.TextBox();
			this.tlpForm.SuspendLayout();
			this.tlpPassword.SuspendLayout();
			this.tlpButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// tlpForm
			// 
			this.tlpForm.ColumnCount = 1;
			this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpForm.Controls.Add(this.tlpPassword, 0, 0);
			this.tlpForm.Controls.Add(this.tlpButtons, 0, 2);
			this.tlpForm.Controls.Add(this.txtMessage, 0, 1);
			this.tlpForm.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpForm.Location = new System.Drawing.Point(5, 5);
			this.tlpForm.Margin = new System.Windows.Forms.Padding(1);
			this.tlpForm.Name = "tlpForm";
			this.tlpForm.RowCount = 3;
			this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tlpForm.Size = new System.Drawing.Size(424, 150);
			this.tlpForm.TabIndex = 0;
			// 
			// tlpPassword
			// 
			this.tlpPassword.ColumnCount = 3;
			this.tlpPassword.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
			this.tlpPassword.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpPassword.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
			this.tlpPassword.Controls.Add(this.chkVisualization, 2, 0);
			this.tlpPassword.Controls.Add(this.txtPassword, 1, 0);
			this.tlpPassword.Controls.Add(this.lblPassword, 0, 0);
			this.tlpPassword.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpPassword.Location = new System.Drawing.Point(3, 3);
			this.tlpPassword.Name = "tlpPassword";
			this.tlpPassword.RowCount = 1;
			this.tlpPassword.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpPassword.Size = new System.Drawing.Size(418, 34);
			this.tlpPassword.TabIndex = 8;
			// 
			// chkVisualization
			// 
			this.chkVisualization.AutoSize = true;
			this.chkVisualization.BackColor = System.Drawing.Color.Transparent;
			this.chkVisualization.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkVisualization.Location = new System.Drawing.Point(291, 1);
			this.chkVisualization.Margin = new System.Windows.Forms.Padding(3, 1, 1, 1);
			this.chkVisualization.Name = "chkVisualization";
			this.chkVisualization.Size = new System.Drawing.Size(126, 32);
			this.chkVisualization.TabIndex = 5;
			this.chkVisualization.Text = "パスワードを表示する";
			this.chkVisualization.UseVisualStyleBackColor = false;
			this.chkVisualization.CheckedChanged += new System.EventHandler(this.chkVisualization_CheckedChanged);
			// 
			// txtPassword
			// 
			this.txtPassword.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtPassword.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtPassword.Location = new System.Drawing.Point(71, 7);
			this.txtPassword.Margin = new System.Windows.Forms.Padding(1, 7, 1, 1);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(216, 23);
			this.txtPassword.TabIndex = 0;
			this.txtPassword.UseSystemPasswordChar = true;
			this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
			this.txtPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyDown);
			this.txtPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPassword_KeyPress);
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblPassword.Location = new System.Drawing.Point(1, 1);
			this.lblPassword.Margin = new System.Windows.Forms.Padding(1);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(68, 32);
			this.lblPassword.TabIndex = 7;
			this.lblPassword.Text = "パスワード：";
			this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tlpButtons
			// 
			this.tlpButtons.ColumnCount = 2;
			this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpButtons.Controls.Add(this.btnCancel, 1, 0);
			this.tlpButtons.Controls.Add(this.btnOk, 0, 0);
			this.tlpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpButtons.Location = new System.Drawing.Point(3, 113);
			this.tlpButtons.Name = "tlpButtons";
			this.tlpButtons.RowCount = 1;
			this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpButtons.Size = new System.Drawing.Size(418, 34);
			this.tlpButtons.TabIndex = 9;
			// 
			// btnCancel
			// 
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnCancel.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnCancel.Location = new System.Drawing.Point(216, 1);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(7, 1, 7, 1);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(195, 32);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnOk.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnOk.Location = new System.Drawing.Point(7, 1);
			this.btnOk.Margin = new System.Windows.Forms.Padding(7, 1, 7, 1);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(195, 32);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// txtMessage
			// 
			this.txtMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtMessage.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtMessage.Location = new System.Drawing.Point(3, 45);
			this.txtMessage.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.txtMessage.Multiline = true;
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.ReadOnly = true;
			this.txtMessage.Size = new System.Drawing.Size(418, 60);
			this.txtMessage.TabIndex = 10;
			// 
			// dlgPdfPassword
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(434, 160);
			this.Controls.Add(this.tlpForm);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "dlgPdfPassword";
			this.Padding = new System.Windows.Forms.Padding(5);
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "PDFパスワード入力";
			this.Shown += new System.EventHandler(this.dlgPdfPassword_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.dlgPdfPassword_FormClosing);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dlgPdfPassword_MouseMove);
			this.tlpForm.ResumeLayout(false);
			this.tlpForm.PerformLayout();
			this.tlpPassword.ResumeLayout(false);
			this.tlpPassword.PerformLayout();
			this.tlpButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		private System.Windows.Forms.TableLayoutPanel tlpForm;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.CheckBox chkVisualization;
		private System.Windows.Forms.TableLayoutPanel tlpPassword;
		private System.Windows.Forms.TableLayoutPanel tlpButtons;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TextBox txtMessage;

		#region 'API宣言
		[DllImport ("USER32.DLL")]
		private static extern	IntPtr  GetSystemMenu	(IntPtr	hWnd,	uint	bRevert	);
		[DllImport ("USER32.DLL")]
		private static extern	uint    RemoveMenu		(IntPtr hMenu,	uint	nPosition,	uint	wFlags	);
		/// <summary>
		/// SC_CLOSE is the system close command, and MF_BYCOMMAND makes RemoveMenu treat its
		/// position argument as that command ID.
		/// </summary>
		private const uint SC_CLOSE		= 0xF060;
		private const uint MF_BYCOMMAND	= 0x00000000;
		#endregion

		#region 'その他
		public string Password
		{
			get { return this.txtPassword.Text; }
			set { this.txtPassword.Text	= value; }
		}
		public string Message
		{
			get { return this.txtMessage.Text; }
			set { this.txtMessage.Text	= value; }
		}

		// 閉じるボタンを無効にする処理
		public void DisabledCloseControl()
		{
			// システムメニューハンドル取得
			IntPtr  hMenu   = GetSystemMenu(this.Handle, 0);
			// Removing the close command from the system menu also disables the window's title-bar
			// close button.
			RemoveMenu(hMenu, SC_CLOSE,	MF_BYCOMMAND);
		}
		#endregion

		#region 'Private変数定義
		/// <summary>
		/// Holds the copy made by CheckPdfPassword so the OK button can re-check against the same
		/// bytes.
		/// </summary>
		private byte[]	m_arrByteData;									// 処理中のPDFファイル
		#endregion

		// コンストラクタ
		public dlgPdfPassword()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			// 閉じるボタンを無効にする。
			DisabledCloseControl();
		}
		#region 'イベント関数定義
		// フォームを閉じる時
		private void dlgPdfPassword_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Releases the stored PDF bytes whether the dialog ended with OK or Cancel.
			m_arrByteData = null;
		}

		// 初期位置の表示
		private void dlgPdfPassword_Shown(object sender, System.EventArgs e)
		{
			// Shown fires once, when the form is first displayed, so switching away and back keeps
			// the typed password and the form's place.
			this.txtPassword.Text = "";

			// Without an owner, the form is centred on the primary screen. For example, a
			// 1920-pixel-wide screen and a 450-pixel-wide form give Left = 960 - 225 = 735.
			if (this.Owner == null)
			{
				this.StartPosition	= System.Windows.Forms.FormStartPosition.CenterScreen;
				int wx	= Screen.PrimaryScreen.Bounds.Width;
				int wy	= Screen.PrimaryScreen.Bounds.Height;
				this.Left	= (wx / 2) - (this.Width  / 2);
				this.Top	= (wy / 2) - (this.Height / 2);
			}
			else
			{
				this.StartPosition	= System.Windows.Forms.FormStartPosition.Manual;
				// With an owner, the form is centred over the owner window instead.
				this.Left	= this.Owner.Left + (this.Owner.Width  / 2) - (this.Width  / 2);
				this.Top	= this.Owner.Top  + (this.Owner.Height / 2) - (this.Height / 2);
			}
		}

		// マウスの動きを監視して、最終操作時刻を記憶する
		private void dlgPdfPassword_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			clsCommon.LastOperationTime = DateTime.Now;
		}

		// OKボタン押下時の処理
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			clsCommon.LastOperationTime = DateTime.Now;
			{
				// A wrong password leaves the dialog open with the error message shown. Setting
				// DialogResult on the modal form is what closes it.
				if(CheckPdfPassword(m_arrByteData, txtPassword.Text))
				{
					this.DialogResult = System.Windows.Forms.DialogResult.OK;
				}
			}
		}

		// Cancelボタン押下時の処理
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			clsCommon.LastOperationTime = DateTime.Now;
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		#region テキストボックス関連
		// 入力文字列を可視化するかどうか
		private void chkVisualization_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckBox			sdrDlgBox	= (CheckBox)sender;
			// Ticking the box shows the typed characters; unticking it masks them again.
			this.txtPassword.UseSystemPasswordChar	= !sdrDlgBox.Checked;
			clsCommon.LastOperationTime = DateTime.Now;
		}

		// パスワードに入力できる文字列のチェック
		private void txtPassword_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			TextBox			sdrDlgBox	= (TextBox)sender;
		}

		// 入力済み文字のチェック
		private void txtPassword_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			TextBox		sdrDlgBox	= (TextBox)sender;
			// Enter behaves like pressing OK, including the password check.
			if(e.KeyCode == Keys.Return)
			{
				this.btnOk.PerformClick();
			}
		}

		// 最終入力時刻の記録
		private void txtPassword_TextChanged(object sender, System.EventArgs e)
		{
			clsCommon.LastOperationTime = DateTime.Now;
		}

		// 最終入力時刻の記録
		private void txtNewPassword_TextChanged(object sender, System.EventArgs e)
		{
			clsCommon.LastOperationTime = DateTime.Now;
		}
		#endregion
		#endregion

		#region PDFパスワード系
		public bool CheckPdfPassword(byte[] binarydata, string strPassword)
		{
			bool	ret = false;

			// Works on a copy, so later changes to the caller's array do not affect the stored
			// bytes.
			m_arrByteData = (byte[])binarydata.Clone();

			try
			{
				// An unencrypted PDF counts as success with no password. Any exception from the
				// checks is logged and reported as false.
				if(clsCommon.IsEncryptionPdf(m_arrByteData))
				{
					if(clsCommon.CheckPdfPassword(m_arrByteData, strPassword))
					{
						ret		= true;
						txtMessage.Text	= "パスワードOK。";
					}
					else
					{
						ret		= false;
						txtMessage.Text	= "パスワードが違います。";
					}
				}
				else
				{
					ret		= true;
					txtMessage.Text	= "パスワード無し。";
				}
			}
			catch(Exception	ex)
			{
				ret = false;
				clsLog.FileSave("ex:" + ex.ToString());
			}

			return ret;
		}
		#endregion
	}
}
