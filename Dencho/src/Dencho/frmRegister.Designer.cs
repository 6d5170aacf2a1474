using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dencho
{
    public partial class frmRegister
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
            this.components = new System.ComponentModel.Container();
            this.tlpForm = new System.Windows.Forms.TableLayoutPanel();
            this.btnRegist = new System.Windows.Forms.Button();
            this.btnOpenFile = new System.Windows.Forms.Button();
            this.btnOpenRegulation = new System.Windows.Forms.Button();
            this.btnManual = new System.Windows.Forms.Button();
            this.lblDivider = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnRegistAndCopy = new System.Windows.Forms.Button();
            this.btnScan = new System.Windows.Forms.Button();
            this.tabRegist = new System.Windows.Forms.TabControl();
            this.cmsTab = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiTabDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.btnTabPageClose = new System.Windows.Forms.Button();
            this.btnViewExplore = new System.Windows.Forms.Button();
            this.tlpLink = new System.Windows.Forms.TableLayoutPanel();
            this.lnkInvoiceNo = new System.Windows.Forms.LinkLabel();
            this.lnkYoutube = new System.Windows.Forms.LinkLabel();
            this.lnkBrivoNixHP = new System.Windows.Forms.LinkLabel();
            this.lnkHelp = new System.Windows.Forms.LinkLabel();
            this.tlpForm.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.cmsTab.SuspendLayout();
            this.tlpLink.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpForm
            // 
            this.tlpForm.ColumnCount = 4;
            this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpForm.Controls.Add(this.btnRegist, 1, 1);
            this.tlpForm.Controls.Add(this.btnOpenFile, 2, 2);
            this.tlpForm.Controls.Add(this.btnOpenRegulation, 1, 4);
            this.tlpForm.Controls.Add(this.btnManual, 1, 5);
            this.tlpForm.Controls.Add(this.lblDivider, 0, 3);
            this.tlpForm.Controls.Add(this.tableLayoutPanel1, 1, 2);
            this.tlpForm.Controls.Add(this.btnScan, 2, 1);
            this.tlpForm.Controls.Add(this.tabRegist, 1, 0);
            this.tlpForm.Controls.Add(this.btnTabPageClose, 0, 0);
            this.tlpForm.Controls.Add(this.btnViewExplore, 3, 0);
            this.tlpForm.Controls.Add(this.tlpLink, 2, 4);
            this.tlpForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpForm.Location = new System.Drawing.Point(4, 4);
            this.tlpForm.Margin = new System.Windows.Forms.Padding(0);
            this.tlpForm.Name = "tlpForm";
            this.tlpForm.RowCount = 7;
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpForm.Size = new System.Drawing.Size(766, 487);
            this.tlpForm.TabIndex = 0;
            // 
            // btnRegist
            // 
            this.btnRegist.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRegist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRegist.Location = new System.Drawing.Point(23, 272);
            this.btnRegist.Margin = new System.Windows.Forms.Padding(3, 5, 1, 2);
            this.btnRegist.Name = "btnRegist";
            this.btnRegist.Size = new System.Drawing.Size(331, 43);
            this.btnRegist.TabIndex = 19;
            this.btnRegist.Text = "保存";
            this.btnRegist.UseVisualStyleBackColor = false;
            this.btnRegist.Click += new System.EventHandler(this.btnRegist_Click);
            // 
            // btnOpenFile
            // 
            this.btnOpenFile.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnOpenFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOpenFile.Location = new System.Drawing.Point(365, 321);
            this.btnOpenFile.Margin = new System.Windows.Forms.Padding(10, 4, 2, 1);
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.Size = new System.Drawing.Size(379, 45);
            this.btnOpenFile.TabIndex = 20;
            this.btnOpenFile.Text = "ファイル指定";
            this.btnOpenFile.UseVisualStyleBackColor = false;
            this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
            // 
            // btnOpenRegulation
            // 
            this.btnOpenRegulation.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnOpenRegulation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOpenRegulation.Location = new System.Drawing.Point(23, 388);
            this.btnOpenRegulation.Margin = new System.Windows.Forms.Padding(3, 1, 1, 1);
            this.btnOpenRegulation.Name = "btnOpenRegulation";
            this.btnOpenRegulation.Size = new System.Drawing.Size(331, 48);
            this.btnOpenRegulation.TabIndex = 23;
            this.btnOpenRegulation.Text = "事務処理規程";
            this.btnOpenRegulation.UseVisualStyleBackColor = false;
            this.btnOpenRegulation.Click += new System.EventHandler(this.btnOpenRegulation_Click);
            // 
            // btnManual
            // 
            this.btnManual.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnManual.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnManual.Location = new System.Drawing.Point(23, 438);
            this.btnManual.Margin = new System.Windows.Forms.Padding(3, 1, 1, 1);
            this.btnManual.Name = "btnManual";
            this.btnManual.Size = new System.Drawing.Size(331, 48);
            this.btnManual.TabIndex = 24;
            this.btnManual.Text = "マニュアル";
            this.btnManual.UseVisualStyleBackColor = false;
            this.btnManual.Click += new System.EventHandler(this.btnManual_Click);
            // 
            // lblDivider
            // 
            this.lblDivider.AutoSize = true;
            this.lblDivider.BackColor = System.Drawing.Color.Black;
            this.tlpForm.SetColumnSpan(this.lblDivider, 4);
            this.lblDivider.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDivider.Font = new System.Drawing.Font("MS UI Gothic", 1.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDivider.Location = new System.Drawing.Point(0, 377);
            this.lblDivider.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.lblDivider.Name = "lblDivider";
            this.lblDivider.Size = new System.Drawing.Size(766, 2);
            this.lblDivider.TabIndex = 25;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.btnRegistAndCopy, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(22, 321);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2, 4, 2, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(331, 45);
            this.tableLayoutPanel1.TabIndex = 33;
            // 
            // btnRegistAndCopy
            // 
            this.btnRegistAndCopy.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tableLayoutPanel1.SetColumnSpan(this.btnRegistAndCopy, 2);
            this.btnRegistAndCopy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRegistAndCopy.Location = new System.Drawing.Point(3, 1);
            this.btnRegistAndCopy.Margin = new System.Windows.Forms.Padding(3, 1, 1, 1);
            this.btnRegistAndCopy.Name = "btnRegistAndCopy";
            this.btnRegistAndCopy.Size = new System.Drawing.Size(327, 43);
            this.btnRegistAndCopy.TabIndex = 1;
            this.btnRegistAndCopy.Text = "保存しディスクトップに\r\nコピー貼付け";
            this.btnRegistAndCopy.UseVisualStyleBackColor = false;
            this.btnRegistAndCopy.Click += new System.EventHandler(this.btnRegistAndCopy_Click);
            // 
            // btnScan
            // 
            this.btnScan.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnScan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnScan.Location = new System.Drawing.Point(365, 272);
            this.btnScan.Margin = new System.Windows.Forms.Padding(10, 5, 1, 1);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(380, 44);
            this.btnScan.TabIndex = 37;
            this.btnScan.Text = "スキャナ取込";
            this.btnScan.UseVisualStyleBackColor = false;
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // tabRegist
            // 
            this.tlpForm.SetColumnSpan(this.tabRegist, 2);
            this.tabRegist.ContextMenuStrip = this.cmsTab;
            this.tabRegist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabRegist.Location = new System.Drawing.Point(20, 0);
            this.tabRegist.Margin = new System.Windows.Forms.Padding(0);
            this.tabRegist.Name = "tabRegist";
            this.tabRegist.SelectedIndex = 0;
            this.tabRegist.Size = new System.Drawing.Size(726, 267);
            this.tabRegist.TabIndex = 39;
            this.tabRegist.SelectedIndexChanged += new System.EventHandler(this.tabRegist_SelectedIndexChanged);
            // 
            // cmsTab
            // 
            this.cmsTab.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiTabDelete});
            this.cmsTab.Name = "cmsTab";
            this.cmsTab.Size = new System.Drawing.Size(141, 26);
            this.cmsTab.Opening += new System.ComponentModel.CancelEventHandler(this.cmsTab_Opening);
            // 
            // tsmiTabDelete
            // 
            this.tsmiTabDelete.Name = "tsmiTabDelete";
            this.tsmiTabDelete.Size = new System.Drawing.Size(140, 22);
            this.tsmiTabDelete.Text = "選択タブ削除";
            this.tsmiTabDelete.Click += new System.EventHandler(this.tsmiTabDelete_Click);
            // 
            // btnTabPageClose
            // 
            this.btnTabPageClose.BackColor = System.Drawing.Color.Gainsboro;
            this.btnTabPageClose.Location = new System.Drawing.Point(1, 1);
            this.btnTabPageClose.Margin = new System.Windows.Forms.Padding(1);
            this.btnTabPageClose.Name = "btnTabPageClose";
            this.btnTabPageClose.Size = new System.Drawing.Size(18, 23);
            this.btnTabPageClose.TabIndex = 40;
            this.btnTabPageClose.Text = "X";
            this.btnTabPageClose.UseVisualStyleBackColor = false;
            this.btnTabPageClose.Click += new System.EventHandler(this.btnTabPageClose_Click);
            // 
            // btnViewExplore
            // 
            this.btnViewExplore.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnViewExplore.Enabled = false;
            this.btnViewExplore.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnViewExplore.Location = new System.Drawing.Point(749, 3);
            this.btnViewExplore.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnViewExplore.Name = "btnViewExplore";
            this.btnViewExplore.Size = new System.Drawing.Size(17, 261);
            this.btnViewExplore.TabIndex = 41;
            this.btnViewExplore.Text = ">";
            this.btnViewExplore.UseVisualStyleBackColor = true;
            this.btnViewExplore.Visible = false;
            // 
            // tlpLink
            // 
            this.tlpLink.ColumnCount = 1;
            this.tlpLink.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLink.Controls.Add(this.lnkInvoiceNo, 0, 0);
            this.tlpLink.Controls.Add(this.lnkYoutube, 0, 2);
            this.tlpLink.Controls.Add(this.lnkBrivoNixHP, 0, 1);
            this.tlpLink.Controls.Add(this.lnkHelp, 0, 3);
            this.tlpLink.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLink.Location = new System.Drawing.Point(358, 390);
            this.tlpLink.Name = "tlpLink";
            this.tlpLink.RowCount = 5;
            this.tlpForm.SetRowSpan(this.tlpLink, 2);
            this.tlpLink.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpLink.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpLink.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpLink.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpLink.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLink.Size = new System.Drawing.Size(385, 94);
            this.tlpLink.TabIndex = 43;
            // 
            // lnkInvoiceNo
            // 
            this.lnkInvoiceNo.AutoSize = true;
            this.lnkInvoiceNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lnkInvoiceNo.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lnkInvoiceNo.Location = new System.Drawing.Point(3, 3);
            this.lnkInvoiceNo.Margin = new System.Windows.Forms.Padding(3);
            this.lnkInvoiceNo.Name = "lnkInvoiceNo";
            this.lnkInvoiceNo.Size = new System.Drawing.Size(379, 17);
            this.lnkInvoiceNo.TabIndex = 43;
            this.lnkInvoiceNo.TabStop = true;
            this.lnkInvoiceNo.Text = "インボイスNo検索サイト";
            this.lnkInvoiceNo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lnkInvoiceNo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkInvoiceNo_LinkClicked);
            // 
            // lnkYoutube
            // 
            this.lnkYoutube.AutoSize = true;
            this.lnkYoutube.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lnkYoutube.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lnkYoutube.Location = new System.Drawing.Point(3, 49);
            this.lnkYoutube.Margin = new System.Windows.Forms.Padding(3);
            this.lnkYoutube.Name = "lnkYoutube";
            this.lnkYoutube.Size = new System.Drawing.Size(379, 17);
            this.lnkYoutube.TabIndex = 42;
            this.lnkYoutube.TabStop = true;
            this.lnkYoutube.Text = "電帳Free YOUTUBE";
            this.lnkYoutube.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lnkYoutube.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkYoutube_LinkClicked);
            // 
            // lnkBrivoNixHP
            // 
            this.lnkBrivoNixHP.AutoSize = true;
            this.lnkBrivoNixHP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lnkBrivoNixHP.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.lnkBrivoNixHP.Location = new System.Drawing.Point(3, 26);
            this.lnkBrivoNixHP.Margin = new System.Windows.Forms.Padding(3);
            this.lnkBrivoNixHP.Name = "lnkBrivoNixHP";
            this.lnkBrivoNixHP.Size = new System.Drawing.Size(379, 17);
            this.lnkBrivoNixHP.TabIndex = 44;
            this.lnkBrivoNixHP.TabStop = true;
            this.lnkBrivoNixHP.Text = "サンプル開発社のHP";
            this.lnkBrivoNixHP.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lnkBrivoNixHP.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBrivoNixHP_LinkClicked);
            // 
            // lnkHelp
            // 
            this.lnkHelp.AutoSize = true;
            this.lnkHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lnkHelp.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.lnkHelp.Location = new System.Drawing.Point(3, 72);
            this.lnkHelp.Margin = new System.Windows.Forms.Padding(3);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Size = new System.Drawing.Size(379, 17);
            this.lnkHelp.TabIndex = 45;
            this.lnkHelp.TabStop = true;
            this.lnkHelp.Text = "電帳Freeのヘルプ";
            this.lnkHelp.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
            // 
            // frmRegister
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(774, 495);
            this.Controls.Add(this.tlpForm);
            this.Name = "frmRegister";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.Text = "frmRegister";
            this.Activated += new System.EventHandler(this.frmRegister_Activated);
            this.Deactivate += new System.EventHandler(this.frmRegister_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRegister_FormClosing);
            this.Load += new System.EventHandler(this.frmRegister_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmRegister_MouseMove);
            this.tlpForm.ResumeLayout(false);
            this.tlpForm.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.cmsTab.ResumeLayout(false);
            this.tlpLink.ResumeLayout(false);
            this.tlpLink.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        private TableLayoutPanel tlpForm;
        private Button btnRegist;
        private Button btnOpenFile;
        private Button btnOpenRegulation;
        private Button btnManual;
        private Label lblDivider;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnRegistAndCopy;
        private Button btnScan;
        private TabControl tabRegist;
        private ContextMenuStrip cmsTab;
        private ToolStripMenuItem tsmiTabDelete;
        private Button btnTabPageClose;
        private Button btnViewExplore;
        private LinkLabel lnkYoutube;
        private TableLayoutPanel tlpLink;
        private LinkLabel lnkInvoiceNo;
        private LinkLabel lnkBrivoNixHP;
        private LinkLabel lnkHelp;
    }
}
