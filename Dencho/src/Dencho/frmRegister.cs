/*
 * Hosts a tabbed form for registering documents. Each tab holds one uctlRegist control, which
 * loads a file or a stored record, checks the input and saves it. CreateNewTab is the single entry
 * point for opening a tab: it is reached from the file dialog, from scans reported over a named
 * pipe, from LoadRecord and from the child controls' RequestCreateNewTab event. It guards against
 * duplicate paths, missing or locked files and clashing RegistId values. DeleteTabPage never
 * leaves the tab control empty; the last remaining tab is cleared and renamed "New" instead.
 * RestrictionMode hides scanning and tab closing, keeps a single reusable tab, and skips the pipe
 * and CSV features.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Sqlite;
using 情報抽出;

namespace Dencho
{
    public partial class frmRegister : Form
    {
        /// <summary>
        /// Signature of RequestUpdate, so listeners receive the transaction class to refresh.
        /// </summary>
        public delegate void ViewerUpdateRequestEvent(int intTransactionClass);

        /// <summary>
        /// Raised with 0 after a successful save. It is also raised with the child's value when a
        /// uctlRegist asks for a CSV view through RequestViewCsv. Handlers are optional, so every
        /// raise checks for null first.
        /// </summary>
        public event ViewerUpdateRequestEvent RequestUpdate;

        /// <summary>
        /// Created only in Load when RestrictionMode is off, so it stays null in restriction mode.
        /// FormClosing uses that null to decide whether to shut down the pipe and the scanner
        /// process.
        /// </summary>
        private clsPipeComm m_PipeComm;
        private const string PIPE_NAME1 = "Dencho";
        private const string PIPE_NAME2 = "ImageConnectionsPipe";
        private const string COMMAND_SCAN = "ScanStart";
        private const string EXENAME_IMAGECONNECTIONS = "ImageConnectionsForHome.exe";

        private int[] m_arrDialogOderBy = new int[4];   // 一覧でのソート項目

        /// <summary>
        /// The layout changes below must follow InitializeComponent, because they replace the
        /// column and row styles it has just built.
        /// </summary>
        public frmRegister()
        {
            InitializeComponent();

            this.AllowDrop = true;  // ドラッグ＆ドロップを使用する。
            tabRegist.AllowDrop = true;

            // Restriction mode hides the close, viewer and scan buttons and the first link. It
            // also collapses the two 20px side columns and the first link row to zero, so the
            // remaining controls take up the freed space.
            if (clsCommon.RestrictionMode)
            {
                btnTabPageClose.Enabled = false;
                btnTabPageClose.Visible = false;
                btnViewExplore.Enabled = false;
                btnViewExplore.Visible = false;
                btnScan.Enabled = false;
                btnScan.Visible = false;
                tlpForm.ColumnStyles[0] = new ColumnStyle(SizeType.Percent, 0F);
                tlpForm.ColumnStyles[3] = new ColumnStyle(SizeType.Percent, 0F);
                lnkInvoiceNo.Visible = false;
                tlpLink.RowStyles[0] = new RowStyle(SizeType.Absolute, 0F);
            }
            else 
            {
                // When an owner name is stored, three spellings of it are registered as keywords
                // under two categories. The spellings are narrow, wide, and narrow with spaces
                // removed. This lets the slip analysis match the name however its width or spacing
                // was entered. An empty parameter registers nothing.
                string strOwnerName = clsSqliteData.ReadParameter("OwnerName");
                if (strOwnerName != "")
                {
                    string toHan = Microsoft.VisualBasic.Strings.StrConv(strOwnerName, Microsoft.VisualBasic.VbStrConv.Narrow, 0);
                    string toZen = Microsoft.VisualBasic.Strings.StrConv(strOwnerName, Microsoft.VisualBasic.VbStrConv.Wide, 0);
                    string toDelSpace = Microsoft.VisualBasic.Strings.StrConv(strOwnerName, Microsoft.VisualBasic.VbStrConv.Narrow, 0).Replace(" ", "");
                    clsSlipAnalysis.AddItem("会社名", clsSlipAnalysis.Parameter.KeyWord, toHan);
                    clsSlipAnalysis.AddItem("会社名", clsSlipAnalysis.Parameter.KeyWord, toZen);
                    clsSlipAnalysis.AddItem("会社名", clsSlipAnalysis.Parameter.KeyWord, toDelSpace);
                    clsSlipAnalysis.AddItem("取引相手", clsSlipAnalysis.Parameter.KeyWord, toHan);
                    clsSlipAnalysis.AddItem("取引相手", clsSlipAnalysis.Parameter.KeyWord, toZen);
                    clsSlipAnalysis.AddItem("取引相手", clsSlipAnalysis.Parameter.KeyWord, toDelSpace);
                }
            }
        }

        /// <summary>
        /// The pipe server must exist before a scan is requested, because btnScan_Click calls
        /// CreateClientTask on m_PipeComm without a null check.
        /// </summary>
        private void frmRegister_Load(object sender, EventArgs e)
        {
            if (!clsCommon.RestrictionMode)
            {
                m_PipeComm = new clsPipeComm();
                m_PipeComm.CreatePipeServerTask(PIPE_NAME1);
                // Messages arrive on the pipe task, not the UI thread, so Invoke marshals
                // ScanEvent onto the form's thread before any tab is created.
                m_PipeComm.Event_ReceiveMessage += (s, x) =>
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        ScanEvent(m_PipeComm.ReceiveData);
                    }));
                };
            }
            // At load there are no tabs yet, so CreateNewTab takes its new-page branch and builds
            // the first "New" tab. Every later GetuctlRegist call relies on a tab existing.
            CreateNewTab("New");
        }

        /// <summary>
        /// The pipe is disposed first. Then every running process with the scanner executable's
        /// name, without ".exe", is killed; this happens only when the pipe was created.
        /// </summary>
        private void frmRegister_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_PipeComm != null)
            {
                m_PipeComm.Dispose();
                m_PipeComm = null;
                Process[] ps = Process.GetProcessesByName(EXENAME_IMAGECONNECTIONS.Replace(".exe", ""));     // 指定したプロセス名のプロセスを取得
                foreach (Process p in ps)
                {
                    p.Kill();  //強制終了させる
                }
            }

            // With several tabs, ClearTab removes all but the last. The last one's control is then
            // closed, because DeleteTabPage would just clear it.
            if (tabRegist.TabPages.Count > 1)
            {
                ClearTab();
            }
            if (tabRegist.TabPages.Count == 1)
            {
                uctlRegist uctlRegist = GetuctlRegist();
                uctlRegist.Close();
                uctlRegist = null;
            }
        }

        /// <summary>
        /// Restores the parent's stored window size when this child becomes active, the counterpart
        /// of StoreWindowsSize in Deactivate. It then refreshes the selected tab's viewer.
        /// </summary>
        private void frmRegister_Activated(object sender, EventArgs e)
        {
            if (MdiParent != null)
            {
                frmMain frm = (frmMain)MdiParent;
                frm.LoadWindowsSize(0);
            }

            uctlRegist uctlRegist = GetuctlRegist();
            uctlRegist.UpdateViewer();
        }

        private void frmRegister_Deactivate(object sender, EventArgs e)
        {
            if (MdiParent != null)
            {
                frmMain frm = (frmMain)MdiParent;
                frm.StoreWindowsSize(0);
            }
        }

        /// <summary>
        /// Moving the mouse counts as activity; most button handlers stamp the same
        /// LastOperationTime.
        /// </summary>
        private void frmRegister_MouseMove(object sender, MouseEventArgs e)
        {
            clsCommon.LastOperationTime = DateTime.Now;
        }

        /// <summary>
        /// In restriction mode, CSV is left out of the filter and only one file can be chosen. Each
        /// chosen path then passes through CreateNewTab's checks on its own, so one bad file does
        /// not stop the others.
        /// </summary>
        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (!clsCommon.RestrictionMode) 
            {
                openFileDialog.Filter = @"PDFファイル|*.pdf|画像ファイル|*.jpg;*.png|CSVファイル|*csv";
            }
            else
            {
                openFileDialog.Filter = @"PDFファイル|*.pdf|画像ファイル|*.jpg;*.png";
            }
            openFileDialog.RestoreDirectory = true;
            openFileDialog.Multiselect = !clsCommon.RestrictionMode;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                foreach (string file in openFileDialog.FileNames)
                {
                    CreateNewTab(file);
                }
            }

            clsCommon.LastOperationTime = DateTime.Now;
        }

        /// <summary>
        /// Saves the selected tab only after InputErrorCheck passes. Because of &amp;&amp;,
        /// RegistMaster runs only if RegistTransaction succeeded, and a failure of either shows the
        /// error message. On success the optional backup copy is written, then the tab is closed or
        /// cleared and listeners are told to refresh.
        /// </summary>
        private void btnRegist_Click(object sender, EventArgs e)
        {
            uctlRegist uctlRegist = GetuctlRegist();
            if (!uctlRegist.InputErrorCheck())
            {
                return ;
            }

            if (uctlRegist.RegistTransaction() && uctlRegist.RegistMaster()) 
            {
                if (clsCommon.CheckFileBackup())
                {
                    // 原本保存
                    string backupPath = clsSqliteData.ReadParameter("BackupPathFile");
                    uctlRegist.SaveDocumentFile(backupPath);
                }

                DeleteTabPage();
                if (RequestUpdate != null)
                {
                    RequestUpdate(0);
                }
            }
            else
            {
                MsgBox.Show(this, @"レコードの登録に失敗しました。");  
            }

            clsCommon.LastOperationTime = DateTime.Now;
        }

        /// <summary>
        /// Same flow as btnRegist_Click, plus a copy of the document written to the desktop folder.
        /// </summary>
        private void btnRegistAndCopy_Click(object sender, EventArgs e)
        {
            uctlRegist uctlRegist = GetuctlRegist();
            if (!uctlRegist.InputErrorCheck())
            {
                return;
            }

            // 事前にPDFパスワードのチェック
            if (!uctlRegist.PdfPasswordPass)
            {
                // The password check happens before anything is registered. If UpdateViewer cannot
                // open the PDF, the method returns without storing a record whose file could not
                // be written out.
                if (!uctlRegist.UpdateViewer())
                {
                    MsgBox.Show(this, @"PDFパスワードが違うためファイル出力できません。", "PDFパスワードエラー");
                    return ;
                }
            }

            if (uctlRegist.RegistTransaction() && uctlRegist.RegistMaster()) 
            {
                //デスクトップに保存
                uctlRegist.SaveDocumentFile(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));

                if (clsCommon.CheckFileBackup())
                {
                    // 原本保存
                    string backupPath = clsSqliteData.ReadParameter("BackupPathFile");
                    uctlRegist.SaveDocumentFile(backupPath);
                }

                //タブは閉じる
                DeleteTabPage();
                if (RequestUpdate != null)
                {
                    RequestUpdate(0);
                }
            }
            else
            {
                MsgBox.Show(this, @"レコードの登録に失敗しました。");  
            }
            clsCommon.LastOperationTime = DateTime.Now;
        }

        /// <summary>
        /// Starts the external scanner program, then sends the scan command over the client pipe.
        /// The results come back later through the server pipe as a message handled by ScanEvent.
        /// </summary>
        private void btnScan_Click(object sender, EventArgs e)
        {
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = EXENAME_IMAGECONNECTIONS;
            Process.Start(psi);
            m_PipeComm.CreateClientTask(PIPE_NAME2, COMMAND_SCAN);
        }

        private void btnOpenRegulation_Click(object sender, EventArgs e)
        {
            string file = "事務処理規程.pdf";

            // The relative file name is resolved against the current working directory, so the PDF
            // must sit there. Process.Start opens it with the shell's associated viewer.
            if (File.Exists(file)) 
            {
                Process.Start(file);
            } 
            else 
            {
                MsgBox.Show(this, "事務処理規程ファイルを設置して下さい。\r\n設置方法はマニュアルを確認して下さい。", "確認をお願いします");
            }
            clsCommon.LastOperationTime = DateTime.Now;
        }
        private void btnManual_Click(object sender, EventArgs e)
        {
            string file = "電子帳簿保存法対応フリーソフト電帳Freeマニュアル.pdf";

            if (File.Exists(file))
            {
                Process.Start(file);
            }
            else
            {
                MsgBox.Show(this, file + "が見つかりませんでした。", "エラー");
            }
            clsCommon.LastOperationTime = DateTime.Now;
        }
        /// <summary>
        /// Runs on user selection, and also directly from RenameTab with null arguments, to keep
        /// the save button label in step with the selected tab. The ParentForm is cast to frmMain,
        /// so the form must be hosted inside one.
        /// </summary>
        private void tabRegist_SelectedIndexChanged(object sender, EventArgs e)
        {
            uctlRegist uctlRegist = GetuctlRegist(tabRegist.SelectedTab);

            if (((frmMain)ParentForm).SelectedMdiChildren() == 0)
            {
                UpdatePdfReader();    // 別のフォームから戻った場合，Viewerの表示が安定しないので強制更新
            }

            string strRegistId = uctlRegist.RegistId;
            // Single quotes in the id are doubled so that the value stays inside the SQL string
            // literal. A null id is treated as empty.
            if (clsSqliteData.ExistTransaction("strRegistId = '" + (strRegistId ?? "").Replace("'", "''") + "' "))
            {
                // For a record already in the database, the button reads "再登録". In that case input
                // clearing is allowed only in restriction mode; for a new record it is always
                // allowed.
                btnRegist.Text = "再登録";
                uctlRegist.InputClearEnable = clsCommon.RestrictionMode;
            }
            else
            {
                btnRegist.Text = "保存";
                uctlRegist.InputClearEnable = true;
            }
        }
        private void btnTabPageClose_Click(object sender, EventArgs e)
        {
            DeleteTabPage();
        }

        /// <summary>
        /// Deleting a tab from the context menu is offered only outside restriction mode and only
        /// while at least one tab exists.
        /// </summary>
        private void cmsTab_Opening(object sender, CancelEventArgs e)
        {
            tsmiTabDelete.Enabled = !clsCommon.RestrictionMode && (tabRegist.TabPages.Count > 0);
        }

        private void tsmiTabDelete_Click(object sender, EventArgs e)
        {
            DeleteTabPage();
        }


        /// <summary>
        /// Each link handler marks its label as visited and opens the fixed address through the
        /// shell's default browser.
        /// </summary>
        private void lnkBrivoNixHP_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            lnkBrivoNixHP.LinkVisited = true;
            System.Diagnostics.Process.Start("http://vendor.example/");
        }

        private void lnkYoutube_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            lnkYoutube.LinkVisited = true;
            System.Diagnostics.Process.Start("https://www.youtube.com/channel/CHANNEL_ID");
        }

        private void lnkInvoiceNo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            lnkInvoiceNo.LinkVisited = true;
            System.Diagnostics.Process.Start("https://www.invoice-kohyo.nta.go.jp/");
        }

        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            lnkHelp.LinkVisited = true;
            System.Diagnostics.Process.Start("http://vendor.example/download-soft/manual/");
        }

        /// <summary>
        /// The checks run in order, and the first one that fails shows a message and stops. They
        /// reject a path already open in a tab, then a missing file or a locked file. "New" skips
        /// the existence and lock checks. A CSV file (outside restriction mode) is handed to the
        /// selected tab's RegistCsvData and never gets its own tab.
        /// </summary>
        private void CreateNewTab(string strPath)
        {
            if (!CheckDuplicateFilePath(strPath))
            {
                MsgBox.Show(this, "「" + strPath + "」のタブは既に存在します。", @"メッセージ");
                return;
            }
            else if (strPath != "New" && !File.Exists(strPath))
            {
                MsgBox.Show(this, @"ファイルを見つけることができませんでした。", @"エラー");
                return;
            }
            else if (strPath != "New" && clsCommon.IsLocked(strPath))
            {
                MsgBox.Show(this, @"別プロセスがファイルを使用中です。", @"エラー");
                return;
            }
            else if (!clsCommon.RestrictionMode && clsCommon.CheckCsvFileExtension(strPath))
            {
                uctlRegist uctlRegist = GetuctlRegist();
                uctlRegist.RegistCsvData(strPath);
                return;
            }
            
            // A lone tab is reused instead of adding a second one when restriction mode is on or
            // the tab is still the blank "New". If the reused tab shows a stored record (label
            // "再登録"), its input is reset first so the old values don't carry over.
            if (tabRegist.TabPages.Count == 1 && (clsCommon.RestrictionMode || tabRegist.TabPages[0].Text == "New"))
            {
                uctlRegist uctlRegist = GetuctlRegist();
                if (btnRegist.Text == "再登録")
                {
                    uctlRegist.InitInput();
                }
                uctlRegist.OpenDocumentFile(strPath);
                RenameTab(strPath);
            }
            else
            {
                String tabNewName = System.IO.Path.GetFileName(strPath);
                TabPage newTabPage = new TabPage(tabNewName);
                uctlRegist uctlRegist = new uctlRegist();
                uctlRegist.Dock = DockStyle.Fill;  // 子コントロールを追加
                // These subscriptions let the child open another tab, rename the selected tab and
                // ask for a CSV view. The child's RequestCreateNewTab event comes back into this
                // same method.
                uctlRegist.RequestCreateNewTab += new uctlRegist.MyEventHandler(CreateNewTab); // 子からのイベント通知をを受け取る
                uctlRegist.RequestRenameTab += new uctlRegist.MyEventHandler(RenameTab); // 子からのイベント通知をを受け取る
                uctlRegist.RequestViewCsv += new uctlRegist.MyEventHandler2(RequestViewCsv); // 子からのイベント通知をを受け取る
                uctlRegist.OpenDocumentFile(strPath);
                newTabPage.Controls.Add(uctlRegist);
                tabRegist.TabPages.Add(newTabPage);

                // The new tab is added before this check, because the check compares it against
                // the other pages. The last three characters of a clashing id are read as a number
                // and incremented with zero padding: an id ending in 007 becomes …008, and the
                // check repeats until it is unique. If those characters are not digits, the new
                // tab is removed and the loop ends.
                while (!CheckDuplicateRegistId(newTabPage))  // RegistId の重複チェック
                {
                    int intDupNum = 1;
                    string strDupRegistId = uctlRegist.RegistId;
                    if (Int32.TryParse(strDupRegistId.Substring(strDupRegistId.Length - 3, 3), out intDupNum))
                    {
                        strDupRegistId = strDupRegistId.Substring(0, strDupRegistId.Length - 3) + (intDupNum + 1).ToString("D3");
                        uctlRegist.RegistId = strDupRegistId;
                    }
                    else
                    {
                        DeleteTabPage(newTabPage);
                        MsgBox.Show(this, @"タブの追加に失敗しました。", @"エラー");
                        break;
                    }
                }
                tabRegist.SelectedIndex = tabRegist.TabPages.Count - 1;
            }
        }

        /// <summary>
        /// Always renames the selected tab, whichever tab raised the request, using only the file
        /// name part of the path.
        /// </summary>
        private void RenameTab(string strPath)
        {
            String fileName = System.IO.Path.GetFileName(strPath);
            tabRegist.SelectedTab.Text = fileName;
            tabRegist_SelectedIndexChanged(tabRegist, null);
        }

        private void RequestViewCsv(int intTransactionClass)
        {
            if (RequestUpdate != null)
            {
                RequestUpdate(intTransactionClass);
            }
        }

        /// <summary>
        /// Acts on the selected tab; with no tabs it does nothing.
        /// </summary>
        private void DeleteTabPage()
        {
            if (tabRegist.TabPages.Count > 0)
            {
                DeleteTabPage(tabRegist.SelectedTab);
            }
        }

        /// <summary>
        /// The selection index is captured before removal. With more than one page the tab's
        /// control is reset, closed and disposed, and the page is removed. With exactly one page it
        /// is only reset and renamed "New", so the control always keeps one tab.
        /// </summary>
        private void DeleteTabPage(TabPage tab)
        {
            int selectedIndex = tabRegist.SelectedIndex;
            if (tabRegist.TabPages.Count > 1)
            {
                uctlRegist uctlRegist = GetuctlRegist(tab);
                uctlRegist.InitInput();
                uctlRegist.Close();
                uctlRegist.Dispose();
                tabRegist.TabPages.Remove(tab);
            }
            else if (tabRegist.TabPages.Count == 1)
            {
                uctlRegist uctlRegist = GetuctlRegist(tab);
                uctlRegist.InitInput();
                RenameTab("New");
            }

            // Keeps the selection in range. For example, with 3 pages and index 2 selected,
            // removal leaves 2 pages and index 1 is selected. With index 0 selected, index 0 stays
            // selected.
            if (selectedIndex >= tabRegist.TabPages.Count -1)
            {
                tabRegist.SelectedIndex = tabRegist.TabPages.Count -1;
            }
            else
            {
                tabRegist.SelectedIndex = selectedIndex;
            }
        }

        /// <summary>
        /// Matches against tab captions, which hold either a file name or "New".
        /// </summary>
        private bool SearchTabPage(string name)
        {
            bool ret = false;
            foreach (TabPage t in tabRegist.TabPages)
            {
                if (t.Text == name)
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        private bool SelectTabPage(string name)
        {
            bool ret = false;
            foreach (TabPage t in tabRegist.TabPages)
            {
                if (t.Text == name)
                {
                    tabRegist.SelectTab(t);
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns false if any other page's control has the same RegistId as the given page. A
        /// single page, or no pages at all, counts as unique.
        /// </summary>
        private bool CheckDuplicateRegistId(TabPage tab) 
        {
            bool ret = true;
            if (tabRegist.TabPages.Count > 0)
            {
                uctlRegist src = GetuctlRegist(tab);
                foreach (TabPage t in tabRegist.TabPages)
                {
                    if (tab == t)
                    {
                        continue;
                    }
                    uctlRegist dst = GetuctlRegist(t);
                    if (src.RegistId == dst.RegistId)
                    {
                        ret = false;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Compares the full path with each tab's FilePath, so the same file name in a different
        /// folder is not treated as a duplicate.
        /// </summary>
        private bool CheckDuplicateFilePath(string strPath)
        {
            bool ret = true;
            if (tabRegist.TabPages.Count > 0)
            {
                foreach (TabPage t in tabRegist.TabPages)
                {
                    uctlRegist uctlRegist = GetuctlRegist(t);
                    if (strPath == uctlRegist.FilePath)
                    {
                        ret = false;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the uctlRegist on the selected tab; if there are several, the last one is
        /// returned. The type match is exact, and the result is null when there are no tabs or no
        /// such control. Callers here do not check for null.
        /// </summary>
        private uctlRegist GetuctlRegist()
        {
            uctlRegist ret = null;
            if (tabRegist.TabPages.Count > 0)
            {
                foreach (Control c in tabRegist.SelectedTab.Controls)
                {
                    if (c.GetType().Equals(typeof(uctlRegist)))
                    {
                        ret = (uctlRegist)c;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Same lookup as the parameterless overload, but for a given page, with no check that the
        /// tab control holds pages.
        /// </summary>
        private uctlRegist GetuctlRegist(TabPage tab)
        {
            uctlRegist ret = null;
            foreach (Control c in tab.Controls)
            {
                if (c.GetType().Equals(typeof(uctlRegist)))
                {
                    ret = (uctlRegist)c;
                }
            }
            return ret;

        }
        /// <summary>
        /// 「フォルダ;ファイル名,ファイル名」の形式で受信したファイルをタブで開く。
        /// </summary>
        /// <param name="strReceiveData"></param>
        private void ScanEvent(string strReceiveData)
        {
            // With no ";" the message is ignored. For example, "dir;a.pdf,b.pdf" opens "dir\a.pdf"
            // and "dir\b.pdf" as separate tabs, each passing CreateNewTab's checks on its own.
            string[] strReceiveDatas = strReceiveData.Split(';');
            if (strReceiveDatas.Length < 2)
            {
                return;
            }
            string[] strFileName = strReceiveDatas[1].Split(',');
            for (int i = 0; i < strFileName.Length; i++)
            {
                string strFilePath = strReceiveDatas[0] + @"\" + strFileName[i];
                CreateNewTab(strFilePath);
            }
        }

        /// <summary>
        /// A tab whose caption equals the id is reused and selected. Otherwise a "New" tab is
        /// created (or the lone blank one reused), the last page is selected, and the record is
        /// loaded into it.
        /// </summary>
        public void LoadRecord(string strID, string strTable)
        {
            // 既にTABに存在する？
            if (SearchTabPage(strID))
            {
                SelectTabPage(strID);
            }
            else
            {
                // 前の画面からの情報表示（一覧・明細）の場合、新規TABを作る
                CreateNewTab("New");

                int lastTabIndex = tabRegist.TabPages.Count - 1;
                tabRegist.SelectedTab = tabRegist.TabPages[lastTabIndex];
                uctlRegist uctlRegist = GetuctlRegist();
                uctlRegist.LoadRecord(strID, strTable);
            }
        }

        /// <summary>
        /// Calls DeleteTabPage once for each page enumerated at the start. Since DeleteTabPage only
        /// clears the page when one is left, the final call resets that page rather than removing
        /// it.
        /// </summary>
        public void ClearTab()
        {
            foreach (TabPage t in tabRegist.TabPages)
            {
                DeleteTabPage();
            }
        }

        /// <summary>
        /// Skips pages captioned empty or "New", and refreshes only the viewer of the selected page
        /// among the rest.
        /// </summary>
        public void UpdatePdfReader()
        {
            foreach (TabPage t in tabRegist.TabPages)
            {
                if (t.Text == "")
                {
                    continue;
                }

                if (t.Text == @"New")
                {
                    continue;
                }

                uctlRegist uctlRegist = GetuctlRegist(t);

                if (t == tabRegist.SelectedTab)
                {
                    uctlRegist.UpdateViewer();
                }
            }
        }
    }
}
