namespace Dencho
{
  partial class dlgSelectMasterData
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
      this.lblOrderBy = new System.Windows.Forms.Label();
      this.cmbOrderBy = new System.Windows.Forms.ComboBox();
      this.dgvMaster = new System.Windows.Forms.DataGridView();
      this.btnOk = new System.Windows.Forms.Button();
      this.btnClear = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.tlpForm.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).BeginInit();
      this.SuspendLayout();
      // 
      // tlpForm
      // 
      this.tlpForm.ColumnCount = 3;
      this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
      this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
      this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
      this.tlpForm.Controls.Add(this.lblOrderBy, 0, 0);
      this.tlpForm.Controls.Add(this.cmbOrderBy, 1, 0);
      this.tlpForm.Controls.Add(this.dgvMaster, 0, 1);
      this.tlpForm.Controls.Add(this.btnOk, 0, 2);
      this.tlpForm.Controls.Add(this.btnClear, 1, 2);
      this.tlpForm.Controls.Add(this.btnCancel, 2, 2);
      this.tlpForm.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpForm.Location = new System.Drawing.Point(5, 5);
      this.tlpForm.Name = "tlpForm";
      this.tlpForm.RowCount = 3;
      this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
      this.tlpForm.Size = new System.Drawing.Size(474, 451);
      this.tlpForm.TabIndex = 0;
      // 
      // lblOrderBy
      // 
      this.lblOrderBy.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblOrderBy.Location = new System.Drawing.Point(3, 0);
      this.lblOrderBy.Name = "lblOrderBy";
      this.lblOrderBy.Size = new System.Drawing.Size(152, 30);
      this.lblOrderBy.TabIndex = 0;
      this.lblOrderBy.Text = "並び順：";
      this.lblOrderBy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // cmbOrderBy
      // 
      this.cmbOrderBy.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cmbOrderBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbOrderBy.FormattingEnabled = true;
      this.cmbOrderBy.Items.AddRange(new object[] {
            "登録順",
            "名称順",
            "最終検索日時順"});
      this.cmbOrderBy.Location = new System.Drawing.Point(161, 5);
      this.cmbOrderBy.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
      this.cmbOrderBy.Name = "cmbOrderBy";
      this.cmbOrderBy.Size = new System.Drawing.Size(152, 20);
      this.cmbOrderBy.TabIndex = 1;
      this.cmbOrderBy.SelectedIndexChanged += new System.EventHandler(this.cmbOrderBy_SelectedIndexChanged);
      // 
      // dgvMaster
      // 
      this.dgvMaster.AllowUserToAddRows = false;
      this.dgvMaster.AllowUserToDeleteRows = false;
      this.dgvMaster.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
      this.dgvMaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.tlpForm.SetColumnSpan(this.dgvMaster, 3);
      this.dgvMaster.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgvMaster.Location = new System.Drawing.Point(3, 33);
      this.dgvMaster.MultiSelect = false;
      this.dgvMaster.Name = "dgvMaster";
      this.dgvMaster.ReadOnly = true;
      this.dgvMaster.RowHeadersVisible = false;
      this.dgvMaster.RowTemplate.Height = 21;
      this.dgvMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvMaster.Size = new System.Drawing.Size(468, 375);
      this.dgvMaster.TabIndex = 2;
      // 
      // btnOk
      // 
      this.btnOk.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnOk.Location = new System.Drawing.Point(3, 414);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(152, 34);
      this.btnOk.TabIndex = 3;
      this.btnOk.Text = "OK";
      this.btnOk.UseVisualStyleBackColor = true;
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // btnClear
      // 
      this.btnClear.DialogResult = System.Windows.Forms.DialogResult.No;
      this.btnClear.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnClear.Location = new System.Drawing.Point(161, 414);
      this.btnClear.Name = "btnClear";
      this.btnClear.Size = new System.Drawing.Size(152, 34);
      this.btnClear.TabIndex = 4;
      this.btnClear.Text = "クリア";
      this.btnClear.UseVisualStyleBackColor = true;
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnCancel.Location = new System.Drawing.Point(319, 414);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(152, 34);
      this.btnCancel.TabIndex = 5;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // dlgSelectMasterData
      // 
      this.AcceptButton = this.btnOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(484, 461);
      this.Controls.Add(this.tlpForm);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
      this.Name = "dlgSelectMasterData";
      this.Padding = new System.Windows.Forms.Padding(5);
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "マスタデータ選択";
      this.tlpForm.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tlpForm;
    private System.Windows.Forms.Label lblOrderBy;
    private System.Windows.Forms.ComboBox cmbOrderBy;
    private System.Windows.Forms.DataGridView dgvMaster;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnClear;
    private System.Windows.Forms.Button btnCancel;
  }
}
