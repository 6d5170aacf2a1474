using System.ComponentModel;
using System.Windows.Forms;

namespace Dencho
{
    public partial class frmMasterManager
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMaster = new System.Windows.Forms.Label();
            this.cmbMaster = new System.Windows.Forms.ComboBox();
            this.dgvMaster = new System.Windows.Forms.DataGridView();
            this.lblContents = new System.Windows.Forms.Label();
            this.txtContents = new System.Windows.Forms.TextBox();
            this.lblInvoiceCode = new System.Windows.Forms.Label();
            this.txtInvoiceCode = new System.Windows.Forms.TextBox();
            this.lblCertificationCode = new System.Windows.Forms.Label();
            this.nudCertificationCode = new System.Windows.Forms.NumericUpDown();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.grpSetting = new System.Windows.Forms.GroupBox();
            this.lblOwnerName = new System.Windows.Forms.Label();
            this.txtOwnerName = new System.Windows.Forms.TextBox();
            this.lblPeriod = new System.Windows.Forms.Label();
            this.dtpPeriodStart = new System.Windows.Forms.DateTimePicker();
            this.lblPeriodTo = new System.Windows.Forms.Label();
            this.dtpPeriodEnd = new System.Windows.Forms.DateTimePicker();
            this.lblMinutesUntilLocking = new System.Windows.Forms.Label();
            this.nudMinutesUntilLocking = new System.Windows.Forms.NumericUpDown();
            this.lblBackupMode = new System.Windows.Forms.Label();
            this.cmbBackupMode = new System.Windows.Forms.ComboBox();
            this.lblBackupPathDb = new System.Windows.Forms.Label();
            this.txtBackupPathDb = new System.Windows.Forms.TextBox();
            this.lblBackupPathFile = new System.Windows.Forms.Label();
            this.txtBackupPathFile = new System.Windows.Forms.TextBox();
            this.btnSaveSetting = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCertificationCode)).BeginInit();
            this.grpSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinutesUntilLocking)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMaster
            // 
            this.lblMaster.AutoSize = true;
            this.lblMaster.Location = new System.Drawing.Point(12, 15);
            this.lblMaster.Name = "lblMaster";
            this.lblMaster.Size = new System.Drawing.Size(48, 12);
            this.lblMaster.TabIndex = 0;
            this.lblMaster.Text = "マスター";
            // 
            // cmbMaster
            // 
            this.cmbMaster.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMaster.FormattingEnabled = true;
            this.cmbMaster.Items.AddRange(new object[] {
            "配布元",
            "品名",
            "配布先",
            "備考"});
            this.cmbMaster.Location = new System.Drawing.Point(110, 12);
            this.cmbMaster.Name = "cmbMaster";
            this.cmbMaster.Size = new System.Drawing.Size(150, 20);
            this.cmbMaster.TabIndex = 1;
            this.cmbMaster.SelectedIndexChanged += new System.EventHandler(this.cmbMaster_SelectedIndexChanged);
            // 
            // dgvMaster
            // 
            this.dgvMaster.AllowUserToAddRows = false;
            this.dgvMaster.AllowUserToDeleteRows = false;
            this.dgvMaster.AllowUserToResizeRows = false;
            this.dgvMaster.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvMaster.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvMaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMaster.Location = new System.Drawing.Point(12, 40);
            this.dgvMaster.MultiSelect = false;
            this.dgvMaster.Name = "dgvMaster";
            this.dgvMaster.ReadOnly = true;
            this.dgvMaster.RowHeadersVisible = false;
            this.dgvMaster.RowTemplate.Height = 21;
            this.dgvMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMaster.Size = new System.Drawing.Size(620, 300);
            this.dgvMaster.TabIndex = 2;
            this.dgvMaster.SelectionChanged += new System.EventHandler(this.dgvMaster_SelectionChanged);
            // 
            // lblContents
            // 
            this.lblContents.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblContents.AutoSize = true;
            this.lblContents.Location = new System.Drawing.Point(12, 352);
            this.lblContents.Name = "lblContents";
            this.lblContents.Size = new System.Drawing.Size(29, 12);
            this.lblContents.TabIndex = 3;
            this.lblContents.Text = "名称";
            // 
            // txtContents
            // 
            this.txtContents.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtContents.Location = new System.Drawing.Point(110, 349);
            this.txtContents.Name = "txtContents";
            this.txtContents.Size = new System.Drawing.Size(300, 19);
            this.txtContents.TabIndex = 4;
            // 
            // lblInvoiceCode
            // 
            this.lblInvoiceCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblInvoiceCode.AutoSize = true;
            this.lblInvoiceCode.Location = new System.Drawing.Point(12, 380);
            this.lblInvoiceCode.Name = "lblInvoiceCode";
            this.lblInvoiceCode.Size = new System.Drawing.Size(84, 12);
            this.lblInvoiceCode.TabIndex = 5;
            this.lblInvoiceCode.Text = "インボイス番号";
            // 
            // txtInvoiceCode
            // 
            this.txtInvoiceCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtInvoiceCode.Location = new System.Drawing.Point(110, 377);
            this.txtInvoiceCode.Name = "txtInvoiceCode";
            this.txtInvoiceCode.Size = new System.Drawing.Size(200, 19);
            this.txtInvoiceCode.TabIndex = 6;
            // 
            // lblCertificationCode
            // 
            this.lblCertificationCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCertificationCode.AutoSize = true;
            this.lblCertificationCode.Location = new System.Drawing.Point(12, 408);
            this.lblCertificationCode.Name = "lblCertificationCode";
            this.lblCertificationCode.Size = new System.Drawing.Size(77, 12);
            this.lblCertificationCode.TabIndex = 7;
            this.lblCertificationCode.Text = "電子証明区分";
            // 
            // nudCertificationCode
            // 
            this.nudCertificationCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.nudCertificationCode.Location = new System.Drawing.Point(110, 405);
            this.nudCertificationCode.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.nudCertificationCode.Name = "nudCertificationCode";
            this.nudCertificationCode.Size = new System.Drawing.Size(60, 19);
            this.nudCertificationCode.TabIndex = 8;
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAdd.Location = new System.Drawing.Point(430, 347);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(90, 25);
            this.btnAdd.TabIndex = 9;
            this.btnAdd.Text = "追加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUpdate.Location = new System.Drawing.Point(430, 376);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(90, 25);
            this.btnUpdate.TabIndex = 10;
            this.btnUpdate.Text = "変更";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelete.Location = new System.Drawing.Point(430, 405);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(90, 25);
            this.btnDelete.TabIndex = 11;
            this.btnDelete.Text = "削除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // grpSetting
            // 
            this.grpSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grpSetting.Controls.Add(this.lblOwnerName);
            this.grpSetting.Controls.Add(this.txtOwnerName);
            this.grpSetting.Controls.Add(this.lblPeriod);
            this.grpSetting.Controls.Add(this.dtpPeriodStart);
            this.grpSetting.Controls.Add(this.lblPeriodTo);
            this.grpSetting.Controls.Add(this.dtpPeriodEnd);
            this.grpSetting.Controls.Add(this.lblMinutesUntilLocking);
            this.grpSetting.Controls.Add(this.nudMinutesUntilLocking);
            this.grpSetting.Controls.Add(this.lblBackupMode);
            this.grpSetting.Controls.Add(this.cmbBackupMode);
            this.grpSetting.Controls.Add(this.lblBackupPathDb);
            this.grpSetting.Controls.Add(this.txtBackupPathDb);
            this.grpSetting.Controls.Add(this.lblBackupPathFile);
            this.grpSetting.Controls.Add(this.txtBackupPathFile);
            this.grpSetting.Controls.Add(this.btnSaveSetting);
            this.grpSetting.Location = new System.Drawing.Point(12, 440);
            this.grpSetting.Name = "grpSetting";
            this.grpSetting.Size = new System.Drawing.Size(620, 235);
            this.grpSetting.TabIndex = 12;
            this.grpSetting.TabStop = false;
            this.grpSetting.Text = "設定";
            // 
            // lblOwnerName
            // 
            this.lblOwnerName.AutoSize = true;
            this.lblOwnerName.Location = new System.Drawing.Point(10, 25);
            this.lblOwnerName.Name = "lblOwnerName";
            this.lblOwnerName.Size = new System.Drawing.Size(65, 12);
            this.lblOwnerName.TabIndex = 0;
            this.lblOwnerName.Text = "自分の名前";
            // 
            // txtOwnerName
            // 
            this.txtOwnerName.Location = new System.Drawing.Point(120, 22);
            this.txtOwnerName.Name = "txtOwnerName";
            this.txtOwnerName.Size = new System.Drawing.Size(300, 19);
            this.txtOwnerName.TabIndex = 1;
            // 
            // lblPeriod
            // 
            this.lblPeriod.AutoSize = true;
            this.lblPeriod.Location = new System.Drawing.Point(10, 53);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new System.Drawing.Size(53, 12);
            this.lblPeriod.TabIndex = 2;
            this.lblPeriod.Text = "会計期間";
            // 
            // dtpPeriodStart
            // 
            this.dtpPeriodStart.CustomFormat = "yyyy/MM/dd";
            this.dtpPeriodStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpPeriodStart.Location = new System.Drawing.Point(120, 50);
            this.dtpPeriodStart.Name = "dtpPeriodStart";
            this.dtpPeriodStart.Size = new System.Drawing.Size(130, 19);
            this.dtpPeriodStart.TabIndex = 3;
            // 
            // lblPeriodTo
            // 
            this.lblPeriodTo.AutoSize = true;
            this.lblPeriodTo.Location = new System.Drawing.Point(256, 53);
            this.lblPeriodTo.Name = "lblPeriodTo";
            this.lblPeriodTo.Size = new System.Drawing.Size(17, 12);
            this.lblPeriodTo.TabIndex = 4;
            this.lblPeriodTo.Text = "～";
            // 
            // dtpPeriodEnd
            // 
            this.dtpPeriodEnd.CustomFormat = "yyyy/MM/dd";
            this.dtpPeriodEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpPeriodEnd.Location = new System.Drawing.Point(280, 50);
            this.dtpPeriodEnd.Name = "dtpPeriodEnd";
            this.dtpPeriodEnd.Size = new System.Drawing.Size(130, 19);
            this.dtpPeriodEnd.TabIndex = 5;
            // 
            // lblMinutesUntilLocking
            // 
            this.lblMinutesUntilLocking.AutoSize = true;
            this.lblMinutesUntilLocking.Location = new System.Drawing.Point(10, 81);
            this.lblMinutesUntilLocking.Name = "lblMinutesUntilLocking";
            this.lblMinutesUntilLocking.Size = new System.Drawing.Size(89, 12);
            this.lblMinutesUntilLocking.TabIndex = 6;
            this.lblMinutesUntilLocking.Text = "自動ロック（分）";
            // 
            // nudMinutesUntilLocking
            // 
            this.nudMinutesUntilLocking.Location = new System.Drawing.Point(120, 78);
            this.nudMinutesUntilLocking.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.nudMinutesUntilLocking.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMinutesUntilLocking.Name = "nudMinutesUntilLocking";
            this.nudMinutesUntilLocking.Size = new System.Drawing.Size(60, 19);
            this.nudMinutesUntilLocking.TabIndex = 7;
            this.nudMinutesUntilLocking.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // lblBackupMode
            // 
            this.lblBackupMode.AutoSize = true;
            this.lblBackupMode.Location = new System.Drawing.Point(10, 109);
            this.lblBackupMode.Name = "lblBackupMode";
            this.lblBackupMode.Size = new System.Drawing.Size(65, 12);
            this.lblBackupMode.TabIndex = 8;
            this.lblBackupMode.Text = "バックアップ";
            // 
            // cmbBackupMode
            // 
            this.cmbBackupMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBackupMode.FormattingEnabled = true;
            this.cmbBackupMode.Items.AddRange(new object[] {
            "しない",
            "DBのみ",
            "DBと原本"});
            this.cmbBackupMode.Location = new System.Drawing.Point(120, 106);
            this.cmbBackupMode.Name = "cmbBackupMode";
            this.cmbBackupMode.Size = new System.Drawing.Size(150, 20);
            this.cmbBackupMode.TabIndex = 9;
            // 
            // lblBackupPathDb
            // 
            this.lblBackupPathDb.AutoSize = true;
            this.lblBackupPathDb.Location = new System.Drawing.Point(10, 137);
            this.lblBackupPathDb.Name = "lblBackupPathDb";
            this.lblBackupPathDb.Size = new System.Drawing.Size(89, 12);
            this.lblBackupPathDb.TabIndex = 10;
            this.lblBackupPathDb.Text = "DBの保存先";
            // 
            // txtBackupPathDb
            // 
            this.txtBackupPathDb.Location = new System.Drawing.Point(120, 134);
            this.txtBackupPathDb.Name = "txtBackupPathDb";
            this.txtBackupPathDb.Size = new System.Drawing.Size(480, 19);
            this.txtBackupPathDb.TabIndex = 11;
            // 
            // lblBackupPathFile
            // 
            this.lblBackupPathFile.AutoSize = true;
            this.lblBackupPathFile.Location = new System.Drawing.Point(10, 165);
            this.lblBackupPathFile.Name = "lblBackupPathFile";
            this.lblBackupPathFile.Size = new System.Drawing.Size(89, 12);
            this.lblBackupPathFile.TabIndex = 12;
            this.lblBackupPathFile.Text = "原本の保存先";
            // 
            // txtBackupPathFile
            // 
            this.txtBackupPathFile.Location = new System.Drawing.Point(120, 162);
            this.txtBackupPathFile.Name = "txtBackupPathFile";
            this.txtBackupPathFile.Size = new System.Drawing.Size(480, 19);
            this.txtBackupPathFile.TabIndex = 13;
            // 
            // btnSaveSetting
            // 
            this.btnSaveSetting.Location = new System.Drawing.Point(500, 195);
            this.btnSaveSetting.Name = "btnSaveSetting";
            this.btnSaveSetting.Size = new System.Drawing.Size(100, 25);
            this.btnSaveSetting.TabIndex = 14;
            this.btnSaveSetting.Text = "設定を保存";
            this.btnSaveSetting.UseVisualStyleBackColor = true;
            this.btnSaveSetting.Click += new System.EventHandler(this.btnSaveSetting_Click);
            // 
            // frmMasterManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(644, 687);
            this.Controls.Add(this.lblMaster);
            this.Controls.Add(this.cmbMaster);
            this.Controls.Add(this.dgvMaster);
            this.Controls.Add(this.lblContents);
            this.Controls.Add(this.txtContents);
            this.Controls.Add(this.lblInvoiceCode);
            this.Controls.Add(this.txtInvoiceCode);
            this.Controls.Add(this.lblCertificationCode);
            this.Controls.Add(this.nudCertificationCode);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.grpSetting);
            this.Name = "frmMasterManager";
            this.Text = "frmMasterManager";
            this.Activated += new System.EventHandler(this.frmMasterManager_Activated);
            this.Deactivate += new System.EventHandler(this.frmMasterManager_Deactivate);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmMasterManager_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCertificationCode)).EndInit();
            this.grpSetting.ResumeLayout(false);
            this.grpSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinutesUntilLocking)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private Label lblMaster;
        private ComboBox cmbMaster;
        private DataGridView dgvMaster;
        private Label lblContents;
        private TextBox txtContents;
        private Label lblInvoiceCode;
        private TextBox txtInvoiceCode;
        private Label lblCertificationCode;
        private NumericUpDown nudCertificationCode;
        private Button btnAdd;
        private Button btnUpdate;
        private Button btnDelete;
        private GroupBox grpSetting;
        private Label lblOwnerName;
        private TextBox txtOwnerName;
        private Label lblPeriod;
        private DateTimePicker dtpPeriodStart;
        private Label lblPeriodTo;
        private DateTimePicker dtpPeriodEnd;
        private Label lblMinutesUntilLocking;
        private NumericUpDown nudMinutesUntilLocking;
        private Label lblBackupMode;
        private ComboBox cmbBackupMode;
        private Label lblBackupPathDb;
        private TextBox txtBackupPathDb;
        private Label lblBackupPathFile;
        private TextBox txtBackupPathFile;
        private Button btnSaveSetting;
    }
}
