/*
 * Static helpers and shared state used across the application. The mode flags, the database
 * password and the last operation time live in static fields, so every caller sees the same
 * values. RestrictionMode changes how transaction file names are built and parsed and whether bank
 * CSV files are produced on export. CreateTransactionFileName and GetTransactionResistData encode
 * and decode the same underscore-separated layout, and both ask CheckTranscationName, which reads
 * the m_TransactionClass master table on every call. ExportDb ties these together: it builds each
 * record's name, loads the stored record, and writes either a bank CSV line or the stored binary
 * with a detected extension. The remaining methods cover PDF password checks, process launching,
 * MD5 hashing and the backup-mode parameters.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace Dencho
{
    /// <summary>
    /// Every member is static, so the mode flags and settings below act as one process-wide state
    /// shared by all forms.
    /// </summary>
    static class clsCommon
    {
        /// <summary>
        /// Defaults to true from m_bRestrictionMode. When true, file names carry "T" and a blank in
        /// place of the invoice and voucher numbers, parsing skips those two fields, and ExportDb
        /// neither creates the bank CSV files nor writes their trailer line.
        /// </summary>
        public static bool RestrictionMode
        {
            get
            {
                return m_bRestrictionMode;
            }
            set
            {
                m_bRestrictionMode = value;
            }
        }
        /// <summary>
        /// Defaults to true. ReadFreeModeRegistry reads the registry value but does not set this
        /// property; callers must assign the result themselves.
        /// </summary>
        public static bool FreeMode
        {
            get
            {
                return m_bFreeMode;
            }
            set
            {
                m_bFreeMode = value;
            }
        }
        /// <summary>
        /// Subkey path that ReadFreeModeRegistry opens under HKEY_LOCAL_MACHINE.
        /// </summary>
        public static string RegistryLocationFreeMode
        {
            get
            {
                return @"SOFTWARE\BrivoNix\Dencho\FreeMode";
            }
        }

        public static string DbPassword
        {
            get
            {
                return m_strDbPassword;
            }
            set
            {
                m_strDbPassword = value;
            }
        }

        /// <summary>
        /// Built again on each read from the per-user local application data folder. It ends with a
        /// backslash, so callers can append a file name directly.
        /// </summary>
        public static string WorkDirectory
        {
            get
            {
                
                string strWorkPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) 
                    + @"\SystemZero\電帳DB\";

                return strWorkPath;
            }
        }
        /// <summary>
        /// Excel subfolder beside the running assembly, with a trailing backslash. If the assembly
        /// location has no parent, the null-conditional gives null and the result is just the
        /// "\Excel\" suffix.
        /// </summary>
        public static string TemplateExcelDirectry
        {
            get
            {
                string strPath = Directory.GetParent(System.Reflection.Assembly.GetExecutingAssembly().Location)?.ToString()
                                    + @"\Excel\";
                return strPath;
            }
            set
            {

            }
        }
        /// <summary>
        /// Starts as the time the class was first touched, because m_dtLastOperation is initialised
        /// with DateTime.Now.
        /// </summary>
        public static DateTime LastOperationTime
        {
            get
            {
                return m_dtLastOperation;
            }
            set
            {
                m_dtLastOperation = value;
            }
        }
        public static bool PdfViewer
        {
            get
            {
                return m_bPdfViewer;
            }
            set
            {
                m_bPdfViewer = value;
            }
        }
        /// <summary>
        /// Filter fragment with surrounding spaces so it can be pasted into a WHERE clause. It
        /// leaves out codes above 20, which includes the 21–23 bank-transfer classes that ExportDb
        /// treats specially.
        /// </summary>
        public static string TransactionSearchContdition
        {
            get
            {
                return " intCode <= 20 ";
            }
        }

        /// <summary>
        /// Fixed starting window geometry, together with InitHeight, InitLeft and IniTop, in
        /// pixels.
        /// </summary>
        public static int InitWidth
        {
            get
            {
                return 665;
            }
        }
        public static int InitHeight
        {
            get
            {
                return 755;
            }
        }
        public static int InitLeft
        {
            get
            {
                return 0;
            }
        }
        public static int IniTop
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// The three status bits are 1, 2 and 4, distinct powers of two, so they can be OR-ed into
        /// one status value and each tested with a bitwise AND.
        /// </summary>
        public static int RecordSatusBit_Update
        {
            get
            {
                // 0:新規登録されたレコードだが、更新前に出力された。 1:更新発生
                return 1;
            }
        }
        public static int RecordSatusBit_NC
        {
            get
            {
                // 0:通常 1:税務除外
                return 2;
            }
        }
        public static int RecordSatusBit_NP
        {
            get
            {
                // 0:通常 1:出力除外
                return 4;
            }
        }

        /// <summary>
        /// Joins nine underscore-separated fields: yyyyMMdd date, distributor, price, item,
        /// receiver, invoice number, a combined code field, voucher number and registration ID.
        /// Empty text fields become a single space, which GetTransactionResistData trims back to
        /// empty. For example, price 1500, transaction code 3, certification 1 and bUpdate true
        /// give "…_1500_…_311_…". The registration ID is appended as given.
        /// </summary>
        public static string CreateTransactionFileName(System.DateTime dTransaction, string strDistributor
                                                                , int intPrice, string strItem, string strReceiver, string strInvoiceNo
                                                                , int intTransactionCode, int intCertificationCode, bool bUpdate, string strVoucherNo, string strRegistId)
        {
            string strOut = "";
            strOut += dTransaction.ToString("yyyyMMdd");
            strOut += "_";
            // 配布元
            strOut += (strDistributor == "" ? " " : strDistributor);
            strOut += "_";
            // 金額
            strOut += intPrice.ToString();
            strOut += "_";
            // 品目
            strOut += (strItem == "" ? " " : strItem);
            strOut += "_";
            // 配布先
            strOut += (strReceiver == "" ? " " : strReceiver);
            strOut += "_";
            // 請求書番号
            strOut += ((strInvoiceNo == "" || RestrictionMode) ? "T" : strInvoiceNo);
            strOut += "_";
            // 電帳取引区分  and 電子証明区分  ＋ レコード状態
            if (CheckTranscationName(strOut) == "")
            {
                strOut += intTransactionCode.ToString();
            }
            strOut += intCertificationCode.ToString();
            strOut += (bUpdate ? "1" : "0");
            
            strOut += "_";
            // 伝票番号
            strOut += ((strVoucherNo == "" || RestrictionMode) ?  " " :strVoucherNo);
            // 登録識別番号
            strOut += "_";
            strOut += strRegistId;
            return strOut;
        }

        /// <summary>
        /// Reverses CreateTransactionFileName into a single detached DataRow of a new one-table
        /// DataSet. DataNum receives the field count, or 0 when the date field is bad, which
        /// callers can use to judge the parse. Columns whose field is missing or unparsable stay
        /// DBNull.
        /// </summary>
        public static DataRow GetTransactionResistData(string strFileName)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add();
            ds.Tables[0].Columns.Add(new DataColumn("DataNum", typeof(int)));
            ds.Tables[0].Columns.Add(new DataColumn("dTransaction", typeof(DateTime)));
            ds.Tables[0].Columns.Add(new DataColumn("strDistributor", typeof(string)));
            ds.Tables[0].Columns.Add(new DataColumn("intPrice", typeof(int)));
            ds.Tables[0].Columns.Add(new DataColumn("strItem", typeof(string)));
            ds.Tables[0].Columns.Add(new DataColumn("strReceiver", typeof(string)));
            ds.Tables[0].Columns.Add(new DataColumn("strInvoiceNo", typeof(string)));
            ds.Tables[0].Columns.Add(new DataColumn("intTransactionClass", typeof(int)));
            ds.Tables[0].Columns.Add(new DataColumn("intRecordStatus", typeof(int)));
            ds.Tables[0].Columns.Add(new DataColumn("strVoucherNo", typeof(string)));
            ds.Tables[0].Columns.Add(new DataColumn("strRegistId", typeof(string)));
            DataRow drOut = ds.Tables[0].NewRow();
            // A name without any "_" still yields one element, so at least strdata[0] always
            // exists.
            string[] strdata = strFileName.Split('_');

            // 登録対象ファイル名が区切り文字「_」で区切られている場合、ファイル名登録仕様で決められた個数に満たないとき
            if (strdata.Length < 1)
            {
                drOut["DataNum"] =0;
                return drOut;
            }
            else
            {
                // ファイル名登録仕様で決められた個数から超過している場合
                drOut["DataNum"] = strdata.Length;
            }

            if (!(strdata.Length < 1))
            {
                // 取引日付
                if (Regex.IsMatch(strdata[0], "^\\d{8}"))
                {
                    string strData = strdata[0].Substring(0, 4) + "/" + strdata[0].Substring(4, 2) + "/" + strdata[0].Substring(6, 2);
                    DateTime outdt;
                    // A bad calendar value such as "12345678" → "1234/56/78" fails TryParse and
                    // leaves dTransaction DBNull while DataNum keeps the field count.
                    if (DateTime.TryParse(strData,out outdt))
                    {
                        drOut["dTransaction"] = outdt;
                    }
                }
                else
                {
                    drOut["DataNum"] = 0;
                    return drOut;
                }
            }

            // 取引先名
            if (!(strdata.Length < 2))
            {
                drOut["strDistributor"] = strdata[1].Trim();
            }

            if (!(strdata.Length < 3))
            {
                // 取引金額
                int intdata = 0;
                // A non-numeric price leaves intPrice DBNull. DataNum is lowered to 2 only when
                // the name has exactly three fields.
                if (int.TryParse(strdata[2], out intdata))
                {
                    drOut["intPrice"] = intdata;
                }
                else
                {
                    if (strdata.Length == 3)
                    {
                        drOut["DataNum"] = 2;
                    }
                }
            }
            // 品名
            if (!(strdata.Length < 4))
            {
                drOut["strItem"] = strdata[3].Trim();
            }
            // 配布先名
            if (!(strdata.Length < 5))
            {
                drOut["strReceiver"] = strdata[4].Trim();
            }
            // インボイス番号
            if (strdata.Length >= 6 && !RestrictionMode)
            {
                drOut["strInvoiceNo"] = strdata[5].Trim();
            }

            if (!(strdata.Length < 7))
            {
                // Decodes the combined code field written by CreateTransactionFileName:
                // transaction code, one certification digit, then the update digit. Fields shorter
                // than three characters are skipped.
                if (!(strdata[6].Length < 3))
                {
                    int intdata = 0;
                    // Four characters means a two-digit transaction code, for example "2110" →
                    // class 21, status 0. Any other length of three or more takes one digit, for
                    // example "311" → class 3, status 1.
                    int intLength = strdata[6].Length == 4 ? 2 : 1;
                    if (int.TryParse(strdata[6].Substring(0, intLength), out intdata))
                    {
                        drOut["intTransactionClass"] = intdata;
                    }

                    // intLength + 1 skips the certification digit, so the record status is the
                    // character after it.
                    if (int.TryParse(strdata[6].Substring(intLength + 1, 1), out intdata))
                    {
                        drOut["intRecordStatus"] = intdata;
                    }
                }
            }
            // A class keyword found anywhere in the whole file name overrides the code decoded
            // above. The string code is converted by the int column on assignment.
            string strCodedata = CheckTranscationName(strFileName);
            if (strCodedata != "")
            {
                drOut["intTransactionClass"] = CheckTranscationName(strFileName);
            }
            // 伝票番号
            if (strdata.Length >= 8 && !RestrictionMode)
            {
                drOut["strVoucherNo"] = strdata[7].Trim();
            }

            // 登録識別番号
            if (!(strdata.Length < 9))
            {
                drOut["strRegistId"] = strdata[8].Trim();
            }
            return drOut;
        }
        /// <summary>
        /// Guesses "PNG", "PDF" or "JPG" from content alone. JPG is the fallback for anything that
        /// is not recognised, and null gives an empty string.
        /// </summary>
        public static string GetFilebinarydataExtension(byte[] binaryData)
        {
            if (binaryData == null)
            {
                return "";
            }

            // PNGファイルのチェック (最初の8バイトを確認)
            if (binaryData.Length > 7)
            {
                char[] signature = { (char)binaryData[0], (char)binaryData[1], (char)binaryData[2], (char)binaryData[3], (char)binaryData[4], (char)binaryData[5], (char)binaryData[6], (char)binaryData[7] };
                char[] pngSignature = { (char)137, (char)80, (char)78, (char)71, (char)13, (char)10, (char)26, (char)10 };
                if (signature.SequenceEqual(pngSignature))
                {
                    // PNGのシグネチャ
                    return "PNG";
                }
            }

            // PDFファイルのチェック (最初の4バイトを確認)
            for (int i = 0; i < binaryData.Length - 4; i++)
            {
                char[] signature;

                // 最初の文字をチェック
                switch ((char)binaryData[i])
                {
                    // '%' で始まる場合はPDFの可能性がある
                    case '%':
                        // PDFのシグネチャは "%PDF"
                        signature = new char[] { (char)binaryData[i], (char)binaryData[i + 1], (char)binaryData[i + 2], (char)binaryData[i + 3] };
                        // ToUpper makes "%pdf" match as well.
                        string checkSignature = new string(signature).ToUpper();
                        if (checkSignature == "%PDF")
                        {
                            return "PDF";
                        }
                        // The first '%' byte decides the result. If it does not begin "%PDF", the
                        // method returns "JPG" at once without looking for a later one.
                        return "JPG";
                }
            }
            return "JPG";
        }

        /// <summary>
        /// Returns the intCode of the first m_TransactionClass row whose strContents occurs in
        /// strTarget, as text, or "" if none does. Each call reads the master table again.
        /// </summary>
        public static string CheckTranscationName(string strTarget)
        {
            string strOut = "";
            DataSet ds = clsSqliteData.ReadMasterTable("m_TransactionClass", "", "");
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                string strKeyWord = dr["strContents"].ToString();
                // The test is > 0, not >= 0, so a keyword at the very start of strTarget does not
                // count. An empty keyword gives IndexOf 0 and never matches.
                if (strTarget.IndexOf(strKeyWord) > 0)
                {
                    strOut = dr["intCode"].ToString();
                    break;

                }

            }
            return strOut;
        }
        /// <summary>
        /// Returns true only if the registry key exists and its "bool" value parses as a boolean
        /// true. A missing value makes GetValue return null, the ToString call throws, and the
        /// catch logs the error and returns false.
        /// </summary>
        public static bool ReadFreeModeRegistry()
        {
            bool bOut = false;
            try
            {
                Microsoft.Win32.RegistryKey resultKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(clsCommon.RegistryLocationFreeMode);

                //レジストリがあって
                if (resultKey != null)
                {

                    //値を取ってきて
                    string strOut = resultKey.GetValue("bool").ToString();
                    // bool.TryParse accepts "True" or "false" in any letter case. Any other text
                    // leaves bOut false.
                    bool.TryParse(strOut, out bOut);
                    //レジストリキーを閉じる
                    resultKey.Close();
                }
                else
                {
                    bOut = false;
                }
            }
            catch (Exception ex)
            {
                bOut = false;
                clsLog.FileSave("ex:" + ex.ToString());

            }
            return bOut;
        }

        /// <summary>
        /// The path is relative, so it resolves against the current working directory, not the
        /// executable's folder. The whole file text is returned as is, and a missing file or read
        /// error gives "".
        /// </summary>
        public static string ReadLicenseFile()
        {
            string strOut = "";
            try
            {
                // ライセンスキーファイルを読み込み
                string strPath = "AuthenticationKey.md5";
                if (File.Exists(strPath))
                {
                    strOut = File.ReadAllText(strPath);
                }
            }
            catch (Exception ex)
            {
                strOut = "";
                clsLog.FileSave(ex.ToString());
            }
            return strOut;
        }
        /// <summary>
        /// The file text must equal, character for character, the 32-character lowercase MD5 hex of
        /// a built-in key string. Any extra whitespace or newline makes it differ.
        /// </summary>
        public static bool LicenseConfirmation()
        {

            string strData = "";
            string strLicense = ReadLicenseFile();
            if (strLicense == GetMD5HushValue("LICENSE_MASTER_KEY_PLACEHOLDER"))
            {
                return true;
            }
            else if (strData.Length == 32 && strLicense.Length == 32)
            {
                return strData == strLicense;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Exports each row of dt into strFolderPath and returns true when every counted row was
        /// written. dt must have the Japanese column names read below plus "テーブル名", the table that
        /// holds the record.
        /// </summary>
        public static bool ExportDb(DataTable dt, string strFolderPath, bool bMessage)
        {
            bool bOut = false;
            Cursor.Current = Cursors.WaitCursor;

            StreamWriter sw;

            // システム制限バージョンでない場合
            if (!RestrictionMode)
            {
                // 出力寝るファイルの新規作成
                // 信用金庫
                sw = new StreamWriter(strFolderPath + @"\信用金庫取引情報.csv", false, Encoding.UTF8);
                sw.Close();

                // 楽天銀行取引情報.csv
                sw = new StreamWriter(strFolderPath + @"\楽天銀行取引情報.csv", false, Encoding.UTF8);
                sw.Close();

                // PayPay銀行
                sw = new StreamWriter(strFolderPath + @"\PayPay銀行取引情報.csv", false, Encoding.UTF8);
                sw.Close();
            }

            int iOut = 0;
            int iOutAll = 0;


            // One row's failure is logged and the loop moves on, so a partial export still
            // finishes. Only the success counter shows the loss.
            foreach (DataRow dr in dt.Rows)
            {
                try
                {
                    #region ファイル名に書き込むデータの用意
                    // 登録ID
                    string strRegistID = dr["登録ID"].ToString();
                    // 取引日
                    DateTime dTransaction = DateTime.Parse(dr["取引日"].ToString());
                    // 配布元
                    string strDistributor = dr["配布元"].ToString();
                    // 区分
                    string strClass = dr["取引区分"].ToString();
                    // 品目
                    string strItem = dr["品名"].ToString();
                    // 取引金額
                    int intPrice = int.Parse(dr["取引金額"].ToString());
                    // 配布先
                    string strReceiver = dr["配布先"].ToString();
                    // 請求書番号
                    string strInvoiceNo = dr["ｲﾝﾎﾞｲｽNo"].ToString();
                    // 伝票番号
                    string strVoucherNo = dr["伝票No"].ToString();
                    // 電子取引区分
                    int intTransactionClass = clsSqliteData.GetTransactionClassCode(strClass);
                    // 電子証明区分
                    int intCertificationCode = clsSqliteData.GetDistributorCertificationCode(strDistributor);
                    // レコード状態区分
                    bool bUpdate = clsSqliteData.GetTransactionRecordStatus(strRegistID) == 0 ? false : true;

                    string strFileName = CreateTransactionFileName(dTransaction, strDistributor, intPrice, strItem
                                                                    , strReceiver, strInvoiceNo, intTransactionClass, intCertificationCode, bUpdate, strVoucherNo, strRegistID);
                    #endregion

                    // DBから対象データを取得
                    string strWhere = $" strRegistId = '{strRegistID.Replace("'", "''")}' ";
                    string strOrderBy = "";
                    DataSet dsData = clsSqliteData.ReadTable(strWhere, strOrderBy, "", dr["テーブル名"].ToString(), Properties.Settings.Default.DbFilePath);

                    // DB検索結果がない場合
                    if (dsData == null || dsData.Tables[0].Rows.Count == 0)
                    {
                        // エラーデータ
                        string strFilePath = strFolderPath + @"\エラー情報.csv";
                        sw = new StreamWriter(strFilePath, true, Encoding.UTF8);
                        sw.Write($"識別番号：{strRegistID}…　DB検索なし");
                        sw.WriteLine();
                        sw.Close();
                        continue;
                    }

                    // 信用金庫振込入力形式の出力
                    if (intTransactionClass == 21)
                    {
                        string strFilePath = strFolderPath + @"\信用金庫取引情報.csv";
                        clsCsvAnalyze ca = new clsCsvAnalyze();
                        ca.WriteShinkinRecord(strFilePath, dr);
                    }

                    // 楽天銀行振込入力形式の出力
                    else if (intTransactionClass == 22)
                    {
                        string strFilePath = strFolderPath + @"\楽天銀行取引情報.csv";
                        clsCsvAnalyze ca = new clsCsvAnalyze();
                        ca.WriteRakutenRecord(strFilePath, dr);
                    }

                    // PayPay銀行振込入力形式の出力
                    else if (intTransactionClass == 23)
                    {
                        string strFilePath = strFolderPath + @"\PayPay銀行取引情報.csv";
                        clsCsvAnalyze ca = new clsCsvAnalyze();
                        ca.WritePayPayRecord(strFilePath, dr);
                    }

                    // 画像データの出力
                    else
                    {
                        // The cast throws if blobImage is DBNull. The catch then logs it and the
                        // row counts as a failure.
                        byte[] buff = (byte[])dsData.Tables[0].Rows[0]["blobImage"];

                        // バイナリデータからファイルの拡張子を特定
                        string strExtension = GetFilebinarydataExtension(buff);

                        // ファイル出力
                        string strFilePath = strFolderPath + @"\" + strFileName + "." + strExtension;
                        System.IO.File.WriteAllBytes(strFilePath, buff);
                    }

                    iOutAll++;

                }
                catch (Exception ex)
                {

                    clsLog.FileSave("ex:" + ex.ToString());
                }
                // iOut counts every row that reaches the end of the body, including failures.
                // iOutAll counts only the rows written without an exception.
                iOut++;
            }

            // システム制限バージョンでない場合
            if (!RestrictionMode)
            {
                // PAYPAY銀行
                sw = new StreamWriter(strFolderPath + @"\PayPay銀行取引情報.csv", true, Encoding.UTF8);
                sw.Write("2,"+ ",".ToString() + ",".ToString() + ",".ToString() + ",".ToString() + "0,0,");
                sw.WriteLine();
                sw.Close();
            }
            Cursor.Current = Cursors.Default;
            // True when no counted row threw. For example, 10 rows with one exception give 9/10
            // and false.
            bOut = iOutAll == iOut;


            if (bMessage)
            {
                MessageBox.Show($"ファイル出力完了しました。({iOutAll}／{iOut})", "出力結果");
            }
            return bOut;
        }

        /// <summary>
        /// Tries an exclusive read-write open. Any exception, including a missing file or denied
        /// access as well as a real lock, is logged and reported as locked.
        /// </summary>
        public static bool IsLocked(string path)
        {
            bool bOut = false;
            FileStream fs = null;
            try
            {
                //排他的に開いてみる
                fs = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (Exception ex)
            {
                bOut = true;
                clsLog.FileSave("ex:" + ex.ToString());
            }
            finally
            {
                if (fs != null) fs.Close();
            }
            return bOut;
        }

        /// <summary>
        /// Loads the bytes with PdfiumViewer and returns true only for a PdfException whose error
        /// is PasswordProtected. Success, any other PDF error and non-PDF data all return false.
        /// </summary>
        public static bool IsEncryptionPdf(byte[] binarydata)
        {
            bool bOut = false;

            PdfiumViewer.PdfDocument pvpdfDocument = null;

            System.IO.MemoryStream mStream = null;

            try
            {
                mStream = new MemoryStream(binarydata);
                pvpdfDocument = PdfiumViewer.PdfDocument.Load(mStream);
            }
            catch (PdfiumViewer.PdfException pe)
            {
                bOut = (pe.Error == PdfiumViewer.PdfError.PasswordProtected);
            }
            catch (Exception ex)
            {
                clsLog.FileSave("ex:" + ex.ToString());
            }
            finally
            {
                if (pvpdfDocument != null)
                {
                    pvpdfDocument.Dispose();
                    pvpdfDocument = null;
                }
                if (mStream != null)
                {
                    mStream.Dispose();
                    mStream = null;
                }

            }
            return bOut;
        }
        /// <summary>
        /// Same check on a caller's stream. The document is disposed here but the stream is not, so
        /// the caller still owns it.
        /// </summary>
        public static bool IsEncryptionPdf(System.IO.MemoryStream mStream)
        {
            bool bOut = false;

            PdfiumViewer.PdfDocument pvpdfDocument = null;

            try
            {
                pvpdfDocument = PdfiumViewer.PdfDocument.Load(mStream);
            }
            catch (PdfiumViewer.PdfException pe)
            {
                bOut = (pe.Error == PdfiumViewer.PdfError.PasswordProtected);
            }
            catch (Exception ex)
            {
                clsLog.FileSave("ex:" + ex.ToString());
            }
            finally
            {
                if (pvpdfDocument != null)
                {
                    pvpdfDocument.Dispose();
                    pvpdfDocument = null;
                }
            }
            return bOut;
        }

        /// <summary>
        /// Returns true when the PDF loads with the given password. Any exception during the load,
        /// whatever its cause, returns false and is logged.
        /// </summary>
        public static bool CheckPdfPassword(byte[] binarydata, string strPassword)
        {
            bool bOut = true;

            PdfiumViewer.PdfDocument pvpdfDocument = null;

            // binarydataからmemneryStreamへ
            System.IO.MemoryStream mStream = null;

            try
            {
                mStream = new MemoryStream(binarydata);

                pvpdfDocument = PdfiumViewer.PdfDocument.Load(mStream, strPassword);
            }
            catch (Exception ex)
            {
                bOut = false;
                clsLog.FileSave("ex:" + ex.ToString());
            }
            finally
            {
                if (pvpdfDocument != null)
                {
                    pvpdfDocument.Dispose();
                    pvpdfDocument = null;
                }
                if (mStream != null)
                {
                    mStream.Dispose();
                    mStream = null;
                }

            }
            return bOut;
        }

        /// <summary>
        /// Stream variant. The caller keeps ownership of mStream; only the loaded document is
        /// disposed.
        /// </summary>
        public static bool CheckPdfPassword(System.IO.MemoryStream mStream, string strPassword)
        {
            bool bOut = true;

            PdfiumViewer.PdfDocument pvpdfDocument = null;

            try
            {
                pvpdfDocument = PdfiumViewer.PdfDocument.Load(mStream, strPassword);
            }
            catch (Exception ex)
            {
                bOut = false;
                clsLog.FileSave("ex:" + ex.ToString());
            }
            finally
            {
                if (pvpdfDocument != null)
                {
                    pvpdfDocument.Dispose();
                    pvpdfDocument = null;
                }
            }
            return bOut;
        }

        /// <summary>
        /// Starts the program directly, with shell execute off and no window, under the current
        /// rights. Any failure returns false instead of throwing.
        /// </summary>
        public static bool PrivilegeProcessStartWithBase(string szApp, string szCmdLine, string szCurrDir)
        {
            bool bOut = true;
            try
            {

                Process ret = null;
                ProcessStartInfo pi = new ProcessStartInfo();
                pi.FileName = szApp;
                pi.Arguments = szCmdLine;
                pi.Verb = "";
                pi.CreateNoWindow = true;
                pi.UseShellExecute = false;
                ret = System.Diagnostics.Process.Start(pi);
                bOut = (ret != null);
            }
            catch (Exception)
            {
                bOut = false;
            }
            return bOut;
        }
        /// <summary>
        /// The "RunAs" verb with shell execute asks Windows to start the program elevated, which
        /// shows a UAC prompt.
        /// </summary>
        public static bool PrivilegeProcessStartWithUtoA(string szApp, string szCmdLine, string szCurrDir)
        {
            bool bOut = false;
            try
            {

                Process ret = null;
                ProcessStartInfo pi = new ProcessStartInfo();
                pi.FileName = szApp;
                pi.Arguments = szCmdLine;
                pi.Verb = "RunAs";
                pi.CreateNoWindow = true;
                pi.UseShellExecute = true;
                ret = System.Diagnostics.Process.Start(pi);
                bOut = (ret != null);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            catch (Exception)
            {
                throw;
            }
            return bOut;
        }

        /// <summary>
        /// Selects the item whose clsComboBoxMember.Value text equals strValue and returns its
        /// index. With duplicates the last match wins. With no match the index is -1, which clears
        /// the selection. Every item must be a clsComboBoxMember, or the cast throws.
        /// </summary>
        public static int SetCombobox(ref ComboBox cmb, string strValue)
        {
            int iIndex = -1;
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                clsComboBoxMember mem = ((clsComboBoxMember)cmb.Items[i]);
                if (strValue == mem.Value.ToString())
                {
                    iIndex = i;
                }

            }
            cmb.SelectedIndex = iIndex;
            return iIndex;
        }

        /// <summary>
        /// Judges by extension only, in any letter case, not by content. Paths with no extension
        /// return false.
        /// </summary>
        public static bool CheckImageFileExtension(string strPath)
        {
            bool bOut = false;
            // 拡張子を抽出
            string ext = System.IO.Path.GetExtension(strPath).ToLower();
            // 画像ファイルの場合
            if (ext == ".jpg" || ext == ".jpeg" || ext == ".png" || ext == ".bmp")
            {
                bOut = true;
            }
            return bOut;
        }
        public static bool CheckPdfFileExtension(string strPath)
        {
            bool bOut = false;
            // 拡張子を抽出
            string ext = System.IO.Path.GetExtension(strPath).ToLower();
            // PDF
            if (ext == ".pdf")
            {
                bOut = true;
            }
            return bOut;
        }
        public static bool CheckCsvFileExtension(string strPath)
        {
            bool bOut = false;
            // 拡張子を抽出
            string ext = System.IO.Path.GetExtension(strPath).ToLower();
            // CSV
            if (ext == ".csv")
            {
                bOut = true;
            }
            return bOut;
        }

        /// <summary>
        /// Returns the 16-byte MD5 digest as 32 lowercase hex characters.
        /// </summary>
        public static string GetMD5HushValue(byte[] src)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            System.Security.Cryptography.MD5CryptoServiceProvider md5CSP = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] bs = md5CSP.ComputeHash(src);
            foreach (byte b in bs)
            {
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Each char becomes one byte. Convert.ToByte throws an OverflowException for any character
        /// above 255, so this works only for single-byte text.
        /// </summary>
        public static string GetMD5HushValue(string src)
        {
            byte[] srcs = new byte[src.Length];
            for (int i = 0; i < srcs.Length; i++)
            {
                srcs[i] = System.Convert.ToByte(src[i]);
            }

            return GetMD5HushValue(srcs);
        }
        /// <summary>
        /// A BackupMode parameter of "DbOnly" or "All" enables the database backup. Only "All" also
        /// enables the file backup.
        /// </summary>
        public static bool CheckDbBackup()
        {
            string strSetting = clsSqliteData.ReadParameter("BackupMode");
            return (strSetting == "DbOnly" || strSetting == "All");
        }
        public static bool CheckFileBackup()
        {
            string strSetting = clsSqliteData.ReadParameter("BackupMode");
            return (strSetting == "All");
        }
        /// <summary>
        /// Accepts only 8-character yyyyMMdd text. Any other length, or an invalid date such as
        /// "12345678", returns default(DateTime), because TryParse also sets the out value to the
        /// default when it fails.
        /// </summary>
        public static DateTime Conv_dTransactionToDate(string strTransaction)
        {
            DateTime outDt;
            outDt = new DateTime();
            if (strTransaction.Length == 8)
            {
                DateTime.TryParse(strTransaction.Substring(0, 4) + "/" + strTransaction.Substring(4, 2) + "/" + strTransaction.Substring(6, 2), out outDt);
            }

            return outDt;
        }
        /// <summary>
        /// These backing fields start with restriction and free modes on, an empty password and the
        /// PDF viewer flag off, until callers assign them.
        /// </summary>
        static bool m_bRestrictionMode = true;

        // 自由使用モード
        static bool m_bFreeMode = true;
        static string m_strDbPassword = "";
        static DateTime m_dtLastOperation = DateTime.Now;

        static bool m_bPdfViewer = false;

    }
}
