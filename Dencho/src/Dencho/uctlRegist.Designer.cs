namespace Dencho
{
    partial class uctlRegist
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

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpForm = new System.Windows.Forms.TableLayoutPanel();
            this.tlpInput = new System.Windows.Forms.TableLayoutPanel();
            this.lblRegistId = new System.Windows.Forms.Label();
            this.txtRegistId = new System.Windows.Forms.TextBox();
            this.lblTransactionDate = new System.Windows.Forms.Label();
            this.dtpTransactionDate = new System.Windows.Forms.DateTimePicker();
            this.lblTransactionClass = new System.Windows.Forms.Label();
            this.cmbTransactionClass = new System.Windows.Forms.ComboBox();
            this.lblDistributor = new System.Windows.Forms.Label();
            this.cmbDistributor = new System.Windows.Forms.ComboBox();
            this.lblInvoiceNo = new System.Windows.Forms.Label();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.lblVoucherNo = new System.Windows.Forms.Label();
            this.txtVoucherNo = new System.Windows.Forms.TextBox();
            this.lblItem = new System.Windows.Forms.Label();
            this.cmbItem = new System.Windows.Forms.ComboBox();
            this.lblPrice = new System.Windows.Forms.Label();
            this.txtPrice = new System.Windows.Forms.TextBox();
            this.lblReceiver = new System.Windows.Forms.Label();
            this.cmbReceiver = new System.Windows.Forms.ComboBox();
            this.lblMemo = new System.Windows.Forms.Label();
            this.cmbMemo = new System.Windows.Forms.ComboBox();
            this.btnInputClear = new System.Windows.Forms.Button();
            this.pnlViewer = new System.Windows.Forms.Panel();
            this.picViewer = new System.Windows.Forms.PictureBox();
            this.axAcroPDF1 = new AxAcroPDFLib.AxAcroPDF();
            this.tlpForm.SuspendLayout();
            this.tlpInput.SuspendLayout();
            this.pnlViewer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picViewer)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpForm
            // 
            this.tlpForm.ColumnCount = 2;
            this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.Controls.Add(this.tlpInput, 0, 0);
            this.tlpForm.Controls.Add(this.pnlViewer, 1, 0);
            this.tlpForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpForm.Location = new System.Drawing.Point(0, 0);
            this.tlpForm.Margin = new System.Windows.Forms.Padding(0);
            this.tlpForm.Name = "tlpForm";
            this.tlpForm.RowCount = 1;
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.Size = new System.Drawing.Size(718, 330);
            this.tlpForm.TabIndex = 0;
            // 
            // tlpInput
            // 
            this.tlpInput.ColumnCount = 2;
            this.tlpInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlpInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInput.Controls.Add(this.lblRegistId, 0, 0);
            this.tlpInput.Controls.Add(this.txtRegistId, 1, 0);
            this.tlpInput.Controls.Add(this.lblTransactionDate, 0, 1);
            this.tlpInput.Controls.Add(this.dtpTransactionDate, 1, 1);
            this.tlpInput.Controls.Add(this.lblTransactionClass, 0, 2);
            this.tlpInput.Controls.Add(this.cmbTransactionClass, 1, 2);
            this.tlpInput.Controls.Add(this.lblDistributor, 0, 3);
            this.tlpInput.Controls.Add(this.cmbDistributor, 1, 3);
            this.tlpInput.Controls.Add(this.lblInvoiceNo, 0, 4);
            this.tlpInput.Controls.Add(this.txtInvoiceNo, 1, 4);
            this.tlpInput.Controls.Add(this.lblVoucherNo, 0, 5);
            this.tlpInput.Controls.Add(this.txtVoucherNo, 1, 5);
            this.tlpInput.Controls.Add(this.lblItem, 0, 6);
            this.tlpInput.Controls.Add(this.cmbItem, 1, 6);
            this.tlpInput.Controls.Add(this.lblPrice, 0, 7);
            this.tlpInput.Controls.Add(this.txtPrice, 1, 7);
            this.tlpInput.Controls.Add(this.lblReceiver, 0, 8);
            this.tlpInput.Controls.Add(this.cmbReceiver, 1, 8);
            this.tlpInput.Controls.Add(this.lblMemo, 0, 9);
            this.tlpInput.Controls.Add(this.cmbMemo, 1, 9);
            this.tlpInput.Controls.Add(this.btnInputClear, 1, 10);
            this.tlpInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpInput.Location = new System.Drawing.Point(3, 3);
            this.tlpInput.Name = "tlpInput";
            this.tlpInput.RowCount = 12;
            this.tlpInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tlpInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInput.Size = new System.Drawing.Size(329, 324);
            this.tlpInput.TabIndex = 0;
            // 
            // lblRegistId
            // 
            this.lblRegistId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRegistId.Location = new System.Drawing.Point(3, 1);
            this.lblRegistId.Name = "lblRegistId";
            this.lblRegistId.Size = new System.Drawing.Size(74, 26);
            this.lblRegistId.TabIndex = 0;
            this.lblRegistId.Text = "登録ID";
            this.lblRegistId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRegistId
            // 
            this.txtRegistId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRegistId.Location = new System.Drawing.Point(83, 3);
            this.txtRegistId.Name = "txtRegistId";
            this.txtRegistId.ReadOnly = true;
            this.txtRegistId.Size = new System.Drawing.Size(246, 20);
            this.txtRegistId.TabIndex = 1;
            // 
            // lblTransactionDate
            // 
            this.lblTransactionDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTransactionDate.Location = new System.Drawing.Point(3, 27);
            this.lblTransactionDate.Name = "lblTransactionDate";
            this.lblTransactionDate.Size = new System.Drawing.Size(74, 26);
            this.lblTransactionDate.TabIndex = 2;
            this.lblTransactionDate.Text = "取引日";
            this.lblTransactionDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpTransactionDate
            // 
            this.dtpTransactionDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpTransactionDate.Location = new System.Drawing.Point(83, 29);
            this.dtpTransactionDate.Name = "dtpTransactionDate";
            this.dtpTransactionDate.Size = new System.Drawing.Size(246, 20);
            this.dtpTransactionDate.TabIndex = 3;
            // 
            // lblTransactionClass
            // 
            this.lblTransactionClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTransactionClass.Location = new System.Drawing.Point(3, 53);
            this.lblTransactionClass.Name = "lblTransactionClass";
            this.lblTransactionClass.Size = new System.Drawing.Size(74, 26);
            this.lblTransactionClass.TabIndex = 4;
            this.lblTransactionClass.Text = "取引区分";
            this.lblTransactionClass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbTransactionClass
            // 
            this.cmbTransactionClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbTransactionClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTransactionClass.FormattingEnabled = true;
            this.cmbTransactionClass.Location = new System.Drawing.Point(83, 55);
            this.cmbTransactionClass.Name = "cmbTransactionClass";
            this.cmbTransactionClass.Size = new System.Drawing.Size(246, 20);
            this.cmbTransactionClass.TabIndex = 5;
            // 
            // lblDistributor
            // 
            this.lblDistributor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDistributor.Location = new System.Drawing.Point(3, 79);
            this.lblDistributor.Name = "lblDistributor";
            this.lblDistributor.Size = new System.Drawing.Size(74, 26);
            this.lblDistributor.TabIndex = 6;
            this.lblDistributor.Text = "配布元";
            this.lblDistributor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbDistributor
            // 
            this.cmbDistributor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbDistributor.FormattingEnabled = true;
            this.cmbDistributor.Location = new System.Drawing.Point(83, 81);
            this.cmbDistributor.Name = "cmbDistributor";
            this.cmbDistributor.Size = new System.Drawing.Size(246, 20);
            this.cmbDistributor.TabIndex = 7;
            this.cmbDistributor.TextChanged += new System.EventHandler(this.cmbDistributor_TextChanged);
            // 
            // lblInvoiceNo
            // 
            this.lblInvoiceNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInvoiceNo.Location = new System.Drawing.Point(3, 105);
            this.lblInvoiceNo.Name = "lblInvoiceNo";
            this.lblInvoiceNo.Size = new System.Drawing.Size(74, 26);
            this.lblInvoiceNo.TabIndex = 8;
            this.lblInvoiceNo.Text = "ｲﾝﾎﾞｲｽNo";
            this.lblInvoiceNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInvoiceNo.Location = new System.Drawing.Point(83, 107);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(246, 20);
            this.txtInvoiceNo.TabIndex = 9;
            // 
            // lblVoucherNo
            // 
            this.lblVoucherNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVoucherNo.Location = new System.Drawing.Point(3, 131);
            this.lblVoucherNo.Name = "lblVoucherNo";
            this.lblVoucherNo.Size = new System.Drawing.Size(74, 26);
            this.lblVoucherNo.TabIndex = 10;
            this.lblVoucherNo.Text = "伝票No";
            this.lblVoucherNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtVoucherNo
            // 
            this.txtVoucherNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtVoucherNo.Location = new System.Drawing.Point(83, 133);
            this.txtVoucherNo.Name = "txtVoucherNo";
            this.txtVoucherNo.Size = new System.Drawing.Size(246, 20);
            this.txtVoucherNo.TabIndex = 11;
            // 
            // lblItem
            // 
            this.lblItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblItem.Location = new System.Drawing.Point(3, 157);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new System.Drawing.Size(74, 26);
            this.lblItem.TabIndex = 12;
            this.lblItem.Text = "品名";
            this.lblItem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbItem
            // 
            this.cmbItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbItem.FormattingEnabled = true;
            this.cmbItem.Location = new System.Drawing.Point(83, 159);
            this.cmbItem.Name = "cmbItem";
            this.cmbItem.Size = new System.Drawing.Size(246, 20);
            this.cmbItem.TabIndex = 13;
            // 
            // lblPrice
            // 
            this.lblPrice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPrice.Location = new System.Drawing.Point(3, 183);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(74, 26);
            this.lblPrice.TabIndex = 14;
            this.lblPrice.Text = "取引金額";
            this.lblPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPrice
            // 
            this.txtPrice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPrice.Location = new System.Drawing.Point(83, 185);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new System.Drawing.Size(246, 20);
            this.txtPrice.TabIndex = 15;
            this.txtPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblReceiver
            // 
            this.lblReceiver.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblReceiver.Location = new System.Drawing.Point(3, 209);
            this.lblReceiver.Name = "lblReceiver";
            this.lblReceiver.Size = new System.Drawing.Size(74, 26);
            this.lblReceiver.TabIndex = 16;
            this.lblReceiver.Text = "配布先";
            this.lblReceiver.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbReceiver
            // 
            this.cmbReceiver.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbReceiver.FormattingEnabled = true;
            this.cmbReceiver.Location = new System.Drawing.Point(83, 211);
            this.cmbReceiver.Name = "cmbReceiver";
            this.cmbReceiver.Size = new System.Drawing.Size(246, 20);
            this.cmbReceiver.TabIndex = 17;
            // 
            // lblMemo
            // 
            this.lblMemo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMemo.Location = new System.Drawing.Point(3, 235);
            this.lblMemo.Name = "lblMemo";
            this.lblMemo.Size = new System.Drawing.Size(74, 26);
            this.lblMemo.TabIndex = 18;
            this.lblMemo.Text = "備考";
            this.lblMemo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbMemo
            // 
            this.cmbMemo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbMemo.FormattingEnabled = true;
            this.cmbMemo.Location = new System.Drawing.Point(83, 237);
            this.cmbMemo.Name = "cmbMemo";
            this.cmbMemo.Size = new System.Drawing.Size(246, 20);
            this.cmbMemo.TabIndex = 19;

            // 
            // btnInputClear
            // 
            this.btnInputClear.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnInputClear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnInputClear.Location = new System.Drawing.Point(83, 263);
            this.btnInputClear.Name = "btnInputClear";
            this.btnInputClear.Size = new System.Drawing.Size(243, 28);
            this.btnInputClear.TabIndex = 20;
            this.btnInputClear.Text = "入力クリア";
            this.btnInputClear.UseVisualStyleBackColor = false;
            this.btnInputClear.Click += new System.EventHandler(this.btnInputClear_Click);
            // 
            // pnlViewer
            // 
            this.pnlViewer.BackColor = System.Drawing.Color.DarkGray;
            this.pnlViewer.Controls.Add(this.axAcroPDF1);
            this.pnlViewer.Controls.Add(this.picViewer);
            this.pnlViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlViewer.Location = new System.Drawing.Point(338, 3);
            this.pnlViewer.Name = "pnlViewer";
            this.pnlViewer.Size = new System.Drawing.Size(377, 324);
            this.pnlViewer.TabIndex = 1;
            // 
            // picViewer
            // 
            this.picViewer.BackColor = System.Drawing.Color.White;
            this.picViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picViewer.Location = new System.Drawing.Point(0, 0);
            this.picViewer.Name = "picViewer";
            this.picViewer.Size = new System.Drawing.Size(377, 324);
            this.picViewer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picViewer.TabIndex = 0;
            this.picViewer.TabStop = false;
            // 
            // axAcroPDF1
            // 
            this.axAcroPDF1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axAcroPDF1.Location = new System.Drawing.Point(0, 0);
            this.axAcroPDF1.Name = "axAcroPDF1";
            this.axAcroPDF1.Size = new System.Drawing.Size(377, 324);
            this.axAcroPDF1.TabIndex = 1;
            this.axAcroPDF1.Visible = false;
            // 
            // uctlRegist
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tlpForm);
            this.Name = "uctlRegist";
            this.Size = new System.Drawing.Size(718, 330);
            this.tlpForm.ResumeLayout(false);
            this.tlpInput.ResumeLayout(false);
            this.tlpInput.PerformLayout();
            this.pnlViewer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picViewer)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpForm;
        private System.Windows.Forms.TableLayoutPanel tlpInput;
        private System.Windows.Forms.Label lblRegistId;
        private System.Windows.Forms.TextBox txtRegistId;
        private System.Windows.Forms.Label lblTransactionDate;
        private System.Windows.Forms.DateTimePicker dtpTransactionDate;
        private System.Windows.Forms.Label lblTransactionClass;
        private System.Windows.Forms.ComboBox cmbTransactionClass;
        private System.Windows.Forms.Label lblDistributor;
        private System.Windows.Forms.ComboBox cmbDistributor;
        private System.Windows.Forms.Label lblInvoiceNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Label lblVoucherNo;
        private System.Windows.Forms.TextBox txtVoucherNo;
        private System.Windows.Forms.Label lblItem;
        private System.Windows.Forms.ComboBox cmbItem;
        private System.Windows.Forms.Label lblPrice;
        private System.Windows.Forms.TextBox txtPrice;
        private System.Windows.Forms.Label lblReceiver;
        private System.Windows.Forms.ComboBox cmbReceiver;
        private System.Windows.Forms.Label lblMemo;
        private System.Windows.Forms.ComboBox cmbMemo;
        private System.Windows.Forms.Button btnInputClear;
        private System.Windows.Forms.Panel pnlViewer;
        private System.Windows.Forms.PictureBox picViewer;
        private AxAcroPDFLib.AxAcroPDF axAcroPDF1;
    }
}
