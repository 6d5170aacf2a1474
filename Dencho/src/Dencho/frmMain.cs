/*
 * Runs the main MDI window. On load it finds or creates the SQLite database file, asks for its
 * password, and builds three child screens (登録, 一覧, マスター管理) that fill the client area and are
 * switched by buttons added to the footer strip. The child screens are kept in four parallel lists
 * that share one index, so AddForm and RemoveForm must change all four together; other code
 * expects index 0 to be frmRegister and index 1 to be frmViewer. A one-minute timer compares
 * clsCommon.LastOperationTime with an idle limit and shows the password dialog to lock the screen.
 * Menu handlers create, select or re-encrypt the database, import and export files, and pick the
 * PDF viewer, and each database change rebuilds the screens by calling RemoveForm and then
 * AddForm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Dencho
{
    /// <summary>
    /// 画面描画クラス
    /// </summary>
    public partial class frmMain : Form
    {
        /// <summary>
        /// パスワード要求画面
        /// </summary>
        private dlgInputPassword m_dlgPassword = null;
        /// <summary>
        /// フォーム名格納
        /// </summary>
        private List<string> m_strTitle1 = new List<string> { };
        /// <summary>
        /// フォーム格納
        /// </summary>
        private List<Form> m_frm1 = new List<Form> { };
        /// <summary>
        /// 読み込みフォーム切り替えボタン格納
        /// </summary>
        private List<ToolStripButton> m_func1 = new List<ToolStripButton> { };
        /// <summary>
        /// 読み込みフォーム切り替えボタン、セパレータ―格納
        /// </summary>
        private List<ToolStripSeparator> m_sptr1 = new List<ToolStripSeparator> { };
        /// <summary>
        /// ビューワの再読み込みフラグ
        /// </summary>
        private int m_intViewerUpdateFlag = -1;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public frmMain()
        {
            // InitializeComponent must run first, because the rest of the constructor sets the
            // text and the Enabled state of menu items that it creates.
            InitializeComponent();

            //バージョン情報を取得
            System.Reflection.AssemblyName name = System.Reflection.Assembly.GetExecutingAssembly().GetName();
            // The version comes from the executing assembly. It is used in the startup log entry
            // and again in the status-bar text below.
            Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            string copyright = "Copyright ©  vendor.example " + (clsCommon.FreeMode ? "free@vendor.example" : "license@vendor.example");

            //ログ出力
            clsLog.FileSave(string.Format("アプリケーションを起動しました。({0} v{1})", name.Name, ver));

            //各文字列格納
            this.Text = "電帳" + (clsCommon.FreeMode ? "Free" : "FreeDx") + (!clsCommon.FreeMode && clsCommon.RestrictionMode ? "(制限モード)" : "");
            tsslMessage.Text = string.Format("「{0}」{1} - {2} - {3}", name.Name, ver, (new FileInfo(System.Windows.Forms.Application.ExecutablePath)).LastWriteTime.ToString("yyyy/MM/dd HH:mm:ss"), copyright);

            //プログレスバー非表示
            tspbMessage.Visible = false;

            //パスワード要求画面読み込み
            m_dlgPassword = new dlgInputPassword();
            // One dialog instance is created here and reused for every password prompt, and
            // RestructureForm switches its mode before each ShowDialog. The form owns it and
            // TopMost keeps it above the MDI children while the screen is locked.
            this.AddOwnedForm(m_dlgPassword);
            m_dlgPassword.TopMost = true;
            // When the dialog raises RequestShutDown, the main form closes, and
            // frmMain_FormClosing then runs its cleanup.
            m_dlgPassword.RequestShutDown += ((e, s) =>
            {
                Close();
            });

            //制限モードの表示切り替え
            tsmiCreateDbFile.Enabled = !clsCommon.FreeMode;
            // Creating or selecting a database and license entry are disabled in free mode.
            tsmiSelectDbFile.Enabled = !clsCommon.FreeMode;
            tsmiLicense.Enabled = !clsCommon.FreeMode;

            // Restriction mode disables password setting, import and export. The same flag also
            // skips the password loop in frmMain_Load and selects mode 0 of the lock dialog in
            // tmrLock_Tick.
            tsmiSetPassword.Enabled = !clsCommon.RestrictionMode;
            tsmiImport.Enabled = !clsCommon.RestrictionMode;
            tsmiExport.Enabled = !clsCommon.RestrictionMode;
        }

        /// <summary>
        /// 初期処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">送信された値</param>
        private void frmMain_Load(object sender, EventArgs e)
        {
            // An empty DbFilePath setting means no database has been chosen yet, so this branch
            // handles the first start.
            if (Properties.Settings.Default.DbFilePath == "")
            {
                //ユーザーフォルダに特定形式で作成されたDBがあれば、作業フォルダへ移動する
                string dbFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\電帳.db";
                // A 電帳.db left in the user's Documents folder is moved into the work folder. The
                // Copy overwrites any file of that name already there, and Delete runs only if the
                // Copy returned without throwing. CreateNewDbFile then keeps the moved file,
                // because it copies the template only when no file exists.
                if (File.Exists(dbFilePath))
                {
                    if (!Directory.Exists(clsCommon.WorkDirectory))
                    {
                        Directory.CreateDirectory(clsCommon.WorkDirectory);
                    }
                    File.Copy(dbFilePath, clsCommon.WorkDirectory + "電帳.db", true);
                    File.Delete(dbFilePath);
                }

                CreateNewDbFile();
            }
            else
            {
                //DBファイルが失われた場合
                if (!File.Exists(Properties.Settings.Default.DbFilePath))
                {
                    // In free mode the user can only acknowledge, so the result is OK. Otherwise
                    // Yes creates a new file and No leads to the file selection below.
                    DialogResult result;

                    result = clsCommon.FreeMode ? MessageBox.Show("DBファイル見つかりませんでした。新規に作成します", "確認", MessageBoxButtons.OK) : MessageBox.Show("DBファイル見つかりませんでした。新規に作成しますか？", "選択", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes || result == DialogResult.OK)
                    {
                        CreateNewDbFile();
                    }
                    else
                    {
                        MessageBox.Show("DBファイルを選択して下さい。", "確認");
                        // PerformClick runs tsmiSelectDbFile_Click as if the menu item had been
                        // clicked. If the user cancels there, the setting keeps the missing path
                        // and no screens are built.
                        tsmiSelectDbFile.PerformClick();
                    }
                }
                else
                {
                    //パスワード画面を一般パスワード要求モードに変更
                    m_dlgPassword.RestructureForm(2);
                    //パスワードが一致するまで繰り返す
                    while (!clsCommon.RestrictionMode && !clsSqliteData.CheckPassword(Properties.Settings.Default.DbFilePath, m_dlgPassword.Password))
                    {
                        // The loop repeats until CheckPassword accepts the typed password, and
                        // restriction mode skips the loop entirely. Cancel leaves the loop with a
                        // rejected password, so the CheckPassword below fails and the error
                        // message is shown instead of the screens.
                        if (m_dlgPassword.ShowDialog() == DialogResult.Cancel)
                        {
                            MessageBox.Show("DBファイルを選択し直して下さい。", "確認");
                            break;
                        }
                        //パスワードが間違っていた場合の表示
                        m_dlgPassword.Text = "入力されたパスワードが間違っています。再度入力して下さい。";
                    }
                    //パスワード確定
                    clsCommon.DbPassword = m_dlgPassword.Password;
                    //DBファイルを読み込めた場合
                    if (clsSqliteData.CheckPassword(Properties.Settings.Default.DbFilePath, clsCommon.DbPassword))
                    {
                        // Once the file opens, the order is: optimise the database, replace any
                        // existing screens, then run UpdateStrcuture.
                        clsSqliteData.Optimization();
                        RemoveForm();
                        AddForm();
                        clsSqliteData.UpdateStrcuture();
                    }
                    else
                    {
                        // In this case no screens are built, so the footer stays without buttons
                        // until another database is selected.
                        MessageBox.Show("DBファイルの読み取りに失敗しました。", "エラー");
                    }
                }
            }

            // The idle-lock timer starts only after the load path finishes. With the designer's
            // Interval of 60000 ms, the first check happens one minute later.
            tmrLock.Enabled = true;
            // The viewer choice is read from the database. Any value other than "AcrobatReader",
            // including a missing one, leaves PdfViewer false, which selects PdfiumViewer.
            clsCommon.PdfViewer = clsSqliteData.ReadParameter("PdfViewer") == "AcrobatReader";
        }

        /// <summary>
        /// 終了関数
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">送信された値</param>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The wait cursor is set and DoEvents pumps pending messages so the cursor appears
            // before the slower work below starts.
            Cursor.Current = Cursors.WaitCursor;
            Application.DoEvents();
            // The child screens are closed and disposed before the database is reorganised.
            RemoveForm();
            // DivideTable and Optimization run only when the stored path still opens with the
            // session password, so they are skipped when the database could not be read.
            if (clsSqliteData.CheckPassword(Properties.Settings.Default.DbFilePath, clsCommon.DbPassword))
            {
                //テーブルを分割し、DBを最適化する
                clsSqliteData.DivideTable();
                clsSqliteData.Optimization();
            }

            Cursor.Current = Cursors.Default;
            Application.DoEvents();
        }

        /// <summary>
        /// マウス移動時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">送信された値</param>
        private void frmMain_MouseMove(object sender, MouseEventArgs e)
        {
            // Any mouse movement over the main window resets the idle clock that tmrLock_Tick
            // checks. Footer button clicks and the File and Help menu clicks reset it too.
            clsCommon.LastOperationTime = DateTime.Now;
        }

        /// <summary>
        /// 初めて電帳を起動した時に作成するDBファイル
        /// </summary>
        private void CreateNewDbFile()
        {
            //DBファイル作成
            Directory.CreateDirectory(clsCommon.WorkDirectory);
            string dbFile = clsCommon.WorkDirectory + "電帳.db";
            // The template is copied only when the target is missing, and with overwrite false, so
            // an existing work database, such as one just moved by frmMain_Load, is kept. The
            // relative "電帳.db" source path resolves against the process's current directory.
            if (!File.Exists(dbFile))
            {
                File.Copy(@"電帳.db", dbFile, false);
            }
            //DBファイルへのパスワードを要求しない
            Properties.Settings.Default["DbFilePath"] = dbFile;
            Properties.Settings.Default.Save();
            // The session password is cleared to match the template, and the CheckPassword call
            // below uses it.
            clsCommon.DbPassword = "";

            //画面サイズの初期値を決定
            int iniWidth = Screen.PrimaryScreen.Bounds.Width;
            int iniHeight = Screen.PrimaryScreen.Bounds.Height;

            // Each call resets the saved window placement for all three screens, so
            // LoadWindowsSize later finds numeric values. The viewer defaults to maximised at
            // position 0,0 with the full primary-screen size.
            clsSqliteData.WriteParameter("RegisterWindowState", FormWindowState.Normal.ToString());
            clsSqliteData.WriteParameter("RegisterWidth", clsCommon.InitWidth.ToString());
            clsSqliteData.WriteParameter("RegisterHeight", clsCommon.InitHeight.ToString());
            clsSqliteData.WriteParameter("RegisterLeft", clsCommon.InitLeft.ToString());
            clsSqliteData.WriteParameter("RegisterTop", clsCommon.IniTop.ToString());
            clsSqliteData.WriteParameter("ViewerWindowState", FormWindowState.Maximized.ToString());
            clsSqliteData.WriteParameter("ViewerWidth", iniWidth.ToString());
            clsSqliteData.WriteParameter("ViewerHeight", iniHeight.ToString());
            clsSqliteData.WriteParameter("ViewerLeft", "0");
            clsSqliteData.WriteParameter("ViewerTop", "0");
            clsSqliteData.WriteParameter("MasterManagerWindowState", FormWindowState.Normal.ToString());
            clsSqliteData.WriteParameter("MasterManagerWidth", clsCommon.InitWidth.ToString());
            clsSqliteData.WriteParameter("MasterManagerHeight", clsCommon.InitHeight.ToString());
            clsSqliteData.WriteParameter("MasterManagerLeft", clsCommon.InitLeft.ToString());
            clsSqliteData.WriteParameter("MasterManagerTop", clsCommon.IniTop.ToString());

            //フォーム表示設定
            if (clsSqliteData.CheckPassword(Properties.Settings.Default.DbFilePath, clsCommon.DbPassword))
            {
                // The screens are rebuilt only when the new file opens with the cleared password.
                RemoveForm();
                AddForm();
                clsSqliteData.UpdateStrcuture();
            }
        }

        /// <summary>
        /// メインフォームにサブフォームを追加
        /// </summary>
        private void AddForm()
        {
            //メインフォーム左ボタンに登録フォームを追加
            frmRegister frmRegister = new frmRegister();
            // Each call builds a fresh set of three screens. Callers run RemoveForm first, so the
            // lists hold at most one entry per title.
            frmViewer frmViewer = new frmViewer();
            frmMasterManager frmMasterManager = new frmMasterManager();
            // frmRegister reports through ViewerUpdate that the list needs a reload, and frmViewer
            // asks through RegisterUpdate to open a record in the register screen. This form is
            // the only link between the two.
            frmRegister.RequestUpdate += new frmRegister.ViewerUpdateRequestEvent(ViewerUpdate);
            frmViewer.RequestUpdate += new frmViewer.RegisterUpdateRequestEvent(RegisterUpdate);

            // This order fixes the list indices: 0 is register, 1 is viewer and 2 is master
            // management. RegisterUpdate, tlsFooterBtn_Click, the PDF handlers and
            // tsmiCreateDbFile_Click all depend on these indices.
            AddForm(frmRegister, "登　録", 1);
            AddForm(frmViewer, "一　覧", 1);
            AddForm(frmMasterManager, "マスター管理", 1);

            // Calling the click handler on the first button shows the register screen and sets the
            // header title. Passing null for e is harmless here because the handler reads only
            // sender.
            tlsFooterBtn_Click(m_func1[0], null);
        }

        /// <summary>
        /// メインフォームにサブフォームを追加
        /// </summary>
        /// <param name="frm">追加する画面</param>
        /// <param name="title">追加する画面名</param>
        /// <param name="func">表示場所</param>
        private void AddForm(Form frm, string title, int func)
        {
            //フォームの初期値
            frm.Name = title;
            // Each child is a borderless MDI child docked to fill the area between the header and
            // footer strips, so switching screens looks like changing pages rather than moving
            // windows.
            frm.MdiParent = this;
            frm.ShowInTaskbar = false;
            frm.ControlBox = false;
            frm.MinimizeBox = false;
            frm.FormBorderStyle = FormBorderStyle.None;
            frm.Dock = DockStyle.Fill;

            //フォーム切り替えボタンの初期値
            ToolStripButton btn = new ToolStripButton(title, null, new EventHandler(this.tlsFooterBtn_Click), title);
            btn.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btn.CheckState = CheckState.Unchecked;

            //フォーム切り替えボタンの間隔の初期化
            ToolStripSeparator sparator = new ToolStripSeparator();
            sparator.Name = "Sparator-" + title;

            // Only func 1 stores the entries in the lists and the footer; any other value leaves
            // them out.
            switch (func)
            {
                case 1:
                    ///フォームより各情報を格納
                    m_strTitle1.Add(title);
                    m_frm1.Add(frm);
                    m_func1.Add(btn);
                    m_sptr1.Add(sparator);

                    //フォーム切り替えボタンを登録
                    tlsFooter.Items.Add(btn);
                    tlsFooter.Items.Add(sparator);
                    break;
                default://ここは来ない
                    break;
            }
        }

        /// <summary>
        /// サブフォーム削除
        /// </summary>
        private void RemoveForm()
        {
            // Screens are removed by the same three titles AddForm uses. A title that is not
            // present is skipped, so the call does nothing when no screens exist, as at first
            // start.
            RemoveForm("登　録");
            RemoveForm("一　覧");
            RemoveForm("マスター管理");
        }

        /// <summary>
        /// サブフォーム削除
        /// </summary>
        /// <param name="title">画面名</param>
        private void RemoveForm(string title)
        {
            // Only the first entry with a matching title is removed, and then the loop breaks
            // before it can index the shortened lists.
            for (int intCount = 0; intCount < m_strTitle1.Count; intCount++)
            {
                if (title == m_strTitle1[intCount])
                {
                    //Ownerを削除
                    RemoveOwnedForm(m_frm1[intCount]);
                    m_frm1[intCount].Close();
                    m_frm1[intCount].Dispose();
                    tlsFooter.Items.Remove(m_func1[intCount]);
                    tlsFooter.Items.Remove(m_sptr1[intCount]);

                    //格納されてるフォームの情報を削除
                    m_strTitle1.Remove(m_strTitle1[intCount]);
                    m_frm1.Remove(m_frm1[intCount]);
                    m_func1.Remove(m_func1[intCount]);
                    m_sptr1.Remove(m_sptr1[intCount]);
                    break;
                }
            }
        }

        /// <summary>
        /// 登録画面呼び出し
        /// </summary>
        /// <param name="strRegistId">通番</param>
        /// <param name="strTableName">呼び出し元テーブル名</param>
        private void RegisterUpdate(string strRegistId, string strTableName)
        {
            ((frmRegister)m_frm1[0]).LoadRecord(strRegistId, strTableName);
        }

        /// <summary>
        /// ビューワの再読み込みフラグを格納
        /// </summary>
        /// <param name="intTransactionClass">再読み込みフラグ</param>
        private void ViewerUpdate(int intTransactionClass)
        {
            // The flag is only stored here; the viewer reloads the next time its footer button is
            // clicked. -1 means no reload, 0 means a full UpdateList, and a positive value is
            // passed to UpdateList(int).
            m_intViewerUpdateFlag = intTransactionClass;
        }

        /// <summary>
        /// フッターボタンクリック時に動作
        /// </summary>
        /// <param name="sender">フッターボタン</param>
        /// <param name="e">送信された値</param>
        private void tlsFooterBtn_Click(object sender, EventArgs e)
        {
            //各フッターボタン取得
            ToolStripButton btn = sender as ToolStripButton;

            // Every registered screen is visited. The one whose button name matches the sender is
            // shown and highlighted lime; all the others are hidden and set to transparent, so
            // only the matched screen stays visible.
            for (int intCount = 0; intCount < m_func1.Count; intCount++)
            {
                if (m_func1[intCount].Name == btn.Name)
                {
                    //見出しにボタンの名前を格納
                    tlsHeaderTitle.Text = m_func1[intCount].Text;
                    //該当のフォームを表示
                    m_frm1[intCount].Show();
                    //フォーム切り替えボタンの背景色を変更
                    m_func1[intCount].BackColor = Color.Lime;

                    //一覧画面の場合
                    if (intCount == 1)
                    {
                        // Index 1 is the viewer. For example, after ViewerUpdate(3), clicking 一覧
                        // calls UpdateList(3), and the flag is then reset to -1 so that later
                        // visits do not reload again.
                        if (m_intViewerUpdateFlag == 0)
                        {
                            ((frmViewer)m_frm1[intCount]).UpdateList();
                        }
                        else if (m_intViewerUpdateFlag > 0)
                        {
                            ((frmViewer)m_frm1[intCount]).UpdateList(m_intViewerUpdateFlag);
                        }
                        m_intViewerUpdateFlag = -1;
                    }
                }
                else
                {
                    //該当しない場合は、該当のフォームを隠す
                    m_frm1[intCount].Hide();
                    //フォーム切り替えボタンの背景色を変更
                    m_func1[intCount].BackColor = Color.Transparent;
                }
            }
            // A footer click counts as user activity for the idle lock.
            clsCommon.LastOperationTime = DateTime.Now;
        }

        /// <summary>
        /// タイマー動作
        /// </summary>
        /// <param name="sender">タイマー</param>
        /// <param name="e">送信された値</param>
        private void tmrLock_Tick(object sender, EventArgs e)
        {
            //自動ロックまでの時間(分)をDBから取得
            int intMinites = 30;
            // The lock delay in minutes is read from MinutesUntilLocking. A value that cannot be
            // parsed, or a missing one, falls back to 30, and 30 is written back so later ticks
            // can parse it.
            if (int.TryParse(clsSqliteData.ReadParameter("MinutesUntilLocking"), out int _intMinites))
            {
                intMinites = _intMinites;
            }
            else
            {
                clsSqliteData.WriteParameter("MinutesUntilLocking", "30");
            }

            //アクションなしで、指定時間経過後に自動的にパスワードを要求する
            if (!m_dlgPassword.Visible && DateTime.Compare(clsCommon.LastOperationTime, DateTime.Now.AddMinutes(-intMinites)) < 0)
            {
                // The lock starts when the dialog is not already visible and the last activity is
                // older than now minus the delay. With a 30-minute delay, activity at 10:00 locks
                // on the first tick after 10:30. The timer stops so that ticks cannot stack up
                // while the modal dialog is open.
                tmrLock.Enabled = false;
                if (clsCommon.RestrictionMode)
                {
                    // In restriction mode the dialog is shown in mode 0 and no password is
                    // compared, so closing it unlocks the screen.
                    m_dlgPassword.RestructureForm(0);
                    m_dlgPassword.ShowDialog();
                }
                else
                {
                    // Otherwise mode 1 is used, and the typed text must equal clsCommon.DbPassword
                    // exactly; this is a string comparison, not a database check.
                    m_dlgPassword.RestructureForm(1);
                    m_dlgPassword.ShowDialog();
                    // After a shut-down request the method returns with the timer still off,
                    // because RequestShutDown has already closed the form.
                    if (m_dlgPassword.RequestShutDownFlag)
                    {
                        return;
                    }
                    while (m_dlgPassword.Password != clsCommon.DbPassword)
                    {
                        m_dlgPassword.Text = "入力されたパスワードが間違っています。再度入力して下さい。";
                        m_dlgPassword.ShowDialog();
                        if (m_dlgPassword.RequestShutDownFlag)
                        {
                            return;
                        }
                    }
                }
                // The timer is turned back on only after the screen has been unlocked.
                tmrLock.Enabled = true;
            }
        }

        /// <summary>
        /// ヘルプ
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">送信された値</param>
        private void tsmiHelp_Click(object sender, EventArgs e)
        {
            // Opening the Help menu counts as activity for the idle lock.
            clsCommon.LastOperationTime = DateTime.Now;
        }

        /// <summary>
        /// PDFマニュアル開く
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">送信された値</param>
        private void tsmiOpenManual_Click(object sender, EventArgs e)
        {
            // The manual is looked up by a relative path, which resolves against the process's
            // current directory.
            string pdfFilePath = "電子帳簿保存法対応フリーソフト電帳Freeマニュアル.pdf";

            if (!File.Exists(pdfFilePath))
            {

                MsgBox.Show(this, pdfFilePath + "が見つかりませんでした。", "エラー");
                return;
            }

            // Process.Start with a document path opens the file in the application associated with
            // .pdf.
            System.Diagnostics.Process.Start(pdfFilePath);

        }

        /// <summary>
        /// ライセンス認証クリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">送信された値</param>
        private void tsmiLicense_Click(object sender, EventArgs e)
        {
            // The license dialog is pre-filled with the e-mail address stored in the user
            // settings.
            ライセンス認証.dlgLicense dlgLicense = new ライセンス認証.dlgLicense
            {
                EmailAddress = Properties.Settings.Default.Email
            };
            AddOwnedForm(dlgLicense);
            if (dlgLicense.ShowDialog() == DialogResult.OK)
            {
                // On OK the address is saved and the application restarts, so the constructor's
                // FreeMode and RestrictionMode checks run again in a new process.
                Properties.Settings.Default["Email"] = dlgLicense.EmailAddress;
                Properties.Settings.Default.Save();
                MsgBox.Show(this, "アプリケーションを再起動します。");
                RemoveForm();

                Application.Restart();
            }
        }

        /// <summary>
        /// バージョン情報クリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">送信された値</param>
        private void tsmiVersion_Click(object sender, EventArgs e)
        {
            dlgVersion dlgVersion = new dlgVersion();
            dlgVersion.ShowDialog();
        }

        /// <summary>
        /// ファイルメニュークリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">送信された値</param>
        private void tsmiFile_Click(object sender, EventArgs e)
        {
            clsCommon.LastOperationTime = DateTime.Now;
        }

        /// <summary>
        /// 新規データベースファイル作成クリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">送信された値</param>
        private void tsmiCreateDbFile_Click(object sender, EventArgs e)
        {
            //新規に保存するファイルの指定
            SaveFileDialog sfdSave = new SaveFileDialog
            {
                FileName = "電帳.db",
                InitialDirectory = clsCommon.WorkDirectory,
                Filter = "DBファイル|*.db",
                Title = "新規ファイルの保存先を選択してください"
            };
            // The template is copied over the chosen path, overwriting any existing file, and the
            // settings are switched to that path.
            if (sfdSave.ShowDialog() == DialogResult.OK)
            {
                File.Copy("電帳.db", sfdSave.FileName, true);
                Properties.Settings.Default["DbFilePath"] = sfdSave.FileName;
                Properties.Settings.Default.Save();
                // The template's copy is opened without a password.
                clsCommon.DbPassword = "";
                // Here UpdateStrcuture runs before the screens are rebuilt, whereas frmMain_Load
                // calls it after AddForm.
                clsSqliteData.UpdateStrcuture();
                // The screens are rebuilt for the new database, as DBファイル選択 does.
                RemoveForm();
                AddForm();

                //カーソルを待機状態にする
                Cursor.Current = Cursors.WaitCursor;
                Application.DoEvents();

                // Only the window size of the screen currently shown is reloaded, plus the list
                // when that is the current screen.
                for (int intCount = 0; intCount < m_strTitle1.Count; intCount++)
                {
                    // tlsHeaderTitle holds the title of the visible screen, because
                    // tlsFooterBtn_Click copies the button text into it. AddForm has just shown
                    // the first screen, so the match is normally index 0.
                    if (tlsHeaderTitle.Text == m_strTitle1[intCount])
                    {
                        switch (intCount)
                        {
                            case 0://登録
                                // LoadWindowsSize applies that screen's stored placement to the
                                // main window.
                                LoadWindowsSize(0);
                                break;
                            case 1://一覧
                                LoadWindowsSize(1);
                                //一覧を読み直し
                                ((frmViewer)m_frm1[1]).UpdateList();
                                break;
                            case 2://マスター管理
                                LoadWindowsSize(2);
                                break;
                            default://ここは来ない
                                break;
                        }
                    }
                }

                //カーソルを通常状態にする
                Cursor.Current = Cursors.Default;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// データベースファイルの選択クリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">送信された値</param>
        private void tsmiSelectDbFile_Click(object sender, EventArgs e)
        {
            //パスワードを要求
            m_dlgPassword.RestructureForm(3);

            OpenFileDialog dlgOpen = new OpenFileDialog
            {
                FileName = "",
                InitialDirectory = clsCommon.WorkDirectory,
                Filter = "DBファイル|*.db"
            };
            //カーソルを待機状態にする
            Cursor.Current = Cursors.WaitCursor;
            Application.DoEvents();

            // eCount counts failed rounds. From the second round on, an error message is shown
            // before the file dialog opens again.
            int eCount = 0;
            //指定したファイルのパスワードを要求
            while (!clsSqliteData.CheckPassword(dlgOpen.FileName, m_dlgPassword.Password))
            {
                if (eCount > 0)
                {
                    //パスワードを要求したファイルが読み取れなかった場合、エラーを表示
                    MessageBox.Show("DBファイルを開くことができませんでした。再度選択・入力して下さい。", "確認", MessageBoxButtons.OK);
                }
                // Cancelling the file dialog restores the cursor and returns without changing the
                // database.
                if (dlgOpen.ShowDialog() == DialogResult.OK)
                {
                    //指定したファイルにパスワードが設定されていなかった場合、先へ進む
                    if (clsSqliteData.CheckPassword(dlgOpen.FileName, ""))
                    {
                        break;
                    }
                    else
                    {
                        //パスワードが設定されていた場合は要求し、キャンセルされた場合は処理を中断する
                        if (m_dlgPassword.ShowDialog() == DialogResult.Cancel)
                        {
                            //カーソルを通常状態にする
                            Cursor.Current = Cursors.Default;
                            Application.DoEvents();
                            return;
                        }
                    }
                }
                else
                {
                    //カーソルを通常状態にする
                    Cursor.Current = Cursors.Default;
                    Application.DoEvents();
                    return;
                }
                eCount++;
            }

            // The new path is saved to the settings before the screens are rebuilt against it.
            MessageBox.Show("DBを変更します。", "確認", MessageBoxButtons.OK);
            Properties.Settings.Default["DbFilePath"] = dlgOpen.FileName;
            Properties.Settings.Default.Save();
            clsCommon.DbPassword = m_dlgPassword.Password;

            //指定したファイルのパスワードを確認し、フォームを更新
            if (clsSqliteData.CheckPassword(Properties.Settings.Default.DbFilePath, clsCommon.DbPassword))
            {
                RemoveForm();
                AddForm();
                clsSqliteData.UpdateStrcuture();
            }

            //カーソルを通常状態にする
            Cursor.Current = Cursors.Default;
            Application.DoEvents();
        }

        /// <summary>
        /// パスワードの設定ボタンクリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">送信された値</param>
        private void tsmiSetPassword_Click(object sender, EventArgs e)
        {
            //パスワード画面を変更
            m_dlgPassword.RestructureForm(4);
            // Mode 4 asks for the current password and a new one. The loop repeats until the
            // current password opens the database, and cancelling at any point leaves everything
            // unchanged.
            if (m_dlgPassword.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            while (!clsSqliteData.CheckPassword(Properties.Settings.Default.DbFilePath, m_dlgPassword.Password))
            {
                if (m_dlgPassword.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
            }

            //元ファイルのパス名取得
            string dbFilePath = Properties.Settings.Default.DbFilePath;
            // oldPass has just been verified by the loop above, so CopyEncryptDb receives a
            // password that opens the source file.
            string oldPass = m_dlgPassword.Password;

            //暗号化ファイルの名前を作成
            string extension = Path.GetExtension(dbFilePath);
            // For example, a source named 電帳.db gives extension ".db" and fileName "電帳-Encrypt",
            // placed in the work folder.
            string fileName = Path.GetFileName(dbFilePath).Replace(extension, "") + "-Encrypt";
            string encryptFilePath = clsCommon.WorkDirectory + fileName;

            string newPass = m_dlgPassword.NewPassword;

            int fileNameCount = 1;
            // The counter finds the first free name: 電帳-Encrypt.db, then 電帳-Encrypt2.db, then
            // 電帳-Encrypt3.db. A count of 1 adds no digit, so no file ever gets the suffix 1.
            while (File.Exists(encryptFilePath + (fileNameCount > 1 ? fileNameCount.ToString() : "") + extension))
            {
                fileNameCount++;
            }
            encryptFilePath = encryptFilePath + (fileNameCount > 1 ? fileNameCount.ToString() : "") + extension;

            //データベースにパスワードを設定し、作業フォルダにコピー
            if (clsSqliteData.CopyEncryptDb(dbFilePath, oldPass, encryptFilePath, newPass))
            {
                //新しいDBファイルの記憶
                Properties.Settings.Default["DbFilePath"] = encryptFilePath;
                // On success the settings point to the new copy, the session password becomes the
                // new password, and the screens are rebuilt against the copy.
                Properties.Settings.Default.Save();
                clsCommon.DbPassword = m_dlgPassword.NewPassword;

                RemoveForm();
                AddForm();
            }
            else
            {
                // On failure the settings and session password keep their previous values.
                MessageBox.Show("パスワードの変更に失敗しました。", "エラー", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// インポート動作
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">送信された値</param>
        private void tsmiImportFile_Click(object sender, EventArgs e)
        {
            //フォルダを指定する
            FolderBrowserDialog dlgFolder = new FolderBrowserDialog
            {
                Description = "フォルダを指定してください。",
                ShowNewFolderButton = true
            };
            // Cancelling the folder dialog imports nothing and shows no message.
            if (dlgFolder.ShowDialog(this) == DialogResult.Cancel)
            {
                return;
            }

            //カーソルを待機状態にする
            Cursor.Current = Cursors.WaitCursor;

            int intFileCount = 0;
            int intCount = 0;

            // Every file in the folder and all its subfolders is considered, whatever its
            // extension.
            string[] filePaths = Directory.GetFiles(dlgFolder.SelectedPath, "*", SearchOption.AllDirectories);
            foreach (string filePath in filePaths)
            {
                intFileCount++;

                // Each file's name without its extension is used as the lookup key. A file with no
                // row, or whose row lacks dTransaction or strRegistId, is counted in intFileCount
                // but not imported. For example, with three files of which one has no data and two
                // are written, the message shows (2／3).
                DataRow dr = clsCommon.GetTransactionResistData(Path.GetFileNameWithoutExtension(filePath));
                if (dr != null && !dr.IsNull("dTransaction") && !dr.IsNull("strRegistId"))
                {
                    string strId = dr["strRegistId"].ToString();
                    DateTime dDate = (DateTime)dr["dTransaction"];
                    string strSupplier = "";
                    // Blank columns keep the defaults set just above.
                    if (dr["strDistributor"].ToString() != "")
                    {
                        strSupplier = dr["strDistributor"].ToString();
                    }
                    string strItemCode = "";
                    string strItemText = dr["strVoucherNo"].ToString();
                    string strItem = "";
                    if (dr["strItem"].ToString() != "")
                    {
                        strItem = dr["strItem"].ToString();
                    }
                    int intPrice = 0;
                    if (dr["intPrice"].ToString() != "")
                    {
                        // A non-blank intPrice or intTransactionClass is unboxed with (int), so
                        // these columns must hold Int32 values.
                        intPrice = (int)dr["intPrice"];
                    }
                    string strPayee = "";
                    if (dr["strReceiver"].ToString() != "")
                    {
                        strPayee = dr["strReceiver"].ToString();
                    }
                    int intTransactionClass = 0;
                    if (dr["intTransactionClass"].ToString() != "")
                    {
                        intTransactionClass = (int)dr["intTransactionClass"];
                    }
                    string strRemarks = "";
                    // The whole file is read into a byte array and stored with the record.
                    // strItemCode and strRemarks are always empty.
                    FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                    MemoryStream ms = new MemoryStream();
                    fs.CopyTo(ms);
                    fs.Dispose();
                    byte[] btFile = ms.ToArray();
                    // intCount counts only the writes that return true.
                    if (clsSqliteData.WriteTransaction(strId, dDate, intTransactionClass, strSupplier, strItemCode, strItemText, strItem, strPayee, intPrice, strRemarks, btFile))
                    {
                        intCount++;
                    }
                }
            }
            //カーソルを通常状態にする
            Cursor.Current = Cursors.Default;

            MessageBox.Show(string.Format("ファイルのインポートが完了しました。({0}／{1})", intCount, intFileCount), "インポート結果");
        }

        /// <summary>
        /// エクスポートクリック時処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">送信された値</param>
        private void tsmiExportFile_Click(object sender, EventArgs e)
        {
            //フォルダを指定する
            FolderBrowserDialog dlgFolder = new FolderBrowserDialog
            {
                Description = "フォルダを指定してください。",
                ShowNewFolderButton = true
            };
            if (dlgFolder.ShowDialog(this) == DialogResult.Cancel)
            {
                return;
            }
            //ドキュメント一覧読み込み
            string search = "";
            // An empty search string with ascending 取引日 order reads the list for export.
            DataSet ds = clsSqliteData.ReadTransaction_Viewer(search, " `取引日` ASC ");
            // A null or table-less result exports nothing and shows no message.
            if ((ds != null) && (ds.Tables.Count > 0))
            {
                clsCommon.ExportDb(ds.Tables[0], dlgFolder.SelectedPath, true);
            }
        }

        /// <summary>
        /// PDF表示選択クリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">送信された値</param>
        private void tsmiPdfViewer_DropDownOpened(object sender, EventArgs e)
        {
            // A check mark is placed before the active viewer; the full-width space keeps the
            // other entry aligned with it.
            if (clsCommon.PdfViewer)
            {
                tsmiPdfiumViewer.Text = "　PdfiumViewer";
                tsmiAcrobatReader.Text = "✓AcrobatReader";
            }
            else
            {
                tsmiPdfiumViewer.Text = "✓PdfiumViewer";
                tsmiAcrobatReader.Text = "　AcrobatReader";
            }
            Application.DoEvents();
        }

        /// <summary>
        /// PdfiumViewerクリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">送信された値</param>
        private void tsmiPdfiumViewer_Click(object sender, EventArgs e)
        {
            clsCommon.PdfViewer = false;
            // Stored in the current database, so each database keeps its own viewer choice.
            // frmRegister at index 0, when the screens exist, switches viewer at once.
            clsSqliteData.WriteParameter("PdfViewer", "PdfiumViewer");
            if (m_frm1.Count > 0)
            {
                ((frmRegister)m_frm1[0]).UpdatePdfReader();
            }
        }

        /// <summary>
        /// AcrobatReaderクリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">送信された値</param>
        private void tsmiAcrobatReader_Click(object sender, EventArgs e)
        {
            // This mirrors the PdfiumViewer handler with the opposite value.
            clsCommon.PdfViewer = true;
            clsSqliteData.WriteParameter("PdfViewer", "AcrobatReader");
            if (m_frm1.Count > 0)
            {
                ((frmRegister)m_frm1[0]).UpdatePdfReader();
            }
        }

        /// <summary>
        /// フォームを切り替えた時にフォームのサイズを変更
        /// </summary>
        /// <param name="idx">フォーム番号</param>
        public void LoadWindowsSize(int idx)
        {
            string strWindowState = "";
            string strWidth = "";
            string strHeight = "";
            string strLeft = "";
            string strTop = "";
            // idx selects the parameter prefix: 0 is Register, 1 is Viewer and 2 is MasterManager,
            // the same order as m_frm1. Any other idx leaves all strings empty, so the window
            // becomes Normal and only the bounds checks below apply.
            switch (idx)
            {
                case 0:
                    strWindowState = clsSqliteData.ReadParameter("RegisterWindowState");
                    strWidth = clsSqliteData.ReadParameter("RegisterWidth");
                    strHeight = clsSqliteData.ReadParameter("RegisterHeight");
                    strLeft = clsSqliteData.ReadParameter("RegisterLeft");
                    strTop = clsSqliteData.ReadParameter("RegisterTop");
                    break;
                case 1:
                    strWindowState = clsSqliteData.ReadParameter("ViewerWindowState");
                    strWidth = clsSqliteData.ReadParameter("ViewerWidth");
                    strHeight = clsSqliteData.ReadParameter("ViewerHeight");
                    strLeft = clsSqliteData.ReadParameter("ViewerLeft");
                    strTop = clsSqliteData.ReadParameter("ViewerTop");
                    break;
                case 2:
                    strWindowState = clsSqliteData.ReadParameter("MasterManagerWindowState");
                    strWidth = clsSqliteData.ReadParameter("MasterManagerWidth");
                    strHeight = clsSqliteData.ReadParameter("MasterManagerHeight");
                    strLeft = clsSqliteData.ReadParameter("MasterManagerLeft");
                    strTop = clsSqliteData.ReadParameter("MasterManagerTop");
                    break;
                default:
                    //ここは来ない
                    break;
            }

            // A stored Maximized state maximises the window and ignores the stored sizes. Any
            // other text, including an empty one, gives Normal and applies the stored values.
            if (strWindowState == FormWindowState.Maximized.ToString())
            {
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                WindowState = FormWindowState.Normal;

                // A value that cannot be parsed leaves the current dimension unchanged.
                if (int.TryParse(strWidth, out int intWidth))
                {
                    Width = intWidth;
                }
                if (int.TryParse(strHeight, out int intHeight))
                {
                    Height = intHeight;
                }
                if (int.TryParse(strLeft, out int intLeft))
                {
                    Left = intLeft;
                }
                if (int.TryParse(strTop, out int intTop))
                {
                    Top = intTop;
                }

                int iniWidth = Screen.PrimaryScreen.Bounds.Width;
                int iniHeight = Screen.PrimaryScreen.Bounds.Height;

                // A width of 100 or less is replaced by InitWidth, and a width at or above the
                // primary screen's width is clipped to it. On a 1920-pixel-wide screen, a saved
                // 2500 becomes 1920.
                if (Width <= 100)
                {
                    Width = clsCommon.InitWidth;
                }
                else if (Width >= iniWidth)
                {
                    Width = iniWidth;
                }

                if (Height <= 100)
                {
                    Height = clsCommon.InitHeight;
                }
                else if (Height >= iniHeight)
                {
                    Height = iniHeight;
                }

                // Left is recentred when the right edge is at or left of x=100, or at or past the
                // screen's right edge, and the centring uses InitWidth rather than the current
                // Width. With a 1920 screen, Width 1920 and Left 0, the sum 1920 is at least 1920,
                // so Left becomes 960 - InitWidth/2.
                if (Left + Width <= 100)
                {
                    Left = (iniWidth / 2) - (clsCommon.InitWidth / 2);
                }
                else if (Left + Width >= iniWidth)
                {
                    Left = (iniWidth / 2) - (clsCommon.InitWidth / 2);
                }

                // The vertical check works the same way with Top, Height and InitHeight.
                if (Top + Height <= 100)
                {
                    Top = (iniHeight / 2) - (clsCommon.InitHeight / 2);
                }
                else if (Top + Height >= iniHeight)
                {
                    Top = (iniHeight / 2) - (clsCommon.InitHeight / 2);
                }
            }
        }

        /// <summary>
        /// メインフォームのサイズを記憶
        /// </summary>
        /// <param name="idx">フォーム切り替え番号</param>
        public void StoreWindowsSize(int idx)
        {
            // The local WindowState hides the form's own property. The current state and bounds
            // are captured here and then written under the prefix LoadWindowsSize reads, so the
            // two methods must use the same keys.
            FormWindowState WindowState;
            int intWidth;
            int intHeight;
            int intLeft;
            int intTop;

            WindowState = this.WindowState;
            intWidth = this.Width;
            intHeight = this.Height;
            intLeft = this.Left;
            intTop = this.Top;

            // An idx other than 0, 1 or 2 writes nothing.
            switch (idx)
            {
                case 0:
                    clsSqliteData.WriteParameter("RegisterWindowState", WindowState.ToString());
                    clsSqliteData.WriteParameter("RegisterWidth", intWidth.ToString());
                    clsSqliteData.WriteParameter("RegisterHeight", intHeight.ToString());
                    clsSqliteData.WriteParameter("RegisterLeft", intLeft.ToString());
                    clsSqliteData.WriteParameter("RegisterTop", intTop.ToString());
                    break;
                case 1:
                    clsSqliteData.WriteParameter("ViewerWindowState", WindowState.ToString());
                    clsSqliteData.WriteParameter("ViewerWidth", intWidth.ToString());
                    clsSqliteData.WriteParameter("ViewerHeight", intHeight.ToString());
                    clsSqliteData.WriteParameter("ViewerLeft", intLeft.ToString());
                    clsSqliteData.WriteParameter("ViewerTop", intTop.ToString());
                    break;
                case 2:
                    clsSqliteData.WriteParameter("MasterManagerWindowState", WindowState.ToString());
                    clsSqliteData.WriteParameter("MasterManagerWidth", intWidth.ToString());
                    clsSqliteData.WriteParameter("MasterManagerHeight", intHeight.ToString());
                    clsSqliteData.WriteParameter("MasterManagerLeft", intLeft.ToString());
                    clsSqliteData.WriteParameter("MasterManagerTop", intTop.ToString());
                    break;
                default:
                    //ここは来ない
                    break;
            }
        }

        /// <summary>
        /// 表示フォームを切り替え(メニューバー操作用)
        /// </summary>
        /// <param name="idx">フォーム切り替え番号</param>
        public void ChangeMdiChildren(int idx)
        {
            // Works like tlsFooterBtn_Click but selects by index and then applies the stored
            // placement. It neither applies the viewer reload flag nor resets the idle clock. An
            // idx out of range hides every screen.
            for (int intCount = 0; intCount < m_func1.Count; intCount++)
            {
                if (idx == intCount)
                {
                    //見出しにボタンの名前を格納
                    tlsHeaderTitle.Text = m_func1[idx].Text;
                    m_frm1[idx].Show();
                    //フォーム切り替えボタンの背景色を変更
                    m_func1[idx].BackColor = Color.Lime;
                }
                else
                {
                    //該当しない場合は、該当のフォームを隠す
                    m_frm1[intCount].Hide();
                    //フォーム切り替えボタンの背景色を変更
                    m_func1[intCount].BackColor = Color.Transparent;
                }
            }

            LoadWindowsSize(idx);
        }

        /// <summary>
        /// 選択中のフォーム取得
        /// </summary>
        /// <returns>選択中のフォーム番号</returns>
        public int SelectedMdiChildren()
        {
            // Returns the list index of the active MDI child, or -1 when no listed screen is
            // active, for example when no screens have been built.
            int intSelected = -1;
            for (int intCount = 0; intCount < m_func1.Count; intCount++)
            {
                if (ActiveMdiChild == m_frm1[intCount])
                {
                    intSelected = intCount;
                }
            }

            return intSelected;
        }
    }
}
