namespace Dencho
{
  partial class dlgPdfViewer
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
      this.tlpForm = new System.Windows.Forms.TableLayoutPanel();
      this.flpPage = new System.Windows.Forms.FlowLayoutPanel();
      this.btnPrint = new System.Windows.Forms.Button();
      this.btnClose = new System.Windows.Forms.Button();
      this.pdPage = new System.Drawing.Printing.PrintDocument();
      this.tlpForm.SuspendLayout();
      this.SuspendLayout();
      // 
      // tlpForm
      // 
      this.tlpForm.ColumnCount = 2;
      this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tlpForm.Controls.Add(this.flpPage, 0, 0);
      this.tlpForm.Controls.Add(this.btnPrint, 0, 1);
      this.tlpForm.Controls.Add(this.btnClose, 1, 1);
      this.tlpForm.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpForm.Location = new System.Drawing.Point(5, 5);
      this.tlpForm.Name = "tlpForm";
      this.tlpForm.RowCount = 2;
      this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
      this.tlpForm.Size = new System.Drawing.Size(654, 751);
      this.tlpForm.TabIndex = 0;
      // 
      // flpPage
      // 
      this.flpPage.AutoScroll = true;
      this.flpPage.BackColor = System.Drawing.Color.DimGray;
      this.tlpForm.SetColumnSpan(this.flpPage, 2);
      this.flpPage.Dock = System.Windows.Forms.DockStyle.Fill;
      this.flpPage.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
      this.flpPage.Location = new System.Drawing.Point(3, 3);
      this.flpPage.Name = "flpPage";
      this.flpPage.Size = new System.Drawing.Size(648, 705);
      this.flpPage.TabIndex = 0;
      this.flpPage.WrapContents = false;
      // 
      // btnPrint
      // 
      this.btnPrint.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnPrint.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.btnPrint.Location = new System.Drawing.Point(3, 714);
      this.btnPrint.Name = "btnPrint";
      this.btnPrint.Size = new System.Drawing.Size(321, 34);
      this.btnPrint.TabIndex = 1;
      this.btnPrint.Text = "印刷";
      this.btnPrint.UseVisualStyleBackColor = true;
      this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
      // 
      // btnClose
      // 
      this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnClose.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.btnClose.Location = new System.Drawing.Point(330, 714);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(321, 34);
      this.btnClose.TabIndex = 2;
      this.btnClose.Text = "閉じる";
      this.btnClose.UseVisualStyleBackColor = true;
      // 
      // pdPage
      // 
      this.pdPage.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.pdPage_PrintPage);
      // 
      // dlgPdfViewer
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnClose;
      this.ClientSize = new System.Drawing.Size(664, 761);
      this.Controls.Add(this.tlpForm);
      this.Name = "dlgPdfViewer";
      this.Padding = new System.Windows.Forms.Padding(5);
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "PDF表示";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.dlgPdfViewer_FormClosed);
      this.tlpForm.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tlpForm;
    private System.Windows.Forms.FlowLayoutPanel flpPage;
    private System.Windows.Forms.Button btnPrint;
    private System.Windows.Forms.Button btnClose;
    private System.Drawing.Printing.PrintDocument pdPage;
  }
}
