/*
 * Wraps one SQLite connection (Microsoft.Data.Sqlite) that the class opens, queries and closes,
 * and logs every failure through clsLog.FileSave instead of throwing. Open or CreateDb must
 * succeed first: every other query method checks the shared connection field and returns false or
 * null while it is missing or closed. Writes go through WriteRecord inside their own transaction,
 * ExecuteNonQuery runs a bare statement, and ReadRecord copies a query result into a one-table
 * DataSet. Each method returns a bool or null to signal failure, and the detail goes only to the
 * log file.
 */
using System;
using System.IO;
using System.Data;
using Microsoft.Data.Sqlite;
using SQLitePCL;


    public class clsSqlite
    {
        /// <summary>
        /// The single connection shared by all methods; replaced by Open and CreateDb, and set to
        /// null by Close once disposed.
        /// </summary>
        private SqliteConnection m_cnn = null;

        /// <summary>
        /// Holds the text of the latest message passed to OutputMessage.
        /// </summary>
        private string m_strMessage = "";

        public clsSqlite()
        {
            // Initializes the SQLitePCL native provider, which must happen before any
            // SqliteConnection is opened.
            Batteries_V2.Init();
        }

        ~clsSqlite()
        {
            // Disposes a connection still held when the object is collected without Close being
            // called.
            if (m_cnn != null)
            {
                m_cnn.Dispose();
                m_cnn = null;
            }
        }

        /// <summary>
        /// メッセージを出力する
        /// </summary>
        /// <param name="str">メッセージ</param>
        public void OutputMessage(string str)
        {
            // Stores the text before logging, so the latest message survives even when the file
            // write fails silently.
            m_strMessage = str;

            clsLog.FileSave(str);
        }

        /// <summary>
        /// SQLITEオープンメソッド
        /// </summary>
        /// <returns></returns>
        public bool Open(string strPath, string strPassword)
        {
            bool bRet = true;

            // A missing file fails before the old connection is touched, so an already open
            // database stays usable.
            if (!File.Exists(strPath))
            {
                OutputMessage("ファイルが存在しません。path:" + strPath);
                return false;
            }

            try
            {
                SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
                // Mono の MONO_IOMAP はネイティブの SQLite には効かないので、区切りの \ をここで直す
                builder.DataSource = strPath.Replace('\\', Path.DirectorySeparatorChar);
                // ReadWrite mode does not create files; a new database must go through CreateDb
                // instead.
                builder.Mode = SqliteOpenMode.ReadWrite;
                // An empty password leaves the Password key out of the connection string entirely.
                if (strPassword != "")
                {
                    builder.Password = strPassword;
                }

                // A connection still open from an earlier Open is closed first. A failed Open still
                // leaves the new, unopened connection in the field, so the closed-state checks below
                // reject later calls.
                Close();
                m_cnn = new SqliteConnection();
        
                m_cnn.ConnectionString = builder.ToString();

                m_cnn.Open();
            }
            catch (Exception ex)
            {
                bRet = false;
                OutputMessage("ex:" + ex.ToString());
            }
            return bRet;
        }

        /// <summary>
        /// SQLITE切断メソッド
        /// </summary>
        /// <returns></returns>
        public bool Close()
        {
            // Calling Close again, or before any Open, just reports success.
            if ((m_cnn == null) || (m_cnn.State == ConnectionState.Closed))
            {
                return true;
            }

            bool bRet = true;
            try
            {
                m_cnn.Close();
                m_cnn.Dispose();
                // Nulling the field makes the query methods' guard reject calls until the next
                // Open or CreateDb.
                m_cnn = null;
            }
            catch (Exception ex)
            {
                bRet = false;
                OutputMessage("ex:" + ex.ToString());
            }
            return bRet;
        }

        /// <summary>
        /// レコード書き込みメソッド
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public bool WriteRecord(string strSql)
        {
            // Returns false without logging when no open connection exists, unlike the failure
            // paths below.
            if ((m_cnn == null) || (m_cnn.State == ConnectionState.Closed))
            {
                return false;
            }

            bool    bRet = true;
            // The statement runs inside its own transaction, so it is committed as a whole or
            // rolled back as a whole.
            SqliteTransaction   tran = m_cnn.BeginTransaction();
            SqliteCommand       cmd = m_cnn.CreateCommand();

            try
            {
                cmd.CommandText = strSql;

                // A negative count is treated as failure and rolled back; zero affected rows still
                // commits and returns true.
                if (cmd.ExecuteNonQuery() >= 0)
                {
                    tran.Commit();
                }
                else
                {
                    tran.Rollback();
                    bRet = false;
                    OutputMessage("sqlの実行に失敗しました:" + strSql);
                }
            }
            catch (Exception ex)
            {
                tran.Rollback();
                bRet = false;
                OutputMessage(string.Format("sql:{0}\r\nex:{1}", strSql, ex.ToString()));
            }
            finally
            {
                // Disposal runs on every path, after either Commit or Rollback.
                tran.Dispose();
                cmd.Dispose();
            }

            return bRet;
        }

        /// <summary>
        /// バイナリデータ込みレコード書き込みメソッド
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public bool WriteRecord(string strSql, Byte[] file_binary)
        {
            if ((m_cnn == null) || (m_cnn.State == ConnectionState.Closed))
            {
                return false;
            }

            bool    bRet = true;
            SqliteTransaction   tran = m_cnn.BeginTransaction();
            SqliteCommand       cmd = m_cnn.CreateCommand();

            try
            {
                cmd.CommandText = strSql;

                // The SQL text must reference the @file_binary placeholder; the byte array is
                // bound to it as a BLOB.
                SqliteParameter file_param = cmd.Parameters.Add("@file_binary", SqliteType.Blob);
                file_param.Value = file_binary;

                if (cmd.ExecuteNonQuery() >= 0)
                {
                    tran.Commit();
                }
                else
                {
                    tran.Rollback();
                    bRet = false;
                    OutputMessage("sqlの実行に失敗しました:" + strSql);
                }
            }
            catch (Exception ex)
            {
                tran.Rollback();
                bRet = false;
                OutputMessage(string.Format("sql:{0}\r\nex:{1}", strSql, ex.ToString()));
            }
            finally
            {
                tran.Dispose();
                cmd.Dispose();
            }

            return bRet;
        }

        /// <summary>
        /// レコード読み込みメソッド
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public DataSet ReadRecord(string strSql)
        {
            if ((m_cnn == null) || (m_cnn.State == ConnectionState.Closed))
            {
                return null;
            }

            // Both a closed connection and any failure during the read return null, so callers
            // must check for it.
            DataSet         ds = new DataSet();
            SqliteCommand   cmd = m_cnn.CreateCommand();
            SqliteDataReader dr = null;

            try
            {
                cmd.CommandText = strSql;
                dr = cmd.ExecuteReader();
                // The result always lands in Tables[0], whose columns copy each field's name and
                // reported type in order.
                ds.Tables.Add();
                for (int i = 0; i < dr.FieldCount; i++)
                {
                    string columnName = dr.GetName(i);
                    Type columnType = dr.GetFieldType(i);
                    DataColumn column = new DataColumn(columnName, columnType);
                    // Two result columns with the same name, such as from a join without aliases,
                    // make Add throw, so the whole read returns null.
                    ds.Tables[0].Columns.Add(column);
                }
                
                while (dr.Read())
                {
                    DataRow row = ds.Tables[0].NewRow();
                    for (int i = 0; i < dr.FieldCount; i++)
                    {
                        string columnName = dr.GetName(i);
                        var columnValue = dr[columnName];
                        Type columnType = dr.GetFieldType(i);

                        try
                        {
                            // Integer columns, including long, are reparsed as long; NULL stays
                            // DBNull instead of becoming 0.
                            if ( (columnType == typeof(Int32)) 
                                || (columnType == typeof(Int16))
                                || (columnType == typeof(int))
                                || (columnType == typeof(long))
                                )
                            {
                                long longValue = 0;
                                // For example, a stored 42 prints as "42" and parses to 42L; a
                                // NULL prints as an empty string, fails the parse and becomes
                                // DBNull.
                                row[columnName] = ((long.TryParse(columnValue.ToString(), out longValue)) ? (object)longValue : DBNull.Value);
                            }
                            else
                            {
                                if (dr[columnName] != null)
                                {
                                    // DBNull is not null, so SQL NULLs in non-integer columns are
                                    // copied through as DBNull as well.
                                    row[columnName] = columnValue;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A cell that fails to convert is only logged; the row is still added
                            // with that cell left at its default.
                            OutputMessage(string.Format("column name:{0}, column type:{1}, value:{2}" +
                                "\r\nex:{3}", columnName, columnType.ToString(), columnValue, ex.ToString()));
                        }
                    }
                    ds.Tables[0].Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                // A failure after some rows were read discards them all rather than returning a
                // partial table.
                ds = null;
                OutputMessage(string.Format("sql:{0}\r\nex:{1}", strSql, ex.ToString()));
            }
            finally
            {
                dr = null;
                cmd.Dispose();
            }

            return ds;
        }

        /// <summary>
        /// インサート、デリートメソッド
        /// </summary>
        /// <returns></returns>
        public bool ExecuteNonQuery(string strSql)
        {
            if ((m_cnn == null) || (m_cnn.State == ConnectionState.Closed))
            {
                return false;
            }

            bool bRet = true;

            // No transaction is opened here, so the statement runs under SQLite's own automatic
            // commit.
            SqliteCommand cmd = m_cnn.CreateCommand();

            try
            {
                cmd.CommandText = strSql;

                // Only a negative affected-row count counts as failure; zero rows affected returns
                // true.
                if (cmd.ExecuteNonQuery() < 0)
                {
                    bRet = false;
                    OutputMessage("sqlの実行に失敗しました:" + strSql);
                }
            }
            catch (Exception ex)
            {
                bRet = false;
                OutputMessage(string.Format("sql:{0}\r\nex:{1}", strSql, ex.ToString()));
            }
            finally
            {
                cmd.Dispose();
            }

            return bRet;
        }

        /// <summary>
        /// DB新規作成用
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public bool CreateDb(string strPath, string strPassword)
        {
            bool bRet = true;
            try
            {
                SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
                // Backslash separators are converted the same way as in Open so one stored path
                // works on either platform.
                builder.DataSource = strPath.Replace('\\', Path.DirectorySeparatorChar);
                // ReadWriteCreate creates the file when it is missing and opens it when it already
                // exists, so no existence check is needed.
                builder.Mode = SqliteOpenMode.ReadWriteCreate;
                if (strPassword != "")
                {
                    builder.Password = strPassword;
                }

                // CreateDb closes any existing connection in the field before replacing it, and
                // opens or creates the file in one step.
                Close();
                m_cnn = new SqliteConnection(builder.ToString());

                // On success the new database stays open as the shared connection, ready for the
                // other methods without a separate Open.
                m_cnn.Open();
            }
            catch (Exception ex)
            {
                bRet = false;
                OutputMessage("ex:" + ex.ToString());
            }
            return bRet;
        }
    }
