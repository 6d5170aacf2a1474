using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ImageConnectionsForHome
{
    static class ImageConnectionsMain
    {
        // WM_COPYDATAメッセージ
        public const int WM_COPYDATA = 0x004A;

        // WM_COPYDATA受信用の構造体
        public struct COPYDATASTRUCT
        {
            public IntPtr/*ULONG_PTR*/  dwData;
            public int/*DWORD*/         cbData;
            public string/*PVOID*/      lpData;     // 結果ファイルパス
        }

        // FindWindowの定義
        [DllImport("User32.dll")]
        public static extern IntPtr FindWindow(
            string lpClassName,     // クラス名
            string lpWindowName     // ウィンドウ名
        );

        /// <summary>
        /// スキャン結果ファイルパス(起動引数、ロード時に転送後クリア)
        /// </summary>
        public static string ResultFilePath;

        /// <summary>
        /// スキャンファイルの移動先フォルダ
        /// </summary>
        public static string TempDirectory;

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                ResultFilePath = args[0];
            }
            // 一時コピー先ディレクトリ
            TempDirectory = Path.Combine(Path.GetTempPath(), "ImageConnectionsForHome");
            Directory.CreateDirectory(TempDirectory);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // ShowInTaskbar is set before the window exists: set only in Load, it recreates the
            // window there, which never returns under Mono.
            Application.Run(new FormImageConnections { ShowInTaskbar = false });
        }
    }
}
