/*
 * Reads a Shift_JIS text file and splits it into lines. It picks a bank-export layout from the
 * first line whose comma-split field count matches a known shape, then passes all lines to that
 * layout's parser. Each parser fills the same six-column DataTable (date, item, amount, from, to,
 * note), with deposits positive and withdrawals negative. The result is exposed through read-only
 * properties, and only the path constructor fills them. The Write*Record methods go the other way:
 * they take a DataRow with a different column set and append one line per call to a UTF-8 file. On
 * any exception they log it and return false.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Security.Cryptography;
using System.Data.SqlClient;
using PdfiumViewer;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf;

namespace Dencho
{
	public class clsCsvAnalyze
	{
		// パス
		private string m_strPath = "";
		// ファイル全行
		private string[] m_strLines = new string[0];
		// フォーマット
		private CSVFormat m_CsvFormat = CSVFormat.Non;
		/// <summary>
		/// Stays null when the parameterless constructor is used; the path constructor always
		/// assigns it, with an empty table when no layout is recognised.
		/// </summary>
		private DataTable m_dtRecord;

		public string Path { get { return this.m_strPath; }}
		/// <summary>
		/// Returns the internal array itself, so element changes made by a caller are seen by this
		/// object.
		/// </summary>
		public string[] Lines { get { return this.m_strLines; }}
		public CSVFormat Format { get { return this.m_CsvFormat; }}
		public DataTable Record { get { return this.m_dtRecord; }}

		// CSVフォーマットタイプ
		public enum CSVFormat
		{
			/// <summary>
			/// Non is the result when no line matched any known shape; Record is then an empty
			/// table that still has its columns.
			/// </summary>
			Non, PayPay, Rakuten, Shinkin, Zengin, GMO
		};

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public clsCsvAnalyze()
		{
		}

		/// <summary>
		/// コンストラクタ：CSVファイルから
		/// </summary>
		/// <param name="strPath"></param>
		public clsCsvAnalyze(string strPath)
		{
			this.m_strPath      = strPath;

			// If the file cannot be opened, the exception propagates out of the constructor and no
			// object is created.
			Encoding    enc     = Encoding.GetEncoding("shift_jis");
			StreamReader    sr  = new StreamReader(this.m_strPath, enc);
			string strData      = sr.ReadToEnd();
			sr.Close();
			sr.Dispose();
			sr = null;

			// ファイルを行に分割（CRLFの行もLFの行も）
			this.m_strLines = strData.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);

			// 分類
			this.m_CsvFormat = ClassifyCsvFile(this.m_strLines);

			// Each parser rescans every line, not just the line that decided the format, and keeps
			// only lines of its own field count.
			switch(this.m_CsvFormat)
			{
				case CSVFormat.Shinkin:
					this.m_dtRecord = GetShinkinRecord(this.m_strLines);
					break;
				case CSVFormat.Rakuten:
					this.m_dtRecord = GeRakutenRecord(this.m_strLines);
					break;
				case CSVFormat.PayPay:
					this.m_dtRecord = GetPayPayRecord(this.m_strLines);
					break;
				case CSVFormat.Zengin:
					this.m_dtRecord = GetZenginRecord(this.m_strLines);
					break;
				case CSVFormat.GMO:
					this.m_dtRecord = GetGMORecord(this.m_strLines);
					break;
				case CSVFormat.Non:
				default:
					this.m_dtRecord = CreateDatatable();
					break;
			}
		}

		/// <summary>
		/// デストラクタ
		/// </summary>
		~clsCsvAnalyze()
		{
		}

		#region CSVファイル識別関連

		/// <summary>
		/// 読み込んだファイルの内容を見てCSVファイルの種別を判定する
		/// </summary>
		/// <param name="strLines"></param>
		/// <returns></returns>
		public CSVFormat ClassifyCsvFile(string[] strLines)
		{
			// Stays Non for an empty file or when no line has 4, 6, 12 or 13-with-"1" fields.
			CSVFormat   ret = CSVFormat.Non;

			// The first line with 4, 6 or 12 fields, or a transfer-format header record, decides the
			// format, and later lines are not looked at. Split(',') ignores quotes, so a quoted
			// comma changes the count.
			foreach (string s in strLines)
			{
				string[]    ss  = s.Split(',');
				if(ss.Length == 4)
				{
					ret = CSVFormat.Rakuten;
					break;
				}
				else if(ss.Length == 6)
				{
					// "\"メモ\""ならGMO
					// それ以外は信金出力のCSV
					if(ss[5] == "\"メモ\"")
					{
						ret         = CSVFormat.GMO;
					}
					else
					{
						ret         = CSVFormat.Shinkin;
					}
					break;
				}
				else if(ss.Length == 12)
				{
					ret = CSVFormat.PayPay;
					break;
				}
				// 全銀フォーマットのヘッダーレコード(1)
				else if(ss.Length == 13 && ss[0] == "1")
				{
					ret = CSVFormat.Zengin;
					break;
				}
			}

			return ret;
		}

		// ---------------------------------------------------------------
		// DataTable作成
		// 項目：日付,品名,金額,配布元,配布先,備考
		// 説明：                      
		// 金額の符号：入金(+), 出金(-)
		// ---------------------------------------------------------------
		public DataTable CreateDatatable()
		{
			// Rows added by the parsers may leave any column other than the date as DBNull when
			// the source field is missing or not numeric.
			DataTable   dtRecord    = new DataTable();
			dtRecord.Columns.Add(new DataColumn("日付",   typeof(DateTime)));
			dtRecord.Columns.Add(new DataColumn("品名",   typeof(string)));
			dtRecord.Columns.Add(new DataColumn("金額",   typeof(int)));
			dtRecord.Columns.Add(new DataColumn("配布元", typeof(string)));
			dtRecord.Columns.Add(new DataColumn("配布先", typeof(string)));
			dtRecord.Columns.Add(new DataColumn("備考",   typeof(string)));

			return dtRecord;
		}

		// ---------------------------------------------------------------
		// 信金用CSV形式を解析してDataTableを返す
		// strLines    対象ファイルの内容
		// ---------------------------------------------------------------
		public DataTable GetShinkinRecord(string[] strLines)
		{
			DataTable   dtRecord    = CreateDatatable();

			// 解析開始
			foreach (string s in strLines)
			{
				string[]    ss  = s.Split(',');
				// 項目数が5以外は無視
				if(ss.Length == 5)
				{
					// NewRow only creates a detached row; a row abandoned by the continue below is
					// never added to the table.
					DataRow dataRow = dtRecord.NewRow();

					// 日付の確認
					DateTime    dt;
					if(DateTime.TryParse(ss[0], out dt))
					{
						// The text was already checked by TryParse, and the DateTime column
						// converts it on assignment.
						dataRow["日付"]       = ss[0];
					}
					else
					{
						continue;				// 次の行を処理
					}
					// 品名
					dataRow["品名"]         = ss[1].Trim();

					// 支払金額
					int         intMoney    = 0;
					// Field 2 is a payment and field 3 a deposit. When both parse, the deposit
					// branch runs second and overwrites the amount. When neither parses, the
					// amount stays DBNull. Example: fields date,item,1000,,500 give amount -1000
					// with an empty 配布先.
					if(int.TryParse(ss[2], out intMoney))
					{
						dataRow["金額"]     = -intMoney;
						dataRow["配布先"]   = ss[3].Trim();
					}
					// 預金額
					if(int.TryParse(ss[3], out intMoney))
					{
						dataRow["配布元"]   = ss[2].Trim();
						dataRow["金額"]     = intMoney;
					}

					// 残高
					int         intBalance  = 0;
					if(int.TryParse(ss[4], out intBalance))
					{
						// N0 adds group separators, so a balance of 1234567 becomes the note
						// 残高\1,234,567.
						dataRow["備考"]     = "残高\\" + String.Format("{0:N0}", intBalance);
					}

					dtRecord.Rows.Add(dataRow);
				}
			}

			return dtRecord;
		}


		// ---------------------------------------------------------------
		// 楽天で出力したCSV形式を解析してDataTableを返す
		// strLines    対象ファイルの内容
		// 楽天はすべての欄を金額計算に利用
		// ---------------------------------------------------------------
		public DataTable GeRakutenRecord(string[] strLines)
		{
			DataTable   dtRecord    = CreateDatatable();

			// 解析開始
			foreach (string s in strLines)
			{
				string[]    ss  = s.Split(',');
				// 項目数が4以外は無視
				if(ss.Length == 4)
				{
					DataRow dataRow = dtRecord.NewRow();

					// 日付
					DateTime    dt;
					// Field 0 is read as an eight-digit year-month-day run and rebuilt with
					// hyphens. The length check keeps Substring from throwing on short text, and
					// such lines are skipped.
					if(ss[0].Length >= 8 && DateTime.TryParse(ss[0].Substring(0, 4) + "-" + ss[0].Substring(4, 2) + "-" + ss[0].Substring(6, 2), out dt))
					{
						dataRow["日付"]       = dt;
					}
					else
					{
						continue;				// 次の行を処理
					}

					// 金額についてはCSVを解釈
					// 入出金はこの項（＋－は付いている）
					int         intMoney    = 0;
					// The amount already carries its sign. A non-numeric value is stored as 0,
					// which keeps the int cast further down from meeting DBNull.
					if(int.TryParse(ss[1], out intMoney))
					{
						dataRow["金額"]     = intMoney;
					}
					else
					{
						dataRow["金額"]     = 0;
					}

					// 摘要に依頼人の表記がある場合にパースして配布先／配布元に格納する
					string[]    s1  = ss[3].Split(new string[] { "（依頼人名：" }, StringSplitOptions.None);
					if(s1.Length > 1)
					{
						dataRow["配布先"]   = s1[0];
						dataRow["配布元"]   = s1[1].Substring(0, s1[1].Length - 1);
					}
					else
					{
						// Without the marker, the description goes to 品名 for withdrawals and to
						// 配布先 for deposits.
						if((int)dataRow["金額"] < 0)
						{
							dataRow["品名"] = ss[3];
						}
						else
						{
							dataRow["配布先"] = ss[3];
						}
					}

					// 残高
					int         intBalance  = 0;
					// In this layout the balance is field 2, and field 3 is the description.
					if(int.TryParse(ss[2], out intBalance))
					{
						dataRow["備考"]     = "残高\\" + String.Format("{0:N0}", intBalance);
					}
					dtRecord.Rows.Add(dataRow);
				}
			}

			return dtRecord;
		}

		// ---------------------------------------------------------------
		// PayPayで出力したCSV形式を解析してDataTableを返す
		// strLines    対象ファイルの内容
		// PayPayは入金額、出金額列以を金額計算に利用
		// ---------------------------------------------------------------
		public DataTable GetPayPayRecord(string[] strLines)
		{
			DataTable   dtRecord    = CreateDatatable();
			
			// 解析開始
			foreach (string s in strLines)
			{
				string[]    ss  = s.Split(',');
				// 項目数が12以外は無視
				if(ss.Length == 12)
				{
					DataRow dataRow = dtRecord.NewRow();

					// 日付の確認
					DateTime    dt;
					// ﾀﾞﾌﾞﾙｺｰﾃｱｼｮﾝを削除してから日付データに変換
					for(int n = 0; n < ss.Length; n ++)
					{
						ss[n]   = ss[n].Replace("\"", "");
					}

					// Year, month and day sit in separate fields 0, 1 and 2 and are joined with
					// hyphens for parsing.
					string      strDate = ss[0] + "-" + ss[1] + "-" + ss[2];
					if(DateTime.TryParse(strDate, out dt))
					{
						dataRow["日付"]       = dt;
					}
					else
					{
						continue;				// 次の行を処理
					}

					// 出金額
					if(ss[8] != "")
					{
						dataRow["配布先"]   = ss[7];
						int         intMoney = 0;
						if(int.TryParse(ss[8], out intMoney))
						{
							dataRow["金額"]     = -intMoney;
						}
					}
					// 入金額
					else if(ss[9] != "")
					{
						// The transfer prefix, including its trailing space, is removed so only
						// the sender's name remains.
						dataRow["配布元"]   = ss[7].Replace("振込 ", "");
						int         intMoney    = 0;
						if(int.TryParse(ss[9], out intMoney))
						{
							dataRow["金額"]     = intMoney;
						}
					}
					// 実はダミー
					else
					{
						dataRow["配布先"]   = "";
						dataRow["配布元"]   = "";
						dataRow["金額"]     = 0;
					}

					// 残高
					int         intBalance  = 0;
					// Field 10 holds the balance.
					if(int.TryParse(ss[10], out intBalance))
					{
						dataRow["備考"]     = "残高\\" + String.Format("{0:N0}", intBalance);
					}

					dtRecord.Rows.Add(dataRow);
				}
			}

			return dtRecord;
		}

		// ---------------------------------------------------------------
		// 全銀フォーマット形式を解析してDataTableを返す
		// strLines    対象ファイルの内容                                 
		// ---------------------------------------------------------------
		public DataTable GetZenginRecord(string[] strLines)
		{
			// Name and date come from the last header record (type 1). Data records (type 2) that
			// follow reuse them until the next header. The header date is month and day (MMDD) and
			// is taken in the current year; a data record with no such date before it is skipped.
			DataTable   dtRecord    = CreateDatatable();

			// These two values carry over from one line to the next, so a header record applies to
			// every data record after it.
			string      strFromName = "";
			DateTime?   dtTradeDate = null;

			// 解析開始
			foreach (string s in strLines)
			{
				string[]    ss  = s.Split(',');
				// ヘッダーレコード(1)
				if(ss.Length == 13 && ss[0] == "1")
				{
					strFromName     = ss[4];
					DateTime    dt;
					// The current year is prepended to the header's date text. If that field is
					// not exactly four digits, TryParseExact fails and dtTradeDate resets to null
					// even if an earlier header was valid, so the data records that follow are
					// skipped.
					dtTradeDate     = DateTime.TryParseExact(DateTime.Today.Year + ss[5], "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out dt) ? dt : (DateTime?)null;
				}
				// データレコード(2)
				else if(ss.Length == 16 && ss[0] == "2")
				{
					// The row is created before the date check; the continue discards it
					// unattached.
					DataRow dataRow = dtRecord.NewRow();

					// 日付
					if(dtTradeDate == null)
					{
						continue;				// 次の行を処理
					}
					dataRow["日付"]     = dtTradeDate.Value;

					// 金額
					int         intMoney    = 0;
					dataRow["配布元"]   = strFromName;
					// 支払金額
					dataRow["配布先"]   = ss[8];

					if(int.TryParse(ss[9], out intMoney))
					{
						dataRow["金額"]     = intMoney;
					}
					else
					{
						dataRow["金額"]     = 0;
					}

					dtRecord.Rows.Add(dataRow);
				}
				// トレーラレーレコード(8)
				else if(ss.Length == 4 && ss[0] != "8")
				{
					continue;
				}
				// エンドレコード(9)
				else if(ss.Length == 2 && ss[0] != "9")
				{
					continue;
				}
			}

			return dtRecord;
		}

		// ---------------------------------------------------------------
		// GMOあおぞらで出力したCSV形式を解析してDataTableを返す
		// strLines    対象ファイルの内容                                 
		// トランザクションと項目数のみ判定
		// ---------------------------------------------------------------
		public DataTable GetGMORecord(string[] strLines)
		{
			DataTable   dtRecord    = CreateDatatable();

			// 解析開始
			foreach (string s in strLines)
			{
				string[]    ss  = s.Split(',');
				// 項目数が6以外は無視
				if(ss.Length == 6)
				{
					// The quoted header line also has six fields, but its first field is not a
					// date, so the date check below skips it.
					DataRow dataRow = dtRecord.NewRow();

					// ﾀﾞﾌﾞﾙｺｰﾃｱｼｮﾝを削除してから日付データに変換
					ss[0]   = ss[0].Replace("\"", "");
					ss[1]   = ss[1].Replace("\"", "");
					ss[2]   = ss[2].Replace("\"", "");
					ss[3]   = ss[3].Replace("\"", "");
					ss[4]   = ss[4].Replace("\"", "");
					ss[5]   = ss[5].Replace("\"", "");

					// 日付の確認
					DateTime
							dt;
					// Field 0 is taken as year, month and day digits. Missing parts become empty
					// strings, so the combined text fails to parse and the line is skipped.
					string  strY    = ss[0].Length >= 4 ? ss[0].Substring(0, 4) : "";
					string  strM    = ss[0].Length >= 6 ? ss[0].Substring(4, 2) : "";
					string  strD    = ss[0].Length >= 8 ? ss[0].Substring(6, 2) : "";
					if(DateTime.TryParse(strY + "/" + strM + "/" + strD, out dt))
					{
						dataRow["日付"]     = dt;
					}
					else
					{
						continue;				// 次の行を処理
					}

					// 入金額
					int         intMoney    = 0;
					// Field 2 is the deposit and field 3 the withdrawal, and field 1 gives the
					// name for either side. If both parse, the withdrawal runs last and wins.
					if(int.TryParse(ss[2], out intMoney))
					{
						dataRow["配布元"]   = ss[1].Trim();
						dataRow["金額"]     = intMoney;
					}
					// 出金額
					if(int.TryParse(ss[3], out intMoney))
					{
						dataRow["配布先"]   = ss[1].Trim();
						dataRow["金額"]     = -intMoney;
					}

					// 残高
					int         intBalance  = 0;
					if(int.TryParse(ss[4], out intBalance))
					{
						dataRow["備考"]     = "残高\\" + String.Format("{0:N0}", intBalance);
					}

					dtRecord.Rows.Add(dataRow);
				}
			}

			return dtRecord;
		}

		#endregion
		// ---------------------------------------------------------------
		// CSV取込用データ追記
		// ---------------------------------------------------------------
		// 楽天
		public bool WriteRakutenRecord(string strFilePath, DataRow dr)
		{
			// Returns true unless something throws. Any failure is logged and turned into false.
			bool	     ret	= true;

			try
			{
				// The row must carry every column read here. A missing column, or an unparsable
				// 取引日 or 取引金額, throws before the file is opened, so nothing is written.
				string   strKey = dr["登録ID"].ToString();
				{
					// 指定のCSVファイルに追記する。
					DateTime    tradeDate   = DateTime.Parse(dr["取引日"].ToString());
					string   strFrom	= dr["配布元"].ToString();
					string   strNaiyo	= dr["取引区分"].ToString();
					string   strName	= dr["品名"].ToString();
					int      money		= int.Parse(dr["取引金額"].ToString());
					string   strTo		= dr["配布先"].ToString();
					string   invoiceNo	= dr["ｲﾝﾎﾞｲｽNo"].ToString();
					string	 wakeNo		= dr["伝票No"].ToString();

					// Appends to the file, creating it if it does not exist.
					StreamWriter	sw = new StreamWriter(strFilePath,true, Encoding.UTF8);

					// 項目１：取引日
					sw.Write(tradeDate.ToString("yyyyMMdd"));		//取引日
					sw.Write(",");

					// 入出金の区別：品名の有無を見る
					// 品名が無い場合は出金処理
					if(strName == "")
					{
						if(strFrom == "")
						{
							// 項目２：出金記録
							sw.Write(money);
							sw.Write(",");

							// 項目３：品名記録なし
							sw.Write(" ");
							sw.Write(",");

							// 項目４：配布先
							sw.Write(strTo);
						}
						else
						{
							// 項目２：出金記録
							sw.Write(money);
							sw.Write(",");

							// 項目３：品名記録なし
							sw.Write(" ");
							sw.Write(",");

							// 項目４：配布先
							sw.Write(strTo + "（依頼人名：" + strFrom + "）");
						}
					}
					// 品名がある場合（入金処理）
					else
					{
						// 項目２：入金記録
						sw.Write(money);
						sw.Write(",");

						// 項目３：品名記録なし
						sw.Write(" ");
						sw.Write(",");

						// 項目４：品名記録
						sw.Write(strName);
					}
					// 項目５：請求書No
					sw.Write(",");
					sw.WriteLine();
					sw.Close();
				}
			}
			catch(Exception ex)
			{
				ret = false;
				clsLog.FileSave("ex:" + ex.ToString());
			}

			return ret;
		}
		// 信金
		public bool WriteShinkinRecord(string strFilePath, DataRow dr)
		{
			bool	     ret	= true;

			try
			{
				string   strKey = dr["登録ID"].ToString();
				{
					// 指定のCSVファイルに追記する。
					DateTime	tradeDate	= DateTime.Parse(dr["取引日"].ToString());
					string   strFrom	= dr["配布元"].ToString();
					string   strNaiyo	= dr["取引区分"].ToString();
					string   strName	= dr["品名"].ToString();
					int      money		= int.Parse(dr["取引金額"].ToString());
					string   strTo		= dr["配布先"].ToString();
					string   invoiceNo	= dr["ｲﾝﾎﾞｲｽNo"].ToString();
					string	 wakeNo		= dr["伝票No"].ToString();

					StreamWriter	sw = new StreamWriter(strFilePath,true, Encoding.UTF8);

					// 項目１：取引日
					sw.Write(tradeDate.ToString("yyyy/MM/dd"));		//取引日
					sw.Write(",");

					// 入出金の区別：品名、配布元の有無を見る
					// 品名が無い場合は出金処理
					if(strName == "")
					{
						// 項目２：品名記録なし
						sw.Write(" ");
						sw.Write(",");

						// 項目３：出金記録
						sw.Write(money);
						sw.Write(",");
						
						// 項目４：配布先
						sw.Write(strTo);
						
					}
					else if(strFrom == "")
					{
						// 項目２：品名記録
						sw.Write(strName);
						sw.Write(",");

						// 項目３：出金記録
						sw.Write(money);
						sw.Write(",");
						
						// 項目４：配布先
						sw.Write(strTo);
					}
					// 品名、配布元がある場合（入金処理）
					else
					{
						// 項目２：品名記録
						sw.Write(strName);
						sw.Write(",");

						// 項目３：預入先
						sw.Write(strFrom);
						sw.Write(",");

						// 項目４：入金記録
						sw.Write(money);
					}

					// 項目５：請求書No
					sw.Write(",");
					sw.Write(" ");
					sw.WriteLine();
					sw.Close();
				}
			}
			catch(Exception ex)
			{
				ret = false;
				clsLog.FileSave("ex:" + ex.ToString());
			}

			return ret;
		}

		// PayPay
		public bool WritePayPayRecord(string strFilePath, DataRow dr)
		{
			bool	     ret	= true;

			try
			{
				string   strKey = dr["登録ID"].ToString();
				{
					// 指定のCSVファイルに追記する。
					DateTime	tradeDate	= DateTime.Parse(dr["取引日"].ToString());
					string   strFrom	= dr["配布元"].ToString();
					string   strNaiyo	= dr["取引区分"].ToString();
					string   strName	= dr["品名"].ToString();
					int      money		= int.Parse(dr["取引金額"].ToString());
					string   strTo		= dr["配布先"].ToString();
					string   invoiceNo	= dr["ｲﾝﾎﾞｲｽNo"].ToString();
					string	 wakeNo		= dr["伝票No"].ToString();

					StreamWriter	sw = new StreamWriter(strFilePath,true, Encoding.UTF8);

					// 項目1：決済方法名
					sw.Write("1");
					sw.Write(",");

					// 項目2：決済ID
					sw.Write(" ");
					sw.Write(",");

					// 項目３：取引ID
					sw.Write(" ");
					sw.Write(",");

					// 項目４：日時
					sw.Write(" ");
					sw.Write(",");

					// 項目５：品名記録
					sw.Write(" ");
					sw.Write(",");

					// 項目６：配布先
					sw.Write(strTo);

					sw.Write(",");

					// 項目７：金額記録
					sw.Write(money);
					sw.Write(",");

					// 項目８：配布元
					sw.Write(strFrom);
					sw.WriteLine();
					sw.Close();
				}
			}
			catch(Exception ex)
			{
				ret = false;
				clsLog.FileSave("ex:" + ex.ToString());
			}

			return ret;
		}
	}
}
