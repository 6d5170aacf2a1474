using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

class clsLog
{
    public enum LogLevel
    {
        High,
        Nomal,
        Low
    }
    public enum LogType
    {
        Info = 0,       // 情報ログ
        Error = 1,      // エラーログ
        Operate = 2,    // 操作ログ
        Debug = 3       // デバッグログ
    };

    // ログフォルダパス
    private static string m_strFolderPath = Application.StartupPath + @"\log\";

    public static string FolderPath
    {
        get
        {
            return m_strFolderPath;
        }
        set
        {
            m_strFolderPath = value;
        }
    }

    // ログ日数(デフォルト90日)
    private static int m_intLogKeepDay = 90;

    public static int LogKeepDay
    {
        get
        {
            return m_intLogKeepDay;
        }
        set
        {
            m_intLogKeepDay = value;
        }
    }

    /// <summary>
    /// ファイルにログを出力する
    /// </summary>
    /// <param name="strLog">出力するメッセージ</param>
    public static void FileSave(string strLog)
    {
        // Code page 932 is used for every write, so all lines in one daily file share that
        // encoding.
        Encoding enc = Encoding.GetEncoding(932);

        string strFilePath = m_strFolderPath + Application.ProductName + DateTime.Now.ToString("yyyyMMdd") + ".log";

        string strAddString = DateTime.Now.ToString() + " " + strLog;

        // ログフォルダが無い場合は作成
        try
        {
            // Any failure here or while writing drops the message silently, because logging must
            // never throw into the caller.
            if (Directory.Exists(m_strFolderPath) == false)
            {
                Directory.CreateDirectory(m_strFolderPath);
            }
        }
        catch (Exception)
        {
            return;
        }

        // ログを出力する
        try
        {
            using (StreamWriter sw = new StreamWriter(strFilePath, true, enc))
            {
                sw.WriteLine(strAddString);
            }
        }
        catch (Exception)
        {
            return;
        }

        // 古いログ削除
        try
        {
            // Cleanup scans the same folder the log is written to (FolderPath).
            DirectoryInfo di = new DirectoryInfo(m_strFolderPath);
            FileInfo[] fi = di.GetFiles(Application.ProductName + "*.log");

            if (fi.Length != 0)
            {
                foreach (FileInfo finfo in fi)
                {
                    // The name starts with the product name, so the eight characters after it are
                    // the yyyyMMdd stamp.
                    string strFileName = finfo.Name;

                    // A log named "App20240115.log" gives "20240115", then "2024/01/15" after both
                    // inserts; a name too short or not a date is skipped and cleanup goes on.
                    if (strFileName.Length < Application.ProductName.Length + 8)
                    {
                        continue;
                    }
                    strFileName = strFileName.Substring(Application.ProductName.Length, 8);
                    strFileName = strFileName.Insert(4, "/");
                    strFileName = strFileName.Insert(7, "/");

                    // Only whole days count, so with the default of 90 a file is kept until it is
                    // more than 90 full days old.
                    DateTime dtFile;
                    if (DateTime.TryParse(strFileName, out dtFile) && (DateTime.Now - dtFile).Days > m_intLogKeepDay)
                    {
                        finfo.Delete();
                    }
                }
            }
        }
        catch (Exception)
        {
        }
    }
}
