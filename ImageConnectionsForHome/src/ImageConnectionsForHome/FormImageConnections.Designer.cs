namespace ImageConnectionsForHome
{
    partial class FormImageConnections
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
            this.button_Scan = new System.Windows.Forms.Button();
            this.listBox_Files = new System.Windows.Forms.ListBox();
            this.button_Open = new System.Windows.Forms.Button();
            this.button_Close = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.button_Clear = new System.Windows.Forms.Button();
            this.button_Event = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button_Scan
            // 
            this.button_Scan.Location = new System.Drawing.Point(331, 30);
            this.button_Scan.Name = "button_Scan";
            this.button_Scan.Size = new System.Drawing.Size(83, 23);
            this.button_Scan.TabIndex = 0;
            this.button_Scan.Text = "Scan";
            this.button_Scan.UseVisualStyleBackColor = true;
            this.button_Scan.Click += new System.EventHandler(this.button_Scan_Click);
            // 
            // listBox_Files
            // 
            this.listBox_Files.FormattingEnabled = true;
            this.listBox_Files.HorizontalScrollbar = true;
            this.listBox_Files.ItemHeight = 12;
            this.listBox_Files.Location = new System.Drawing.Point(13, 30);
            this.listBox_Files.Name = "listBox_Files";
            this.listBox_Files.Size = new System.Drawing.Size(302, 268);
            this.listBox_Files.TabIndex = 1;
            this.listBox_Files.DoubleClick += new System.EventHandler(this.listBox_Files_DoubleClick);
            // 
            // button_Open
            // 
            this.button_Open.Location = new System.Drawing.Point(331, 110);
            this.button_Open.Name = "button_Open";
            this.button_Open.Size = new System.Drawing.Size(83, 23);
            this.button_Open.TabIndex = 2;
            this.button_Open.Text = "Open";
            this.button_Open.UseVisualStyleBackColor = true;
            this.button_Open.Click += new System.EventHandler(this.button_Open_Click);
            // 
            // button_Close
            // 
            this.button_Close.Location = new System.Drawing.Point(331, 275);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(83, 23);
            this.button_Close.TabIndex = 3;
            this.button_Close.Text = "Close";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "List:";
            // 
            // button_Clear
            // 
            this.button_Clear.Location = new System.Drawing.Point(331, 154);
            this.button_Clear.Name = "button_Clear";
            this.button_Clear.Size = new System.Drawing.Size(83, 23);
            this.button_Clear.TabIndex = 5;
            this.button_Clear.Text = "Clear";
            this.button_Clear.UseVisualStyleBackColor = true;
            this.button_Clear.Click += new System.EventHandler(this.button_Clear_Click);
            // 
            // button_Event
            // 
            this.button_Event.Location = new System.Drawing.Point(331, 197);
            this.button_Event.Name = "button_Event";
            this.button_Event.Size = new System.Drawing.Size(83, 23);
            this.button_Event.TabIndex = 6;
            this.button_Event.Text = "Event";
            this.button_Event.UseVisualStyleBackColor = true;
            this.button_Event.Click += new System.EventHandler(this.button_Event_Click);
            // 
            // FormImageConnections
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(426, 327);
            this.Controls.Add(this.button_Event);
            this.Controls.Add(this.button_Clear);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.button_Open);
            this.Controls.Add(this.listBox_Files);
            this.Controls.Add(this.button_Scan);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(442, 366);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(442, 366);
            this.Name = "FormImageConnections";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Image Connections";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormImageConnections_Closing);
            this.Load += new System.EventHandler(this.FormImageConnections_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button_Scan;
        private System.Windows.Forms.ListBox listBox_Files;
        private System.Windows.Forms.Button button_Open;
        private System.Windows.Forms.Button button_Close;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button_Clear;
        private System.Windows.Forms.Button button_Event;
    }
}
