namespace Dencho
{
  partial class frmViewer
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows フォーム デザイナーで生成されたコード

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.tlpForm = new System.Windows.Forms.TableLayoutPanel();
      this.dataGridView1 = new System.Windows.Forms.DataGridView();
      this.cmsDatagridview = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.tsmiRegistId = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiPrint = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiCheckFile = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.tsmiCopyDistributor = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiCopyInvoice = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiCopyItem = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiCopyReceiver = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiCopyMemo = new System.Windows.Forms.ToolStripMenuItem();
      this.tlpOutput = new System.Windows.Forms.TableLayoutPanel();
      this.btnDownload = new System.Windows.Forms.Button();
      this.btnPreviewerPdf = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.lblFileNum = new System.Windows.Forms.Label();
      this.lblTotalPrice = new System.Windows.Forms.Label();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.tlpSearch = new System.Windows.Forms.TableLayoutPanel();
      this.btnSearch = new System.Windows.Forms.Button();
      this.dtpSearchDateLower = new System.Windows.Forms.DateTimePicker();
      this.dtpSearchDateUpper = new System.Windows.Forms.DateTimePicker();
      this.nudSearchPriceUpper = new System.Windows.Forms.NumericUpDown();
      this.nudSearchPriceLower = new System.Windows.Forms.NumericUpDown();
      this.label4 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.cmbSearchTransactionClass = new System.Windows.Forms.ComboBox();
      this.btnOutputExcel = new System.Windows.Forms.Button();
      this.label6 = new System.Windows.Forms.Label();
      this.label7 = new System.Windows.Forms.Label();
      this.label8 = new System.Windows.Forms.Label();
      this.label9 = new System.Windows.Forms.Label();
      this.label10 = new System.Windows.Forms.Label();
      this.label11 = new System.Windows.Forms.Label();
      this.label12 = new System.Windows.Forms.Label();
      this.btnSearchReset = new System.Windows.Forms.Button();
      this.tlpSearchDistributor = new System.Windows.Forms.TableLayoutPanel();
      this.btnSelectDistributor = new System.Windows.Forms.Button();
      this.txtSearchDistributor = new System.Windows.Forms.TextBox();
      this.tlpSearchItem = new System.Windows.Forms.TableLayoutPanel();
      this.btnSelectItem = new System.Windows.Forms.Button();
      this.txtSearchItem = new System.Windows.Forms.TextBox();
      this.tlpSearchReceiver = new System.Windows.Forms.TableLayoutPanel();
      this.btnSelectReceiver = new System.Windows.Forms.Button();
      this.txtSearchReceiver = new System.Windows.Forms.TextBox();
      this.tlpSearchMemo = new System.Windows.Forms.TableLayoutPanel();
      this.txtSearchMemo = new System.Windows.Forms.TextBox();
      this.btnSelectMemo = new System.Windows.Forms.Button();
      this.txtSearchInvoiceNo = new System.Windows.Forms.TextBox();
      this.txtSearchVoucherNo = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.tlpSearchDate = new System.Windows.Forms.TableLayoutPanel();
      this.chkSearchToday = new System.Windows.Forms.CheckBox();
      this.btnSearchTwoPreTerm = new System.Windows.Forms.RadioButton();
      this.btnSearchPreTerm = new System.Windows.Forms.RadioButton();
      this.btnSearchThisTerm = new System.Windows.Forms.RadioButton();
      this.chkSearchNp = new System.Windows.Forms.CheckBox();
      this.tlpSearchBank = new System.Windows.Forms.TableLayoutPanel();
      this.chkSearchBankShinkin = new System.Windows.Forms.CheckBox();
      this.chkSearchBankRakuten = new System.Windows.Forms.CheckBox();
      this.chkSearchBankPayPay = new System.Windows.Forms.CheckBox();
      this.chkSearchBankGMO = new System.Windows.Forms.CheckBox();
      this.tlpPage = new System.Windows.Forms.TableLayoutPanel();
      this.txtPageNum = new System.Windows.Forms.TextBox();
      this.label13 = new System.Windows.Forms.Label();
      this.lblPageLimit = new System.Windows.Forms.Label();
      this.btnPagePre = new System.Windows.Forms.Button();
      this.btnPageNext = new System.Windows.Forms.Button();
      this.lblPageMessage2 = new System.Windows.Forms.Label();
      this.lblPageMessage1 = new System.Windows.Forms.Label();
      this.tlpForm.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
      this.cmsDatagridview.SuspendLayout();
      this.tlpOutput.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.tlpSearch.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nudSearchPriceUpper)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudSearchPriceLower)).BeginInit();
      this.tlpSearchDistributor.SuspendLayout();
      this.tlpSearchItem.SuspendLayout();
      this.tlpSearchReceiver.SuspendLayout();
      this.tlpSearchMemo.SuspendLayout();
      this.tlpSearchDate.SuspendLayout();
      this.tlpSearchBank.SuspendLayout();
      this.tlpPage.SuspendLayout();
      this.SuspendLayout();
      // 
      // tlpForm
      // 
      this.tlpForm.ColumnCount = 1;
      this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpForm.Controls.Add(this.dataGridView1, 0, 1);
      this.tlpForm.Controls.Add(this.tlpOutput, 0, 3);
      this.tlpForm.Controls.Add(this.groupBox1, 0, 0);
      this.tlpForm.Controls.Add(this.tlpPage, 0, 2);
      this.tlpForm.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpForm.Location = new System.Drawing.Point(4, 4);
      this.tlpForm.Margin = new System.Windows.Forms.Padding(1);
      this.tlpForm.Name = "tlpForm";
      this.tlpForm.RowCount = 4;
      this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
      this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
      this.tlpForm.Size = new System.Drawing.Size(1092, 531);
      this.tlpForm.TabIndex = 0;
      // 
      // dataGridView1
      // 
      this.dataGridView1.AllowUserToAddRows = false;
      this.dataGridView1.AllowUserToDeleteRows = false;
      this.dataGridView1.AllowUserToResizeRows = false;
      this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
      this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridView1.ContextMenuStrip = this.cmsDatagridview;
      this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dataGridView1.Location = new System.Drawing.Point(5, 155);
      this.dataGridView1.Margin = new System.Windows.Forms.Padding(5);
      this.dataGridView1.Name = "dataGridView1";
      this.dataGridView1.ReadOnly = true;
      this.dataGridView1.RowHeadersVisible = false;
      this.dataGridView1.RowTemplate.Height = 21;
      this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dataGridView1.Size = new System.Drawing.Size(1082, 286);
      this.dataGridView1.TabIndex = 1;
      this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
      this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
      this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
      this.dataGridView1.SizeChanged += new System.EventHandler(this.dataGridView1_SizeChanged);
      // 
      // cmsDatagridview
      // 
      this.cmsDatagridview.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRegistId,
            this.toolStripSeparator1,
            this.tsmiEdit,
            this.tsmiPrint,
            this.tsmiCheckFile,
            this.toolStripSeparator2,
            this.tsmiCopyDistributor,
            this.tsmiCopyInvoice,
            this.tsmiCopyItem,
            this.tsmiCopyReceiver,
            this.tsmiCopyMemo});
      this.cmsDatagridview.Name = "cmsDatagridview";
      this.cmsDatagridview.Size = new System.Drawing.Size(162, 214);
      this.cmsDatagridview.Opening += new System.ComponentModel.CancelEventHandler(this.cmsDatagridview_Opening);
      // 
      // tsmiRegistId
      // 
      this.tsmiRegistId.Enabled = false;
      this.tsmiRegistId.Name = "tsmiRegistId";
      this.tsmiRegistId.Size = new System.Drawing.Size(161, 22);
      this.tsmiRegistId.Text = "識別番号";
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(158, 6);
      // 
      // tsmiEdit
      // 
      this.tsmiEdit.Name = "tsmiEdit";
      this.tsmiEdit.Size = new System.Drawing.Size(161, 22);
      this.tsmiEdit.Text = "呼出";
      this.tsmiEdit.Click += new System.EventHandler(this.tsmiEdit_Click);
      // 
      // tsmiPrint
      // 
      this.tsmiPrint.Name = "tsmiPrint";
      this.tsmiPrint.Size = new System.Drawing.Size(161, 22);
      this.tsmiPrint.Text = "印刷";
      this.tsmiPrint.Click += new System.EventHandler(this.tsmiPrint_Click);
      // 
      // tsmiCheckFile
      // 
      this.tsmiCheckFile.Name = "tsmiCheckFile";
      this.tsmiCheckFile.Size = new System.Drawing.Size(161, 22);
      this.tsmiCheckFile.Text = "データチェック";
      this.tsmiCheckFile.Click += new System.EventHandler(this.tsmiCheckFile_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(158, 6);
      // 
      // tsmiCopyDistributor
      // 
      this.tsmiCopyDistributor.Name = "tsmiCopyDistributor";
      this.tsmiCopyDistributor.Size = new System.Drawing.Size(161, 22);
      this.tsmiCopyDistributor.Text = "配布元をコピー";
      this.tsmiCopyDistributor.Click += new System.EventHandler(this.tsmiCopyDistributor_Click);
      // 
      // tsmiCopyInvoice
      // 
      this.tsmiCopyInvoice.Name = "tsmiCopyInvoice";
      this.tsmiCopyInvoice.Size = new System.Drawing.Size(161, 22);
      this.tsmiCopyInvoice.Text = "インボスNoをコピー";
      this.tsmiCopyInvoice.Click += new System.EventHandler(this.tsmiCopyInvoice_Click);
      // 
      // tsmiCopyItem
      // 
      this.tsmiCopyItem.Name = "tsmiCopyItem";
      this.tsmiCopyItem.Size = new System.Drawing.Size(161, 22);
      this.tsmiCopyItem.Text = "品名をコピー";
      this.tsmiCopyItem.Click += new System.EventHandler(this.tsmiCopyItem_Click);
      // 
      // tsmiCopyReceiver
      // 
      this.tsmiCopyReceiver.Name = "tsmiCopyReceiver";
      this.tsmiCopyReceiver.Size = new System.Drawing.Size(161, 22);
      this.tsmiCopyReceiver.Text = "配布先をコピー";
      this.tsmiCopyReceiver.Click += new System.EventHandler(this.tsmiCopyReceiver_Click);
      // 
      // tsmiCopyMemo
      // 
      this.tsmiCopyMemo.Name = "tsmiCopyMemo";
      this.tsmiCopyMemo.Size = new System.Drawing.Size(161, 22);
      this.tsmiCopyMemo.Text = "備考をコピー";
      this.tsmiCopyMemo.Click += new System.EventHandler(this.tsmiCopyMemo_Click);
      // 
      // tlpOutput
      // 
      this.tlpOutput.ColumnCount = 4;
      this.tlpOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tlpOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tlpOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
      this.tlpOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 152F));
      this.tlpOutput.Controls.Add(this.btnDownload, 0, 0);
      this.tlpOutput.Controls.Add(this.btnPreviewerPdf, 1, 0);
      this.tlpOutput.Controls.Add(this.label1, 2, 0);
      this.tlpOutput.Controls.Add(this.lblFileNum, 3, 0);
      this.tlpOutput.Controls.Add(this.lblTotalPrice, 3, 1);
      this.tlpOutput.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpOutput.Location = new System.Drawing.Point(1, 481);
      this.tlpOutput.Margin = new System.Windows.Forms.Padding(1, 5, 1, 1);
      this.tlpOutput.Name = "tlpOutput";
      this.tlpOutput.RowCount = 2;
      this.tlpOutput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tlpOutput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tlpOutput.Size = new System.Drawing.Size(1090, 49);
      this.tlpOutput.TabIndex = 2;
      // 
      // btnDownload
      // 
      this.btnDownload.BackColor = System.Drawing.Color.WhiteSmoke;
      this.btnDownload.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnDownload.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.btnDownload.Location = new System.Drawing.Point(3, 3);
      this.btnDownload.Name = "btnDownload";
      this.tlpOutput.SetRowSpan(this.btnDownload, 2);
      this.btnDownload.Size = new System.Drawing.Size(438, 43);
      this.btnDownload.TabIndex = 0;
      this.btnDownload.Text = "USB及びその他メディアへダウンロード";
      this.btnDownload.UseVisualStyleBackColor = false;
      this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
      // 
      // btnPreviewerPdf
      // 
      this.btnPreviewerPdf.BackColor = System.Drawing.Color.WhiteSmoke;
      this.btnPreviewerPdf.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnPreviewerPdf.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.btnPreviewerPdf.Location = new System.Drawing.Point(447, 3);
      this.btnPreviewerPdf.Name = "btnPreviewerPdf";
      this.tlpOutput.SetRowSpan(this.btnPreviewerPdf, 2);
      this.btnPreviewerPdf.Size = new System.Drawing.Size(438, 43);
      this.btnPreviewerPdf.TabIndex = 1;
      this.btnPreviewerPdf.Text = "抽出後一括プレビュー(PDF)";
      this.btnPreviewerPdf.UseVisualStyleBackColor = false;
      this.btnPreviewerPdf.Click += new System.EventHandler(this.btnPreviewerPdf_Click);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.label1.Location = new System.Drawing.Point(889, 1);
      this.label1.Margin = new System.Windows.Forms.Padding(1, 1, 1, 5);
      this.label1.Name = "label1";
      this.tlpOutput.SetRowSpan(this.label1, 2);
      this.label1.Size = new System.Drawing.Size(48, 43);
      this.label1.TabIndex = 2;
      this.label1.Text = "合計\r\n金額";
      this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // 
      // lblFileNum
      // 
      this.lblFileNum.AutoSize = true;
      this.lblFileNum.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblFileNum.Location = new System.Drawing.Point(939, 1);
      this.lblFileNum.Margin = new System.Windows.Forms.Padding(1);
      this.lblFileNum.Name = "lblFileNum";
      this.lblFileNum.Size = new System.Drawing.Size(150, 22);
      this.lblFileNum.TabIndex = 3;
      this.lblFileNum.Text = "ファイル数";
      this.lblFileNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblTotalPrice
      // 
      this.lblTotalPrice.AutoSize = true;
      this.lblTotalPrice.BackColor = System.Drawing.Color.WhiteSmoke;
      this.lblTotalPrice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblTotalPrice.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblTotalPrice.Location = new System.Drawing.Point(939, 25);
      this.lblTotalPrice.Margin = new System.Windows.Forms.Padding(1);
      this.lblTotalPrice.Name = "lblTotalPrice";
      this.lblTotalPrice.Size = new System.Drawing.Size(150, 23);
      this.lblTotalPrice.TabIndex = 4;
      this.lblTotalPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.tlpSearch);
      this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBox1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.groupBox1.Location = new System.Drawing.Point(1, 1);
      this.groupBox1.Margin = new System.Windows.Forms.Padding(1);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(1090, 148);
      this.groupBox1.TabIndex = 3;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "検索メニュー";
      // 
      // tlpSearch
      // 
      this.tlpSearch.ColumnCount = 12;
      this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
      this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
      this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
      this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
      this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
      this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
      this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
      this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
      this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
      this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
      this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
      this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpSearch.Controls.Add(this.btnSearch, 1, 4);
      this.tlpSearch.Controls.Add(this.dtpSearchDateLower, 0, 1);
      this.tlpSearch.Controls.Add(this.dtpSearchDateUpper, 0, 3);
      this.tlpSearch.Controls.Add(this.nudSearchPriceUpper, 7, 3);
      this.tlpSearch.Controls.Add(this.nudSearchPriceLower, 7, 1);
      this.tlpSearch.Controls.Add(this.label4, 0, 2);
      this.tlpSearch.Controls.Add(this.label5, 7, 2);
      this.tlpSearch.Controls.Add(this.cmbSearchTransactionClass, 2, 3);
      this.tlpSearch.Controls.Add(this.btnOutputExcel, 10, 0);
      this.tlpSearch.Controls.Add(this.label6, 0, 0);
      this.tlpSearch.Controls.Add(this.label7, 2, 2);
      this.tlpSearch.Controls.Add(this.label8, 3, 2);
      this.tlpSearch.Controls.Add(this.label9, 6, 2);
      this.tlpSearch.Controls.Add(this.label10, 7, 0);
      this.tlpSearch.Controls.Add(this.label11, 9, 2);
      this.tlpSearch.Controls.Add(this.label12, 8, 2);
      this.tlpSearch.Controls.Add(this.btnSearchReset, 10, 4);
      this.tlpSearch.Controls.Add(this.tlpSearchDistributor, 3, 3);
      this.tlpSearch.Controls.Add(this.tlpSearchItem, 6, 3);
      this.tlpSearch.Controls.Add(this.tlpSearchReceiver, 8, 3);
      this.tlpSearch.Controls.Add(this.tlpSearchMemo, 9, 3);
      this.tlpSearch.Controls.Add(this.txtSearchInvoiceNo, 4, 3);
      this.tlpSearch.Controls.Add(this.txtSearchVoucherNo, 5, 3);
      this.tlpSearch.Controls.Add(this.label2, 4, 2);
      this.tlpSearch.Controls.Add(this.label3, 5, 2);
      this.tlpSearch.Controls.Add(this.tlpSearchDate, 1, 0);
      this.tlpSearch.Controls.Add(this.chkSearchNp, 0, 4);
      this.tlpSearch.Controls.Add(this.tlpSearchBank, 5, 0);
      this.tlpSearch.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpSearch.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.tlpSearch.Location = new System.Drawing.Point(3, 18);
      this.tlpSearch.Margin = new System.Windows.Forms.Padding(1);
      this.tlpSearch.Name = "tlpSearch";
      this.tlpSearch.RowCount = 5;
      this.tlpSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tlpSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.tlpSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
      this.tlpSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.tlpSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpSearch.Size = new System.Drawing.Size(1084, 127);
      this.tlpSearch.TabIndex = 1;
      // 
      // btnSearch
      // 
      this.btnSearch.BackColor = System.Drawing.Color.WhiteSmoke;
      this.tlpSearch.SetColumnSpan(this.btnSearch, 9);
      this.btnSearch.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnSearch.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.btnSearch.Location = new System.Drawing.Point(72, 87);
      this.btnSearch.Margin = new System.Windows.Forms.Padding(2);
      this.btnSearch.Name = "btnSearch";
      this.btnSearch.Size = new System.Drawing.Size(828, 38);
      this.btnSearch.TabIndex = 0;
      this.btnSearch.Text = "抽　　　　出";
      this.btnSearch.UseVisualStyleBackColor = false;
      this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
      // 
      // dtpSearchDateLower
      // 
      this.tlpSearch.SetColumnSpan(this.dtpSearchDateLower, 2);
      this.dtpSearchDateLower.Location = new System.Drawing.Point(1, 21);
      this.dtpSearchDateLower.Margin = new System.Windows.Forms.Padding(1);
      this.dtpSearchDateLower.Name = "dtpSearchDateLower";
      this.dtpSearchDateLower.Size = new System.Drawing.Size(148, 22);
      this.dtpSearchDateLower.TabIndex = 1;
      this.dtpSearchDateLower.ValueChanged += new System.EventHandler(this.dtpSearchDate_ValueChanged);
      // 
      // dtpSearchDateUpper
      // 
      this.tlpSearch.SetColumnSpan(this.dtpSearchDateUpper, 2);
      this.dtpSearchDateUpper.Location = new System.Drawing.Point(1, 61);
      this.dtpSearchDateUpper.Margin = new System.Windows.Forms.Padding(1);
      this.dtpSearchDateUpper.Name = "dtpSearchDateUpper";
      this.dtpSearchDateUpper.Size = new System.Drawing.Size(148, 22);
      this.dtpSearchDateUpper.TabIndex = 2;
      this.dtpSearchDateUpper.ValueChanged += new System.EventHandler(this.dtpSearchDate_ValueChanged);
      // 
      // nudSearchPriceUpper
      // 
      this.nudSearchPriceUpper.Dock = System.Windows.Forms.DockStyle.Fill;
      this.nudSearchPriceUpper.Location = new System.Drawing.Point(602, 61);
      this.nudSearchPriceUpper.Margin = new System.Windows.Forms.Padding(1);
      this.nudSearchPriceUpper.Name = "nudSearchPriceUpper";
      this.nudSearchPriceUpper.Size = new System.Drawing.Size(73, 22);
      this.nudSearchPriceUpper.TabIndex = 3;
      this.nudSearchPriceUpper.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.nudSearchPriceUpper.ThousandsSeparator = true;
      // 
      // nudSearchPriceLower
      // 
      this.nudSearchPriceLower.Dock = System.Windows.Forms.DockStyle.Fill;
      this.nudSearchPriceLower.Location = new System.Drawing.Point(602, 21);
      this.nudSearchPriceLower.Margin = new System.Windows.Forms.Padding(1);
      this.nudSearchPriceLower.Name = "nudSearchPriceLower";
      this.nudSearchPriceLower.Size = new System.Drawing.Size(73, 22);
      this.nudSearchPriceLower.TabIndex = 4;
      this.nudSearchPriceLower.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.nudSearchPriceLower.ThousandsSeparator = true;
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.tlpSearch.SetColumnSpan(this.label4, 2);
      this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label4.Location = new System.Drawing.Point(1, 45);
      this.label4.Margin = new System.Windows.Forms.Padding(1);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(148, 14);
      this.label4.TabIndex = 5;
      this.label4.Text = "～";
      this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label5.Location = new System.Drawing.Point(602, 45);
      this.label5.Margin = new System.Windows.Forms.Padding(1, 1, 15, 1);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(59, 14);
      this.label5.TabIndex = 6;
      this.label5.Text = "～";
      this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // cmbSearchTransactionClass
      // 
      this.cmbSearchTransactionClass.BackColor = System.Drawing.Color.White;
      this.cmbSearchTransactionClass.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cmbSearchTransactionClass.DropDownWidth = 110;
      this.cmbSearchTransactionClass.FormattingEnabled = true;
      this.cmbSearchTransactionClass.Location = new System.Drawing.Point(151, 61);
      this.cmbSearchTransactionClass.Margin = new System.Windows.Forms.Padding(1);
      this.cmbSearchTransactionClass.Name = "cmbSearchTransactionClass";
      this.cmbSearchTransactionClass.Size = new System.Drawing.Size(73, 23);
      this.cmbSearchTransactionClass.TabIndex = 7;
      this.cmbSearchTransactionClass.SelectedIndexChanged += new System.EventHandler(this.cmbSearchTransactionClass_SelectedIndexChanged);
      // 
      // btnOutputExcel
      // 
      this.btnOutputExcel.BackColor = System.Drawing.Color.WhiteSmoke;
      this.btnOutputExcel.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnOutputExcel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.btnOutputExcel.Location = new System.Drawing.Point(934, 2);
      this.btnOutputExcel.Margin = new System.Windows.Forms.Padding(2);
      this.btnOutputExcel.Name = "btnOutputExcel";
      this.tlpSearch.SetRowSpan(this.btnOutputExcel, 2);
      this.btnOutputExcel.Size = new System.Drawing.Size(146, 40);
      this.btnOutputExcel.TabIndex = 10;
      this.btnOutputExcel.Text = "エクセル出力";
      this.btnOutputExcel.UseVisualStyleBackColor = false;
      this.btnOutputExcel.Click += new System.EventHandler(this.btnOutputExcel_Click);
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label6.Location = new System.Drawing.Point(1, 1);
      this.label6.Margin = new System.Windows.Forms.Padding(1);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(68, 18);
      this.label6.TabIndex = 12;
      this.label6.Text = "取引日";
      this.label6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label7.Location = new System.Drawing.Point(151, 45);
      this.label7.Margin = new System.Windows.Forms.Padding(1);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(73, 14);
      this.label7.TabIndex = 13;
      this.label7.Text = "取引区分";
      this.label7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label8.Location = new System.Drawing.Point(226, 45);
      this.label8.Margin = new System.Windows.Forms.Padding(1);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(111, 14);
      this.label8.TabIndex = 14;
      this.label8.Text = "配布元";
      this.label8.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // 
      // label9
      // 
      this.label9.AutoSize = true;
      this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label9.Location = new System.Drawing.Point(508, 45);
      this.label9.Margin = new System.Windows.Forms.Padding(1);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(92, 14);
      this.label9.TabIndex = 15;
      this.label9.Text = "品名";
      this.label9.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // 
      // label10
      // 
      this.label10.AutoSize = true;
      this.label10.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label10.Location = new System.Drawing.Point(602, 1);
      this.label10.Margin = new System.Windows.Forms.Padding(1);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(73, 18);
      this.label10.TabIndex = 16;
      this.label10.Text = "取引金額";
      this.label10.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // 
      // label11
      // 
      this.label11.AutoSize = true;
      this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label11.Location = new System.Drawing.Point(790, 45);
      this.label11.Margin = new System.Windows.Forms.Padding(1);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(111, 14);
      this.label11.TabIndex = 17;
      this.label11.Text = "備考";
      this.label11.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // 
      // label12
      // 
      this.label12.AutoSize = true;
      this.label12.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label12.Location = new System.Drawing.Point(677, 45);
      this.label12.Margin = new System.Windows.Forms.Padding(1);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(111, 14);
      this.label12.TabIndex = 18;
      this.label12.Text = "配布先";
      this.label12.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // 
      // btnSearchReset
      // 
      this.btnSearchReset.BackColor = System.Drawing.Color.WhiteSmoke;
      this.btnSearchReset.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnSearchReset.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.btnSearchReset.Location = new System.Drawing.Point(904, 87);
      this.btnSearchReset.Margin = new System.Windows.Forms.Padding(2);
      this.btnSearchReset.Name = "btnSearchReset";
      this.btnSearchReset.Size = new System.Drawing.Size(176, 38);
      this.btnSearchReset.TabIndex = 23;
      this.btnSearchReset.Text = "抽出解除";
      this.btnSearchReset.UseVisualStyleBackColor = false;
      this.btnSearchReset.Click += new System.EventHandler(this.btnSearchReset_Click);
      // 
      // tlpSearchDistributor
      // 
      this.tlpSearchDistributor.ColumnCount = 2;
      this.tlpSearchDistributor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpSearchDistributor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tlpSearchDistributor.Controls.Add(this.btnSelectDistributor, 1, 0);
      this.tlpSearchDistributor.Controls.Add(this.txtSearchDistributor, 0, 0);
      this.tlpSearchDistributor.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpSearchDistributor.Location = new System.Drawing.Point(225, 60);
      this.tlpSearchDistributor.Margin = new System.Windows.Forms.Padding(0);
      this.tlpSearchDistributor.Name = "tlpSearchDistributor";
      this.tlpSearchDistributor.RowCount = 1;
      this.tlpSearchDistributor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpSearchDistributor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.tlpSearchDistributor.Size = new System.Drawing.Size(113, 25);
      this.tlpSearchDistributor.TabIndex = 29;
      // 
      // btnSelectDistributor
      // 
      this.btnSelectDistributor.Location = new System.Drawing.Point(84, 1);
      this.btnSelectDistributor.Margin = new System.Windows.Forms.Padding(1);
      this.btnSelectDistributor.Name = "btnSelectDistributor";
      this.btnSelectDistributor.Size = new System.Drawing.Size(28, 23);
      this.btnSelectDistributor.TabIndex = 25;
      this.btnSelectDistributor.Text = "…";
      this.btnSelectDistributor.UseVisualStyleBackColor = true;
      this.btnSelectDistributor.Click += new System.EventHandler(this.btnSelect_Click);
      // 
      // txtSearchDistributor
      // 
      this.txtSearchDistributor.Dock = System.Windows.Forms.DockStyle.Fill;
      this.txtSearchDistributor.Location = new System.Drawing.Point(1, 1);
      this.txtSearchDistributor.Margin = new System.Windows.Forms.Padding(1);
      this.txtSearchDistributor.Name = "txtSearchDistributor";
      this.txtSearchDistributor.Size = new System.Drawing.Size(81, 22);
      this.txtSearchDistributor.TabIndex = 26;
      // 
      // tlpSearchItem
      // 
      this.tlpSearchItem.ColumnCount = 2;
      this.tlpSearchItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpSearchItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tlpSearchItem.Controls.Add(this.btnSelectItem, 1, 0);
      this.tlpSearchItem.Controls.Add(this.txtSearchItem, 0, 0);
      this.tlpSearchItem.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpSearchItem.Location = new System.Drawing.Point(507, 60);
      this.tlpSearchItem.Margin = new System.Windows.Forms.Padding(0);
      this.tlpSearchItem.Name = "tlpSearchItem";
      this.tlpSearchItem.RowCount = 1;
      this.tlpSearchItem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpSearchItem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.tlpSearchItem.Size = new System.Drawing.Size(94, 25);
      this.tlpSearchItem.TabIndex = 30;
      // 
      // btnSelectItem
      // 
      this.btnSelectItem.Location = new System.Drawing.Point(65, 1);
      this.btnSelectItem.Margin = new System.Windows.Forms.Padding(1);
      this.btnSelectItem.Name = "btnSelectItem";
      this.btnSelectItem.Size = new System.Drawing.Size(28, 23);
      this.btnSelectItem.TabIndex = 26;
      this.btnSelectItem.Text = "…";
      this.btnSelectItem.UseVisualStyleBackColor = true;
      this.btnSelectItem.Click += new System.EventHandler(this.btnSelect_Click);
      // 
      // txtSearchItem
      // 
      this.txtSearchItem.Dock = System.Windows.Forms.DockStyle.Fill;
      this.txtSearchItem.Location = new System.Drawing.Point(1, 1);
      this.txtSearchItem.Margin = new System.Windows.Forms.Padding(1);
      this.txtSearchItem.Name = "txtSearchItem";
      this.txtSearchItem.Size = new System.Drawing.Size(62, 22);
      this.txtSearchItem.TabIndex = 27;
      // 
      // tlpSearchReceiver
      // 
      this.tlpSearchReceiver.ColumnCount = 2;
      this.tlpSearchReceiver.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpSearchReceiver.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tlpSearchReceiver.Controls.Add(this.btnSelectReceiver, 1, 0);
      this.tlpSearchReceiver.Controls.Add(this.txtSearchReceiver, 0, 0);
      this.tlpSearchReceiver.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpSearchReceiver.Location = new System.Drawing.Point(676, 60);
      this.tlpSearchReceiver.Margin = new System.Windows.Forms.Padding(0);
      this.tlpSearchReceiver.Name = "tlpSearchReceiver";
      this.tlpSearchReceiver.RowCount = 1;
      this.tlpSearchReceiver.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpSearchReceiver.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.tlpSearchReceiver.Size = new System.Drawing.Size(113, 25);
      this.tlpSearchReceiver.TabIndex = 31;
      // 
      // btnSelectReceiver
      // 
      this.btnSelectReceiver.Location = new System.Drawing.Point(84, 1);
      this.btnSelectReceiver.Margin = new System.Windows.Forms.Padding(1);
      this.btnSelectReceiver.Name = "btnSelectReceiver";
      this.btnSelectReceiver.Size = new System.Drawing.Size(28, 23);
      this.btnSelectReceiver.TabIndex = 27;
      this.btnSelectReceiver.Text = "…";
      this.btnSelectReceiver.UseVisualStyleBackColor = true;
      this.btnSelectReceiver.Click += new System.EventHandler(this.btnSelect_Click);
      // 
      // txtSearchReceiver
      // 
      this.txtSearchReceiver.Dock = System.Windows.Forms.DockStyle.Fill;
      this.txtSearchReceiver.Location = new System.Drawing.Point(1, 1);
      this.txtSearchReceiver.Margin = new System.Windows.Forms.Padding(1);
      this.txtSearchReceiver.Name = "txtSearchReceiver";
      this.txtSearchReceiver.Size = new System.Drawing.Size(81, 22);
      this.txtSearchReceiver.TabIndex = 28;
      // 
      // tlpSearchMemo
      // 
      this.tlpSearchMemo.ColumnCount = 2;
      this.tlpSearchMemo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpSearchMemo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tlpSearchMemo.Controls.Add(this.txtSearchMemo, 0, 0);
      this.tlpSearchMemo.Controls.Add(this.btnSelectMemo, 1, 0);
      this.tlpSearchMemo.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpSearchMemo.Location = new System.Drawing.Point(789, 60);
      this.tlpSearchMemo.Margin = new System.Windows.Forms.Padding(0);
      this.tlpSearchMemo.Name = "tlpSearchMemo";
      this.tlpSearchMemo.RowCount = 1;
      this.tlpSearchMemo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpSearchMemo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.tlpSearchMemo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.tlpSearchMemo.Size = new System.Drawing.Size(113, 25);
      this.tlpSearchMemo.TabIndex = 32;
      // 
      // txtSearchMemo
      // 
      this.txtSearchMemo.Dock = System.Windows.Forms.DockStyle.Fill;
      this.txtSearchMemo.Location = new System.Drawing.Point(1, 1);
      this.txtSearchMemo.Margin = new System.Windows.Forms.Padding(1);
      this.txtSearchMemo.Name = "txtSearchMemo";
      this.txtSearchMemo.Size = new System.Drawing.Size(81, 22);
      this.txtSearchMemo.TabIndex = 28;
      // 
      // btnSelectMemo
      // 
      this.btnSelectMemo.Location = new System.Drawing.Point(84, 1);
      this.btnSelectMemo.Margin = new System.Windows.Forms.Padding(1);
      this.btnSelectMemo.Name = "btnSelectMemo";
      this.btnSelectMemo.Size = new System.Drawing.Size(28, 23);
      this.btnSelectMemo.TabIndex = 29;
      this.btnSelectMemo.Text = "…";
      this.btnSelectMemo.UseVisualStyleBackColor = true;
      this.btnSelectMemo.Click += new System.EventHandler(this.btnSelect_Click);
      // 
      // txtSearchInvoiceNo
      // 
      this.txtSearchInvoiceNo.BackColor = System.Drawing.Color.White;
      this.txtSearchInvoiceNo.Dock = System.Windows.Forms.DockStyle.Fill;
      this.txtSearchInvoiceNo.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.txtSearchInvoiceNo.Location = new System.Drawing.Point(339, 63);
      this.txtSearchInvoiceNo.Margin = new System.Windows.Forms.Padding(1, 3, 1, 1);
      this.txtSearchInvoiceNo.Name = "txtSearchInvoiceNo";
      this.txtSearchInvoiceNo.Size = new System.Drawing.Size(73, 20);
      this.txtSearchInvoiceNo.TabIndex = 33;
      this.txtSearchInvoiceNo.Text = "T";
      this.txtSearchInvoiceNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearchInvoiceNo_KeyPress);
      this.txtSearchInvoiceNo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearchInvoiceNo_KeyUp);
      // 
      // txtSearchVoucherNo
      // 
      this.txtSearchVoucherNo.Dock = System.Windows.Forms.DockStyle.Fill;
      this.txtSearchVoucherNo.Location = new System.Drawing.Point(414, 61);
      this.txtSearchVoucherNo.Margin = new System.Windows.Forms.Padding(1);
      this.txtSearchVoucherNo.Name = "txtSearchVoucherNo";
      this.txtSearchVoucherNo.Size = new System.Drawing.Size(92, 22);
      this.txtSearchVoucherNo.TabIndex = 34;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label2.Location = new System.Drawing.Point(339, 45);
      this.label2.Margin = new System.Windows.Forms.Padding(1);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(73, 14);
      this.label2.TabIndex = 35;
      this.label2.Text = "ｲﾝﾎﾞｲｽNo";
      this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label3.Location = new System.Drawing.Point(414, 45);
      this.label3.Margin = new System.Windows.Forms.Padding(1);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(92, 14);
      this.label3.TabIndex = 36;
      this.label3.Text = "伝票No";
      this.label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // 
      // tlpSearchDate
      // 
      this.tlpSearchDate.ColumnCount = 5;
      this.tlpSearch.SetColumnSpan(this.tlpSearchDate, 4);
      this.tlpSearchDate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
      this.tlpSearchDate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
      this.tlpSearchDate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
      this.tlpSearchDate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
      this.tlpSearchDate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpSearchDate.Controls.Add(this.chkSearchToday, 3, 0);
      this.tlpSearchDate.Controls.Add(this.btnSearchTwoPreTerm, 0, 0);
      this.tlpSearchDate.Controls.Add(this.btnSearchPreTerm, 1, 0);
      this.tlpSearchDate.Controls.Add(this.btnSearchThisTerm, 2, 0);
      this.tlpSearchDate.Location = new System.Drawing.Point(71, 0);
      this.tlpSearchDate.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.tlpSearchDate.Name = "tlpSearchDate";
      this.tlpSearchDate.RowCount = 1;
      this.tlpSearchDate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpSearchDate.Size = new System.Drawing.Size(338, 20);
      this.tlpSearchDate.TabIndex = 37;
      // 
      // chkSearchToday
      // 
      this.chkSearchToday.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSearchToday.AutoSize = true;
      this.chkSearchToday.BackColor = System.Drawing.Color.WhiteSmoke;
      this.chkSearchToday.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chkSearchToday.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.chkSearchToday.Location = new System.Drawing.Point(256, 0);
      this.chkSearchToday.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.chkSearchToday.Name = "chkSearchToday";
      this.chkSearchToday.Size = new System.Drawing.Size(73, 20);
      this.chkSearchToday.TabIndex = 26;
      this.chkSearchToday.Text = "本日分";
      this.chkSearchToday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSearchToday.UseVisualStyleBackColor = false;
      this.chkSearchToday.CheckedChanged += new System.EventHandler(this.chkSearchToday_CheckedChanged);
      this.chkSearchToday.Click += new System.EventHandler(this.chkSearchToday_Click);
      // 
      // btnSearchTwoPreTerm
      // 
      this.btnSearchTwoPreTerm.Appearance = System.Windows.Forms.Appearance.Button;
      this.btnSearchTwoPreTerm.AutoSize = true;
      this.btnSearchTwoPreTerm.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnSearchTwoPreTerm.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.btnSearchTwoPreTerm.Location = new System.Drawing.Point(1, 0);
      this.btnSearchTwoPreTerm.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.btnSearchTwoPreTerm.Name = "btnSearchTwoPreTerm";
      this.btnSearchTwoPreTerm.Size = new System.Drawing.Size(83, 20);
      this.btnSearchTwoPreTerm.TabIndex = 27;
      this.btnSearchTwoPreTerm.TabStop = true;
      this.btnSearchTwoPreTerm.Text = "前々期";
      this.btnSearchTwoPreTerm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.btnSearchTwoPreTerm.UseVisualStyleBackColor = true;
      this.btnSearchTwoPreTerm.CheckedChanged += new System.EventHandler(this.btnSearchTerm_CheckedChanged);
      this.btnSearchTwoPreTerm.Click += new System.EventHandler(this.btnSearchTerm_Click);
      // 
      // btnSearchPreTerm
      // 
      this.btnSearchPreTerm.Appearance = System.Windows.Forms.Appearance.Button;
      this.btnSearchPreTerm.AutoSize = true;
      this.btnSearchPreTerm.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnSearchPreTerm.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.btnSearchPreTerm.Location = new System.Drawing.Point(86, 0);
      this.btnSearchPreTerm.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.btnSearchPreTerm.Name = "btnSearchPreTerm";
      this.btnSearchPreTerm.Size = new System.Drawing.Size(83, 20);
      this.btnSearchPreTerm.TabIndex = 28;
      this.btnSearchPreTerm.TabStop = true;
      this.btnSearchPreTerm.Text = "前期";
      this.btnSearchPreTerm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.btnSearchPreTerm.UseVisualStyleBackColor = true;
      this.btnSearchPreTerm.CheckedChanged += new System.EventHandler(this.btnSearchTerm_CheckedChanged);
      this.btnSearchPreTerm.Click += new System.EventHandler(this.btnSearchTerm_Click);
      // 
      // btnSearchThisTerm
      // 
      this.btnSearchThisTerm.Appearance = System.Windows.Forms.Appearance.Button;
      this.btnSearchThisTerm.AutoSize = true;
      this.btnSearchThisTerm.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnSearchThisTerm.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.btnSearchThisTerm.Location = new System.Drawing.Point(171, 0);
      this.btnSearchThisTerm.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.btnSearchThisTerm.Name = "btnSearchThisTerm";
      this.btnSearchThisTerm.Size = new System.Drawing.Size(83, 20);
      this.btnSearchThisTerm.TabIndex = 29;
      this.btnSearchThisTerm.TabStop = true;
      this.btnSearchThisTerm.Text = "今期";
      this.btnSearchThisTerm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.btnSearchThisTerm.UseVisualStyleBackColor = true;
      this.btnSearchThisTerm.CheckedChanged += new System.EventHandler(this.btnSearchTerm_CheckedChanged);
      this.btnSearchThisTerm.Click += new System.EventHandler(this.btnSearchTerm_Click);
      // 
      // chkSearchNp
      // 
      this.chkSearchNp.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSearchNp.AutoSize = true;
      this.chkSearchNp.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chkSearchNp.Location = new System.Drawing.Point(1, 86);
      this.chkSearchNp.Margin = new System.Windows.Forms.Padding(1);
      this.chkSearchNp.Name = "chkSearchNp";
      this.chkSearchNp.Size = new System.Drawing.Size(68, 40);
      this.chkSearchNp.TabIndex = 38;
      this.chkSearchNp.Text = "N　P\r\n非表示";
      this.chkSearchNp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSearchNp.UseVisualStyleBackColor = true;
      this.chkSearchNp.CheckedChanged += new System.EventHandler(this.chkSearchNp_CheckedChanged);
      // 
      // tlpSearchBank
      // 
      this.tlpSearchBank.ColumnCount = 4;
      this.tlpSearch.SetColumnSpan(this.tlpSearchBank, 2);
      this.tlpSearchBank.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this.tlpSearchBank.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this.tlpSearchBank.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this.tlpSearchBank.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this.tlpSearchBank.Controls.Add(this.chkSearchBankShinkin, 0, 0);
      this.tlpSearchBank.Controls.Add(this.chkSearchBankRakuten, 1, 0);
      this.tlpSearchBank.Controls.Add(this.chkSearchBankPayPay, 2, 0);
      this.tlpSearchBank.Controls.Add(this.chkSearchBankGMO, 3, 0);
      this.tlpSearchBank.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpSearchBank.Location = new System.Drawing.Point(415, 0);
      this.tlpSearchBank.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.tlpSearchBank.Name = "tlpSearchBank";
      this.tlpSearchBank.RowCount = 1;
      this.tlpSearchBank.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpSearchBank.Size = new System.Drawing.Size(184, 20);
      this.tlpSearchBank.TabIndex = 39;
      // 
      // chkSearchBankShinkin
      // 
      this.chkSearchBankShinkin.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSearchBankShinkin.AutoSize = true;
      this.chkSearchBankShinkin.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chkSearchBankShinkin.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.chkSearchBankShinkin.Location = new System.Drawing.Point(1, 0);
      this.chkSearchBankShinkin.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.chkSearchBankShinkin.Name = "chkSearchBankShinkin";
      this.chkSearchBankShinkin.Size = new System.Drawing.Size(44, 20);
      this.chkSearchBankShinkin.TabIndex = 0;
      this.chkSearchBankShinkin.Text = "信金";
      this.chkSearchBankShinkin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSearchBankShinkin.UseVisualStyleBackColor = true;
      this.chkSearchBankShinkin.CheckedChanged += new System.EventHandler(this.chkSearchBank_CheckedChanged);
      // 
      // chkSearchBankRakuten
      // 
      this.chkSearchBankRakuten.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSearchBankRakuten.AutoSize = true;
      this.chkSearchBankRakuten.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chkSearchBankRakuten.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.chkSearchBankRakuten.Location = new System.Drawing.Point(47, 0);
      this.chkSearchBankRakuten.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.chkSearchBankRakuten.Name = "chkSearchBankRakuten";
      this.chkSearchBankRakuten.Size = new System.Drawing.Size(44, 20);
      this.chkSearchBankRakuten.TabIndex = 1;
      this.chkSearchBankRakuten.Text = "楽天";
      this.chkSearchBankRakuten.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSearchBankRakuten.UseVisualStyleBackColor = true;
      this.chkSearchBankRakuten.CheckedChanged += new System.EventHandler(this.chkSearchBank_CheckedChanged);
      // 
      // chkSearchBankPayPay
      // 
      this.chkSearchBankPayPay.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSearchBankPayPay.AutoSize = true;
      this.chkSearchBankPayPay.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chkSearchBankPayPay.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.chkSearchBankPayPay.Location = new System.Drawing.Point(93, 0);
      this.chkSearchBankPayPay.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.chkSearchBankPayPay.Name = "chkSearchBankPayPay";
      this.chkSearchBankPayPay.Size = new System.Drawing.Size(44, 20);
      this.chkSearchBankPayPay.TabIndex = 2;
      this.chkSearchBankPayPay.Text = "PayPay";
      this.chkSearchBankPayPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSearchBankPayPay.UseVisualStyleBackColor = true;
      this.chkSearchBankPayPay.CheckedChanged += new System.EventHandler(this.chkSearchBank_CheckedChanged);
      // 
      // chkSearchBankGMO
      // 
      this.chkSearchBankGMO.Appearance = System.Windows.Forms.Appearance.Button;
      this.chkSearchBankGMO.AutoSize = true;
      this.chkSearchBankGMO.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chkSearchBankGMO.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.chkSearchBankGMO.Location = new System.Drawing.Point(139, 0);
      this.chkSearchBankGMO.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.chkSearchBankGMO.Name = "chkSearchBankGMO";
      this.chkSearchBankGMO.Size = new System.Drawing.Size(44, 20);
      this.chkSearchBankGMO.TabIndex = 3;
      this.chkSearchBankGMO.Text = "GMO";
      this.chkSearchBankGMO.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.chkSearchBankGMO.UseVisualStyleBackColor = true;
      this.chkSearchBankGMO.CheckedChanged += new System.EventHandler(this.chkSearchBank_CheckedChanged);
      // 
      // tlpPage
      // 
      this.tlpPage.ColumnCount = 7;
      this.tlpPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tlpPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
      this.tlpPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
      this.tlpPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
      this.tlpPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tlpPage.Controls.Add(this.txtPageNum, 2, 0);
      this.tlpPage.Controls.Add(this.label13, 3, 0);
      this.tlpPage.Controls.Add(this.lblPageLimit, 4, 0);
      this.tlpPage.Controls.Add(this.btnPagePre, 1, 0);
      this.tlpPage.Controls.Add(this.btnPageNext, 5, 0);
      this.tlpPage.Controls.Add(this.lblPageMessage2, 6, 0);
      this.tlpPage.Controls.Add(this.lblPageMessage1, 0, 0);
      this.tlpPage.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpPage.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.tlpPage.Location = new System.Drawing.Point(1, 447);
      this.tlpPage.Margin = new System.Windows.Forms.Padding(1);
      this.tlpPage.Name = "tlpPage";
      this.tlpPage.RowCount = 1;
      this.tlpPage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpPage.Size = new System.Drawing.Size(1090, 28);
      this.tlpPage.TabIndex = 4;
      // 
      // txtPageNum
      // 
      this.txtPageNum.Dock = System.Windows.Forms.DockStyle.Fill;
      this.txtPageNum.Location = new System.Drawing.Point(475, 4);
      this.txtPageNum.Margin = new System.Windows.Forms.Padding(1, 4, 1, 1);
      this.txtPageNum.Name = "txtPageNum";
      this.txtPageNum.Size = new System.Drawing.Size(48, 22);
      this.txtPageNum.TabIndex = 0;
      this.txtPageNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtPageNum.TextChanged += new System.EventHandler(this.txtPageNum_TextChanged);
      this.txtPageNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPageNum_KeyPress);
      // 
      // label13
      // 
      this.label13.AutoSize = true;
      this.label13.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label13.Location = new System.Drawing.Point(527, 0);
      this.label13.Name = "label13";
      this.label13.Size = new System.Drawing.Size(22, 28);
      this.label13.TabIndex = 1;
      this.label13.Text = "／";
      this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblPageLimit
      // 
      this.lblPageLimit.AutoSize = true;
      this.lblPageLimit.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblPageLimit.Location = new System.Drawing.Point(555, 0);
      this.lblPageLimit.Name = "lblPageLimit";
      this.lblPageLimit.Size = new System.Drawing.Size(57, 28);
      this.lblPageLimit.TabIndex = 2;
      this.lblPageLimit.Text = "ﾍﾟｰｼﾞ数";
      this.lblPageLimit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // btnPagePre
      // 
      this.btnPagePre.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnPagePre.Location = new System.Drawing.Point(425, 1);
      this.btnPagePre.Margin = new System.Windows.Forms.Padding(1);
      this.btnPagePre.Name = "btnPagePre";
      this.btnPagePre.Size = new System.Drawing.Size(48, 26);
      this.btnPagePre.TabIndex = 3;
      this.btnPagePre.Text = "＜";
      this.btnPagePre.UseVisualStyleBackColor = true;
      this.btnPagePre.Click += new System.EventHandler(this.btnPagePre_Click);
      // 
      // btnPageNext
      // 
      this.btnPageNext.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnPageNext.Location = new System.Drawing.Point(616, 1);
      this.btnPageNext.Margin = new System.Windows.Forms.Padding(1);
      this.btnPageNext.Name = "btnPageNext";
      this.btnPageNext.Size = new System.Drawing.Size(48, 26);
      this.btnPageNext.TabIndex = 4;
      this.btnPageNext.Text = "＞";
      this.btnPageNext.UseVisualStyleBackColor = true;
      this.btnPageNext.Click += new System.EventHandler(this.btnPageNext_Click);
      // 
      // lblPageMessage2
      // 
      this.lblPageMessage2.AutoSize = true;
      this.lblPageMessage2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblPageMessage2.Location = new System.Drawing.Point(672, 1);
      this.lblPageMessage2.Margin = new System.Windows.Forms.Padding(7, 1, 1, 1);
      this.lblPageMessage2.Name = "lblPageMessage2";
      this.lblPageMessage2.Size = new System.Drawing.Size(417, 26);
      this.lblPageMessage2.TabIndex = 5;
      this.lblPageMessage2.Text = "label14";
      this.lblPageMessage2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblPageMessage1
      // 
      this.lblPageMessage1.AutoSize = true;
      this.lblPageMessage1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblPageMessage1.Location = new System.Drawing.Point(1, 1);
      this.lblPageMessage1.Margin = new System.Windows.Forms.Padding(1, 1, 7, 1);
      this.lblPageMessage1.Name = "lblPageMessage1";
      this.lblPageMessage1.Size = new System.Drawing.Size(416, 26);
      this.lblPageMessage1.TabIndex = 6;
      this.lblPageMessage1.Text = "label14";
      this.lblPageMessage1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // frmViewer
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(1100, 539);
      this.Controls.Add(this.tlpForm);
      this.Name = "frmViewer";
      this.Padding = new System.Windows.Forms.Padding(4);
      this.Text = "保存ファイル一覧";
      this.Activated += new System.EventHandler(this.frmViewer_Activated);
      this.Deactivate += new System.EventHandler(this.frmViewer_Deactivate);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmViewer_FormClosing);
      this.Load += new System.EventHandler(this.frmViewer_Load);
      this.Shown += new System.EventHandler(this.frmViewer_Shown);
      this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmViewer_MouseMove);
      this.tlpForm.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
      this.cmsDatagridview.ResumeLayout(false);
      this.tlpOutput.ResumeLayout(false);
      this.tlpOutput.PerformLayout();
      this.groupBox1.ResumeLayout(false);
      this.tlpSearch.ResumeLayout(false);
      this.tlpSearch.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nudSearchPriceUpper)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudSearchPriceLower)).EndInit();
      this.tlpSearchDistributor.ResumeLayout(false);
      this.tlpSearchDistributor.PerformLayout();
      this.tlpSearchItem.ResumeLayout(false);
      this.tlpSearchItem.PerformLayout();
      this.tlpSearchReceiver.ResumeLayout(false);
      this.tlpSearchReceiver.PerformLayout();
      this.tlpSearchMemo.ResumeLayout(false);
      this.tlpSearchMemo.PerformLayout();
      this.tlpSearchDate.ResumeLayout(false);
      this.tlpSearchDate.PerformLayout();
      this.tlpSearchBank.ResumeLayout(false);
      this.tlpSearchBank.PerformLayout();
      this.tlpPage.ResumeLayout(false);
      this.tlpPage.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tlpForm;
    private System.Windows.Forms.DataGridView dataGridView1;
    private System.Windows.Forms.TableLayoutPanel tlpOutput;
    private System.Windows.Forms.Button btnDownload;
    private System.Windows.Forms.Button btnPreviewerPdf;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label lblFileNum;
    private System.Windows.Forms.Label lblTotalPrice;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.TableLayoutPanel tlpSearch;
    private System.Windows.Forms.Button btnSearch;
    private System.Windows.Forms.DateTimePicker dtpSearchDateLower;
    private System.Windows.Forms.DateTimePicker dtpSearchDateUpper;
    private System.Windows.Forms.NumericUpDown nudSearchPriceUpper;
    private System.Windows.Forms.NumericUpDown nudSearchPriceLower;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.ComboBox cmbSearchTransactionClass;
    private System.Windows.Forms.Button btnOutputExcel;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.Button btnSearchReset;
    private System.Windows.Forms.ContextMenuStrip cmsDatagridview;
    private System.Windows.Forms.ToolStripMenuItem tsmiEdit;
    private System.Windows.Forms.ToolStripMenuItem tsmiPrint;
    private System.Windows.Forms.Button btnSelectDistributor;
    private System.Windows.Forms.Button btnSelectItem;
    private System.Windows.Forms.Button btnSelectReceiver;
    private System.Windows.Forms.TextBox txtSearchMemo;
    private System.Windows.Forms.ToolStripMenuItem tsmiRegistId;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.TableLayoutPanel tlpSearchDistributor;
    private System.Windows.Forms.TextBox txtSearchDistributor;
    private System.Windows.Forms.TableLayoutPanel tlpSearchItem;
    private System.Windows.Forms.TextBox txtSearchItem;
    private System.Windows.Forms.TableLayoutPanel tlpSearchReceiver;
    private System.Windows.Forms.TextBox txtSearchReceiver;
    private System.Windows.Forms.TableLayoutPanel tlpSearchMemo;
    private System.Windows.Forms.Button btnSelectMemo;
    private System.Windows.Forms.TextBox txtSearchInvoiceNo;
    private System.Windows.Forms.TextBox txtSearchVoucherNo;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TableLayoutPanel tlpSearchDate;
    private System.Windows.Forms.CheckBox chkSearchToday;
    private System.Windows.Forms.CheckBox chkSearchNp;
    private System.Windows.Forms.ToolStripMenuItem tsmiCheckFile;
    private System.Windows.Forms.TableLayoutPanel tlpSearchBank;
    private System.Windows.Forms.CheckBox chkSearchBankShinkin;
    private System.Windows.Forms.CheckBox chkSearchBankRakuten;
    private System.Windows.Forms.CheckBox chkSearchBankPayPay;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripMenuItem tsmiCopyDistributor;
    private System.Windows.Forms.ToolStripMenuItem tsmiCopyItem;
    private System.Windows.Forms.ToolStripMenuItem tsmiCopyReceiver;
    private System.Windows.Forms.ToolStripMenuItem tsmiCopyMemo;
    private System.Windows.Forms.ToolStripMenuItem tsmiCopyInvoice;
    private System.Windows.Forms.TableLayoutPanel tlpPage;
    private System.Windows.Forms.TextBox txtPageNum;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.Label lblPageLimit;
    private System.Windows.Forms.Button btnPagePre;
    private System.Windows.Forms.Button btnPageNext;
    private System.Windows.Forms.Label lblPageMessage2;
    private System.Windows.Forms.Label lblPageMessage1;
    private System.Windows.Forms.RadioButton btnSearchTwoPreTerm;
    private System.Windows.Forms.RadioButton btnSearchPreTerm;
    private System.Windows.Forms.RadioButton btnSearchThisTerm;
    private System.Windows.Forms.CheckBox chkSearchBankGMO;
  }
}
