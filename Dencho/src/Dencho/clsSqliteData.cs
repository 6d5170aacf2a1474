/*
 * Provides the static data-access layer for the application's password-protected SQLite database.
 * Most methods build an SQL string, open a fresh clsSqlite connection with clsCommon.DbPassword,
 * run the statement and close the connection again, so separate calls share no open connection.
 * Reads return a DataSet, or null on failure. Writes return a bool and log failures through
 * clsLog, some also showing a MessageBox. Transaction, master and parameter writes go first to the
 * file named by Properties.Settings.Default.DbFilePath and, when clsCommon.CheckDbBackup() is
 * true, are repeated against a backup file in the folder stored as the BackupPathDb parameter.
 * Older transactions can be moved by yearly period into archive files (DivideDb) or into archive
 * tables (DivideTable), which ReadTransaction_Viewer merges back with the live table.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;

namespace Dencho
{
    /// <summary>
    /// All members are static, so callers never create an instance. The SQL below assumes the
    /// tables t_Transaction and m_Parameter, plus the m_ master tables, exist with the column names
    /// written in the statements.
    /// </summary>
    public class clsSqliteData
    {
        /// <summary>
        /// Makes a value fit inside a single-quoted SQL literal by doubling each apostrophe, so
        /// it's becomes it''s. Convert.ToString yields an empty string for null and DBNull, so a
        /// missing value ends up as '' rather than SQL NULL. Only quote characters change, and
        /// callers still add the surrounding quotes themselves.
        /// </summary>
        private static string EscapeSqlValue(object objValue)
        {
            return Convert.ToString(objValue).Replace("'", "''");
        }


        /// <summary>
        /// Runs SELECT * on any table of the given file and adds WHERE, GROUP BY and ORDER BY only
        /// for non-empty arguments. The table name is back-quoted, but the three clause strings are
        /// pasted in as raw SQL, so any values inside them must already be escaped by the caller.
        /// Returns null when the file cannot be opened or an exception occurs; the exception case
        /// logs the statement.
        /// </summary>
        public static DataSet ReadTable(string strWhere, string strOrderBy, string strGroupBy, string strTableName, string strDbPath)
        {
            // Stays null unless ReadRecord actually runs, so every caller checks for null before
            // touching Tables[0].
            DataSet dsRecords = null;

            // Declared outside the try block so the catch block can log the statement that was
            // being built or run.
            string strSql = "";
            try
            {
                //------------------------------------------------------------------------------------------
                strSql = string.Format(" SELECT * FROM `{0}` ", strTableName);
                if (strWhere != "")
                {
                    strSql += string.Format(" WHERE {0} ", strWhere);
                }

                // Clauses are appended in the order SQL demands (WHERE, then GROUP BY, then ORDER
                // BY), whatever order the arguments arrive in.
                if (strGroupBy != "")
                {
                    strSql += string.Format(" GROUP BY {0} ", strGroupBy);
                }
                if (strOrderBy != "")
                {
                    strSql += string.Format(" ORDER BY {0} ", strOrderBy);
                }
                //------------------------------------------------------------------------------------------

                clsSqlite Sqlite = new clsSqlite();
                if (Sqlite.Open(strDbPath, clsCommon.DbPassword))
                {
                    dsRecords = Sqlite.ReadRecord(strSql);
                }
                else
                {
                    clsLog.FileSave(string.Format("ファイルオープンに失敗しました。"));
                }
                // Close runs on both the success path and the failed-open path, so the connection
                // object is released before the method returns normally.
                Sqlite.Close();
                Sqlite = null;
            }
            catch (Exception ex)
            {
                clsLog.FileSave(string.Format("取引レコードの取得中に例外エラーが発生しました。sql:{0}\r\nex:{1}", strSql, ex.ToString()));
            }
            return dsRecords;
        }


        public static bool WriteTable(DataRow drRecords, string strTableName, string strDbPath)
        {
            bool bResult = true;
            string strSql = "";
            string strWhere = "";

            clsSqlite Sqlite = new clsSqlite();
            if (!Sqlite.Open(strDbPath, clsCommon.DbPassword))
            {
                clsLog.FileSave("ファイルを開くことができませんでした。path:" + strDbPath);
                return false;
            }

            strSql = string.Format(" PRAGMA TABLE_INFO ('{0}') ; ", strTableName);
            DataSet dsColumns = Sqlite.ReadRecord(strSql);

            foreach (DataRow drColumn in dsColumns.Tables[0].Rows)
            {
                string strColumnName = drColumn["name"].ToString();
                string strColumnType = drColumn["type"].ToString();
                bool bColumnNotnull = drColumn["notnull"].ToString() == "1" ? true : false;
                bool bColumnPk = drColumn["pk"].ToString() == "1" ? true : false;

                // Each key column adds "col = 'value' AND". For a single key strRegistId with
                // value X this gives " strRegistId = 'X' AND".
                if (bColumnPk)  // プライマリーキー
                {
                    strWhere += string.Format(" {0} = '{1}' AND", strColumnName, EscapeSqlValue(drRecords[strColumnName]));
                }
            }
            // Cuts the trailing three-character AND. This needs at least one primary-key column in
            // the target table, because an empty string would give Substring a negative length.
            strWhere = strWhere.Substring(0, strWhere.Length - 3);

            // The existence check decides the statement form. An existing key gets UPDATE ... SET
            // ... WHERE key, and a new key gets INSERT INTO ... VALUES (...) with no column list.
            DataSet dsRecord = ReadTable(strWhere, "", "", strTableName, strDbPath);
            // A null DataSet from ReadTable counts the same as no match, so a failed read leads to
            // an INSERT attempt.
            bool bExist = (dsRecord != null && dsRecord.Tables[0].Rows.Count > 0) ? true : false;
            bool bBlob = false;
            // Starts as an empty array so a non-null value is always available for the binary
            // overload of WriteRecord.
            byte[] bBinary = new byte[] { };

            strSql = "";
            if (bExist)
            {
                strSql += string.Format(" UPDATE `{0}` SET ", strTableName);
            }
            else
            {
                strSql += string.Format(" INSERT INTO `{0}` ", strTableName);
                strSql += string.Format(" VALUES ");
                strSql += string.Format(" ( ");
            }

            foreach (DataRow drColumn in dsColumns.Tables[0].Rows)
            {
                string strColumnName = drColumn["name"].ToString();
                string strColumnType = drColumn["type"].ToString();

                // BLOB columns are chosen by the declared SQL type and are not written into the
                // statement text. A non-empty value is bound as the @file_binary parameter, and an
                // empty one becomes SQL null. ToString on a byte[] gives its type name, so any
                // stored array passes the length test, while DBNull gives an empty string.
                if (strColumnType.ToUpper() == "BLOB")
                {
                    if (drRecords[strColumnName].ToString().Length > 0)
                    {
                        bBinary = (byte[])drRecords[strColumnName];
                        strSql += bExist ? string.Format(" {0} = @file_binary ", strColumnName) : string.Format(" @file_binary ");
                        bBlob = true;
                    }
                    else
                    {
                        strSql += bExist ? string.Format(" {0} = null ", strColumnName) : string.Format(" null ");
                        bBlob = false;
                    }
                }
                else
                {
                    // Non-BLOB values, numbers included, are written as quoted, escaped text.
                    // SQLite's column type affinity then converts numeric-looking text in INTEGER
                    // columns on storage.
                    strSql += bExist ? string.Format(" {0} = '{1}' ", strColumnName, EscapeSqlValue(drRecords[strColumnName])) : string.Format(" '{0}' ", EscapeSqlValue(drRecords[strColumnName]));
                }
                // Every column appends a comma, and the Substring after the loop removes the last
                // one, so the list has no leading or trailing separator.
                strSql += string.Format(",");
            }
            strSql = strSql.Substring(0, strSql.Length - 1);
            if (bExist)
            {
                strSql += string.Format(" WHERE {0} ", strWhere);
            }
            else
            {
                strSql += string.Format(" ) ");
            }

            // The binary overload of WriteRecord is used only when a BLOB value was bound;
            // otherwise the plain overload runs the statement as text.
            if (bBlob)
            {
                bResult = Sqlite.WriteRecord(strSql, bBinary);
            }
            else
            {
                bResult = Sqlite.WriteRecord(strSql);
            }
            Sqlite.Close();

            return bResult;
        }


        /// <summary>
        /// Reads live transactions from the main file named in the application settings.
        /// </summary>
        public static DataSet ReadTransaction(string strWhere, string strOrderBy)
        {
            DataSet dsRecords = ReadTransaction(strWhere, strOrderBy, Properties.Settings.Default.DbFilePath);

            return dsRecords;
        }


        /// <summary>
        /// Builds SELECT * FROM t_Transaction with an optional WHERE and ORDER BY, both taken as
        /// raw SQL. The ORDER BY text may also carry a LIMIT, as DivideDb does with "dTransaction
        /// ASC LIMIT 1" to fetch only the oldest row. Only the live table is read, unlike
        /// ReadTransaction_Viewer. Returns null on open failure or exception.
        /// </summary>
        public static DataSet ReadTransaction(string strWhere, string strOrderBy, string strDbPath)
        {
            DataSet dsRecords = null;

            string strSql = "";
            try
            {
                //------------------------------------------------------------------------------------------
                strSql = "SELECT * FROM t_Transaction ";
                if (strWhere != "")
                {
                    strSql += " WHERE " + strWhere;
                }
                if (strOrderBy != "")
                {
                    strSql += " ORDER BY " + strOrderBy;
                }
                //------------------------------------------------------------------------------------------

                clsSqlite Sqlite = new clsSqlite();
                // The same open–read–close sequence as ReadTable. A failed open is logged but
                // leaves the result null, so callers cannot tell it apart from an exception.
                if (Sqlite.Open(strDbPath, clsCommon.DbPassword))
                {
                    dsRecords = Sqlite.ReadRecord(strSql);
                }
                else
                {
                    clsLog.FileSave(string.Format("ファイルオープンに失敗しました。"));
                }
                Sqlite.Close();
                Sqlite = null;
            }
            catch (Exception ex)
            {
                clsLog.FileSave(string.Format("取引レコードの取得中に例外エラーが発生しました。sql:{0}\r\nex:{1}", strSql, ex.ToString()));
            }
            return dsRecords;
        }


        /// <summary>
        /// Overload for records without an image. Passing null means the blobImage column is not
        /// named in the statement at all.
        /// </summary>
        public static bool WriteTransaction(string strRegistId, DateTime dtTransaction, int intTransactionClass, string strDistributor, string strInvoiceNo, string strVoucherNo, string strItem, string strReciever, int intPrice, string strMemo)
        {
            return WriteTransaction(strRegistId, dtTransaction, intTransactionClass, strDistributor, strInvoiceNo, strVoucherNo, strItem, strReciever, intPrice, strMemo, null);
        }


        /// <summary>
        /// Writes the record to the main file and, when backups are enabled, again to 電帳BK.db in
        /// the BackupPathDb folder. Results are combined with &amp;=, so the return is true only if
        /// every attempted write succeeded. The backup write is still tried after a failed main
        /// write.
        /// </summary>
        public static bool WriteTransaction(string strRegistId, DateTime dtTransaction, int intTransactionClass, string strDistributor, string strInvoiceNo, string strVoucherNo, string strItem, string strReciever, int intPrice, string strMemo, byte[] bImage)
        {
            bool bResult = true;
            bResult &= WriteTransaction(strRegistId, dtTransaction, intTransactionClass, strDistributor, strInvoiceNo, strVoucherNo, strItem, strReciever, intPrice, strMemo, bImage, Properties.Settings.Default.DbFilePath);
            if(clsCommon.CheckDbBackup())
            {
                // The backup folder is read from m_Parameter of the main file on each call, and
                // the file name is appended after a backslash. An empty parameter leaves just the
                // backslash and the file name.
                string strDbBackupPath = ReadParameter("BackupPathDb") + "\\電帳BK.db";
                bResult &= WriteTransaction(strRegistId, dtTransaction, intTransactionClass, strDistributor, strInvoiceNo, strVoucherNo, strItem, strReciever, intPrice, strMemo, bImage, strDbBackupPath);
            }
            return bResult;
        }


        /// <summary>
        /// Upserts one transaction, keyed by strRegistId, into the given file. Existence is checked
        /// in that same file, so the main copy and the backup copy each choose independently
        /// between UPDATE and INSERT. The transaction date is stored as yyyyMMdd text, dtTimestamp
        /// as DateTime.Now text, and the image hash from clsCommon.GetMD5HushValue goes into
        /// strAuthenticationCode.
        /// </summary>
        public static bool WriteTransaction(string strRegistId, DateTime dtTransaction, int intTransactionClass, string strDistributor, string strInvoiceNo, string strVoucherNo, string strItem, string strReciever, int intPrice, string strMemo, byte[] bImage, string strDbPath)
        {
            bool bResult = true;
            string strSql = "";

            // strRegistId.ToString() is evaluated before the try block, so a null ID throws out of
            // the method instead of being logged.
            bool bExist = ExistTransaction(string.Format("strRegistId = '{0}' ", EscapeSqlValue(strRegistId.ToString())), strDbPath);
            // New records start with status 0. An existing record keeps only the bits of its
            // stored status that are also set in clsCommon.RecordSatusBit_Update (a bitwise AND);
            // with a hypothetical mask of 2, a stored 6 would become 2. The stored value comes
            // from GetTransactionRecordStatus, which reads the main file.
            int intRecordstatus = bExist ? GetTransactionRecordStatus(strRegistId) & clsCommon.RecordSatusBit_Update : 0;
            // Empty when no image is passed, so a text-only write stores an empty authentication
            // code.
            string strImgHash = bImage != null ? clsCommon.GetMD5HushValue(bImage) : "";

            try
            {
                if (bExist)
                {
                    //------------------------------------------------------------------------------------------
                    strSql = "";
                    strSql += string.Format(" UPDATE t_Transaction SET ");
                    strSql += string.Format(" dTransaction = '{0}' ", dtTransaction.ToString("yyyyMMdd"));
                    strSql += string.Format(" , intTransactionClass = '{0}' ", intTransactionClass);
                    strSql += string.Format(" , strDistributor = '{0}' ", EscapeSqlValue(strDistributor));
                    strSql += string.Format(" , strVoucherNo = '{0}' ", EscapeSqlValue(strVoucherNo));
                    strSql += string.Format(" , strItem = '{0}' ", EscapeSqlValue(strItem));
                    strSql += string.Format(" , strReciever = '{0}' ", EscapeSqlValue(strReciever));
                    strSql += string.Format(" , intPrice = '{0}' ", intPrice);
                    // blobImage is assigned only when an image is given, so an update without an
                    // image leaves the stored image as it was. The bytes are bound as a parameter
                    // rather than written into the text.
                    if (bImage != null)
                    {
                        strSql += string.Format(" , blobImage = @file_binary ");
                    }
                    strSql += string.Format(" , strAuthenticationCode = '{0}' ", strImgHash);
                    strSql += string.Format(" , intRecordStatus = '{0}' ", intRecordstatus);
                    strSql += string.Format(" , strMemo = '{0}' ", EscapeSqlValue(strMemo));
                    // DateTime.Now.ToString() uses the current culture, so the format of the
                    // stored timestamp text follows the machine's regional settings.
                    strSql += string.Format(" , dtTimestamp = '{0}' ", DateTime.Now.ToString());
                    strSql += string.Format(" WHERE ");
                    strSql += string.Format(" strRegistId = '{0}' ", EscapeSqlValue(strRegistId));
                    //------------------------------------------------------------------------------------------
                }
                else
                {
                    //------------------------------------------------------------------------------------------
                    strSql = "";
                    // Columns are listed by name, so any column not named here takes its table
                    // default on insert.
                    strSql += string.Format(" INSERT INTO t_Transaction ");
                    strSql += string.Format(" ( ");
                    strSql += string.Format(" strRegistId ");
                    strSql += string.Format(" , dTransaction ");
                    strSql += string.Format(" , intTransactionClass ");
                    strSql += string.Format(" , strDistributor ");
                    strSql += string.Format(" , strVoucherNo ");
                    strSql += string.Format(" , strItem ");
                    strSql += string.Format(" , strReciever ");
                    strSql += string.Format(" , intPrice ");
                    if (bImage != null)
                    {
                        strSql += string.Format(" , blobImage ");
                    }
                    strSql += string.Format(" , strAuthenticationCode ");
                    strSql += string.Format(" , intRecordStatus ");
                    strSql += string.Format(" , strMemo ");
                    strSql += string.Format(" , dtTimestamp ");
                    strSql += string.Format(" ) ");
                    strSql += string.Format(" VALUES ");
                    strSql += string.Format(" ( ");
                    // VALUES must follow the column list above one for one, including the
                    // conditional blobImage entry and its @file_binary placeholder.
                    strSql += string.Format(" '{0}' ", EscapeSqlValue(strRegistId));
                    strSql += string.Format(" , '{0}' ", dtTransaction.ToString("yyyyMMdd"));
                    strSql += string.Format(" , '{0}' ", intTransactionClass);
                    strSql += string.Format(" , '{0}' ", EscapeSqlValue(strDistributor));
                    strSql += string.Format(" , '{0}' ", EscapeSqlValue(strVoucherNo));
                    strSql += string.Format(" , '{0}' ", EscapeSqlValue(strItem));
                    strSql += string.Format(" , '{0}' ", EscapeSqlValue(strReciever));
                    strSql += string.Format(" , '{0}' ", intPrice);
                    if (bImage != null)
                    {
                        strSql += string.Format(" , @file_binary ");
                    }
                    strSql += string.Format(" , '{0}' ", strImgHash);
                    strSql += string.Format(" , '{0}' ", intRecordstatus);
                    strSql += string.Format(" , '{0}' ", EscapeSqlValue(strMemo));
                    strSql += string.Format(" , '{0}' ", DateTime.Now.ToString());
                    strSql += string.Format(" ) ");
                    //------------------------------------------------------------------------------------------
                }


                clsSqlite Sqlite = new clsSqlite();
                if (Sqlite.Open(strDbPath, clsCommon.DbPassword))
                {
                    // Without an image the plain WriteRecord is used. With one, the overload binds
                    // bImage to the @file_binary placeholder that both branches put into the
                    // statement.
                    if (bImage == null)
                    {
                        if (!Sqlite.WriteRecord(strSql))
                        {
                            bResult = false;
                            clsLog.FileSave(string.Format("取引レコードの登録に失敗しました。sql:{0}", strSql));
                            // The failure is logged with its SQL and also shown in a modal dialog,
                            // which blocks the calling UI thread until it is closed.
                            MessageBox.Show("取引レコードの登録に失敗しました。");
                        }
                    }
                    else
                    {
                        if (!Sqlite.WriteRecord(strSql, bImage))
                        {
                            bResult = false;
                            clsLog.FileSave(string.Format("取引レコードの登録に失敗しました。sql:{0}", strSql));
                            MessageBox.Show("取引レコードの登録に失敗しました。");
                        }
                    }
                }
                else
                {
                    bResult = false;
                    clsLog.FileSave(string.Format("ファイルオープンに失敗しました。"));
                }
                // Reached on the failed-open path as well, so Close is called whether or not Open
                // succeeded.
                Sqlite.Close();
                Sqlite = null;
            }
            catch (Exception ex)
            {
                // Exceptions become a false result plus a log entry and a dialog, so callers only
                // ever see the bool.
                bResult = false;
                clsLog.FileSave(string.Format("取引レコードの登録中に例外エラーが発生しました。sql:{0}\r\nex:{1}", strSql, ex.ToString()));
                MessageBox.Show("取引レコードの登録中に例外エラーが発生しました。ex" + ex.ToString());
            }
            return bResult;
        }


        /// <summary>
        /// Deletes by registration ID from the main file and, with backups enabled, from the backup
        /// file. The ID is escaped into the condition once and the same condition is reused for
        /// both files.
        /// </summary>
        public static bool DeleteTransaction(string strRegistId)
        {
            bool bResult = true;

            string strWhere = string.Format(" strRegistId = '{0}' ", EscapeSqlValue(strRegistId));
            // The first result is assigned directly and the backup result is added with &=, so a
            // failure in either file makes the return false.
            bResult = DeleteTransaction(strWhere, Properties.Settings.Default.DbFilePath);

            if (clsCommon.CheckDbBackup())
            {
                string strDbBackupPath = ReadParameter("BackupPathDb") + "\\電帳BK.db";
                bResult &= DeleteTransaction(strWhere, strDbBackupPath);
            }

            return bResult;
        }


        /// <summary>
        /// Runs DELETE FROM t_Transaction with the caller's condition inserted as raw SQL. Write
        /// failures are logged and shown in a dialog. An exception is logged with the statement
        /// text and shown as well.
        /// </summary>
        public static bool DeleteTransaction(string strWhere, string strDbPath)
        {
            bool bResult = true;
            string strSql = "";
            try
            {
                //------------------------------------------------------------------------------------------
                strSql += string.Format(" DELETE FROM t_Transaction WHERE {0} ", strWhere);
                //------------------------------------------------------------------------------------------

                clsSqlite Sqlite = new clsSqlite();

                if (Sqlite.Open(strDbPath, clsCommon.DbPassword))
                {
                    if (!Sqlite.WriteRecord(strSql))
                    {
                        bResult = false;
                        clsLog.FileSave(string.Format("SQLの実行に失敗しました。sql:{0}", strSql));
                        MessageBox.Show("SQLの実行に失敗しました。");
                    }
                }
                else
                {
                    bResult = false;
                    clsLog.FileSave(string.Format("ファイルオープンに失敗しました。"));
                }

                Sqlite.Close();
                Sqlite = null;
            }
            catch (Exception ex)
            {
                bResult = false;
                clsLog.FileSave(string.Format("sql:{0}\r\nex:{1}", strSql, ex.ToString()));
                MessageBox.Show("レコードの取得中に例外エラーが発生しました。ex" + ex.ToString());
            }
            return bResult;
        }


        /// <summary>
        /// Checks the live table of the main file.
        /// </summary>
        public static bool ExistTransaction(string strWhere)
        {
            return ExistTransaction(strWhere, Dencho.Properties.Settings.Default.DbFilePath);
        }

        /// <summary>
        /// True when ReadTransaction returns at least one row. A null result, from an open failure
        /// or an exception, also gives false, so callers see "absent" and "unreadable" the same
        /// way.
        /// </summary>
        public static bool ExistTransaction(string strWhere, string strDbPath)
        {
            bool bResult = false;

            DataSet dsRecord = ReadTransaction(strWhere, "", strDbPath);
            bResult = (dsRecord != null && dsRecord.Tables[0].Rows.Count > 0) ? true : false;

            return bResult;
        }


        /// <summary>
        /// Counts rows the way the viewer shows them, so archive tables are included and each
        /// registration ID counts once after grouping. Returns -1 when the query failed, which
        /// keeps a failure apart from a real count of 0.
        /// </summary>
        public static int CountTransaction(string strWhere)
        {
            DataSet dsRecord = ReadTransaction_Viewer(strWhere, "");
            if (dsRecord != null && dsRecord.Tables.Count > 0)
            {
                return dsRecord.Tables[0].Rows.Count;
            }
            return -1;
        }


        /// <summary>
        /// Computes the next sequence number for IDs of the form yyyyMMdd-NNN on the given day. It
        /// searches the viewer (live and archive tables) for IDs that start with the date and a
        /// hyphen, sorted descending, and parses characters 9 to 11 of the first one. If the
        /// highest ID ends in -007 the result is 8. With no match, or unparsable digits, TryParse
        /// leaves 0 and the result is 1.
        /// </summary>
        public static int GetLastTranscationNumber(DateTime dt)
        {
            int intNumber = 0;

            // The descending text sort finds the largest number only while every suffix has three
            // digits; then -010 correctly sorts after -009.
            DataSet dsRecord = clsSqliteData.ReadTransaction_Viewer(string.Format(" `登録ID` LIKE '{0}-%' ", dt.ToString("yyyyMMdd")), " `登録ID` DESC ");
            if (dsRecord != null && dsRecord.Tables[0].Rows.Count > 0)
            {
                string strRegistId = dsRecord.Tables[0].Rows[0]["登録ID"].ToString();
                Int32.TryParse(strRegistId.Substring(9, 3), out intNumber);
            }

            intNumber += 1; // ひとつ足す
            
            return intNumber;
        }


        /// <summary>
        /// Overload without paging. The value -1 for both limit and offset means no LIMIT or OFFSET
        /// clause is added.
        /// </summary>
        public static DataSet ReadTransaction_Viewer(string strWhere, string strOrderBy)
        {
            return ReadTransaction_Viewer(strWhere, strOrderBy, -1, -1);
        }

        /// <summary>
        /// Builds one query over t_Transaction plus each archive table that ListTransactionArchive
        /// lists. Each table is joined to the class and distributor masters for display names and
        /// given Japanese column aliases. The branches are combined with UNION inside a subquery
        /// aliased temp, grouped by 登録ID, then ordered and paged. The main settings file is always
        /// read, whatever path other overloads use.
        /// </summary>
        public static DataSet ReadTransaction_Viewer(string strWhere, string strOrderBy, int iLimit, int iOffset)
        {
            DataSet dsRecords = null;

            string strSql = "";
            try
            {
                //------------------------------------------------------------------------------------------
                DataSet dsTables = ListTransactionArchive();

                strSql = "";
                strSql += string.Format(" SELECT ");
                strSql += string.Format(" `登録ID` ");
                // With GROUP BY 登録ID and MAX(タイムスタンプ), SQLite takes the other bare columns from
                // the row holding the largest timestamp. When an ID appears in several tables, the
                // copy with the largest timestamp text is the one shown.
                strSql += string.Format(" , MAX(`タイムスタンプ`) AS `タイムスタンプ` ");
                strSql += string.Format(" , `レコードステータス` ");
                strSql += string.Format(" , `取引日` ");
                strSql += string.Format(" , `取引区分` ");
                strSql += string.Format(" , `配布元` ");
                strSql += string.Format(" , `ｲﾝﾎﾞｲｽNo` ");
                strSql += string.Format(" , `伝票No` ");
                strSql += string.Format(" , `品名` ");
                strSql += string.Format(" , `取引金額` ");
                strSql += string.Format(" , `配布先` ");
                strSql += string.Format(" , `備考` ");
                strSql += string.Format(" , `テーブル名` ");
                strSql += string.Format(" FROM ( ");

                strSql += string.Format(" SELECT ");
                strSql += string.Format(" t_Transaction.strRegistId AS `登録ID` ");
                strSql += string.Format(" , t_Transaction.dtTimestamp AS `タイムスタンプ` ");
                strSql += string.Format(" , t_Transaction.intRecordStatus AS `レコードステータス` ");
                // Turns the stored yyyyMMdd text into yyyy/MM/dd for display by cutting characters
                // 1–4, 5–6 and 7–8 and joining them with slashes.
                strSql += string.Format(" , (SUBSTR(t_Transaction.dTransaction,1,4) || '/' || SUBSTR(t_Transaction.dTransaction,5,2) || '/' || SUBSTR(t_Transaction.dTransaction,7,2)) AS `取引日` ");
                strSql += string.Format(" , m_TransactionClass.strContents AS `取引区分` ");
                strSql += string.Format(" , t_Transaction.strDistributor AS `配布元` ");
                strSql += string.Format(" , m_Distributor.strInvoiceCode AS `ｲﾝﾎﾞｲｽNo` ");
                strSql += string.Format(" , t_Transaction.strVoucherNo AS `伝票No` ");
                strSql += string.Format(" , t_Transaction.strItem AS `品名` ");
                strSql += string.Format(" , t_Transaction.intPrice AS `取引金額` ");
                strSql += string.Format(" , t_Transaction.strReciever AS `配布先` ");
                strSql += string.Format(" , t_Transaction.strMemo AS `備考` ");
                // A literal table-name column tells the caller which table each row came from, so
                // a row can be traced back to the live table or to a specific archive.
                strSql += string.Format(" , 't_Transaction' AS `テーブル名` ");
                strSql += string.Format(" FROM ");
                strSql += string.Format(" `t_Transaction` ");
                // LEFT OUTER JOINs keep transactions whose class code or distributor text has no
                // master row; those display columns simply become null.
                strSql += string.Format(" LEFT OUTER JOIN m_TransactionClass ON t_Transaction.intTransactionClass = m_TransactionClass.intCode ");
                // The distributor is matched by its text, not by a code, so the invoice number
                // comes from the master row whose strContents equals the stored distributor name.
                strSql += string.Format(" LEFT OUTER JOIN m_Distributor ON t_Transaction.strDistributor = m_Distributor.strContents ");

                // The caller's filter is applied inside each branch, before the union and
                // grouping, so only filtered rows take part in choosing the newest copy.
                if (strWhere != "")
                {
                    strSql += " WHERE " + strWhere;
                }

                foreach (DataRow drTable in dsTables.Tables[0].Rows)
                {
                    string strName = drTable["name"].ToString();

                    // UNION, unlike UNION ALL, removes only rows that are identical in every
                    // selected column. Because the table-name column differs, copies from
                    // different tables stay separate until the outer GROUP BY merges them.
                    strSql += string.Format(" UNION ");

                    strSql += string.Format(" SELECT ");
                    strSql += string.Format(" {0}.strRegistId AS `登録ID` ", strName);
                    strSql += string.Format(" , {0}.dtTimestamp AS `タイムスタンプ` ", strName);
                    strSql += string.Format(" , {0}.intRecordStatus AS `レコードステータス` ", strName);
                    strSql += string.Format(" , (SUBSTR({0}.dTransaction,1,4) || '/' || SUBSTR({0}.dTransaction,5,2) || '/' || SUBSTR({0}.dTransaction,7,2)) AS `取引日` ", strName);
                    strSql += string.Format(" , m_TransactionClass.strContents AS `取引区分` ");
                    strSql += string.Format(" , {0}.strDistributor AS `配布元` ", strName);
                    strSql += string.Format(" , m_Distributor.strInvoiceCode AS `ｲﾝﾎﾞｲｽNo` ");
                    strSql += string.Format(" , {0}.strVoucherNo AS `伝票No` ", strName);
                    strSql += string.Format(" , {0}.strItem AS `品名` ", strName);
                    strSql += string.Format(" , {0}.intPrice AS `取引金額` ", strName);
                    strSql += string.Format(" , {0}.strReciever AS `配布先` ", strName);
                    strSql += string.Format(" , {0}.strMemo AS `備考` ", strName);
                    strSql += string.Format(" , '{0}' AS `テーブル名` ", strName);
                    strSql += string.Format(" FROM ");
                    strSql += string.Format(" `{0}` ", strName);
                    strSql += string.Format(" LEFT OUTER JOIN m_TransactionClass ON {0}.intTransactionClass = m_TransactionClass.intCode ", strName);
                    strSql += string.Format(" LEFT OUTER JOIN m_Distributor ON {0}.strDistributor = m_Distributor.strContents ", strName);

                    if (strWhere != "")
                    {
                        // Conditions written against t_Transaction are retargeted by plain text
                        // replacement, so t_Transaction.dTransaction becomes, for example,
                        // t_TransactionYYYYMMDD_YYYYMMDD.dTransaction in that branch. Unqualified
                        // column names pass through unchanged.
                        strSql += " WHERE " + strWhere.Replace("t_Transaction", strName);
                    }
                }

                // The outer grouping collapses each registration ID to one row. Ordering and
                // paging are then applied to these merged rows.
                strSql += string.Format(" ) AS temp");
                strSql += string.Format(" GROUP BY `登録ID` ");

                if (strOrderBy != "")
                {
                    strSql += string.Format(" ORDER BY {0} ", strOrderBy);
                }

                // LIMIT and OFFSET are added only for positive values, so 0 or -1 switches each
                // one off.
                if (iLimit > 0)
                {
                    strSql += string.Format(" LIMIT {0} ", iLimit);
                }

                if (iOffset > 0)
                {
                    strSql += string.Format(" OFFSET {0} ", iOffset);
                }
                //------------------------------------------------------------------------------------------

                clsSqlite Sqlite = new clsSqlite();
                if (Sqlite.Open(Properties.Settings.Default.DbFilePath, clsCommon.DbPassword))
                {
                    dsRecords = Sqlite.ReadRecord(strSql);
                }
                else
                {
                    clsLog.FileSave(string.Format("ファイルオープンに失敗しました。"));
                }
                Sqlite.Close();
                Sqlite = null;
            }
            catch (Exception ex)
            {
                clsLog.FileSave(string.Format("取引レコードの取得中に例外エラーが発生しました。sql:{0}\r\nex:{1}", strSql, ex.ToString()));
            }
            return dsRecords;
        }


        /// <summary>
        /// Lists the archive tables created by DivideTable: entries in sqlite_master whose names
        /// begin with t_Transaction, excluding the live table itself, sorted by name. Returns null
        /// if the main file cannot be opened.
        /// </summary>
        public static DataSet ListTransactionArchive()
        {
            DataSet dsRecord = null;
            string strSql = "";

            clsSqlite Sqlite = new clsSqlite();
            if (!Sqlite.Open(Properties.Settings.Default.DbFilePath, clsCommon.DbPassword))
            {
                clsLog.FileSave("ファイルを開くことができませんでした。path:" + Properties.Settings.Default.DbFilePath);
                return null;
            }

            strSql = string.Format(" SELECT * FROM sqlite_master WHERE (name LIKE 't_Transaction%') AND (name <> 't_Transaction') ORDER BY name; ");
            dsRecord = Sqlite.ReadRecord(strSql);
            Sqlite.Close();

            return dsRecord;
        }


        /// <summary>
        /// Returns the stored authentication hash of a live transaction. It returns an empty string
        /// when the ID is missing, the read fails or an exception occurs; archive tables are not
        /// searched.
        /// </summary>
        public static string GetTransactionAuthenticationCode(string strRegistId)
        {
            string strAuth = "";

            try
            {
                DataSet dsRecord = ReadTransaction(string.Format("strRegistId = '{0}' ", EscapeSqlValue(strRegistId)), "");
                if (dsRecord != null && dsRecord.Tables[0].Rows.Count > 0)
                {
                    strAuth = dsRecord.Tables[0].Rows[0]["strAuthenticationCode"].ToString();
                }
            }
            catch (Exception ex)
            {
                clsLog.FileSave(string.Format("ex:{0}", ex.ToString()));
                MessageBox.Show("レコードの取得中に例外エラーが発生しました。ex" + ex.ToString());
            }

            return strAuth;
        }


        /// <summary>
        /// Returns the live record's intRecordStatus. It returns 0 when the record is absent, the
        /// value is not an integer or the read fails, so 0 doubles as the default status.
        /// </summary>
        public static int GetTransactionRecordStatus(string strRegistId)
        {
            int intStatus = 0;

            try
            {
                DataSet dsRecord = ReadTransaction(string.Format("strRegistId = '{0}' ", EscapeSqlValue(strRegistId)), "");
                if (dsRecord != null && dsRecord.Tables[0].Rows.Count > 0)
                {
                    int intTempStatus = 0;
                    // The temporary variable keeps a failed parse from overwriting the default,
                    // because TryParse always sets its out argument.
                    if (int.TryParse(dsRecord.Tables[0].Rows[0]["intRecordStatus"].ToString(), out intTempStatus))
                    {
                        intStatus = intTempStatus;
                    }
                }
            }
            catch (Exception ex)
            {
                clsLog.FileSave(string.Format("ex:{0}", ex.ToString()));
                MessageBox.Show("レコードの取得中に例外エラーが発生しました。ex" + ex.ToString());
            }

            return intStatus;
        }


        /// <summary>
        /// Overwrites the status and refreshes dtTimestamp for an existing live record in the main
        /// file only; the backup file is not written. When the ID is absent nothing is written and
        /// the method still returns true.
        /// </summary>
        public static bool SetTransactionRecordStatus(string strRegistId, int intRecordStatus)
        {
            bool bResult = true;
            string strSql = "";

            try
            {
                bool bExist = ExistTransaction(string.Format("strRegistId = '{0}' ", EscapeSqlValue(strRegistId.ToString()))); ;
                if (bExist)
                {
                    //------------------------------------------------------------------------------------------
                    strSql = "";
                    strSql += string.Format(" UPDATE t_Transaction SET ");
                    strSql += string.Format(" intRecordStatus = '{0}' ", intRecordStatus);
                    strSql += string.Format(" , dtTimestamp = '{0}' ", DateTime.Now.ToString());
                    strSql += string.Format(" WHERE ");
                    strSql += string.Format(" strRegistId = '{0}' ", EscapeSqlValue(strRegistId));
                    //------------------------------------------------------------------------------------------

                    clsSqlite Sqlite = new clsSqlite();
                    if (Sqlite.Open(Properties.Settings.Default.DbFilePath, clsCommon.DbPassword))
                    {
                        if (!Sqlite.WriteRecord(strSql))
                        {
                            bResult = false;
                            clsLog.FileSave(string.Format("取引レコードの更新に失敗しました。sql:{0}", strSql));
                            MessageBox.Show("取引レコードの更新に失敗しました。");
                        }
                    }
                    else
                    {
                        bResult = false;
                        clsLog.FileSave(string.Format("ファイルオープンに失敗しました。"));
                    }

                    Sqlite.Close();
                    Sqlite = null;
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                clsLog.FileSave(string.Format("取引レコードの更新中に例外エラーが発生しました。sql:{0}\r\nex:{1}", strSql, ex.ToString()));
                MessageBox.Show("取引レコードの更新中に例外エラーが発生しました。ex" + ex.ToString());
            }
            return bResult;
        }


        /// <summary>
        /// Reads a master table from the main file named in the settings.
        /// </summary>
        public static DataSet ReadMasterTable(string strTableName, string strWhere, string strOrder)
        {
            return ReadMasterTable(strTableName, strWhere, strOrder, Dencho.Properties.Settings.Default.DbFilePath);
        }


        /// <summary>
        /// Runs SELECT * on the given table with an optional WHERE and ORDER BY; the table name is
        /// inserted unquoted. Returns null on open failure or exception, which is logged without a
        /// dialog.
        /// </summary>
        public static DataSet ReadMasterTable(string strTableName, string strWhere, string strOrder, string strDbPath)
        {
            DataSet dsRecords = null;

            string strSql = "";
            try
            {
                //------------------------------------------------------------------------------------------
                strSql = string.Format("SELECT * FROM {0} ", strTableName);
                if (strWhere != "")
                {
                    strSql += string.Format(" WHERE {0} ", strWhere);
                }
                if (strOrder != "")
                {
                    strSql += string.Format(" ORDER BY {0} ", strOrder);
                }
                //------------------------------------------------------------------------------------------

                clsSqlite Sqlite = new clsSqlite();
                if (Sqlite.Open(strDbPath, clsCommon.DbPassword))
                {
                    dsRecords = Sqlite.ReadRecord(strSql);
                }
                else
                {
                    clsLog.FileSave(string.Format("ファイルオープンに失敗しました。"));
                }
                Sqlite.Close();
                Sqlite = null;
            }
            catch (Exception ex)
            {
                clsLog.FileSave(string.Format("sql:{0}\r\nex:{1}", strSql, ex.ToString()));
            }
            return dsRecords;
        }


        /// <summary>
        /// Upserts a master row into the main file and, when backups are enabled, into the backup
        /// file, combining both results so either failure gives false.
        /// </summary>
        public static bool WriteMasterTable(string strTableName, DataRow dr)
        {
            bool bResult = true;
            bResult &= WriteMasterTable(strTableName, dr, Properties.Settings.Default.DbFilePath);
            if (clsCommon.CheckDbBackup())
            {
                string strDbBackupPath = ReadParameter("BackupPathDb") + "\\電帳BK.db";
                bResult &= WriteMasterTable(strTableName, dr, strDbBackupPath);
            }
            return bResult;
        }


        /// <summary>
        /// Upserts one master row keyed by intCode into the given file. Every column of the row's
        /// DataTable becomes an SQL column, each value is written as quoted, escaped text, and both
        /// branches append dtTimestamp. The target table therefore needs a dtTimestamp column
        /// besides the row's own columns.
        /// </summary>
        public static bool WriteMasterTable(string strTableName, DataRow dr, string strDbPath)
        {
            bool bResult = true;
            string strSql = "";
            try
            {
                clsSqlite Sqlite;

                // Existence is checked in the target file itself, so the main file and the backup
                // file each decide between UPDATE and INSERT on their own.
                if (ExistMasterTable(strTableName, string.Format(" intCode = '{0}' ", EscapeSqlValue(dr["intCode"].ToString())), strDbPath))
                {
                    //------------------------------------------------------------------------------------------
                    strSql = "";
                    strSql += string.Format(" UPDATE {0} SET ", strTableName);

                    // i counts the columns seen, intCode included. With intCode first, as in
                    // UpdateStrcuture's table (intCode, strContents), skipping intCode makes i 1,
                    // strContents is written at i 1 without a comma, and any further column at i 2
                    // or more gets " , " in front.
                    int i = 0;
                    foreach (DataColumn dc in dr.Table.Columns)
                    {
                        if (dc.ColumnName == "intCode")
                        {
                            i++;
                            continue;
                        }

                        if (i>1)
                        {
                            strSql += " , ";
                        }
                        strSql += string.Format(" {0} = '{1}' ", dc.ColumnName, EscapeSqlValue(dr[dc.ColumnName].ToString()));
                        i++;
                    }
                    // dtTimestamp is added with a leading comma, so the SET list is valid only
                    // when at least one non-key column was written before it.
                    strSql += string.Format(" , {0} = '{1}' ", "dtTimestamp", DateTime.Now.ToString());
                    strSql += string.Format(" WHERE ");
                    strSql += string.Format(" intCode = '{0}' ", EscapeSqlValue(dr["intCode"].ToString()));
                    //------------------------------------------------------------------------------------------
                }
                else
                {
                    //------------------------------------------------------------------------------------------
                    strSql = "";
                    strSql += string.Format(" INSERT INTO {0} ", strTableName);
                    strSql += string.Format(" ( ");
                    // Unlike the UPDATE, intCode is part of the insert, so the new row keeps the
                    // code chosen by the caller, for example from GetMasterTableNewCode.
                    for (int i = 0; i < dr.Table.Columns.Count; i++)
                    {
                        DataColumn dc = dr.Table.Columns[i];
                        if (i > 0)
                        {
                            strSql += " , ";
                        }
                        strSql += string.Format(" {0} ", dc.ColumnName);
                    }
                    strSql += string.Format(" , {0} ", "dtTimestamp");
                    strSql += string.Format(" ) ");
                    strSql += string.Format(" VALUES ");
                    strSql += string.Format(" ( ");
                    for (int i = 0; i < dr.Table.Columns.Count; i++)
                    {
                        DataColumn dc = dr.Table.Columns[i];
                        if (dc.ColumnName == "strCode")
                        {
                            continue;
                        }
                        if (i > 0)
                        {
                            strSql += " , ";
                        }
                        strSql += string.Format(" '{0}' ", EscapeSqlValue(dr[dc.ColumnName].ToString()));
                    }
                    strSql += string.Format(" , '{0}' ", DateTime.Now.ToString());
                    strSql += string.Format(" ) ");
                    //------------------------------------------------------------------------------------------
                }

                // The connection opens only once the SQL is complete; ExistMasterTable above used
                // a connection of its own.
                Sqlite = new clsSqlite();
                if (Sqlite.Open(strDbPath, clsCommon.DbPassword))
                {
                    if (!Sqlite.WriteRecord(strSql))
                    {
                        bResult = false;
                        clsLog.FileSave(string.Format("SQLの実行に失敗しました。sql:{0}", strSql));
                        MessageBox.Show("SQLの実行に失敗しました。");
                    }
                }
                else
                {
                    bResult = false;
                    clsLog.FileSave(string.Format("ファイルオープンに失敗しました。"));
                }

                Sqlite.Close();
                Sqlite = null;
            }
            catch (Exception ex)
            {
                bResult = false;
                clsLog.FileSave(string.Format("sql:{0}\r\nex:{1}", strSql, ex.ToString()));
            }
            return bResult;
        }


        /// <summary>
        /// Deletes one master row by code, quoting the number like the other intCode conditions in
        /// this class.
        /// </summary>
        public static bool DeleteMasterTable(string strTableName, int intCode)
        {
            return DeleteMasterTable(strTableName, string.Format(" intCode = '{0}' ", intCode));
        }


        /// <summary>
        /// Deletes from the main file and, with backups enabled, from the backup file, so the
        /// result is false if either delete failed.
        /// </summary>
        public static bool DeleteMasterTable(string strTableName, string strWhere)
        {
            bool bResult = true;
            bResult &= DeleteMasterTable(strTableName, strWhere, Dencho.Properties.Settings.Default.DbFilePath);
            if (clsCommon.CheckDbBackup())
            {
                string strDbBackupPath = ReadParameter("BackupPathDb") + "\\電帳BK.db";
                bResult &= DeleteMasterTable(strTableName, strWhere, strDbBackupPath);
            }
            return bResult;
        }


        /// <summary>
        /// Runs DELETE with the caller's condition inserted as raw SQL. Write failures are logged
        /// and shown in a dialog, while exceptions are only logged.
        /// </summary>
        public static bool DeleteMasterTable(string strTableName, string strWhere, string strDbPath)
        {
            bool bResult = true;
            string strSql = "";
            try
            {
                //------------------------------------------------------------------------------------------
                strSql += string.Format(" DELETE FROM {0} WHERE {1} ", strTableName, strWhere);
                //------------------------------------------------------------------------------------------

                clsSqlite Sqlite = new clsSqlite();

                if (Sqlite.Open(strDbPath, clsCommon.DbPassword))
                {
                    if (!Sqlite.WriteRecord(strSql))
                    {
                        bResult = false;
                        clsLog.FileSave(string.Format("SQLの実行に失敗しました。sql:{0}", strSql));
                        MessageBox.Show("SQLの実行に失敗しました。");
                    }
                }
                else
                {
                    bResult = false;
                    clsLog.FileSave(string.Format("ファイルオープンに失敗しました。"));
                }

                Sqlite.Close();
                Sqlite = null;
            }
            catch (Exception ex)
            {
                bResult = false;
                clsLog.FileSave(string.Format("sql:{0}\r\nex:{1}", strSql, ex.ToString()));
            }
            return bResult;
        }


        /// <summary>
        /// Checks the master table in the main file.
        /// </summary>
        public static bool ExistMasterTable(string strTableName, string strWhere)
        {
            return ExistMasterTable(strTableName, strWhere, Dencho.Properties.Settings.Default.DbFilePath);
        }


        /// <summary>
        /// True when at least one row matches. A failed read also gives false, through the null
        /// check.
        /// </summary>
        public static bool ExistMasterTable(string strTableName, string strWhere, string strDbPath)
        {
            bool bResult = false;

            DataSet dsRecord = ReadMasterTable(strTableName, strWhere, "", strDbPath);
            bResult = (dsRecord != null && dsRecord.Tables[0].Rows.Count > 0) ? true : false;

            return bResult;
        }


        /// <summary>
        /// Proposes the next master code as the highest intCode plus 1, so a highest code of 7
        /// gives 8. An empty table gives 1 and a failed read gives -1. int.Parse throws if the top
        /// value is not an integer, and nothing here catches that.
        /// </summary>
        public static int GetMasterTableNewCode(string strTableName)
        {
            DataSet dsRecord = ReadMasterTable(strTableName, "", "intCode Desc");
            if (dsRecord == null)
            {
                return -1;
            }
            else if (dsRecord.Tables[0].Rows.Count == 0)
            {
                return 1;
            }
            else
            {
                return int.Parse(dsRecord.Tables[0].Rows[0]["intCode"].ToString()) + 1;
            }
        }


        /// <summary>
        /// Looks up a master code by its display text and returns -1 when no row matches. A stored
        /// code that does not parse gives 0, because TryParse resets its out value.
        /// </summary>
        public static int GetMaterTableCode(string strTableName, string strContents)
        {
            int intCode = -1;

            DataSet dsRecord = ReadMasterTable(strTableName, string.Format("strContents = '{0}' ", EscapeSqlValue(strContents)), "");
            if (dsRecord != null && dsRecord.Tables[0].Rows.Count > 0)
            {
                Int32.TryParse(dsRecord.Tables[0].Rows[0]["intCode"].ToString(), out intCode);
            }

            return intCode;
        }


        /// <summary>
        /// Returns the invoice code of the distributor whose text matches. It returns an empty
        /// string when there is no match or an error occurs, and errors are also shown in a dialog.
        /// </summary>
        public static string GetDistributorInvoiceCode(string strContents)
        {
            string strInvCode = "";

            try
            {
                DataSet dsRecord = ReadMasterTable("m_Distributor", string.Format("strContents = '{0}' ", EscapeSqlValue(strContents)), "");
                if (dsRecord != null && dsRecord.Tables[0].Rows.Count > 0)
                {
                    strInvCode = dsRecord.Tables[0].Rows[0]["strInvoiceCode"].ToString();
                }
            }
            catch (Exception ex)
            {
                clsLog.FileSave(string.Format("ex:{0}", ex.ToString()));
                MessageBox.Show("レコードの取得中に例外エラーが発生しました。ex" + ex.ToString());
            }

            return strInvCode;
        }


        /// <summary>
        /// Returns the distributor's certification code, or 0 when the row is missing, the value
        /// does not parse or the read fails.
        /// </summary>
        public static int GetDistributorCertificationCode(string strContents)
        {
            int intCertificationCode = 0;

            try
            {
                DataSet dsRecord = ReadMasterTable("m_Distributor", string.Format("strContents = '{0}' ", EscapeSqlValue(strContents)), "");
                if (dsRecord != null && dsRecord.Tables[0].Rows.Count > 0)
                {
                    int intTempCode = 0;
                    if (int.TryParse(dsRecord.Tables[0].Rows[0]["intCertificationCode"].ToString(), out intTempCode))
                    {
                        intCertificationCode = intTempCode;
                    }
                }
            }
            catch (Exception ex)
            {
                clsLog.FileSave(string.Format("ex:{0}", ex.ToString()));
                MessageBox.Show("レコードの取得中に例外エラーが発生しました。ex" + ex.ToString());
            }

            return intCertificationCode;
        }


        /// <summary>
        /// Same lookup as for distributors, but on m_Receiver; 0 is the fallback for a missing row,
        /// a value that does not parse or an error.
        /// </summary>
        public static int GetReceiverCertificationCode(string strContents)
        {
            int intReceiverCode = 0;

            try
            {
                DataSet dsRecord = ReadMasterTable("m_Receiver", string.Format("strContents = '{0}' ", EscapeSqlValue(strContents)), "");
                if (dsRecord != null && dsRecord.Tables[0].Rows.Count > 0)
                {
                    int intTempCode = 0;
                    if (int.TryParse(dsRecord.Tables[0].Rows[0]["intCertificationCode"].ToString(), out intTempCode))
                    {
                        intReceiverCode = intTempCode;
                    }
                }
            }
            catch (Exception ex)
            {
                clsLog.FileSave(string.Format("ex:{0}", ex.ToString()));
                MessageBox.Show("レコードの取得中に例外エラーが発生しました。ex" + ex.ToString());
            }

            return intReceiverCode;
        }


        /// <summary>
        /// Maps the displayed class text back to its intCode in m_TransactionClass, with 0 as the
        /// fallback.
        /// </summary>
        public static int GetTransactionClassCode(string strContents)
        {
            int intClassCode = 0;

            try
            {
                DataSet dsRecord = ReadMasterTable("m_TransactionClass", string.Format("strContents = '{0}' ", EscapeSqlValue(strContents)), "");
                if (dsRecord != null && dsRecord.Tables[0].Rows.Count > 0)
                {
                    int intTempCode = 0;
                    if (int.TryParse(dsRecord.Tables[0].Rows[0]["intCode"].ToString(), out intTempCode))
                    {
                        intClassCode = intTempCode;
                    }
                }
            }
            catch (Exception ex)
            {
                clsLog.FileSave(string.Format("ex:{0}", ex.ToString()));
                MessageBox.Show("レコードの取得中に例外エラーが発生しました。ex" + ex.ToString());
            }

            return intClassCode;
        }


        /// <summary>
        /// Reads a named setting from m_Parameter in the main file.
        /// </summary>
        public static string ReadParameter(string strName)
        {
            return ReadParameter(strName, Properties.Settings.Default.DbFilePath);
        }


        /// <summary>
        /// Returns the first column of the first row matching strName. It returns an empty string
        /// when the name is absent, the file cannot be opened or an exception occurs. The
        /// BackupPathDb and PeriodStart values used elsewhere in this class are read here.
        /// </summary>
        public static string ReadParameter(string strName, string strDbPath)
        {
            string strValue = "";
            string strSql = string.Format(" SELECT strValue FROM m_Parameter WHERE strName = '{0}' ", EscapeSqlValue(strName));

            try
            {
                clsSqlite Sqlite = new clsSqlite();
                if (Sqlite.Open(strDbPath, clsCommon.DbPassword))
                {
                    DataSet dsRecord = Sqlite.ReadRecord(strSql);
                    if (dsRecord != null && dsRecord.Tables[0].Rows.Count > 0)
                    {
                        strValue = dsRecord.Tables[0].Rows[0][0].ToString();
                    }
                    // Close sits inside the success branch. On the failed-open path only the log
                    // entry is written and the empty default is kept.
                    Sqlite.Close();
                    Sqlite = null;
                }
                else
                {
                    strValue = "";
                    clsLog.FileSave(string.Format("ファイルオープンに失敗しました。"));
                }
            }
            catch (Exception ex)
            {
                clsLog.FileSave(string.Format("sql:{0}\r\nex:{1}", strSql, ex.ToString()));
            }

            return strValue;
        }


        /// <summary>
        /// Writes a parameter to the main file and, with backups enabled, to the backup file. The
        /// main write comes first and the backup path is read afterwards, so writing BackupPathDb
        /// itself sends the backup copy to the new folder.
        /// </summary>
        public static bool WriteParameter(string strName, string strValue)
        {
            bool bResult = true;
            bResult &= WriteParameter(strName, strValue, Properties.Settings.Default.DbFilePath);
            if (clsCommon.CheckDbBackup())
            {
                string strDbBackupPath = ReadParameter("BackupPathDb") + "\\電帳BK.db";
                bResult &= WriteParameter(strName, strValue, strDbBackupPath);
            }
            return bResult;
        }


        /// <summary>
        /// Upserts by strName: ExistParameter on the same file picks UPDATE or INSERT, and
        /// dtTimestamp gets the current local time in both cases. Failures are logged but not shown
        /// in a dialog.
        /// </summary>
        public static bool WriteParameter(string strName, string strValue, string strDbPath)
        {
            bool bResult = true;
            string strSql = "";
            try
            {
                //------------------------------------------------------------------------------------------
                if (ExistParameter(strName, strDbPath))
                {
                    strSql = "";
                    strSql += string.Format(" UPDATE m_Parameter SET ");
                    strSql += string.Format(" strValue = '{0}' ", EscapeSqlValue(strValue));
                    strSql += string.Format(" , dtTimestamp = '{0}' ", DateTime.Now.ToString());
                    strSql += string.Format(" WHERE ");
                    strSql += string.Format(" strName = '{0}' ", EscapeSqlValue(strName));
                }
                else
                {
                    strSql = "";
                    strSql += string.Format(" INSERT INTO m_Parameter ");
                    strSql += string.Format(" ( ");
                    strSql += string.Format(" strName ");
                    strSql += string.Format(" , strValue ");
                    strSql += string.Format(" , dtTimestamp ");
                    strSql += string.Format(" ) ");
                    strSql += string.Format(" VALUES ");
                    strSql += string.Format(" ( ");
                    strSql += string.Format(" '{0}' ", EscapeSqlValue(strName));
                    strSql += string.Format(" , '{0}' ", EscapeSqlValue(strValue));
                    strSql += string.Format(" , '{0}' ", DateTime.Now.ToString());
                    strSql += string.Format(" ) ");
                }

                clsSqlite Sqlite = new clsSqlite();
                if (Sqlite.Open(strDbPath, clsCommon.DbPassword))
                {
                    if (!Sqlite.WriteRecord(strSql))
                    {
                        bResult = false;
                        clsLog.FileSave(string.Format("SQLの実行に失敗しました。sql:{0}", strSql));
                    }
                }
                else
                {
                    bResult = false;
                    clsLog.FileSave(string.Format("ファイルオープンに失敗しました。"));
                }

                Sqlite.Close();
                Sqlite = null;
            }
            catch (Exception ex)
            {
                bResult = false;
                clsLog.FileSave(string.Format("sql:{0}\r\nex:{1}", strSql, ex.ToString()));
            }
            return bResult;
        }


        public static bool ExistParameter(string strName)
        {
            return ExistParameter(strName, Properties.Settings.Default.DbFilePath);
        }


        /// <summary>
        /// Same query as ReadParameter, but it only reports whether a row exists. A parameter
        /// stored with an empty value therefore counts as present, which ReadParameter's empty
        /// result cannot show.
        /// </summary>
        public static bool ExistParameter(string strName, string strDbPath)
        {
            bool bExist = false;

            string strSql = "";
            try
            {
                strSql = string.Format(" SELECT strValue FROM m_Parameter WHERE strName = '{0}' ", EscapeSqlValue(strName));
                clsSqlite Sqlite = new clsSqlite();
                if (Sqlite.Open(strDbPath, clsCommon.DbPassword))
                {
                    DataSet dsRecord = Sqlite.ReadRecord(strSql);
                    bExist = (dsRecord != null && dsRecord.Tables[0].Rows.Count > 0) ? true : false;
                    Sqlite.Close();
                    Sqlite = null;
                }
                else
                {
                    bExist = false;
                    clsLog.FileSave(string.Format("ファイルオープンに失敗しました。"));
                }
            }
            catch (Exception ex)
            {
                bExist = false;
                clsLog.FileSave(string.Format("sql:{0}\r\nex:{1}", strSql, ex.ToString()));
            }

            return bExist;
        }


        /// <summary>
        /// Fills a combo box with m_TransactionClass rows in intCode order, displaying strContents
        /// and binding intCode. With bSearch, an "all" entry with value -1 comes first, for search
        /// screens. When the query fails or returns no rows, the combo keeps whatever items it had
        /// before.
        /// </summary>
        public static void SetCmbTransactionClass(ref ComboBox cmb, string strWhere, bool bSearch)
        {
            try
            {
                DataSet dsRecord = ReadMasterTable("m_TransactionClass", strWhere, " intCode ASC");
                if (dsRecord != null && dsRecord.Tables[0].Rows.Count > 0)
                {
                    ArrayList arrList = new ArrayList();
                    if (bSearch)
                    {
                        arrList.Add(new clsComboBoxMember("-- すべて --", -1));
                    }
                    foreach (DataRow dr in dsRecord.Tables[0].Rows)
                    {
                        arrList.Add(new clsComboBoxMember(dr["strContents"].ToString(), dr["intCode"]));
                    }
                    // DataSource is set first, then DisplayMember and ValueMember name the Name
                    // and Value properties of clsComboBoxMember.
                    cmb.DataSource = arrList;
                    cmb.DisplayMember = "Name";
                    cmb.ValueMember = "Value";
                }
            }
            catch (Exception ex)
            {
                clsLog.FileSave(string.Format("ex:{0}", ex.ToString()));
                MessageBox.Show("取引区分ｺﾝﾎﾞﾎﾞｯｸｽの設定に失敗しました。ex" + ex.ToString());
            }
        }


        /// <summary>
        /// Same pattern as the class combo, but over m_Distributor; the "all" entry again carries
        /// -1.
        /// </summary>
        public static void SetCmbDistributor(ref ComboBox cmb, string strWhere, bool bSearch)
        {
            try
            {
                DataSet dsRecord = ReadMasterTable("m_Distributor", strWhere, " intCode ASC");
                if (dsRecord != null && dsRecord.Tables[0].Rows.Count > 0)
                {
                    ArrayList arrList = new ArrayList();
                    if (bSearch)
                    {
                        arrList.Add(new clsComboBoxMember("-- すべて --", -1));
                    }
                    foreach (DataRow dr in dsRecord.Tables[0].Rows)
                    {
                        arrList.Add(new clsComboBoxMember(dr["strContents"].ToString(), dr["intCode"]));
                    }
                    cmb.DataSource = arrList;
                    cmb.DisplayMember = "Name";
                    cmb.ValueMember = "Value";
                }
            }
            catch (Exception ex)
            {
                clsLog.FileSave(string.Format("ex:{0}", ex.ToString()));
                MessageBox.Show("配布元ｺﾝﾎﾞﾎﾞｯｸｽの設定に失敗しました。ex" + ex.ToString());
            }
        }


        /// <summary>
        /// Same pattern over m_Item, ordered by intCode.
        /// </summary>
        public static void SetCmbItem(ref ComboBox cmb, string strWhere, bool bSearch)
        {
            try
            {
                DataSet dsRecord = ReadMasterTable("m_Item", strWhere, " intCode ASC");
                if (dsRecord != null && dsRecord.Tables[0].Rows.Count > 0)
                {
                    ArrayList arrList = new ArrayList();
                    if (bSearch)
                    {
                        arrList.Add(new clsComboBoxMember("-- すべて --", -1));
                    }
                    foreach (DataRow dr in dsRecord.Tables[0].Rows)
                    {
                        arrList.Add(new clsComboBoxMember(dr["strContents"].ToString(), dr["intCode"]));
                    }
                    cmb.DataSource = arrList;
                    cmb.DisplayMember = "Name";
                    cmb.ValueMember = "Value";
                }
            }
            catch (Exception ex)
            {
                clsLog.FileSave(string.Format("ex:{0}", ex.ToString()));
                MessageBox.Show("商品ｺﾝﾎﾞﾎﾞｯｸｽの設定に失敗しました。ex" + ex.ToString());
            }
        }


        /// <summary>
        /// Same pattern over m_Receiver, ordered by intCode.
        /// </summary>
        public static void SetCmbReceiver(ref ComboBox cmb, string strWhere, bool bSearch)
        {
            try
            {
                DataSet dsRecord = ReadMasterTable("m_Receiver", strWhere, " intCode ASC");
                if (dsRecord != null && dsRecord.Tables[0].Rows.Count > 0)
                {
                    ArrayList arrList = new ArrayList();
                    if (bSearch)
                    {
                        arrList.Add(new clsComboBoxMember("-- すべて --", -1));
                    }
                    foreach (DataRow dr in dsRecord.Tables[0].Rows)
                    {
                        arrList.Add(new clsComboBoxMember(dr["strContents"].ToString(), dr["intCode"]));
                    }
                    cmb.DataSource = arrList;
                    cmb.DisplayMember = "Name";
                    cmb.ValueMember = "Value";
                }
            }
            catch (Exception ex)
            {
                clsLog.FileSave(string.Format("ex:{0}", ex.ToString()));
                MessageBox.Show("配布先ｺﾝﾎﾞﾎﾞｯｸｽの設定に失敗しました。ex" + ex.ToString());
            }
        }


        /// <summary>
        /// Same pattern over m_FixedPhrase. With bSearch, the -1 "all" entry is added here too.
        /// </summary>
        public static void SetCmbFixedPhrase(ref ComboBox cmb, string strWhere, bool bSearch)
        {
            try
            {
                DataSet dsRecord = ReadMasterTable("m_FixedPhrase", strWhere, " intCode ASC");
                if (dsRecord != null && dsRecord.Tables[0].Rows.Count > 0)
                {
                    ArrayList arrList = new ArrayList();
                    if (bSearch)
                    {
                        arrList.Add(new clsComboBoxMember("-- すべて --", -1));
                    }
                    foreach (DataRow dr in dsRecord.Tables[0].Rows)
                    {
                        arrList.Add(new clsComboBoxMember(dr["strContents"].ToString(), dr["intCode"]));
                    }
                    cmb.DataSource = arrList;
                    cmb.DisplayMember = "Name";
                    cmb.ValueMember = "Value";
                }
            }
            catch (Exception ex)
            {
                clsLog.FileSave(string.Format("ex:{0}", ex.ToString()));
                MessageBox.Show("固定コメントｺﾝﾎﾞﾎﾞｯｸｽの設定に失敗しました。ex" + ex.ToString());
            }
        }


        /// <summary>
        /// Brings an older database up to the current schema. It adds intRecordStatus and
        /// strVoucherNo to t_Transaction if they are missing and inserts transaction classes 21 to
        /// 24 when their codes are absent. Each step is skipped when already done, so repeated
        /// calls change nothing. Results are combined, so one failure makes the return false while
        /// the later steps still run.
        /// </summary>
        public static bool UpdateStrcuture()
        {
            bool bResult = true;

            // 追加カラム
            bResult &= AddColumn("t_Transaction", "intRecordStatus", "INTEGER");
            bResult &= AddColumn("t_Transaction", "strVoucherNo", "TEXT");


            // 追加レコード
            DataTable dt = new DataTable();
            // The DataTable only supplies rows with intCode and strContents; WriteMasterTable
            // turns these two columns into the SQL column list and adds dtTimestamp itself.
            dt.Columns.Add(new DataColumn("intCode", typeof(int)));
            dt.Columns.Add(new DataColumn("strContents", typeof(string)));

            // The check runs against the main file. WriteMasterTable then also writes to the
            // backup file when backups are enabled, while AddColumn changes only the main file.
            if (!ExistMasterTable("m_TransactionClass", "intCode = '21'"))
            {
                DataRow dr = dt.NewRow();
                dr["intCode"] = 21;
                dr["strContents"] = "信用金庫取引情報";
                bResult &= WriteMasterTable("m_TransactionClass", dr);
            }
            if (!ExistMasterTable("m_TransactionClass", "intCode = '22'"))
            {
                DataRow dr = dt.NewRow();
                dr["intCode"] = 22;
                dr["strContents"] = "楽天銀行取引情報";
                bResult &= WriteMasterTable("m_TransactionClass", dr);
            }
            if (!ExistMasterTable("m_TransactionClass", "intCode = '23'"))
            {
                DataRow dr = dt.NewRow();
                dr["intCode"] = 23;
                dr["strContents"] = "PayPay銀行取引情報";
                bResult &= WriteMasterTable("m_TransactionClass", dr);
            }
            if (!ExistMasterTable("m_TransactionClass", "intCode = '24'"))
            {
                DataRow dr = dt.NewRow();
                dr["intCode"] = 24;
                dr["strContents"] = "GMO銀行取引情報";
                bResult &= WriteMasterTable("m_TransactionClass", dr);
            }

            return bResult;
        }


        /// <summary>
        /// Runs VACUUM on the main file, which rebuilds it and reclaims space left by deleted rows,
        /// for example after DivideDb or DivideTable. Failures are logged and shown.
        /// </summary>
        public static bool Optimization()
        {
            bool bResult = true;

            try
            {
                clsSqlite Sqlite = new clsSqlite();
                if (Sqlite.Open(Properties.Settings.Default.DbFilePath, clsCommon.DbPassword))
                {
                    if (!Sqlite.ExecuteNonQuery(" VACUUM ; "))
                    {
                        bResult = false;
                        clsLog.FileSave(string.Format("最適化の実行に失敗しました。"));
                        MessageBox.Show("最適化の実行に失敗しました。");
                    }
                }
                else
                {
                    bResult = false;
                    clsLog.FileSave(string.Format("ファイルオープンに失敗しました。"));
                }
                Sqlite.Close();
                Sqlite = null;
            }
            catch (Exception ex)
            {
                bResult = false;
                clsLog.FileSave(string.Format("ex:{0}", ex.ToString()));
                MessageBox.Show("DB最適化中に例外エラーが発生しました。ex" + ex.ToString());
            }

            return bResult;
        }


        /// <summary>
        /// Moves transactions dated before the current period into one archive file per yearly
        /// period. Starting from the PeriodStart parameter, it steps back a year at a time until it
        /// reaches or passes the oldest transaction date, then walks forward over one-year windows
        /// that end just before PeriodStart. For each window with rows it creates an empty copy of
        /// the schema and writes each row there with WriteTable, deleting the live row only after a
        /// successful write.
        /// </summary>
        public static bool DivideDb()
        {
            bool bResult = true;
            try
            {
                string strPeriodStart = ReadParameter("PeriodStart");
                DateTime dtPeriodStart;
                // If PeriodStart is missing or unparsable, dtPeriodStart stays DateTime.MinValue.
                // The backward loop then never runs and subtracting a second from MinValue throws,
                // so the method ends in the catch block and returns false.
                DateTime.TryParse(strPeriodStart, out dtPeriodStart);

                // The LIMIT rides along in the ORDER BY argument, so only the row with the
                // smallest yyyyMMdd text comes back.
                DataSet dsDbMin = ReadTransaction("", " dTransaction ASC LIMIT 1 ");
                if (dsDbMin == null)
                {
                    clsLog.FileSave("取引情報のレコードの取得に失敗しました。");
                    return false;
                }
                if (dsDbMin.Tables[0].Rows.Count == 0)
                {
                    // An empty transaction table counts as success with nothing to move.
                    return true;
                }
                DateTime dtMin = clsCommon.Conv_dTransactionToDate(dsDbMin.Tables[0].Rows[0]["dTransaction"].ToString());

                DateTime dtStart = dtPeriodStart;
                // With PeriodStart on April 1 of year Y and the oldest transaction in June of year
                // Y-2, two steps back give dtStart on April 1 of Y-2.
                while (dtStart > dtMin)
                {
                    dtStart = dtStart.AddYears(-1);
                }
                DateTime dtEnd = dtPeriodStart.AddSeconds(-1);

                // Continuing that case, windows start on April 1 of Y-2 and of Y-1. The next
                // start, April 1 of Y, is not before dtEnd, which is one second earlier, so the
                // current period is never archived.
                for (DateTime dt = dtStart; dt < dtEnd; dt = dt.AddYears(1))
                {
                    // One second before the next start falls on the previous day, March 31 in that
                    // case. Because yyyyMMdd text sorts like a date, BETWEEN includes both the
                    // first and the last day of the window.
                    DateTime dtListEnd = dt.AddYears(1).AddSeconds(-1);

                    string strWhere = string.Format("dTransaction BETWEEN '{0}' AND '{1}'", dt.ToString("yyyyMMdd"), dtListEnd.ToString("yyyyMMdd"));
                    string strOrder = "";

                    // dsDbMin is reused to hold all live rows of this window.
                    dsDbMin = ReadTransaction(strWhere, strOrder);
                    if (dsDbMin == null || dsDbMin.Tables[0].Rows.Count == 0)
                    {
                        continue;
                    }

                    // One file per window, named with its first and last days. No separator is
                    // inserted between clsCommon.WorkDirectory and the file name.
                    string strArchiveDbPath = clsCommon.WorkDirectory + string.Format("電帳Archive{0}-{1}.db", dt.ToString("yyyyMMdd"), dtListEnd.ToString("yyyyMMdd"));
                    // CreateStructureCopyDb replays each table's stored CREATE statement, so the
                    // archive has the same column order that WriteTable's positional INSERT
                    // depends on. A failure skips the window and leaves its rows in the live
                    // table.
                    if (!CreateStructureCopyDb(Properties.Settings.Default.DbFilePath, strArchiveDbPath, clsCommon.DbPassword))
                    {
                        clsLog.FileSave("アーカイブDBの作成に失敗しました。");
                        continue;
                    }


                    int i = 0;
                    foreach (DataRow dr in dsDbMin.Tables[0].Rows)
                    {
                        string strRegistId = dr["strRegistId"].ToString();
                        
                        DateTime dtTransaction = clsCommon.Conv_dTransactionToDate(dr["dTransaction"].ToString());

                        // The row is copied whole by WriteTable; these checks only skip rows whose
                        // amount, class or date can't be read.
                        int intPrice = 0;
                        if (!int.TryParse(dr["intPrice"].ToString(), out intPrice))
                        {
                            continue;
                        }
                        int intTransactionClass = 0;
                        if (!int.TryParse(dr["intTransactionClass"].ToString(), out intTransactionClass))
                        {
                            continue;
                        }

                        if (dtTransaction == default(DateTime))
                        {
                            continue;
                        }

                        // WriteTable reopens the archive and checks for an existing key on every
                        // row, so running again over a window updates earlier copies instead of
                        // adding duplicates.
                        bool bWritten = WriteTable(dr, "t_Transaction", strArchiveDbPath);
                        if (bWritten)
                        {
                            // DeleteTransaction removes the ID from the main file and, with
                            // backups enabled, from the backup file as well.
                            DeleteTransaction(strRegistId);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Skipped rows, failed windows and failed writes leave bResult unchanged, so only
                // an exception makes the method return false.
                bResult = false;
                clsLog.FileSave(string.Format("ex:{0}", ex.ToString()));
                MessageBox.Show("DB分割中に例外エラーが発生しました。ex" + ex.ToString());
            }
            return bResult;
        }


        /// <summary>
        /// Creates a new file at strDstPath under strPassword and runs each source table's stored
        /// CREATE TABLE text in it, giving the same tables and column order without any data. A
        /// table whose CREATE fails is logged and skipped, and the method still returns true. Both
        /// connections are closed in finally, including after the early returns.
        /// </summary>
        public static bool CreateStructureCopyDb(string strSrcPath, string strDstPath, string strPassword)
        {
            bool bResult = true;

            clsSqlite SqliteSrc = new clsSqlite();
            clsSqlite SqliteDst = new clsSqlite();

            try
            {
                // 存在チェック
                if (!System.IO.File.Exists(strSrcPath))
                {
                    clsLog.FileSave("ファイルが存在しません。path:" + strSrcPath);
                    return false;
                }

                // ファイルを開く
                if (!SqliteSrc.Open(strSrcPath, strPassword))
                {
                    clsLog.FileSave("ファイルを開くことができませんでした。path:" + strSrcPath);
                    return false;
                }
                if (!SqliteDst.CreateDb(strDstPath, strPassword))
                {
                    clsLog.FileSave("ファイルを開くことができませんでした。path:" + strDstPath);
                    return false;
                }

                int intCntTable = 0;
                int intCntRecord = 0;

                // Only type='table' entries are replayed, so indexes, views and triggers in the
                // source are not recreated in the destination.
                DataSet dsTablesSrc = SqliteSrc.ReadRecord(" SELECT * FROM sqlite_master WHERE type='table' ORDER BY NAME; ");
                foreach (DataRow drTable in dsTablesSrc.Tables[0].Rows)
                {
                    string strTableName = drTable["name"].ToString();
                    string strSql = drTable["sql"].ToString();

                    if (!SqliteDst.ExecuteNonQuery(strSql))
                    {
                        clsLog.FileSave(string.Format("テーブル{0}の作成に失敗しました。", strTableName));
                        continue;
                    }
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                clsLog.FileSave("ex:" + ex.ToString());
            }
            finally
            {
                SqliteSrc.Close();
                SqliteSrc = null;
                SqliteDst.Close();
                SqliteDst = null;
            }

            return bResult;
        }


        /// <summary>
        /// Moves transactions dated before the current period into archive tables in the main file,
        /// one per yearly window, named t_Transaction followed by the window's first and last days
        /// joined by an underscore. These are the tables ListTransactionArchive finds and
        /// ReadTransaction_Viewer merges back into the list. The windows are worked out as in
        /// DivideDb. Each row is upserted into its archive table and deleted from the live table
        /// only when that write succeeds.
        /// </summary>
        public static bool DivideTable()
        {
            bool bResult = true;

            string strTableName = "t_Transaction";
            string strColumnName = "dTransaction";

            clsSqlite Sqlite = new clsSqlite();
            try
            {
                if (!Sqlite.Open(Properties.Settings.Default.DbFilePath, clsCommon.DbPassword))
                {
                    clsLog.FileSave("ファイルを開くことができませんでした。path:" + Properties.Settings.Default.DbFilePath);
                    return false;
                }

                DataSet dsDbMin = ReadTransaction("", string.Format(" {0} ASC LIMIT 1 ", strColumnName));
                if (dsDbMin == null)
                {
                    clsLog.FileSave("取引情報のレコードの取得に失敗しました。");
                    return false;
                }
                if (dsDbMin.Tables[0].Rows.Count == 0)
                {
                    return true;
                }
                DateTime dtMin = clsCommon.Conv_dTransactionToDate(dsDbMin.Tables[0].Rows[0][strColumnName].ToString());

                DateTime dtPeriodStart;
                // PeriodStart is read after the oldest date here, but the windows come out the
                // same as in DivideDb. An unparsable value again reaches the catch block through
                // AddSeconds on MinValue.
                DateTime.TryParse(ReadParameter("PeriodStart"), out dtPeriodStart);

                DateTime dtStart = dtPeriodStart;
                while (dtStart > dtMin)
                {
                    dtStart = dtStart.AddYears(-1);
                }
                DateTime dtEnd = dtPeriodStart.AddSeconds(-1);

                for (DateTime dt = dtStart; dt < dtEnd; dt = dt.AddYears(1))
                {
                    DateTime dtListEnd = dt.AddYears(1).AddSeconds(-1);
                    DataSet dsDbList = ReadTransaction(string.Format("{0} BETWEEN '{1}' AND '{2}'", strColumnName, dt.ToString("yyyyMMdd"), dtListEnd.ToString("yyyyMMdd")), "");
                    if (dsDbList == null || dsDbList.Tables[0].Rows.Count == 0)
                    {
                        continue;
                    }

                    string strArchiveTableName = string.Format("{0}{1}_{2}", strTableName, dt.ToString("yyyyMMdd"), dtListEnd.ToString("yyyyMMdd"));
                    // CreateStructureCopyTable returns true when the table already exists, so a
                    // rerun fills the same table. Unlike DivideDb, a failure here also sets the
                    // result to false.
                    if (!CreateStructureCopyTable(Properties.Settings.Default.DbFilePath, clsCommon.DbPassword, strTableName, strArchiveTableName))
                    {
                        bResult = false;
                        clsLog.FileSave("アーカイブテーブルの作成に失敗しました。");
                        continue;
                    }


                    // Column info comes from the live table and is used only to pick the
                    // primary-key columns for each row's WHERE.
                    DataSet dsColumnList = Sqlite.ReadRecord(string.Format(" PRAGMA TABLE_INFO ('{0}') ; ", strTableName));

                    int intCntInsert = 0;
                    int intCntDelete = 0;
                    foreach (DataRow drList in dsDbList.Tables[0].Rows)
                    {
                        string strSql = "";
                        string strWhere = "";
                        foreach (DataRow drTable in dsColumnList.Tables[0].Rows)
                        {
                            string strTableColumnName = drTable["name"].ToString();
                            string strColumnType = drTable["type"].ToString();
                            bool bColumnNotnull = drTable["notnull"].ToString() == "1" ? true : false;
                            bool bColumnPk = drTable["pk"].ToString() == "1" ? true : false;

                            if (bColumnPk)  // プライマリーキー
                            {
                                // With strRegistId as the only key, strWhere ends up as "
                                // strRegistId = 'ID' " once the trailing AND is cut after the
                                // loop.
                                strWhere += string.Format(" {0} = '{1}' AND", strTableColumnName, EscapeSqlValue(drList[strTableColumnName]));
                            }
                        }
                        strWhere = strWhere.Substring(0, strWhere.Length - 3);

                        // The existence check targets the archive table, which lives in the same
                        // main file, through a separate connection.
                        DataSet dsRecord = ReadTable(strWhere, "", "", strArchiveTableName, Properties.Settings.Default.DbFilePath);
                        bool bExist = (dsRecord != null && dsRecord.Tables[0].Rows.Count > 0) ? true : false;
                        bool bBlob = false;
                        byte[] bBinary = new byte[] { };

                        strSql = "";
                        if (bExist)
                        {
                            strSql += string.Format(" UPDATE `{0}` SET ", strArchiveTableName);
                        }
                        else
                        {
                            strSql += string.Format(" INSERT INTO `{0}` ", strArchiveTableName);
                            strSql += string.Format(" VALUES ");
                            strSql += string.Format(" ( ");
                        }

                        // Unlike WriteTable, values follow the DataSet's columns, and BLOBs are
                        // recognised by the .NET type byte[] rather than by the declared SQL type.
                        // The positional INSERT relies on the archive's column order matching
                        // SELECT * on the live table, which the copied CREATE statement provides.
                        foreach (DataColumn dc in dsDbList.Tables[0].Columns)
                        {
                            string strColumn = dc.ColumnName;
                            Type type = dc.DataType;

                            if (type == typeof(byte[]))
                            {
                                if (drList[strColumn].ToString().Length > 0)
                                {
                                    bBinary = (byte[])drList[strColumn];
                                    strSql += bExist ? string.Format(" {0} = @file_binary ", strColumn) : string.Format(" @file_binary ");
                                    bBlob = true;
                                }
                                else
                                {
                                    strSql += bExist ? string.Format(" {0} = null ", strColumn) : string.Format(" null ");
                                    bBlob = false;
                                }
                            }
                            else
                            {
                                strSql += bExist ? string.Format(" {0} = '{1}' ", strColumn, EscapeSqlValue(drList[strColumn])) : string.Format(" '{0}' ", EscapeSqlValue(drList[strColumn]));
                            }
                            strSql += string.Format(",");
                        }
                        strSql = strSql.Substring(0, strSql.Length - 1);
                        if (bExist)
                        {
                            strSql += string.Format(" WHERE {0} ", strWhere);
                        }
                        else
                        {
                            strSql += string.Format(" ) ");
                        }

                        // A failed archive write skips the delete, so that row stays in the live
                        // table and is tried again on the next run.
                        if (bBlob)
                        {
                            if (Sqlite.WriteRecord(strSql, bBinary))
                            {
                                intCntInsert++;
                            }
                            else
                            {
                                continue;
                            }
                        }
                        else
                        {
                            if (Sqlite.WriteRecord(strSql))
                            {
                                intCntInsert++;
                            }
                            else
                            {
                                continue;
                            }
                        }

                        // テーブルからレコードを削除する
                        strSql = string.Format(" DELETE FROM `{0}` WHERE {1} ", strTableName, strWhere);
                        // The delete reuses the primary-key condition built from the live row, so
                        // only the row just copied is removed.
                        if (Sqlite.WriteRecord(strSql))
                        {
                            intCntInsert++;
                        }
                        else
                        {
                            continue;
                        }

                        intCntDelete++;
                    }
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                clsLog.FileSave(string.Format("ex:{0}", ex.ToString()));
                MessageBox.Show("テーブル分割中に例外エラーが発生しました。ex" + ex.ToString());
            }
            finally
            {
                Sqlite.Close();
            }
            return bResult;
        }


        /// <summary>
        /// Creates strDstTable in the same file by taking strSrcTable's CREATE TABLE text from
        /// sqlite_master and replacing each occurrence of the source name with the destination
        /// name. If the destination already exists it returns true without changes, which is how
        /// DivideTable's reruns reuse a table. A failed lookup returns false, and the connection
        /// closes in finally.
        /// </summary>
        public static bool CreateStructureCopyTable(string strPath, string strPassword, string strSrcTable, string strDstTable)
        {
            bool bResult = true;

            clsSqlite Sqlite = new clsSqlite();
            try
            {
                //------------------------------------------------------------------------------------------
                // ファイルを開く
                if (!Sqlite.Open(strPath, strPassword))
                {
                    clsLog.FileSave("ファイルを開くことができませんでした。path:" + strPath);
                    return false;
                }

                // テーブル一覧を取得する
                DataSet dsTables = Sqlite.ReadRecord(string.Format(" SELECT * FROM sqlite_master WHERE name='{0}' ORDER BY NAME; ", strDstTable));
                if (dsTables == null)
                {
                    clsLog.FileSave("テーブルの検索に失敗しました。table:" + strDstTable);
                    return false;
                }
                // An existing destination counts as success, so no CREATE is attempted.
                if (dsTables.Tables[0].Rows.Count > 0)
                {
                    return true;
                }

                //------------------------------------------------------------------------------------------
                // テーブル定義を取得する
                DataSet dsResult = Sqlite.ReadRecord(string.Format(" SELECT * FROM sqlite_master WHERE name='{0}' ORDER BY NAME; ", strSrcTable));

                // Create SQLを取得する
                string strCreateSql = dsResult.Tables[0].Rows[0]["sql"].ToString();

                // Create SQLのテーブル記述を変更する
                strCreateSql = strCreateSql.Replace(strSrcTable, strDstTable);

                // Create SQLを実行する
                if (!Sqlite.ExecuteNonQuery(strCreateSql))
                {
                    bResult = false;
                    clsLog.FileSave(string.Format("テーブル{0}の作成に失敗しました。", strDstTable));
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                clsLog.FileSave("ex:" + ex.ToString());
            }
            finally
            {
                Sqlite.Close();
                Sqlite = null;
            }
            return bResult;
        }


        /// <summary>
        /// Adds a column to a table in the main file unless ExsistColumn already finds it, so
        /// repeated calls return true without changing anything. Table, column and type go into
        /// ALTER TABLE unquoted. Failures are logged and shown in a dialog.
        /// </summary>
        public static bool AddColumn(string strTable, string strColumn, string strType)
        {
            bool bResult = true;

            string strSql = "";

            if (ExsistColumn(strTable, strColumn))
            {
                return true;
            }

            try
            {
                strSql += string.Format(" ALTER TABLE {0} ADD COLUMN {1} {2} ", strTable, strColumn, strType);


                clsSqlite Sqlite = new clsSqlite();
                if (Sqlite.Open(Properties.Settings.Default.DbFilePath, clsCommon.DbPassword))
                {
                    if (!Sqlite.ExecuteNonQuery(strSql))
                    {
                        bResult = false;
                        clsLog.FileSave(string.Format("列追加に失敗しました。"));
                        MessageBox.Show("列追加に失敗しました。");
                    }
                }
                else
                {
                    bResult = false;
                    clsLog.FileSave(string.Format("ファイルオープンに失敗しました。"));
                }
                Sqlite.Close();
                Sqlite = null;
            }
            catch (Exception ex)
            {
                bResult = false;
                clsLog.FileSave(string.Format("ex:{0}", ex.ToString()));
                MessageBox.Show("列追加中に例外エラーが発生しました。ex" + ex.ToString());
            }

            return bResult;
        }


        public static DataSet ReadColumns(string strTable)
        {
            DataSet dsColumns = null;
            string strSql = "";
            try
            {
                strSql = string.Format(" PRAGMA table_info('{0}') ", strTable);

                clsSqlite Sqlite = new clsSqlite();
                if (Sqlite.Open(Properties.Settings.Default.DbFilePath, clsCommon.DbPassword))
                {
                    dsColumns = Sqlite.ReadRecord(strSql);
                }
                else
                {
                    clsLog.FileSave(string.Format("ファイルオープンに失敗しました。"));
                }
                Sqlite.Close();
                Sqlite = null;
            }
            catch (Exception ex)
            {
                clsLog.FileSave(string.Format("列の取得中に例外エラーが発生しました。sql:{0}\r\nex:{1}", strSql, ex.ToString()));
            }
            return dsColumns;
        }


        public static bool ExsistColumn(string strTable, string strColumn)
        {
            bool bExist = false;

            DataSet dsColumns = ReadColumns(strTable);
            if (dsColumns != null && dsColumns.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dsColumns.Tables[0].Rows)
                {
                    string strTemp = dr["name"].ToString();
                    if (strColumn == strTemp)
                    {
                        bExist = true;
                        break;
                    }
                }
            }

            return bExist;
        }


        /// <summary>
        /// Tests whether a file opens with the given password by listing its tables. It is true
        /// only when at least one table is listed, so a readable file with no tables also reports
        /// false. An open failure or an exception reports false.
        /// </summary>
        public static bool CheckPassword(string strPath, string strPass)
        {
            bool bResult = true;
            string strSql = string.Format(" SELECT * FROM sqlite_master WHERE type='table' ORDER BY NAME; ");

            try
            {
                clsSqlite Sqlite = new clsSqlite();
                // SQLiteファイル読み込み先設定
                if (Sqlite.Open(strPath, strPass))
                {
                    // SQLite ファイル読み込み
                    DataSet dsTables = Sqlite.ReadRecord(strSql);

                    bResult = (dsTables != null && dsTables.Tables[0].Rows.Count > 0) ? true : false;

                    Sqlite.Close();
                    Sqlite = null;
                }
                else
                {
                    bResult = false;
                    clsLog.FileSave(string.Format("ファイルオープンに失敗しました。"));
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                clsLog.FileSave(string.Format("sql:{0}\r\nex:{1}", strSql, ex.ToString()));
            }

            return bResult;
        }


        public static bool CopyEncryptDb(string strSrcPath, string strOldPassword, string strDstPath, string strNewPassword)
        {
            bool bResult = true;

            clsSqlite SqliteSrc = new clsSqlite();
            clsSqlite SqliteDst = new clsSqlite();

            try
            {
                // 存在チェック
                if (!System.IO.File.Exists(strSrcPath))
                {
                    clsLog.FileSave("ファイルが存在しません。path:" + strSrcPath);
                    return false;
                }

                // ファイルを開く
                if (!SqliteSrc.Open(strSrcPath, strOldPassword))
                {
                    clsLog.FileSave("ファイルを開くことができませんでした。path:" + strSrcPath);
                    return false;
                }
                if (!SqliteDst.CreateDb(strDstPath, strNewPassword))
                {
                    clsLog.FileSave("ファイルを開くことができませんでした。path:" + strDstPath);
                    return false;
                }

                int intCntTable = 0;
                int intCntRecord = 0;

                DataSet dsTablesSrc = SqliteSrc.ReadRecord(" SELECT * FROM sqlite_master WHERE type='table' ORDER BY NAME; ");
                foreach (DataRow drTable in dsTablesSrc.Tables[0].Rows)
                {
                    string strSql = "";
                    string strTableName = drTable["name"].ToString();

                    strSql = string.Format(" PRAGMA TABLE_INFO ('{0}') ; ", strTableName);
                    DataSet dsTablesColumn = SqliteSrc.ReadRecord(strSql);

                    // CREATE文生成
                    strSql = "";
                    strSql += string.Format(" CREATE TABLE {0} ", strTableName);
                    strSql += string.Format(" ( ");
                    foreach (DataRow drColumn in dsTablesColumn.Tables[0].Rows)
                    {
                        string strColumnName = drColumn["name"].ToString();         // 列名
                        string strColumnType = drColumn["type"].ToString();         // 型
                        bool bColumnNotnull = drColumn["notnull"].ToString() == "1" ? true : false;	//Not null
                        bool bColumnPk = drColumn["pk"].ToString() == "1" ? true : false;
                        
                        // A column strName of type TEXT marked not null becomes " strName TEXT NOT
                        // NULL,". The last comma is cut after the loop before the closing
                        // parenthesis.
                        strSql += string.Format(" {0} {1}", strColumnName, strColumnType);
                        if (bColumnNotnull)  // Not null
                        {
                            strSql += string.Format(" NOT NULL");
                        }
                        if (bColumnPk)  // プライマリーキー
                        {
                            strSql += string.Format(" PRIMARY KEY");
                        }
                        strSql += string.Format(",", strColumnName, strColumnType);
                    }
                    strSql = strSql.Substring(0, strSql.Length - 1);
                    strSql += string.Format(" ) ");

                    if (!SqliteDst.ExecuteNonQuery(strSql))
                    {
                        clsLog.FileSave(string.Format("テーブル{0}の作成に失敗しました。", strTableName));
                        continue;
                    }

                    // Insert
                    strSql = string.Format(" SELECT * FROM {0} ; ", strTableName);
                    // Rows are read with SELECT *, so the DataSet columns follow the same order as
                    // the CREATE just built, which the positional VALUES relies on.
                    DataSet dsDataSrc = SqliteSrc.ReadRecord(strSql);
                    for (int i = 0; i < dsDataSrc.Tables[0].Rows.Count; i++)
                    {
                        DataRow drData = dsDataSrc.Tables[0].Rows[i];

                        bool bBlob = false;
                        byte[] bBinary = new byte[] { };

                        strSql = "";
                        strSql += string.Format(" INSERT INTO {0} ", strTableName);
                        strSql += string.Format(" VALUES ");
                        strSql += string.Format(" ( ");
                        foreach (DataColumn dc in dsDataSrc.Tables[0].Columns)
                        {
                            string strColumn = dc.ColumnName;
                            Type type = dc.DataType;

                            // BLOB values are bound as @file_binary. Other values become quoted
                            // text, and DBNull becomes SQL null so nullable columns keep their
                            // nulls in the copy.
                            if (type == typeof(byte[]))
                            {
                                if (drData[strColumn].ToString().Length > 0)
                                {
                                    bBinary = (byte[])drData[strColumn];
                                    strSql += string.Format(" @file_binary ");
                                    bBlob = true;
                                }
                                else
                                {
                                    strSql += string.Format(" null ");
                                    bBlob = false;
                                }
                            }
                            else
                            {
                                strSql += drData[strColumn] == DBNull.Value ? " null " : string.Format(" '{0}' ", EscapeSqlValue(drData[strColumn]));
                            }
                            strSql += string.Format(",", drData[strColumn]);
                        }
                        strSql = strSql.Substring(0, strSql.Length - 1);
                        strSql += string.Format(" ) ");

                        // A failed row insert is neither logged nor retried; the loop moves on to
                        // the next row.
                        if (bBlob)
                        {
                            if (SqliteDst.WriteRecord(strSql, bBinary))
                            {
                                intCntRecord++;
                            }
                        }
                        else
                        {
                            if (SqliteDst.WriteRecord(strSql))
                            {
                                intCntRecord++;
                            }
                        }
                    }
                    intCntTable++;
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                clsLog.FileSave("ex:" + ex.ToString());
            }
            finally
            {
                // Both connections are closed here, including after the early returns for a
                // missing or unopenable source or an uncreatable destination.
                SqliteSrc.Close();
                SqliteSrc = null;
                SqliteDst.Close();
                SqliteDst = null;
            }

            return bResult;
        }
    }
}
