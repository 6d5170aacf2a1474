/*
 * Bridges this form and an external scanner manager window: it reserves that window for this
 * application at load time, starts scans on request, and releases the reservation on close.
 * Commands go out as WM_COPYDATA messages in a 32-bit process, or as a temporary ini file handed
 * to a helper executable in a 64-bit process. In both cases the window is found first, and its
 * registered executable is started if the window is missing. Finished scans arrive as a result ini
 * file, either by WM_COPYDATA or by message 1425. CopyFile moves the listed files into
 * ImageConnectionsMain.TempDirectory, lists them, raises EventScan and sends their names to a
 * second named pipe. A named pipe server gives outside callers the same scan trigger through the
 * "ScanStart" text.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Text;
using System.Threading;

namespace ImageConnectionsForHome
{
    public partial class FormImageConnections : Form
    {
        /// <summary>
        /// Created in FormImageConnections_Load and disposed in FormImageConnections_Closing;
        /// CopyFile also uses it to send the moved file names to PIPE_NAME2.
        /// </summary>
        private clsPipeComm m_PipeComm;                             // パイプ通信オブジェクト
        /// <summary>
        /// Name of the pipe server this form listens on; text received here goes to ReceiveCommand.
        /// </summary>
        private const   string  PIPE_NAME1    = "ImageConnectionsPipe";    //　パイプの名前
        /// <summary>
        /// Pipe that CopyFile connects to as a client, to pass on the directory and the names of
        /// the files it moved.
        /// </summary>
        private const   string  PIPE_NAME2    = "Dencho";    //　パイプの名前
        /// <summary>
        /// Only pipe text that ReceiveCommand acts on; any other text is ignored.
        /// </summary>
        private const   string  COMMAND_SCAN  = "ScanStart";        // コマンド：スキャナスタート
        /* 予約コマンドを送信するのに必要な定義 */
        // ボタン有効化デリゲート
        private delegate void ButtonEnabledDelegate();
        // ボタン無効化デリゲート
        private delegate void ButtonDisableDelegate();
        /// <summary>
        /// Set to true by ReservCommand when the result is 0 or 3, and no code in this class sets
        /// it back to false. ReleseCommand sends its release notice only while it is true.
        /// </summary>
        private bool m_bReserveCommandSuccess = false;
        // SendMessageの定義
        [DllImport("User32.dll")]
        public static extern int SendMessage(
            IntPtr/*HWND*/     hWnd,     // 送信先ウィンドウのハンドル
            uint/*UINT*/    Msg,      // メッセージ
            uint/*UINT*/ wParam,   // 追加の指定 1
            ref FormImageConnections.COPYDATASTRUCT    lParam    // 追加の指定 2
        );

        // 予約コマンド送受信用の構造体
        public struct COPYDATASTRUCT
        {
            /// <summary>
            /// Command id read by the receiver: 2 for the reserve/release notice and 33 for the
            /// scan start, as set by SendControlCommand and SendStartScan.
            /// </summary>
            public int/*DWORD*/     dwData;
            public int/*DWORD*/     cbData;
            public IntPtr/*PVOID*/  lpData;
        }
        // 予約コマンドのパラメータ
        // 各メンバはすべてリトルエンディアンである。
        [StructLayout(LayoutKind.Sequential, Pack = 4)]  // 4バイト境界
        struct SS_NOTIFY
        {
            /// <summary>
            /// 0 asks for the reservation and 1 releases it; SendControlCommand copies its mode
            /// argument here.
            /// </summary>
            public int Mode;                                                            //    +0    モード指定
            /// <summary>
            /// Lays out AppName as 255 inline bytes, so the array must have 255 elements before
            /// marshaling. With Pack = 4 the struct marshals to 4 + 255 = 259 bytes, padded to 260.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)]
            public byte[] AppName;                                                    //    +4  255byteアプリケーション名
        }
        // スキャン指示コマンドのパラメータ
        // 各メンバはすべてリトルエンディアンである。
        [StructLayout(LayoutKind.Sequential, Pack = 4)]  // 4バイト境界
        struct SS_SCAN
        {
            public int Mode;                                                            //    +0    モード指定
            /// <summary>
            /// A bool marshals by default as a 4-byte Win32 BOOL, which is why AppName starts at
            /// offset 8 and the struct marshals to 8 + 255 = 263 bytes, padded to 264.
            /// </summary>
            public bool ScanningSide;                                          //    +4    スキャン面指示
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)]
            public byte[] AppName;                                                    //    +8  255byteアプリケーション名
        }
        /* レジストリ読み込みに必要な部分 */
        static UIntPtr HKEY_LOCAL_MACHINE = (UIntPtr)(0x80000002);
        /// <summary>
        /// Returns 0 on success; GetSsHomePath and GetPfuSsMonSdkPath read the value only when the
        /// result is 0.
        /// </summary>
        [DllImport("advapi32.dll")]
        public static extern int RegOpenKeyEx(
            UIntPtr/*HKEY*/ hKey,               //    オープンキー
            string lpSubKey,            //    オープンするレジストリパス
            uint/*DWORD*/ ulOptions,             //    オプションの指定 0
            uint/*REGSAM*/ samDesired,           //    アクセス権
            out UIntPtr phkResult          // オープンしたキーのハンドル
        );
        /// <summary>
        /// lpcbData passes in the buffer size and comes back holding the size of the data actually
        /// read.
        /// </summary>
        [DllImport("advapi32.dll")]
        public static extern int RegQueryValueEx(
            UIntPtr/*HKEY*/ hKey,               //  オープンしたキーのハンドル
            string lpValueName,         //  取得する名前(値名)
            IntPtr/*reserved*/ lpReserved,       //    予約 0
            out uint/*DWORD*/ lpType,             //    取得した値の種類
            StringBuilder lpData,       //  取得した値
            ref uint/*DWORD*/ lpcbData            //    バッファサイズ／取得した値のサイズ
        );

        /// <summary>
        /// Each key opened by RegOpenKeyEx in this class is closed here once its value has been
        /// read.
        /// </summary>
        [DllImport("advapi32.dll")]
        public static extern int RegCloseKey(
            UIntPtr/*HKEY*/ hKey   //  クローズするキーのハンドル
        );
        /* レジストリ読み込みに必要な部分 終り*/
        // スキャナ終了後に発行されるイベント
        public event EventHandler EventScan;

        /// <summary>
        /// Holds the last failing result code from ReservCommand; no other method writes it.
        /// </summary>
        private int m_ErrorNum = 0;                                             // エラー番号

        /// <summary>
        /// 予約コマンド状態
        /// </summary>
        public bool ReserveCommandSuccess
        {
            get
            {
                return m_bReserveCommandSuccess;
            }
        }
        /// <summary>
        /// スキャンデータ数
        /// </summary>
        public int ScanDataNum
        {
            get
            {
                // Counts every listed file, including the card data files that CopyFile adds
                // without sending them over the pipe.
                return( listBox_Files.Items.Count );
            }
        }
        /// <summary>
        /// エラー番号
        /// </summary>
        public int ErrorNumber
        {
            get
            {
                return( m_ErrorNum );
            }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormImageConnections()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 予約コマンド発行
        /// </summary>
        public bool ReservCommand()
        {

            // テンポラリファイルがあればテンポラリ領域にコピーする
            if (ImageConnectionsMain.ResultFilePath != null && ImageConnectionsMain.ResultFilePath != "")
            {
                // A pending result file is moved before reserving. ResultFilePath is cleared only
                // when copy and delete both succeed. On an exception the path stays set and the
                // error is shown.
                button_Scan.Enabled = false;
                // The button is re-enabled after the try/catch, so a failed copy still leaves Scan
                // usable.
                try
                {
                    // 書込み完了したファイル転送する
                    CopyFile(ImageConnectionsMain.ResultFilePath);
                    File.Delete(ImageConnectionsMain.ResultFilePath);
                    // 一時ファイルをクリア
                    ImageConnectionsMain.ResultFilePath = null;

                }
                catch (Exception ex)
                {
                    MessageBox.Show( "CopyFile failed (" + ex.Message + ")",
                        "Image Connections", MessageBoxButtons.OK );      // エラー表示
                }
                button_Scan.Enabled = true;
            }
            /* リスナ のウィンドウハンドルを検索する */
            // ImageConnectionsリスナーのウィンドウハンドルを予め取得する
            IntPtr hWnd = ImageConnectionsMain.FindWindow( "ScanSnap Manager MainWndClass", null );
            // If the manager window is missing, its executable path is read from the registry and
            // the program is started so the command can still be sent.
            if( hWnd == IntPtr.Zero ) {
                string SsHome = GetSsHomePath();
                if (!string.IsNullOrEmpty(SsHome))
                {
                    try
                    {
                        // ScanSnapHomeが実行されていない場合起動する
                        Process.Start(SsHome);
                        // Polls up to 10 times at 500 ms, so it waits at most about 5 seconds for
                        // the window to appear before giving up.
                        for (int i = 0; i < 10; i++)
                        {
                            Thread.Sleep(500);

                            hWnd = ImageConnectionsMain.FindWindow("ScanSnap Manager MainWndClass", null);
                            if (hWnd != IntPtr.Zero)
                            {
                                break; // forループを抜ける
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                // The window is still missing, either because no path was registered or because
                // the start failed or timed out. The buttons are re-enabled and the reservation is
                // reported as failed.
                if (hWnd == IntPtr.Zero)
                {
                    MessageBox.Show("FindWindow Failed",
                    "Image Connections", MessageBoxButtons.OK);      // エラー表示
                    this.Invoke(new ButtonEnabledDelegate(ButtonEnabled));
                    return( false );
                }
            }
            // Result code shared by both transports: 0 success, 1 retry, 3 already reserved; any
            // other value is treated as an error.
            int    ret = 0;                            // 受信値
            /* 予約コマンド発行 */
            if( Environment.Is64BitProcess == true )
            {
                // 64Bitの場合は、ini指定方式で実行する
                string iniPath = GetControlCommandIniPath();
                // The ini keys mirror the message fields: CommandMode 2 matches dwData 2 of
                // SendControlCommand, and Mode 0 requests the reservation.
                WritePrivateProfileString("Command", "CommandMode",  "2", iniPath);
                WritePrivateProfileString("Common", "Mode",  "0", iniPath);
                WritePrivateProfileString("Common", "AppName",  "ImageConnectionsForHome", iniPath);

                // Retries only while the helper returns 1, up to 10 attempts 100 ms apart. Other
                // codes, including -1 when the helper is not registered, stop the loop at once.
                for (int i = 0; i < 10; i++)
                {
                    ret = LaunchPfuSsMonSdk(iniPath);
                    if (ret != 1)
                    {
                        break;
                    }
                    Thread.Sleep(100);
                }

                // The ini file is removed after each command, so GetControlCommandIniPath can
                // reuse the same name for the next one.
                File.Delete(iniPath);
            }
            else
            {
                // 32Bitの場合は、メッセージ方式で実行する
                for (int i = 0; i < 10; i++)
                {
                    // Same retry rule as the ini path: only a result of 1 causes another attempt
                    // after 100 ms.
                    ret = SendControlCommand( hWnd, 0 );
                    if( ret != 1 ) {
                        break;
                    }
                    Thread.Sleep( 100 );
                }
            }

            // Example: a first attempt returning 1 and a second returning 3 counts as success,
            // because the last value of ret decides the outcome.
            switch( ret ) {
            case 0:
                // 予約コマンド送信成功
                m_bReserveCommandSuccess = true;
                break;
            case 3:
                // 多重発行予約コマンドを送信しようとしたときは、成功扱いとする
                m_bReserveCommandSuccess = true;
                break;
            default:
                // Only failures reach here, so ErrorNumber keeps the code of the most recent
                // failed reservation.
                m_ErrorNum = ret;
                MessageBox.Show( "ReserveCommand failed (" + ret.ToString() + ")",
                    "Image Connections", MessageBoxButtons.OK );      // エラー表示
                this.Invoke( new ButtonEnabledDelegate( ButtonEnabled ) );
                break;
            }
            // Also returns true when an earlier call already succeeded, because the flag is never
            // reset.
            return( m_bReserveCommandSuccess );
        }
        /// <summary>
        /// 予約コマンド 終了通知発行
        /// </summary>
        public void ReleseCommand()
        {
            // A release is sent only after a successful reservation; otherwise the method does
            // nothing.
            if( m_bReserveCommandSuccess == true ) {

                /* リスナ のウィンドウハンドルを検索する */
                // ImageConnectionsリスナーのウィンドウハンドルを予め取得する
                IntPtr hWnd = ImageConnectionsMain.FindWindow( "ScanSnap Manager MainWndClass", null );
                if( hWnd == IntPtr.Zero ) {
                    string SsHome = GetSsHomePath();
                    if (!string.IsNullOrEmpty(SsHome))
                    {
                        try
                        {
                            // ScanSnapHomeが実行されていない場合起動する
                            Process.Start(SsHome);
                            for (int i = 0; i < 10; i++)
                            {
                                Thread.Sleep(500);

                                hWnd = ImageConnectionsMain.FindWindow("ScanSnap Manager MainWndClass", null);
                                if (hWnd != IntPtr.Zero)
                                {
                                    break; // forループを抜ける
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    if (hWnd == IntPtr.Zero)
                    {
                        MessageBox.Show("FindWindow Failed",
                        "Image Connections", MessageBoxButtons.OK);      // エラー表示
                        this.Invoke(new ButtonEnabledDelegate(ButtonEnabled));
                        return;
                    }
                }
                int    ret = 0;                            // 受信値
                /* 予約コマンド発行 */
                if (Environment.Is64BitProcess == true)
                {
                    // 64Bitの場合は、ini指定方式で実行する
                    string iniPath = GetControlCommandIniPath();
                    WritePrivateProfileString("Command", "CommandMode", "2", iniPath);
                    // Mode 1 selects release, the counterpart of Mode 0 written by ReservCommand.
                    WritePrivateProfileString("Common", "Mode", "1", iniPath);
                    WritePrivateProfileString("Common", "AppName", "ImageConnectionsForHome", iniPath);

                    // Unlike the reservation, the release is tried once with no retry on a result
                    // of 1.
                    ret = LaunchPfuSsMonSdk(iniPath);

                    File.Delete(iniPath);
                }
                else
                {
                    // 32Bitの場合は、メッセージ方式で実行する
                    ret = SendControlCommand(hWnd, 1);
                }
                    // Any nonzero result is reported here, including 3, which ReservCommand treats
                    // as success.
                    if( ret != 0 ) {
                    MessageBox.Show( "ReleaseCommand failed (" + ret.ToString() + ")",
                        "Image Connections", MessageBoxButtons.OK );      // エラー表示
                }
            }
        }
        /// <summary>
        /// スキャン開始コマンド発行
        /// </summary>
        public bool StartScan()
        {
            // 成功ならtrue失敗ならfalse
            bool bret;
            // スキャン中ならfalse
            if ( button_Scan.Enabled == true ) {
                // The Scan button doubles as the idle flag: ThreadScan disables it while a scan
                // command is in progress. The true result only means a scan thread was started,
                // not that the scan succeeded.
                button_Scan_Click(button_Scan, null);
                // スキャン開始済み
                bret = true;

            }
            else {
                bret = false;
            }
            return( bret );
        }
        /// <summary>
        /// 該当番号の登録済みスキャンデータ取得
        /// </summary>
        public string GetScanDataPath( int idx )
        {
            string str = "";
            // An index equal to or past the list count yields an empty string instead of a path.
            if( idx >= ( ScanDataNum ) ) {
                str = "";
            } else {
                // Rebuilds the full path from TempDirectory and the listed name, the same place
                // CopyFile moved the file to.
                str = ImageConnectionsMain.TempDirectory.ToString() + "\\" + listBox_Files.Items[idx].ToString();
            }
            return( str );
        }
        /// <summary>
        /// リストクリア
        /// </summary>
        public void ListClear()
        {
            listBox_Files.Items.Clear();
        }
        /// <summary>
        /// フォームロード
        /// </summary>
        private void FormImageConnections_Load(object sender, EventArgs e)
        {
            // 最小化で起動し、アプリケーション ウィンドウは非表示にする
            WindowState = FormWindowState.Minimized;
            // With the form minimized and kept off the taskbar, it runs in the background and is
            // reached only through the pipe and window messages.
            ShowInTaskbar = false;
            // インスタンス生成
            m_PipeComm = new clsPipeComm();

            //名前付きパイプを作る
            m_PipeComm.CreatePipeServerTask( PIPE_NAME1 );

            // パイプ受信時のイベント登録
            m_PipeComm.Event_ReceiveMessage += delegate( object o, EventArgs ea ) {
                // Invoke runs ReceiveCommand on the UI thread, so the handler can use the form's
                // controls whichever thread raises the pipe event.
                this.Invoke( ( MethodInvoker )delegate {
                    ReceiveCommand( m_PipeComm.ReceiveData );
                } );
            };
            // スキャン待ち状態へ移行
            ReservCommand();
        }
        /// <summary>
        /// フォームクロージング
        /// </summary>
        private void FormImageConnections_Closing(object sender, FormClosingEventArgs e)
        {
            // 破棄
            if (m_PipeComm != null)
            {
                // The pipe is disposed and cleared before ReleseCommand, so no pipe command can
                // start a new scan while the form is closing.
                m_PipeComm.Dispose();
                m_PipeComm = null;
            }
            // 終了通知
            ReleseCommand();
        }
        /// <summary>
        /// スキャンボタンクリック
        /// </summary>
        private void button_Scan_Click(object sender, EventArgs e)
        {
            // Runs the scan command on a worker thread, so the sleeps, window polling and
            // WaitForExit inside ThreadScan do not block the form.
            Thread Thr = new Thread( ThreadScan );
            Thr.Start();
        }
        /// <summary>
        /// 開くボタン クリック
        /// </summary>
        private void button_Open_Click(object sender, EventArgs e)
        {
            // Does nothing when no file is selected.
            if( listBox_Files.SelectedItem != null ) {
                // ファイル名
                string s = ImageConnectionsMain.TempDirectory.ToString() + "\\" + listBox_Files.SelectedItem.ToString();
                // Any failure to open the file is ignored and the form stays as it is.
                try {
                    // ファイルオープン
                    Process.Start( s );
                } catch {
                    // 握りつぶし
                }
            }
        }
        /// <summary>
        /// 閉じるボタンクリック
        /// </summary>
        private void button_Close_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// リストボックス ダブルクリック
        /// </summary>
        private void listBox_Files_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a list entry opens the selected file, the same as the Open button.
            button_Open_Click(sender, e);
        }
        /// <summary>
        /// イベントボタンクリック
        /// </summary>
        private void button_Event_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// クリアボタンクリック
        /// </summary>
        private void button_Clear_Click(object sender, EventArgs e)
        {
            // リスト初期化
            ListClear();
        }
        /// <summary>
        /// メッセージを処理
        /// </summary>
        protected override void WndProc(ref Message winMessage) {
            // Handles the two ways a finished scan is announced; all other messages go to the base
            // form.
            int ret;
            string sFilePath;           // 受信したファイルパス
            ImageConnectionsMain.COPYDATASTRUCT CD;              // コピーデータ構造体
            string sResultFile;                     // スキャン結果ファイル
            switch( winMessage.Msg ) {
            // The sender passes the path of a result ini file. Its listed files are moved by
            // CopyFile and the ini is deleted.
            case ImageConnectionsMain.WM_COPYDATA:
                ret = 1;                                // OK
                try {
                    // 受信
                    CD = new ImageConnectionsMain.COPYDATASTRUCT();
                    Type type = CD.GetType();
                    // GetLParam copies the unmanaged COPYDATASTRUCT at lParam into the managed
                    // ImageConnectionsMain layout, whose lpData is read as a string.
                    CD = ( ImageConnectionsMain.COPYDATASTRUCT )winMessage.GetLParam( type );
                    sFilePath = CD.lpData;            // ファイル名
                    // 書込み完了したファイル転送する
                    CopyFile( sFilePath );
                    File.Delete( sFilePath );
                } catch {
                    ret = 0;                            // ng
                }
                // The sender receives 1 when the files were moved and the ini deleted, and 0 if
                // any step threw.
                winMessage.Result = ( IntPtr )ret;
                break;
            // Message 1425 carries no data: the result ini is read from its fixed name in the temp
            // folder.
            case 1425:
                // TempフォルダのImageConnectionsForHomeResult.iniからスキャンイメージ取得して転送
                sResultFile = Path.Combine(Path.GetTempPath(), "ImageConnectionsForHomeResult.ini");
                CopyFile(sResultFile);
                File.Delete(sResultFile);
                break;
            default:
                // Any other message goes to the base form so normal window behavior is kept.
                base.WndProc( ref winMessage );
                break;
            }
        }

        /// <summary>
        /// 別スレッド処理 スキャン
        /// </summary>
        private void ThreadScan() {
            int ret = 0;
            // Disables Scan, Open and Close while the command runs; this is what makes StartScan
            // refuse a second scan.
            this.Invoke( new ButtonDisableDelegate( ButtonDisable ) );
            /* リスナ のウィンドウハンドルを検索する */
            // ImageConnectionsリスナーのウィンドウハンドルを予め取得する
            IntPtr hWnd = ImageConnectionsMain.FindWindow("ScanSnap Manager MainWndClass", null);
            if (hWnd == IntPtr.Zero)
            {
                string SsHome = GetSsHomePath();
                if (!string.IsNullOrEmpty(SsHome))
                {
                    try
                    {
                        // ScanSnapHomeが実行されていない場合起動する
                        Process.Start(SsHome);
                        for (int i = 0; i < 10; i++)
                        {
                            Thread.Sleep(500);

                            hWnd = ImageConnectionsMain.FindWindow("ScanSnap Manager MainWndClass", null);
                            if (hWnd != IntPtr.Zero)
                            {
                                break; // forループを抜ける
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                if (hWnd == IntPtr.Zero)
                {
                    MessageBox.Show("FindWindow Failed",
                        "Image Connections", MessageBoxButtons.OK);      // エラー表示
                    this.Invoke(new ButtonEnabledDelegate(ButtonEnabled));
                    return;
                }
            }
            /* スキャン開始指示コマンドを発行 */
            if (Environment.Is64BitProcess == true)
            {
                // 64Bitの場合は、ini指定方式で実行する
                string iniPath = GetControlCommandIniPath();
                // CommandMode 33 matches dwData 33 of the scan start message in SendStartScan.
                WritePrivateProfileString("Command", "CommandMode",  "33", iniPath);
                WritePrivateProfileString("Common", "Mode",  "0", iniPath);
                WritePrivateProfileString("Common", "ScanningSide",  "0", iniPath);
                WritePrivateProfileString("Common", "AppName",  "ImageConnectionsForHome", iniPath);

                ret = LaunchPfuSsMonSdk(iniPath);

                File.Delete(iniPath);
            }
            else
            {
                // 32Bitの場合は、メッセージ方式で実行する
                ret = SendStartScan( hWnd );
            }
            // As in the reservation, 0 and 3 count as success and any other code is shown to the
            // user.
            switch( ret ) {
            case 0:
                // スキャン開始指示コマンド送信成功
                break;
            case 3:
                // 多重発行スキャン開始指示コマンドを送信しようとしたときは、成功扱いとする
                break;
            default:
                MessageBox.Show( "StartScanCommand failed (" + ret.ToString() + ")",
                    "Image Connections", MessageBoxButtons.OK );      // エラー表示
                break;
            }
            // Buttons are re-enabled after every outcome except the early return above, which
            // re-enables them itself.
            this.Invoke( new ButtonEnabledDelegate( ButtonEnabled ) );
        }
        /// <summary>
        /// ボタンを有効にする
        /// </summary>
        private void ButtonEnabled() {
            // Called only through Invoke from the other threads, so the controls are always
            // changed on the UI thread.
            button_Scan.Enabled = true;
            button_Open.Enabled = true;
            button_Close.Enabled = true;
        }
        /// <summary>
        /// ボタンを無効にする
        /// </summary>
        private void ButtonDisable() {
            button_Scan.Enabled = false;
            button_Open.Enabled = false;
            button_Close.Enabled = false;
        }

        /// <summary>
        /// 結果ファイルを元にファイルを移動
        /// </summary>
        private bool CopyFile( string resultFilePath )
        {
                // 260 characters is the limit for each path read from the result ini;
                // GetPrivateProfileString truncates a longer value to fit.
                int BufferLength = 260;             // バッファ長
                StringBuilder sb = new StringBuilder( BufferLength );
                // 使用データファイルリスト
                List<string> useFileList = new List<string>();

                // 使用ファイル数取得
                uint fileCount = GetPrivateProfileInt( "FILES", "FileCount", 0, resultFilePath );
                // A missing result file or a missing FileCount key gives the default 0, and the
                // method returns false without changing anything.
                if (fileCount == 0)
                {
                    // 書き込まれていない
                    return (false);
                }
                // The keys are 1-based: with FileCount 2, the entries File1 and File2 are read
                // from the FILES section.
                for (uint i = 1; i <= fileCount; i++)
                {
                    string sKey = "File" + i.ToString();
                    // Empties the shared buffer before each read.
                    sb.Remove(0, sb.Length);
                    // ファイルパス
                    GetPrivateProfileString("FILES", sKey, "", sb, (uint)( sb.Capacity ), resultFilePath);
                    string sFilePath = sb.ToString();
                    // ファイル名
                    string sFileName = Path.GetFileName(sFilePath);
                    // 移動先ファイルパス
                    string sDestFilePath =
                     ImageConnectionsMain.TempDirectory + "\\" + sFileName;
                    // On a name clash a three-digit suffix is tried from 001 up. Example: if
                    // scan.pdf and scan_001.pdf both exist in TempDirectory, the file is moved as
                    // scan_002.pdf.
                    if (File.Exists(sDestFilePath))
                    {
                        // 存在するファイル名は_連番に名称変更
                        for (uint j = 0; j < uint.MaxValue; j++)
                        {
                            sFileName = Path.GetFileNameWithoutExtension(sFilePath);
                            string sExt = Path.GetExtension(sFilePath);
                            // D3 pads the counter to three digits, so 1 becomes 001; from 1000 on
                            // the number simply grows longer.
                            sFileName = sFileName + "_" + (j + 1).ToString("D3") + sExt;
                            sDestFilePath =
                                    ImageConnectionsMain.TempDirectory + "\\" + sFileName;
                            if (File.Exists(sDestFilePath))
                            {
                                // ファイルを変更して再チェック
                                continue;
                            }
                            break;
                        }
                    }

                    // ファイルリストに追加
                    listBox_Files.Items.Add(sFileName);
                    // 使用データファイルリストに追加
                    useFileList.Add(sFileName);

                    // ファイル移動	(フォルダを変えて移動)
                    File.Move(sFilePath, sDestFilePath);
                }
                // Card data paths use the same index range as File1..FileN, but each entry is
                // optional. These files are listed and moved but never added to useFileList, so
                // they are not sent over the pipe.
                for (uint i = 1; i <= fileCount; i++)
                {
                    string sKey = "CardDataFilePath" + i.ToString();
                    sb.Remove(0, sb.Length);
                    // ファイルパス
                    GetPrivateProfileString("FILES", sKey, "", sb, (uint)(sb.Capacity), resultFilePath);
                    string sFilePath = sb.ToString();
                    // An empty value means there is no card data file for this index, so it is
                    // skipped.
                    if (!string.IsNullOrEmpty(sFilePath))
                    {
                        // ファイル名
                        string sFileName = Path.GetFileName(sFilePath);
                        // 移動先ファイルパス
                        string sDestFilePath =
                         ImageConnectionsMain.TempDirectory + "\\" + sFileName;
                        if (File.Exists(sDestFilePath))
                        {
                            // 存在するファイル名は_連番に名称変更
                            for (uint j = 0; j < uint.MaxValue; j++)
                            {
                                sFileName = Path.GetFileNameWithoutExtension(sFilePath);
                                string sExt = Path.GetExtension(sFilePath);
                                sFileName = sFileName + "_" + (j + 1).ToString("D3") + sExt;
                                sDestFilePath =
                                        ImageConnectionsMain.TempDirectory + "\\" + sFileName;
                                if (File.Exists(sDestFilePath))
                                {
                                    // ファイルを変更して再チェック
                                    continue;
                                }
                                break;
                            }
                        }

                        // ファイルリストに追加
                        listBox_Files.Items.Add(sFileName);

                        // ファイル移動	(フォルダを変えて移動)
                        File.Move(sFilePath, sDestFilePath);
                    }
                }

                // スキャナ終了後イベント発行
                if (EventScan != null)
                {
                    // Subscribers are notified after all files are moved; the event arguments are
                    // null.
                    EventScan(this, null);
                }
                // Message format is the directory, a semicolon, then the file names separated by
                // commas.
                string message = "";
                // 一時コピー先ディレクトリ
                message = message + ImageConnectionsMain.TempDirectory + ";";
                for (int i = 0; i < useFileList.Count; i++)
                {
                    message = message + useFileList[i].ToString() + ",";
                }
                // Drops the last character, a trailing comma. Example: "D:\Tmp;a.pdf,b.pdf," is
                // sent as "D:\Tmp;a.pdf,b.pdf". FileCount is at least 1 here, so the list always
                // has a name.
                m_PipeComm.CreateClientTask(PIPE_NAME2, message.Substring(0, message.Length - 1));

                return (true);
        }

        /// <summary>
        /// ScanSnapホームの予約コマンド通知(Image Connections ⇒ ScanSnap Home)
        /// </summary>
        private static int SendControlCommand( IntPtr hWnd, int mode )
        {
            int ret = 0;

            // All three fields are set before the send, as C# requires before a struct local can
            // be passed by ref.
            COPYDATASTRUCT cd;
            cd.dwData = 2;                        // 予約コマンドデータ
            // 260 bytes: the 4-byte Mode plus 255 name bytes, padded to the 4-byte pack boundary.
            cd.cbData = Marshal.SizeOf( typeof( SS_NOTIFY ) );   // パラメータサイズ
            // アプリケーション名のバッファを確保
            SS_NOTIFY ssNotify;
            // The new array is zero-filled, so the 23 ASCII bytes of the name are followed by
            // zeros that end the string.
            ssNotify.AppName = new Byte[255];
            byte[] applName;
            // アプリケーション名をASCIIに変換する
            applName = System.Text.Encoding.ASCII.GetBytes("ImageConnectionsForHome");

            // アプリケーション名のバッファにコピー
            Array.Copy( applName, ssNotify.AppName, applName.Length );
            // モード指定
            ssNotify.Mode = mode;
            // cdのlpDataメンバに指定する領域を確保し、パラメータの内容を
            // この領域にコピーする。
            cd.lpData = Marshal.AllocCoTaskMem( Marshal.SizeOf( typeof( SS_NOTIFY ) ) );
            // Copies the managed struct into the unmanaged block that lpData points to, because
            // WM_COPYDATA can pass only a raw pointer and a byte count.
            Marshal.StructureToPtr( ssNotify, cd.lpData, true );
            
            // 送信
            ret = FormImageConnections.SendMessage( hWnd, ImageConnectionsMain.WM_COPYDATA, 0, ref cd );

            // lpDataメンバに指定した領域の解放を行う。
            Marshal.FreeCoTaskMem( cd.lpData );

            // The receiver's reply to WM_COPYDATA; ReservCommand and ReleseCommand read 0 as
            // success and 1 as retry.
            return( ret );
        }

        /// <summary>
        /// ScanSnapホームへのスキャン開始指示(Image Connections ⇒ ScanSnap Home)
        /// </summary>
        private static int SendStartScan(IntPtr hWnd)
        {
            int ret = 0;
            COPYDATASTRUCT cd;
            cd.dwData = 33;                        // スキャン開始データ
            // 264 bytes: Mode at offset 0, the 4-byte BOOL ScanningSide at 4, and 255 name bytes
            // at 8, padded to a multiple of 4.
            cd.cbData = Marshal.SizeOf( typeof( SS_SCAN ) );   // パラメータサイズ
            // アプリケーション名のバッファを確保
            SS_SCAN ssScan;
            ssScan.AppName = new Byte[255];
            byte[] applName;
            // アプリケーション名をASCIIに変換する
            applName = System.Text.Encoding.ASCII.GetBytes("ImageConnectionsForHome");

            // アプリケーション名のバッファにコピー
            Array.Copy( applName, ssScan.AppName, applName.Length );
            // モード指定
            ssScan.Mode = 0;
            // 両面スキャン
            ssScan.ScanningSide = true;
            // cdのlpDataメンバに指定する領域を確保し、パラメータの内容を
            // この領域にコピーする。
            cd.lpData = Marshal.AllocCoTaskMem( Marshal.SizeOf( typeof( SS_SCAN ) ) );
            // SendMessage returns only after the target window has handled the message, so the
            // block is freed below only once the receiver has finished with it.
            Marshal.StructureToPtr( ssScan, cd.lpData, true );
            
            // 送信
            ret = FormImageConnections.SendMessage( hWnd, ImageConnectionsMain.WM_COPYDATA, 0, ref cd );

            // lpDataメンバに指定した領域の解放を行う。
            Marshal.FreeCoTaskMem( cd.lpData );

            return( ret );
        }

        /// <summary>
        /// ScanSnapの実行ファイルのパスを取得
        /// </summary>
        private string GetSsHomePath()
        {
            // The App Paths key's default value holds the full path of the executable that is
            // started when the manager window is not found.
            string sRegPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\PfuSsMon.exe";
            uint dwBufferSize;                  // データバッファ サイズ
            // Overwritten by RegOpenKeyEx; its starting value is not used.
            UIntPtr hKeyResult = HKEY_LOCAL_MACHINE;
            int ret =						// 戻値
                    RegOpenKeyEx(
                        HKEY_LOCAL_MACHINE,          // 親キー
                        sRegPath,           // サブキー名
                        0,	                // 予約される。ゼロを指定する。
                        0x20019/*KEY_READ*/, // セキュリティ
                        out hKeyResult      // 開いたキーのハンドル
                );
            // A nonzero result means the key is absent or cannot be read, and the method returns
            // null.
            if( ret == 0 ) {
                dwBufferSize = 1024;                  // データバッファ サイズ
                StringBuilder sb = new StringBuilder( ( int )dwBufferSize ); // データバッファ

                uint type;                          // データタイプ

                string sPath = null;
                // The empty value name selects the key's default value.
                ret =                               // 戻値
                            RegQueryValueEx(
                            hKeyResult,             // キーのハンドル
                            "",         // レジストリ名
                            IntPtr.Zero,                        // 予約
                            out type,               // データタイプ
                            sb,                     // データバッファ
                            ref dwBufferSize        // データサイズ
                        );
                if( ret == 0 ) {
                    sPath = sb.ToString();
                }

                // キーを閉じる
                RegCloseKey( hKeyResult );
                // Null if the key opened but the value could not be read; the key is closed either
                // way.
                return( sPath );
            }
            // Callers check for null or empty and then skip starting the program.
            return (null);
        }

        /// <summary>
        /// PfuSsMonSdkの実行ファイルのパスを取得
        /// </summary>
        private string GetPfuSsMonSdkPath()
        {
            // Same lookup as GetSsHomePath, but for the helper executable that runs commands from
            // an ini file.
            string sRegPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\PfuSsMonSdk.exe";
            uint dwBufferSize;                  // データバッファ サイズ
            UIntPtr hKeyResult = HKEY_LOCAL_MACHINE;
            int ret =						// 戻値
                    RegOpenKeyEx(
                        HKEY_LOCAL_MACHINE,          // 親キー
                        sRegPath,           // サブキー名
                        0,	                // 予約される。ゼロを指定する。
                        0x20019/*KEY_READ*/, // セキュリティ
                        out hKeyResult      // 開いたキーのハンドル
                );
            if( ret == 0 ) {
                dwBufferSize = 1024;                  // データバッファ サイズ
                StringBuilder sb = new StringBuilder( ( int )dwBufferSize ); // データバッファ

                uint type;                          // データタイプ

                string sPath = null;
                ret =                               // 戻値
                            RegQueryValueEx(
                            hKeyResult,             // キーのハンドル
                            "",         // レジストリ名
                            IntPtr.Zero,                        // 予約
                            out type,               // データタイプ
                            sb,                     // データバッファ
                            ref dwBufferSize        // データサイズ
                        );
                if( ret == 0 ) {
                    sPath = sb.ToString();
                }

                // キーを閉じる
                RegCloseKey( hKeyResult );
                return( sPath );
            }
            return (null);
        }

        /// <summary>
        /// PfuSsMonSdkをiniファイル指定で起動し、終了コードを返す
        /// </summary>
        private int LaunchPfuSsMonSdk(string iniPath)
        {
            int exitcode = 0;

            string exePath = GetPfuSsMonSdkPath();
            // -1 stands for a helper that is not registered; callers report it as a failed
            // command.
            if (exePath == null)
            {
                return -1;
            }
            Process pfuSsMonSdkProcess = new Process();
            pfuSsMonSdkProcess.StartInfo.FileName = exePath;
            // The ini path is quoted so a temp folder containing spaces still arrives as a single
            // argument.
            pfuSsMonSdkProcess.StartInfo.Arguments = "\"" + iniPath + "\"";
            pfuSsMonSdkProcess.Start();
            // Blocks until the helper exits, so its exit code can serve as the command result,
            // just as the SendMessage reply does in the 32-bit path.
            pfuSsMonSdkProcess.WaitForExit();
            exitcode = pfuSsMonSdkProcess.ExitCode;
            // The exit code is read before Dispose.
            pfuSsMonSdkProcess.Dispose();

            return (exitcode);
        }

        /// <summary>
        /// Every 64-bit command uses this single fixed file in the temp folder; callers write their
        /// keys, run the helper and then delete it.
        /// </summary>
        private string GetControlCommandIniPath()
        {
            uint BufferLength = 260;             // バッファ長
            string TmpPath = null;
            StringBuilder sb = new StringBuilder( ( int )BufferLength );
            // GetTempPath fills the buffer with the temp folder path, ending in a backslash;
            // Path.Combine adds the file name.
            GetTempPath(	260, sb );
            TmpPath = sb.ToString();
            return Path.Combine(TmpPath, "ImageConnectionsForHome.ini");       // Tempフォルダのコマンド用iniファイルパス
        }

        /// <summary>
        /// パイプからのコマンド受信
        /// </summary>
        private void ReceiveCommand(string strReceiveData)
        {
            // Compares the pipe text as a whole, so only an exact "ScanStart" starts a scan.
            switch (strReceiveData)
            {
                case COMMAND_SCAN:
                    // スキャン開始
                    StartScan();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// With CharSet.Auto the StringBuilder buffer is marshaled as Unicode on Windows NT,
        /// matching the character count passed as nSize.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetPrivateProfileString(
            string  lpAppName,          // セクション名
            string  lpKeyName,          // キー名
            string  lpDefault,          // 既定値
            StringBuilder/*LPTSTR*/ lpReturnedString ,// 返値文字列
            uint/*DWORD*/ nSize,              // 返値文字列領域(文字数)
            string  lpFileName          // INIファイル名
        );
        /// <summary>
        /// Returns nDefault when the file or key is missing; CopyFile passes 0 and treats 0 as an
        /// unwritten result.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern uint/*UINT*/ GetPrivateProfileInt(
            string  lpAppName,          // セクション名
            string  lpKeyName,          // キー名
            int/*nDefault*/ nDefault,          // 既定値
            string  lpFileName          // INIファイル名
        );
        /// <summary>
        /// Creates the ini file and its section if they do not exist yet, which is why the 64-bit
        /// callers can write to a fresh path.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int WritePrivateProfileString(
            string  lpAppName,          // セクション名
            string  lpKeyName,          // キー名
            string  lpString,           // 書き込む文字列
            string  lpFileName          // INIファイル名
        );
        /// <summary>
        /// The return value, the path length, is ignored by GetControlCommandIniPath.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern uint GetTempPath(
            int/*DWORD*/          nBufferLength,  // バッファのサイズ
            StringBuilder/*LPTSTR*/ lpBuffer        // テンポラリ・パスを受け取るバッファ
        );
    }
}
