namespace Dencho
{
    partial class frmMain
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.stsMessage = new System.Windows.Forms.StatusStrip();
            this.tsslMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.tspbMessage = new System.Windows.Forms.ToolStripProgressBar();
            this.mnsMenu = new System.Windows.Forms.MenuStrip();
            this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCreateDbFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSelectDbFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSetPassword = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiImport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiImportFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExportFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPdfViewer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPdfiumViewer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAcrobatReader = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenManual = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsFooter = new System.Windows.Forms.ToolStrip();
            this.tlsHeader = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tlsHeaderTitle = new System.Windows.Forms.ToolStripLabel();
            this.tmrLock = new System.Windows.Forms.Timer(this.components);
            this.stsMessage.SuspendLayout();
            this.mnsMenu.SuspendLayout();
            this.tlsHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // stsMessage
            // 
            this.stsMessage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslMessage,
            this.tspbMessage});
            this.stsMessage.Location = new System.Drawing.Point(0, 445);
            this.stsMessage.Name = "stsMessage";
            this.stsMessage.Size = new System.Drawing.Size(1074, 22);
            this.stsMessage.TabIndex = 0;
            this.stsMessage.Text = "statusStrip1";
            // 
            // tsslMessage
            // 
            this.tsslMessage.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tsslMessage.Name = "tsslMessage";
            this.tsslMessage.Size = new System.Drawing.Size(51, 20);
            this.tsslMessage.Text = "メッセージ";
            // 
            // tspbMessage
            // 
            this.tspbMessage.Margin = new System.Windows.Forms.Padding(1);
            this.tspbMessage.Name = "tspbMessage";
            this.tspbMessage.Size = new System.Drawing.Size(100, 20);
            // 
            // mnsMenu
            // 
            this.mnsMenu.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.mnsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiPdfViewer,
            this.tsmiHelp});
            this.mnsMenu.Location = new System.Drawing.Point(0, 0);
            this.mnsMenu.Name = "mnsMenu";
            this.mnsMenu.Size = new System.Drawing.Size(1074, 25);
            this.mnsMenu.TabIndex = 1;
            this.mnsMenu.Text = "menuStrip1";
            // 
            // tsmiFile
            // 
            this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCreateDbFile,
            this.tsmiSelectDbFile,
            this.tsmiSetPassword,
            this.toolStripSeparator1,
            this.tsmiImport,
            this.tsmiExport});
            this.tsmiFile.Name = "tsmiFile";
            this.tsmiFile.Size = new System.Drawing.Size(57, 21);
            this.tsmiFile.Text = "ファイル";
            this.tsmiFile.Click += new System.EventHandler(this.tsmiFile_Click);
            // 
            // tsmiCreateDbFile
            // 
            this.tsmiCreateDbFile.Name = "tsmiCreateDbFile";
            this.tsmiCreateDbFile.Size = new System.Drawing.Size(207, 22);
            this.tsmiCreateDbFile.Text = "新規データベースを作成";
            this.tsmiCreateDbFile.Click += new System.EventHandler(this.tsmiCreateDbFile_Click);
            // 
            // tsmiSelectDbFile
            // 
            this.tsmiSelectDbFile.Name = "tsmiSelectDbFile";
            this.tsmiSelectDbFile.Size = new System.Drawing.Size(207, 22);
            this.tsmiSelectDbFile.Text = "データベースファイルの選択";
            this.tsmiSelectDbFile.Click += new System.EventHandler(this.tsmiSelectDbFile_Click);
            // 
            // tsmiSetPassword
            // 
            this.tsmiSetPassword.Name = "tsmiSetPassword";
            this.tsmiSetPassword.Size = new System.Drawing.Size(207, 22);
            this.tsmiSetPassword.Text = "パスワードの設定";
            this.tsmiSetPassword.Click += new System.EventHandler(this.tsmiSetPassword_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(204, 6);
            // 
            // tsmiImport
            // 
            this.tsmiImport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiImportFile});
            this.tsmiImport.Name = "tsmiImport";
            this.tsmiImport.Size = new System.Drawing.Size(207, 22);
            this.tsmiImport.Text = "インポート";
            // 
            // tsmiImportFile
            // 
            this.tsmiImportFile.Name = "tsmiImportFile";
            this.tsmiImportFile.Size = new System.Drawing.Size(113, 22);
            this.tsmiImportFile.Text = "ファイル";
            this.tsmiImportFile.Click += new System.EventHandler(this.tsmiImportFile_Click);
            // 
            // tsmiExport
            // 
            this.tsmiExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiExportFile});
            this.tsmiExport.Name = "tsmiExport";
            this.tsmiExport.Size = new System.Drawing.Size(207, 22);
            this.tsmiExport.Text = "エクスポート";
            // 
            // tsmiExportFile
            // 
            this.tsmiExportFile.Name = "tsmiExportFile";
            this.tsmiExportFile.Size = new System.Drawing.Size(113, 22);
            this.tsmiExportFile.Text = "ファイル";
            this.tsmiExportFile.Click += new System.EventHandler(this.tsmiExportFile_Click);
            // 
            // tsmiPdfViewer
            // 
            this.tsmiPdfViewer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPdfiumViewer,
            this.tsmiAcrobatReader});
            this.tsmiPdfViewer.Name = "tsmiPdfViewer";
            this.tsmiPdfViewer.Size = new System.Drawing.Size(94, 21);
            this.tsmiPdfViewer.Text = "PDF表示選択";
            this.tsmiPdfViewer.DropDownOpened += new System.EventHandler(this.tsmiPdfViewer_DropDownOpened);
            // 
            // tsmiPdfiumViewer
            // 
            this.tsmiPdfiumViewer.Name = "tsmiPdfiumViewer";
            this.tsmiPdfiumViewer.Size = new System.Drawing.Size(164, 22);
            this.tsmiPdfiumViewer.Text = "PdfiumViewer";
            this.tsmiPdfiumViewer.Click += new System.EventHandler(this.tsmiPdfiumViewer_Click);
            // 
            // tsmiAcrobatReader
            // 
            this.tsmiAcrobatReader.Name = "tsmiAcrobatReader";
            this.tsmiAcrobatReader.Size = new System.Drawing.Size(164, 22);
            this.tsmiAcrobatReader.Text = "AcrobatReader";
            this.tsmiAcrobatReader.Click += new System.EventHandler(this.tsmiAcrobatReader_Click);
            // 
            // tsmiHelp
            // 
            this.tsmiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOpenManual,
            this.toolStripSeparator2,
            this.tsmiLicense,
            this.toolStripSeparator3,
            this.tsmiVersion});
            this.tsmiHelp.Name = "tsmiHelp";
            this.tsmiHelp.Size = new System.Drawing.Size(52, 21);
            this.tsmiHelp.Text = "ヘルプ";
            this.tsmiHelp.Click += new System.EventHandler(this.tsmiHelp_Click);
            // 
            // tsmiOpenManual
            // 
            this.tsmiOpenManual.Name = "tsmiOpenManual";
            this.tsmiOpenManual.Size = new System.Drawing.Size(156, 22);
            this.tsmiOpenManual.Text = "マニュアルを開く";
            this.tsmiOpenManual.Click += new System.EventHandler(this.tsmiOpenManual_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(153, 6);
            // 
            // tsmiLicense
            // 
            this.tsmiLicense.Name = "tsmiLicense";
            this.tsmiLicense.Size = new System.Drawing.Size(156, 22);
            this.tsmiLicense.Text = "ライセンス認証";
            this.tsmiLicense.Click += new System.EventHandler(this.tsmiLicense_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(153, 6);
            // 
            // tsmiVersion
            // 
            this.tsmiVersion.Name = "tsmiVersion";
            this.tsmiVersion.Size = new System.Drawing.Size(156, 22);
            this.tsmiVersion.Text = "バージョン";
            this.tsmiVersion.Click += new System.EventHandler(this.tsmiVersion_Click);
            // 
            // tlsFooter
            // 
            this.tlsFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlsFooter.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tlsFooter.Location = new System.Drawing.Point(0, 420);
            this.tlsFooter.Name = "tlsFooter";
            this.tlsFooter.Size = new System.Drawing.Size(1074, 25);
            this.tlsFooter.TabIndex = 2;
            this.tlsFooter.Text = "toolStrip1";
            // 
            // tlsHeader
            // 
            this.tlsHeader.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tlsHeader.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tlsHeaderTitle});
            this.tlsHeader.Location = new System.Drawing.Point(0, 25);
            this.tlsHeader.Name = "tlsHeader";
            this.tlsHeader.Size = new System.Drawing.Size(1074, 25);
            this.tlsHeader.TabIndex = 3;
            this.tlsHeader.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(26, 22);
            this.toolStripLabel1.Text = "■";
            // 
            // tlsHeaderTitle
            // 
            this.tlsHeaderTitle.Name = "tlsHeaderTitle";
            this.tlsHeaderTitle.Size = new System.Drawing.Size(57, 22);
            this.tlsHeaderTitle.Text = "タイトル";
            // 
            // tmrLock
            // 
            this.tmrLock.Interval = 60000;
            this.tmrLock.Tick += new System.EventHandler(this.tmrLock_Tick);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1074, 467);
            this.Controls.Add(this.tlsHeader);
            this.Controls.Add(this.tlsFooter);
            this.Controls.Add(this.stsMessage);
            this.Controls.Add(this.mnsMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.mnsMenu;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "電帳";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmMain_MouseMove);
            this.stsMessage.ResumeLayout(false);
            this.stsMessage.PerformLayout();
            this.mnsMenu.ResumeLayout(false);
            this.mnsMenu.PerformLayout();
            this.tlsHeader.ResumeLayout(false);
            this.tlsHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip stsMessage;
        private System.Windows.Forms.MenuStrip mnsMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelp;
        private System.Windows.Forms.ToolStripMenuItem tsmiVersion;
        private System.Windows.Forms.ToolStrip tlsFooter;
        private System.Windows.Forms.ToolStripStatusLabel tsslMessage;
        private System.Windows.Forms.ToolStripProgressBar tspbMessage;
        private System.Windows.Forms.ToolStrip tlsHeader;
        private System.Windows.Forms.ToolStripLabel tlsHeaderTitle;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripMenuItem tsmiFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiSelectDbFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiSetPassword;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiImport;
        private System.Windows.Forms.ToolStripMenuItem tsmiExport;
        private System.Windows.Forms.ToolStripMenuItem tsmiCreateDbFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiImportFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiExportFile;
        private System.Windows.Forms.Timer tmrLock;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpenManual;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmiLicense;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tsmiPdfViewer;
        private System.Windows.Forms.ToolStripMenuItem tsmiPdfiumViewer;
        private System.Windows.Forms.ToolStripMenuItem tsmiAcrobatReader;
    }
}
