using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace Dencho.Tests
{
    /// <summary>
    /// Puts the program in the state its start leaves it in: the current folder is the output
    /// folder (templates, traineddata, native libraries), Japanese culture, and a database of its
    /// own made from the template.
    /// </summary>
    internal static class TestEnv
    {
        public static string BinDir => AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>A new folder with a copy of the template 電帳.db, set as DbFilePath.</summary>
        public static string NewDatabase()
        {
            Directory.SetCurrentDirectory(BinDir);
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ja-JP");
            string dir = NewFolder();
            string db = Path.Combine(dir, "電帳.db");
            File.Copy(Path.Combine(BinDir, "電帳.db"), db);
            // The program writes its paths with backslashes (clsCommon.WorkDirectory + "電帳.db").
            Dencho.Properties.Settings.Default["DbFilePath"] = dir + @"\電帳.db";
            clsCommon.DbPassword = "";
            return dir;
        }

        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dencho-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
