/*
 * Drives one hidden Excel application through COM interop so that callers can open or create a
 * workbook, pick a worksheet, and read, write, format and restructure its cells by 1-based row and
 * column numbers. The constructor starts the application and takes its Workbooks collection.
 * OpenExcelFile or CreateExcelFile then sets the current workbook and its sheet collection, and
 * SelectSheet sets the current sheet and its Cells range, which every cell, row and column method
 * indexes. Each of those methods builds temporary Range objects from the shared Cells range and
 * hands them back with Marshal.ReleaseComObject. Many methods log exceptions through
 * clsLog.FileSave and return false, while the row, column, sort and font methods without a catch
 * let exceptions reach the caller. CloseExcelFile releases every held object from the cells
 * outward, quits the application, and is also called by the finalizer.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

#pragma warning disable CS0219

/// <summary>
/// Excel操作クラス
/// </summary>
public class clsExcelOperation
{
    /// <summary>エクセルアプリケーション オブジェクト</summary>
    private Application xlsApp = null;
    /// <summary>ワークブック オブジェクト</summary>
    private Workbooks xlsBooks = null;
    /// <summary>ワークブック オブジェクト</summary>
    private _Workbook xlsBook = null;
    /// <summary>シートス オブジェクト</summary>
    private Sheets xlsSheets = null;
    /// <summary>ワークシート オブジェクト</summary>
    private _Worksheet xlsSheet = null;
    /// <summary>セル オブジェクト</summary>
    private Range xlsCells = null;

    /// <summary>
    /// エクセルアプリケーション オブジェクト
    /// </summary>
    public Application App
    {
        // Holds the application object from the constructor onward and becomes null once
        // CloseExcelFile has released it.
        get
        {
            return xlsApp;
        }
    }

    /// <summary>
    /// ワークブック オブジェクト
    /// </summary>
    public Workbooks Books
    {
        // The constructor takes this collection once. OpenExcelFile, CreateExcelFile and the
        // file-based CopySheet all open or add workbooks through it, and CloseExcelFile sets it to
        // null.
        get
        {
            return xlsBooks;
        }
    }

    /// <summary>
    /// ワークブック オブジェクト
    /// </summary>
    public _Workbook Book
    {
        // The current workbook. It is null until OpenExcelFile or CreateExcelFile succeeds. The
        // template book that the file-based CopySheet opens never replaces it.
        get
        {
            return xlsBook;
        }
    }

    /// <summary>
    /// シート オブジェクト
    /// </summary>
    public Sheets Sheets
    {
        // The sheet collection of the current workbook. After OpenExcelFile it is the workbook's
        // Worksheets, and after CreateExcelFile it is the workbook's Sheets. The sheet methods
        // index it by a 1-based number or by a name.
        get
        {
            return xlsSheets;
        }
    }

    /// <summary>
    /// ワークシート オブジェクト
    /// </summary>
    public _Worksheet Sheet
    {
        // SelectSheet sets this field, but DeleteSheet and both CopySheet overloads also overwrite
        // it with the sheet they last addressed. So it is not always the sheet that Cells belongs
        // to.
        get
        {
            return xlsSheet;
        }
    }

    /// <summary>
    /// セル オブジェクト
    /// </summary>
    public Range Cells
    {
        // Every cell, row and column method indexes this range as [row, column], starting at 1. It
        // is null until SelectSheet or the file-based CopySheet sets it, so those methods need one
        // of them to run first.
        get
        {
            return xlsCells;
        }
    }


    /// <summary>
    /// コンストラクタ
    /// </summary>
    public clsExcelOperation()
    {
        // Creates the COM object registered under the given class ID and casts it to the interop
        // Application interface. If creation or the cast fails, the constructor throws, so every
        // constructed instance holds a live application object.
        xlsApp = (Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));

        // 表示はしない
        xlsApp.Visible = false;
        // 警告表示はしない
        xlsApp.DisplayAlerts = false;
        // イベントは無効化
        xlsApp.EnableEvents = false;
        // Workbooks コレクションのポインタ取得
        xlsBooks = xlsApp.Workbooks;

    }


    /// <summary>
    /// デストラクタ
    /// </summary>
    ~clsExcelOperation()
    {
        // Excelファイルを閉じる
        CloseExcelFile();
    }



    /// ==============================================================
    /// <summary>
    /// Excelファイルを開く
    /// </summary>
    /// <param name="strFilePath">Excelファイルのパス</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool OpenExcelFile(string strFilePath)
    {
        // The flag starts true and only the catch clears it, so false means that either Open or
        // the Worksheets lookup threw, and the exception text is in the log.
        bool bRetValue = true;
        // The 0 after the path is Open's UpdateLinks argument. Every other optional argument is
        // left to Excel through Missing.Value. xlsBook and xlsSheets are simply assigned, so a
        // second open replaces the current workbook as the target of later calls.
        try
        {
            // Excelファイルを開く
            xlsBook = xlsBooks.Open(
                    strFilePath,
                    0,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value);

            // Sheetsのポインタを取得
            xlsSheets = xlsBook.Worksheets;
        }
        catch (Exception ex)
        {
            // エラーログ
            clsLog.FileSave(ex.ToString());
            bRetValue = false;
        }
        return bRetValue;
    }



    /// ==============================================================
    /// <summary>
    /// Excelドキュメントを保存する
    /// </summary>
    /// <param name="strFilePath">対象Excelファイルパス</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool SaveExcelFile(string strFilePath)
    {
        // The return only reports whether Save or SaveCopyAs threw. It does not say which of the
        // two ran.
        bool bRetValue = true;
        try
        {
            // ファイルの存在確認
            if (System.IO.File.Exists(strFilePath))
            {
                // A file already exists at strFilePath. Save writes the workbook back to the path
                // it was opened from, which is strFilePath only when the book was opened from that
                // same path.
                xlsBook.Save();
            }
            else
            {
                // No file exists at strFilePath yet. SaveCopyAs writes a copy there while the open
                // workbook keeps its own name and path. A second call with the same path then
                // takes the Save branch above instead.
                xlsBook.SaveCopyAs(strFilePath);
            }
        }
        catch (Exception ex)
        {
            // エラーログ
            clsLog.FileSave(ex.ToString());
            bRetValue = false;
        }
        return bRetValue;
    }



    /// ==============================================================
    /// <summary>
    /// Excelファイルを閉じる
    /// ファイルを開いている場合は、強制的に閉じます。
    /// </summary>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool CloseExcelFile()
    {
        // Each field is set to null right after it is released. A repeated call, such as from the
        // finalizer after an explicit close, therefore skips every branch and returns true.
        bool bRetValue = true;
        try
        {

            // オブジェクト解放
            if (xlsCells != null)
            {
                // Releases run from the innermost object (cells) out to the application, the
                // reverse of the order in which the fields are filled.
                Marshal.ReleaseComObject(xlsCells);
                xlsCells = null;
            }

            // オブジェクト解放
            if (xlsSheet != null)
            {
                Marshal.ReleaseComObject(xlsSheet);
                xlsSheet = null;
            }
            // オブジェクト解放
            if (xlsSheets != null)
            {
                Marshal.ReleaseComObject(xlsSheets);
                xlsSheets = null;
            }

            // オブジェクト解放
            if (xlsBook != null)
            {
                // ファイル強制クローズ
                xlsBook.Close(Missing.Value, Missing.Value, Missing.Value);
                // Close has to run before the release, because it needs the live reference. With
                // DisplayAlerts turned off in the constructor, no prompt appears.
                Marshal.ReleaseComObject(xlsBook);
                xlsBook = null;
            }

            // オブジェクト解放
            if (xlsBooks != null)
            {
                Marshal.ReleaseComObject(xlsBooks);
                xlsBooks = null;
            }

            // エクセルアプリケーション終了
            if (xlsApp != null)
            {
                // Quit runs after the workbook and its collection are released and before the
                // application reference itself is released. After this, the instance cannot open
                // or create another workbook.
                xlsApp.Quit();
            }

            // オブジェクト解放
            if (xlsApp != null)
            {
                Marshal.ReleaseComObject(xlsApp);
                xlsApp = null;
            }
        }
        catch (Exception ex)
        {
            // エラーログ
            clsLog.FileSave(ex.ToString());
            // If an exception stops the sequence partway, the fields not yet reached stay set, so
            // a later call resumes at the first one still held.
            bRetValue = false;
        }
        return bRetValue;
    }


    /// ==============================================================
    /// <summary>
    /// Excelファイルを新規作成する
    /// </summary>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool CreateExcelFile()
    {
        bool bRetValue = true;
        // Add with Type.Missing creates a new workbook with Excel's default sheets and no file
        // path. SaveExcelFile therefore takes its SaveCopyAs branch for any path that does not
        // exist yet. This method reads Sheets rather than Worksheets, so chart sheets would also
        // be part of xlsSheets.
        try
        {
            // ブックを追加（追加したブックを操作対象にする）
            xlsBook = xlsBooks.Add(Type.Missing);

            // Sheetsのポインタを取得
            xlsSheets = xlsBook.Sheets;
        }
        catch (Exception ex)
        {
            // エラーログ
            clsLog.FileSave(ex.ToString());
            bRetValue = false;
        }
        return bRetValue;
    }


    /// ==============================================================
    /// <summary>
    /// シートがExcelファイル内に存在するか確認する
    /// </summary>
    /// <param name="objSheet">シート名またはシートIndex(int or string)</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool ExistsSheet(object objSheet)
    {
        Boolean bRetValue = false;
        try
        {
            // The whole collection is scanned with no early exit. An int argument is a 1-based
            // index, as xlsSheets[objSheet] takes it; any other value is matched by name. A null
            // argument throws and is logged as false.
            int intIndex = 0;
            // Each element is cast to _Worksheet. If the collection holds any other kind of sheet,
            // the cast throws and the method returns false.
            foreach (_Worksheet worksheet in xlsSheets)
            {
                intIndex++;
                // For example, with three sheets, objSheet 2 matches on the second pass, and
                // objSheet 5 never matches. A boxed long such as 2L is not an int, so it is
                // compared as the name "2". Name matching uses ordinal string equality, so case
                // must match exactly.
                if (objSheet is int ? (int)objSheet == intIndex : worksheet.Name == objSheet.ToString())
                {
                    bRetValue = true;
                }
                
            }
        }
        catch (Exception ex)
        {
            // エラーログ
            clsLog.FileSave(ex.ToString());
            bRetValue = false;
        }
        return bRetValue;
    }



    /// ==============================================================
    /// <summary>
    /// 操作対象のシートを設定する
    /// </summary>
    /// <param name="objSheet">シート名またはシートIndex(int or string)</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool SelectSheet(object objSheet)
    {
        bool bRetValue = true;
        // xlsSheets[objSheet] accepts a 1-based index or a sheet name. An unknown one throws
        // before either field changes, so xlsSheet and xlsCells keep their previous sheet.
        // Select(true) replaces the current selection, which also makes the sheet active.
        try
        {
            // 指定シートを選択
            xlsSheet = (_Worksheet)xlsSheets[objSheet];
            // Cells（全てのセル）のポインタを取得
            xlsCells = xlsSheet.Cells;

            // 選択したSheetをアクティブにする。
            xlsSheet.Select(true);
        }
        catch (Exception ex)
        {
            // エラーログ
            clsLog.FileSave(ex.ToString());
            bRetValue = false;
        }
        return bRetValue;
    }



    /// ==============================================================
    /// <summary>
    /// 指定シートを削除する
    /// </summary>
    /// <param name="objSheet">シート名またはシートIndex(int or string)</param>
    /// <returns>true:成功, false:失敗</returns>

    /// ==============================================================
    public bool DeleteSheet(object objSheet)
    {
        bool bRetValue = true;
        try
        {
            // The sheet is looked up by 1-based index or by name and deleted; with alerts off,
            // Excel shows no confirmation. Later sheets move down one index, so deleting by
            // ascending index in a loop skips every other sheet. xlsCells is not touched, so if
            // the deleted sheet was the selected one, call SelectSheet before any cell method.
            xlsSheet = (_Worksheet)xlsSheets[objSheet];
            xlsSheet.Delete();
        }
        catch (Exception ex)
        {
            // エラーログ
            clsLog.FileSave(ex.ToString());
            bRetValue = false;
        }
        return bRetValue;
    }



    /// ==============================================================
    /// <summary>
    /// 指定シートを最後尾にコピーする
    /// </summary>
    /// <param name="src">元シート名</param>
    /// <param name="dst">先シート名</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool CopySheet(object src, string dst)
    {
        // Anchors on the last sheet. With three sheets, pos is 3, the copy lands at index 4, and
        // it is renamed dst. The empty string only fills the unused fourth parameter so that the
        // four-argument overload is chosen.
        return this.CopySheet(src, dst, xlsSheets.Count, "");
    }



    /// ==============================================================
    /// <summary>
    /// 指定シートを指定位置にコピーする
    /// </summary>
    /// <param name="src">元シート名</param>
    /// <param name="dst">先シート名</param>
    /// <param name="pos">先シートの位置</param>
    /// <param name="dummy">未使用</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool CopySheet(object src, string dst, int pos, string dummy)
    {
        // The flag starts false, so a src that matches no sheet returns false without a log entry.
        bool bRetValue = false;
        try
        {
            _Worksheet findWs = null;
            // Scans by 1-based index for a sheet whose Name equals src exactly. The (string)src
            // cast throws for any non-string src, which is logged and returns false.
            for (int i = 1; i <= xlsSheets.Count; i++)
            {
                findWs = (_Worksheet)xlsSheets[i];
                if (findWs.Name == (string)src)
                {
                    // The copy goes after the sheet at pos and so lands at pos + 1, and each later
                    // sheet moves up one. Example: with sheets A, B, C, copying C with pos 1 and
                    // dst "D" gives A, D, B, C, and index 2 is the renamed copy. A pos of 0 or
                    // greater than Count throws into the catch.
                    xlsSheet = (_Worksheet)xlsSheets[pos];
                    findWs.Copy(Type.Missing, xlsSheet);
                    ((_Worksheet)xlsSheets[pos + 1]).Name = dst;
                    bRetValue = true;
                    break;
                }
            }
            // Only the reference still in findWs is released here: the matched sheet, or the last
            // sheet scanned when nothing matched. xlsSheet is left on the anchor at pos.
            if (findWs != null)
            {
                Marshal.ReleaseComObject(findWs);
                findWs = null;
            }
        }
        catch (Exception ex)
        {
            // エラーログ
            clsLog.FileSave(ex.ToString());
            bRetValue = false;
        }
        return bRetValue;
    }


    /// ==============================================================
    /// <summary>
    /// 指定シートを指定位置にコピーする
    /// </summary>
    /// <param name="strTempFilePath">元ファイルパス</param>
    /// <param name="strTempSheet">元シート名</param>
    /// <param name="dst">先シート名</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool CopySheet(string strTempFilePath, string strTempSheet, object dst)
    {
        bool bRetValue = false;
        try
        {
            // The template file is opened through this instance's Workbooks collection, so it is a
            // second open workbook next to xlsBook. The current book remains the target of every
            // other method.
            _Workbook workbook = xlsBooks.Open(strTempFilePath,
                    0,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value);
            Sheets sheets = workbook.Worksheets;
            _Worksheet ws = null;
            // Searches the template's worksheets by exact name. When nothing matches, the method
            // returns false and the template is still closed below.
            for (int i = 1; i <= sheets.Count; i++)
            {
                ws = (_Worksheet)sheets[i];
                if (ws.Name == strTempSheet)
                {
                    // dst is an index or a name in the current book, and the copy is placed right
                    // after that sheet. xlsSheet and xlsCells are then set to the dst sheet
                    // itself, not to the copy. Example: with Sheet1 and Sheet2 and dst 1, the copy
                    // becomes sheet 2 while Cells still addresses Sheet1.
                    xlsSheet = (_Worksheet)xlsSheets[dst];
                    ws.Copy(Type.Missing, xlsSheet);

                    // Cells（全てのセル）のポインタを取得
                    xlsCells = xlsSheet.Cells;

                    bRetValue = true;
                    break;
                }
            }
            if (ws != null)
            {
                Marshal.ReleaseComObject(ws);
                ws = null;
            }
            if (sheets != null)
            {
                Marshal.ReleaseComObject(sheets);
                sheets = null;
            }
            // The template is closed only after the copy has been made and its sheet references
            // released. With alerts off, Excel asks nothing.
            if (workbook != null)
            {
                // ファイル強制クローズ
                workbook.Close(Missing.Value, Missing.Value, Missing.Value);
                Marshal.ReleaseComObject(workbook);
                workbook = null;
            }
        }
        catch (Exception ex)
        {
            // エラーログ
            clsLog.FileSave(ex.ToString());
            bRetValue = false;
        }
        return bRetValue;
    }


    /// ==============================================================
    /// <summary>
    /// 指定された行を挿入する
    /// </summary>
    /// <param name="row">挿入したい行</param>
    /// <param name="startCol">開始カラム位置</param>
    /// <param name="endCol">終了カラム位置</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool InsertRow(int row, int startCol, int endCol)
    {
        // Nothing ever sets the flag to false. Any failure throws through the finally to the
        // caller, so a returned value is always true.
        bool bRetValue = true;
        Range start = null;
        Range end = null;
        Range rows = null;
        try
        {
            start = xlsCells[row, startCol] as Range;
            end = xlsCells[row, endCol] as Range;
            rows = xlsCells.get_Range(start, end);
            // Only the cells in those columns move down. Example: row 5 with columns 2 to 4
            // inserts blank cells B5:D5 and moves the old B5:D5 to B6:D6, while column A and the
            // columns after D stay where they are.
            rows.Insert(XlInsertShiftDirection.xlShiftDown, Missing.Value);
        }
        finally
        {
            // The finally block runs on success and on exception alike. It releases the composed
            // range first and then its two corner cells.
            if (rows != null)
            {
                Marshal.ReleaseComObject(rows);
                rows = null;
            }
            if (start != null)
            {
                Marshal.ReleaseComObject(start);
                start = null;
            }
            if (end != null)
            {
                Marshal.ReleaseComObject(end);
                end = null;
            }
        }
        return bRetValue;
    }

    /// ==============================================================
    /// <summary>
    /// 指定された行をコピーする
    /// </summary>
    /// <param name="cpyRow">コピーしたい行</param>
    /// <param name="cpyStartCol">コピー開始カラム位置</param>
    /// <param name="cpyEndCol">コピー終了カラム位置</param>
    /// <param name="desRow">コピー先の行</param>
    /// <param name="desStartCol">コピー先の開始カラム位置</param>
    /// <param name="desEndCol">コピー先の終了カラム位置</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool CopyRow(int cpyRow, int cpyStartCol, int cpyEndCol, int desRow, int desStartCol, int desEndCol)
    {
        bool bRetValue = true;
        Range cpyStart = null;
        Range cpyEnd = null;
        Range rows = null;
        Range desStart = null;
        Range desEnd = null;
        Range desRange = null;

        try
        {
            // Source and destination are each one-row spans. Example: arguments (3, 1, 5, 10, 1,
            // 5) copy A3:E3 onto A10:E10, with values, formulas and formats together.
            cpyStart = xlsCells[cpyRow, cpyStartCol] as Range;
            cpyEnd = xlsCells[cpyRow, cpyEndCol] as Range;
            rows = xlsCells.get_Range(cpyStart, cpyEnd);
            desStart = xlsCells[desRow, desStartCol] as Range;
            desEnd = xlsCells[desRow, desEndCol] as Range;
            desRange = xlsCells.get_Range(desStart, desEnd);
            // 16.5 is a height in points. RowHeight changes the whole destination row, not only
            // the chosen columns.
            desRange.RowHeight = 16.5;

            // ここで、セルに罫線(右、左)が付いていると、罫線が80倍になる不具合発生
            // →あらかじめ貼付け先の行の高さを設定しておくことで回避
            rows.Copy(desRange);
            // The source row is then given the same height, so both rows end at 16.5 whatever
            // height the source had before. Failures reach the caller, and a returned value is
            // always true.
            rows.RowHeight = 16.5;

        }
        finally
        {
            if (rows != null)
            {
                Marshal.ReleaseComObject(rows);
                rows = null;
            }
            if (cpyStart != null)
            {
                Marshal.ReleaseComObject(cpyStart);
                cpyStart = null;
            }
            if (cpyEnd != null)
            {
                Marshal.ReleaseComObject(cpyEnd);
                cpyEnd = null;
            }
            if (desRange != null)
            {
                Marshal.ReleaseComObject(desRange);
                desRange = null;
            }
            if (desStart != null)
            {
                Marshal.ReleaseComObject(desStart);
                desStart = null;
            }
            if (desEnd != null)
            {
                Marshal.ReleaseComObject(desEnd);
                desEnd = null;
            }
        }
        return bRetValue;
    }


    /// ==============================================================
    /// <summary>
    /// 指定された行を削除する
    /// </summary>
    /// <param name="row">削除したい行</param>
    /// <param name="startCol">開始カラム位置</param>
    /// <param name="endCol">終了カラム位置</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool DeleteRow(int row, int startCol, int endCol)
    {
        bool bRetValue = true;

        Range start = null;
        Range end = null;
        Range rows = null;
        try
        {
            start = xlsCells[row, startCol] as Range;
            end = xlsCells[row, endCol] as Range;

            rows = xlsCells.get_Range(start, end);
            // Deletes only the cells from startCol to endCol in that row and pulls the cells below
            // them, in those same columns, up one row; other columns stay. As with InsertRow,
            // failures propagate, and a returned value is always true.
            rows.Delete(XlDeleteShiftDirection.xlShiftUp);
        }
        finally
        {
            if (rows != null)
            {
                Marshal.ReleaseComObject(rows);
                rows = null;
            }
            if (start != null)
            {
                Marshal.ReleaseComObject(start);
                start = null;
            }
            if (end != null)
            {
                Marshal.ReleaseComObject(end);
                end = null;
            }
        }
        return bRetValue;
    }

    /// ==============================================================
    /// <summary>
    /// 指定された行の高さを設定する
    /// </summary>
    /// <param name="Row">設定したい行</param>
    /// <param name="Height">高さ</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool SetRowHeight(int Row, int Height)
    {
        bool bRetValue = true;
        Range row = null;
        try
        {
            // Addressing column 1 is enough, because RowHeight set on a cell changes its whole
            // row. Height is in points. Example: (4, 20) makes row 4 twenty points high.
            row = xlsCells[Row, 1] as Range;
            row.RowHeight = Height;
            if (row != null)
            {
                Marshal.ReleaseComObject(row);
                row = null;
            }
        }
        catch (Exception ex)
        {
            // エラーログ
            clsLog.FileSave(ex.ToString());
            bRetValue = false;
        }
        return bRetValue;
    }




    /// ==============================================================
    /// <summary>
    /// 行をソートする
    /// </summary>
    /// <param name="startRow">開始行</param>
    /// <param name="endRow">終了行</param>
    /// <param name="startCol">ソートしたい開始列</param>
    /// <param name="endCol">ソートしたい終了列</param>
    /// <param name="key">ソートしたい行の列番号</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool SortRow(int startRow, int endRow, int startCol, int endCol, object key)
    {
        bool bRetValue = true;
        Range start = null;
        Range end = null;
        Range range = null;
        try
        {
            // The block runs from (startRow, startCol) to (endRow, endCol). Only cells inside it
            // are reordered.
            start = xlsCells[startRow, startCol] as Range;
            end = xlsCells[endRow, endCol] as Range;
            range = xlsCells.get_Range(start, end);

            // key counts columns within the block, not on the sheet: with startCol 3 and key 2,
            // range.Columns[key] picks sheet column D. Rows are reordered top to bottom in
            // ascending order. xlNo means the first row is sorted with the rest rather than kept
            // as a header. Failures reach the caller.
            range.Sort(range.Columns[key],
                XlSortOrder.xlAscending, Missing.Value,
                Missing.Value, XlSortOrder.xlAscending, Missing.Value, XlSortOrder.xlAscending, XlYesNoGuess.xlNo,
                Missing.Value, Missing.Value, XlSortOrientation.xlSortColumns, XlSortMethod.xlStroke,
                XlSortDataOption.xlSortNormal, XlSortDataOption.xlSortNormal, XlSortDataOption.xlSortNormal);
        }
        finally
        {
            if (range != null)
            {
                Marshal.ReleaseComObject(range);
                range = null;
            }
            if (start != null)
            {
                Marshal.ReleaseComObject(start);
                start = null;
            }
            if (end != null)
            {
                Marshal.ReleaseComObject(end);
                end = null;
            }
        }
        return bRetValue;
    }



    /// ==============================================================
    /// <summary>
    /// 行をソートする
    /// </summary>
    /// <param name="startRow">開始行</param>
    /// <param name="endRow">終了行</param>
    /// <param name="startCol">ソートしたい開始列</param>
    /// <param name="endCol">ソートしたい終了列</param>
    /// <param name="key1">ソートしたいキー1の列</param>
    /// <param name="key2">ソートしたいキー2の列</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool SortRow(int startRow, int endRow, int startCol, int endCol, object key1, object key2)
    {
        bool bRetValue = true;
        Range start = null;
        Range end = null;
        Range range = null;
        try
        {
            start = xlsCells[startRow, startCol] as Range;
            end = xlsCells[endRow, endCol] as Range;
            range = xlsCells.get_Range(start, end);

            // key1 sets the order and key2 breaks ties, both ascending and both counted from the
            // block's first column. Example: a block over columns B to E with key1 1 and key2 3
            // sorts by column B, then by column D.
            range.Sort(range.Columns[key1], XlSortOrder.xlAscending,
                range.Columns[key2], Missing.Value, XlSortOrder.xlAscending, Missing.Value, XlSortOrder.xlAscending,
                XlYesNoGuess.xlNo, Missing.Value, Missing.Value, XlSortOrientation.xlSortColumns, XlSortMethod.xlStroke,
                XlSortDataOption.xlSortNormal, XlSortDataOption.xlSortNormal, XlSortDataOption.xlSortNormal);
        }
        finally
        {
            if (range != null)
            {
                Marshal.ReleaseComObject(range);
                range = null;
            }
            if (start != null)
            {
                Marshal.ReleaseComObject(start);
                start = null;
            }
            if (end != null)
            {
                Marshal.ReleaseComObject(end);
                end = null;
            }
        }
        return bRetValue;
    }



    /// ==============================================================
    /// <summary>
    /// 指定された列を挿入する
    /// </summary>
    /// <param name="col">挿入したい列</param>
    /// <param name="startRow">開始行位置</param>
    /// <param name="endRow">終了行位置</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool InsertCol(int col, int startRow, int endRow)
    {
        bool bRetValue = true;
        Range start = null;
        Range end = null;
        Range cols = null;
        try
        {
            start = xlsCells[startRow, col] as Range;
            end = xlsCells[endRow, col] as Range;
            cols = xlsCells.get_Range(start, end);
            // Example: col 3 over rows 2 to 5 inserts blank cells C2:C5 and moves the old C2:C5,
            // with everything to its right in those rows, one column right. Row 1 and rows from 6
            // on do not move. Failures reach the caller.
            cols.Insert(XlInsertShiftDirection.xlShiftToRight, Missing.Value);
        }
        finally
        {
            if (cols != null)
            {
                Marshal.ReleaseComObject(cols);
                cols = null;
            }
            if (start != null)
            {
                Marshal.ReleaseComObject(start);
                start = null;
            }
            if (end != null)
            {
                Marshal.ReleaseComObject(end);
                end = null;
            }
        }
        return bRetValue;
    }



    /// ==============================================================
    /// <summary>
    /// 指定された列を挿入する
    /// </summary>
    /// <param name="startCol">開始列位置</param>
    /// <param name="endCol">終了列位置</param>
    /// <param name="startRow">開始行位置</param>
    /// <param name="endRow">終了行位置</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool InsertCol(int startCol, int endCol, int startRow, int endRow)
    {
        bool bRetValue = true;
        Range start = null;
        Range end = null;
        Range cols = null;
        try
        {
            // Unlike the three-argument overload, this one takes the column bounds before the row
            // bounds. The cells to the right in those rows move right by endCol - startCol + 1.
            // For example, columns 2 to 3 over rows 1 to 4 shift those rows' cells from column B
            // on by two.
            start = xlsCells[startRow, startCol] as Range;
            end = xlsCells[endRow, endCol] as Range;
            cols = xlsCells.get_Range(start, end);
            cols.Insert(XlInsertShiftDirection.xlShiftToRight, Missing.Value);
        }
        finally
        {
            if (cols != null)
            {
                Marshal.ReleaseComObject(cols);
                cols = null;
            }
            if (start != null)
            {
                Marshal.ReleaseComObject(start);
                start = null;
            }
            if (end != null)
            {
                Marshal.ReleaseComObject(end);
                end = null;
            }
        }
        return bRetValue;
    }

    /// ==============================================================
    /// <summary>
    /// 指定された列をコピーする
    /// </summary>
    /// <param name="cpyCol">コピーしたい列</param>
    /// <param name="cpyStartRow">コピー開始行位置</param>
    /// <param name="cpyEndRow">コピー終了行位置</param>
    /// <param name="desCol">コピー先の列</param>
    /// <param name="desStartRow">コピー先の開始行位置</param>
    /// <param name="desEndRow">コピー先の終了行位置</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool CopyCol(int cpyCol, int cpyStartRow, int cpyEndRow, int desCol, int desStartRow, int desEndRow)
    {
        bool bRetValue = true;
        Range cpyStart = null;
        Range cpyEnd = null;
        Range cols = null;
        Range desStart = null;
        Range desEnd = null;
        Range desRange = null;

        try
        {
            // Both spans are single columns. Example: (2, 1, 10, 5, 1, 10) copies B1:B10 onto
            // E1:E10, values and formats together. Failures reach the caller, and a returned value
            // is always true.
            cpyStart = xlsCells[cpyStartRow, cpyCol] as Range;
            cpyEnd = xlsCells[cpyEndRow, cpyCol] as Range;
            cols = xlsCells.get_Range(cpyStart, cpyEnd);
            desStart = xlsCells[desStartRow, desCol] as Range;
            desEnd = xlsCells[desEndRow, desCol] as Range;
            desRange = xlsCells.get_Range(desStart, desEnd);

            cols.Copy(desRange);

        }
        finally
        {
            if (cols != null)
            {
                Marshal.ReleaseComObject(cols);
                cols = null;
            }
            if (cpyStart != null)
            {
                Marshal.ReleaseComObject(cpyStart);
                cpyStart = null;
            }
            if (cpyEnd != null)
            {
                Marshal.ReleaseComObject(cpyEnd);
                cpyEnd = null;
            }
            if (desRange != null)
            {
                Marshal.ReleaseComObject(desRange);
                desRange = null;
            }
            if (desStart != null)
            {
                Marshal.ReleaseComObject(desStart);
                desStart = null;
            }
            if (desEnd != null)
            {
                Marshal.ReleaseComObject(desEnd);
                desEnd = null;
            }
        }
        return bRetValue;
    }

    /// ==============================================================
    /// <summary>
    /// 指定された列をコピーする
    /// </summary>
    /// <param name="cpyStartCol">コピー開始列位置</param>
    /// <param name="cpyEndCol">コピー終了列位置</param>
    /// <param name="cpyStartRow">コピー開始行位置</param>
    /// <param name="cpyEndRow">コピー終了行位置</param>
    /// <param name="desStartCol">コピー先の開始列位置</param>
    /// <param name="desEndCol">コピー先の終了列位置</param>
    /// <param name="desStartRow">コピー先の開始行位置</param>
    /// <param name="desEndRow">コピー先の終了行位置</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool CopyCol(int cpyStartCol, int cpyEndCol, int cpyStartRow, int cpyEndRow, int desStartCol, int desEndCol, int desStartRow, int desEndRow)
    {
        bool bRetValue = true;
        Range cpyStart = null;
        Range cpyEnd = null;
        Range cols = null;
        Range desStart = null;
        Range desEnd = null;
        Range desRange = null;

        try
        {
            // The corners are given column-first. For example, (1, 3, 2, 6, 5, 7, 2, 6) copies
            // A2:C6 onto E2:G6.
            cpyStart = xlsCells[cpyStartRow, cpyStartCol] as Range;
            cpyEnd = xlsCells[cpyEndRow, cpyEndCol] as Range;
            cols = xlsCells.get_Range(cpyStart, cpyEnd);
            desStart = xlsCells[desStartRow, desStartCol] as Range;
            desEnd = xlsCells[desEndRow, desEndCol] as Range;
            desRange = xlsCells.get_Range(desStart, desEnd);

            cols.Copy(desRange);

            // In this overload the releases sit inside the try, so they run only after a
            // successful copy. A failure is logged and returns false.
            if (cols != null)
            {
                Marshal.ReleaseComObject(cols);
                cols = null;
            }
            if (cpyStart != null)
            {
                Marshal.ReleaseComObject(cpyStart);
                cpyStart = null;
            }
            if (cpyEnd != null)
            {
                Marshal.ReleaseComObject(cpyEnd);
                cpyEnd = null;
            }
            if (desRange != null)
            {
                Marshal.ReleaseComObject(desRange);
                desRange = null;
            }
            if (desStart != null)
            {
                Marshal.ReleaseComObject(desStart);
                desStart = null;
            }
            if (desEnd != null)
            {
                Marshal.ReleaseComObject(desEnd);
                desEnd = null;
            }
        }
        catch (Exception ex)
        {
            // エラーログ
            clsLog.FileSave(ex.ToString());
            bRetValue = false;

        }
        return bRetValue;
    }



    /// ==============================================================
    /// <summary>
    /// 指定された列を削除する
    /// </summary>
    /// <param name="col">削除したい列</param>
    /// <param name="startRow">開始行位置</param>
    /// <param name="endRow">終了行位置</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool DeleteCol(int col, int startRow, int endRow)
    {
        bool bRetValue = true;
        Range start = null;
        Range end = null;
        Range cols = null;

        try
        {
            start = xlsCells[startRow, col] as Range;
            end = xlsCells[endRow, col] as Range;

            cols = xlsCells.get_Range(start, end);
            // Deletes the cells of column col from startRow to endRow and pulls the cells to their
            // right, in those rows, one column left; other rows keep their layout. Failures reach
            // the caller.
            cols.Delete(XlDeleteShiftDirection.xlShiftToLeft);
        }
        finally
        {
            if (cols != null)
            {
                Marshal.ReleaseComObject(cols);
                cols = null;
            }
            if (start != null)
            {
                Marshal.ReleaseComObject(start);
                start = null;
            }
            if (end != null)
            {
                Marshal.ReleaseComObject(end);
                end = null;
            }
        }
        return bRetValue;
    }


    /// ==============================================================
    /// <summary>
    /// 指定された列の幅を設定する
    /// </summary>
    /// <param name="col">設定したい列</param>
    /// <param name="Width">列の幅</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool SetColWidth(int col, int Width)
    {
        bool bRetValue = true;
        Range cols = null;
        try
        {
            // Row 1 of the column is enough, because ColumnWidth set on a cell applies to its
            // whole column. Width is in Excel's column-width units, counted in characters of the
            // standard font, not in points.
            cols = xlsCells[1, col] as Range;
            cols.ColumnWidth = Width;
            if (cols != null)
            {
                Marshal.ReleaseComObject(cols);
                cols = null;
            }
        }
        catch (Exception ex)
        {
            // エラーログ
            clsLog.FileSave(ex.ToString());
            bRetValue = false;
        }
        return bRetValue;
    }




    /// ==============================================================
    /// <summary>
    /// 指定されたセルを結合する
    /// </summary>
    /// <param name="startCol">開始列位置</param>
    /// <param name="endCol">終了列位置</param>
    /// <param name="startRow">開始行位置</param>
    /// <param name="endRow">終了行位置</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool MergeCell(int startCol, int endCol, int startRow, int endRow)
    {
        bool bRetValue = true;
        Range start = null;
        Range end = null;
        Range range = null;
        try
        {
            start = xlsCells[startRow, startCol] as Range;
            end = xlsCells[endRow, endCol] as Range;
            range = xlsCells.get_Range(start, end);
            // Merge(true) merges across, so each row of the block becomes its own merged area.
            // Example: columns 1 to 3 over rows 2 to 3 give A2:C2 and A3:C3, not one 2-by-3 cell.
            // With a single row, the result is one merged cell. Each area keeps the value of its
            // top-left cell.
            range.Merge(true);

            if (range != null)
            {
                Marshal.ReleaseComObject(range);
                range = null;
            }
            if (start != null)
            {
                Marshal.ReleaseComObject(start);
                start = null;
            }
            if (end != null)
            {
                Marshal.ReleaseComObject(end);
                end = null;
            }

        }
        catch (Exception ex)
        {
            // エラーログ
            clsLog.FileSave(ex.ToString());
            bRetValue = false;
        }
        return bRetValue;
    }




    /// ==============================================================
    /// <summary>
    /// 指定されたセル領域の外枠を設定する
    /// </summary>
    /// <param name="startRow">開始行位置</param>
    /// <param name="endRow">終了行位置</param>
    /// <param name="startCol">開始列位置</param>
    /// <param name="endCol">終了列位置</param>
    /// <param name="weight">罫線の太さ</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool SetBorderAround(int startRow, int endRow, int startCol, int endCol, XlBorderWeight weight)
    {
        bool bRetValue = true;
        Range start = null;
        Range end = null;
        Range range = null;
        try
        {
            start = xlsCells[startRow, startCol] as Range;
            end = xlsCells[endRow, endCol] as Range;
            range = xlsCells.get_Range(start, end);
            // Draws a continuous line of the given weight in automatic color around the block's
            // outer edge only. Borders between the cells inside the block are left unchanged.
            range.BorderAround(XlLineStyle.xlContinuous,
                weight,
                XlColorIndex.xlColorIndexAutomatic,
                0);

            if (range != null)
            {
                Marshal.ReleaseComObject(range);
                range = null;
            }
            if (start != null)
            {
                Marshal.ReleaseComObject(start);
                start = null;
            }
            if (end != null)
            {
                Marshal.ReleaseComObject(end);
                end = null;
            }
        }
        catch (Exception ex)
        {
            // エラーログ
            clsLog.FileSave(ex.ToString());
            bRetValue = false;
        }


        return bRetValue;
    }




    /// ==============================================================
    /// <summary>
    /// 指定されたセルの枠を指定する
    /// </summary>
    /// <param name="Row">行位置</param>
    /// <param name="startCol">開始列位置</param>
    /// <param name="endCol">終了列位置</param>
    /// <param name="index">罫線の場所</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool SetBorder(int Row, int startCol, int endCol,
        XlBordersIndex index, XlBorderWeight weight, XlLineStyle style)
    {
        bool bRetValue = true;
        Range start = null;
        Range end = null;
        Range range = null;
        try
        {
            start = xlsCells[Row, startCol] as Range;
            end = xlsCells[Row, endCol] as Range;
            range = xlsCells.get_Range(start, end);

            // Works on a one-row span only. index picks one edge, or the inner lines between the
            // cells, and only that Border gets the weight and style. Example: index xlEdgeBottom
            // on (6, 1, 4) draws the bottom line under A6:D6.
            Borders borders = range.Borders;
            Border border = borders[index];
            border.Weight = weight;
            border.LineStyle = style;

            if (range != null)
            {
                Marshal.ReleaseComObject(range);
                range = null;
            }
            if (start != null)
            {
                Marshal.ReleaseComObject(start);
                start = null;
            }
            if (end != null)
            {
                Marshal.ReleaseComObject(end);
                end = null;
            }
        }
        catch (Exception ex)
        {
            // エラーログ
            clsLog.FileSave(ex.ToString());
            bRetValue = false;
        }
        return bRetValue;
    }




    /// ==============================================================
    /// <summary>
    /// 指定セル配置(水平方向)を設定する
    /// </summary>
    /// <param name="Row">開始行位置</param>
    /// <param name="Col">開始列位置</param>
    /// <param name="align">行揃え</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool SetCellHorizontalAlignment(int Row, int Col, Constants align)
    {
        bool bRetValue = true;
        Range row = null;
        try
        {
            row = xlsCells[Row, Col] as Range;
            // align is an Excel Constants value such as xlLeft, xlCenter or xlRight. It is applied
            // to the single cell (Row, Col) only.
            row.HorizontalAlignment = align;
            if (row != null)
            {
                Marshal.ReleaseComObject(row);
                row = null;
            }
        }
        catch (Exception ex)
        {
            // エラーログ
            clsLog.FileSave(ex.ToString());
            bRetValue = false;
        }
        return bRetValue;
    }




    /// ==============================================================
    /// <summary>
    /// 指定されたセルのフォントスタイルを設定する
    /// </summary>
    /// <param name="startRow">開始行位置</param>
    /// <param name="endRow">終了行位置</param>
    /// <param name="startCol">開始列位置</param>
    /// <param name="endCol">終了列位置</param>
    /// <param name="bold">太字の有無</param>
    /// <param name="italic">斜体の有無</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool SetCellFont(int startRow, int endRow, int startCol, int endCol,
        System.Drawing.FontStyle bold, System.Drawing.FontStyle italic)
    {
        bool bRetValue = true;
        Range start = null;
        Range end = null;
        Range range = null;
        try
        {
            start = xlsCells[startRow, startCol] as Range;
            end = xlsCells[endRow, endCol] as Range;
            range = xlsCells.get_Range(start, end);
            // Each FontStyle argument is handed to Excel as its enum value, with no conversion to
            // bool in this code, where FontStyle.Regular is 0. There is no catch, so failures
            // reach the caller.
            range.Font.Bold = bold;
            range.Font.Italic = italic;
        }
        finally
        {
            if (range != null)
            {
                Marshal.ReleaseComObject(range);
                range = null;
            }
            if (start != null)
            {
                Marshal.ReleaseComObject(start);
                start = null;
            }
            if (end != null)
            {
                Marshal.ReleaseComObject(end);
                end = null;
            }
        }
        return bRetValue;
    }



    /// ==============================================================
    /// <summary>
    /// 指定されたセルのフィルを設定する
    /// </summary>
    /// <param name="startRow">開始行位置</param>
    /// <param name="endRow">終了行位置</param>
    /// <param name="startCol">開始列位置</param>
    /// <param name="endCol">終了列位置</param>
    /// <param name="colorIndex">色</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool SetCellFill(int startRow, int endRow, int startCol, int endCol, int colorIndex)
    {
        bool bRetValue = true;
        Range start = null;
        Range end = null;
        Range range = null;
        try
        {
            start = xlsCells[startRow, startCol] as Range;
            end = xlsCells[endRow, endCol] as Range;
            range = xlsCells.get_Range(start, end);
            // colorIndex is a position in the workbook's color palette rather than an RGB value. A
            // value Excel rejects is caught without a log entry and returns false.
            range.Interior.ColorIndex = colorIndex;
        }
        catch
        {
            bRetValue = false;
        }
        finally
        {
            if (range != null)
            {
                Marshal.ReleaseComObject(range);
                range = null;
            }
            if (start != null)
            {
                Marshal.ReleaseComObject(start);
                start = null;
            }
            if (end != null)
            {
                Marshal.ReleaseComObject(end);
                end = null;
            }
        }
        return bRetValue;
    }




    /// ==============================================================
    /// <summary>
    /// 指定されたセルの表示形式を設定する
    /// </summary>
    /// <param name="Row">行位置</param>
    /// <param name="Col">列位置</param>
    /// <param name="strFormat">表示形式</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool SetCellNumberFormat(int Row, int Col, String strFormat)
    {
        bool bRetValue = true;
        Range start = null;
        Range end = null;
        Range range = null;
        try
        {
            range = xlsCells[Row, Col] as Range;
            // strFormat is an Excel number-format code such as "0.00" or "yyyy/mm/dd". It changes
            // only how the cell shows its value, never the stored value. Errors return false
            // without a log entry.
            range.NumberFormat = strFormat;
        }
        catch
        {
            bRetValue = false;
        }
        finally
        {
            if (range != null)
            {
                Marshal.ReleaseComObject(range);
                range = null;
            }
            if (start != null)
            {
                Marshal.ReleaseComObject(start);
                start = null;
            }
            if (end != null)
            {
                Marshal.ReleaseComObject(end);
                end = null;
            }
        }
        return bRetValue;
    }





    /// ==============================================================
    /// <summary>
    /// セルの値を設定する
    /// </summary>
    /// <param name="Row">行位置</param>
    /// <param name="Col">列位置</param>
    /// <param name="Value">セットする値</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool SetCellValue(int Row, int Col, object Value)
    {
        bool bRetValue = true;
        Range row = null;
        try
        {
            row = xlsCells[Row, Col] as Range;
            // Writes to the single cell (Row, Col). When a write fails, the log entry includes the
            // row and column.
            row.Value2 = Value;
            if (row != null)
            {
                Marshal.ReleaseComObject(row);
                row = null;
            }
        }
        catch (Exception ex)
        {
            // エラーログ
            clsLog.FileSave(string.Format("エクセルのセルの値の設定中に例外エラーが発生しました(row={0},col={1})。ex:{2}", Row, Col, ex.ToString()));
            bRetValue = false;
        }
        return bRetValue;
    }




    /// ==============================================================
    /// <summary>
    /// セルの値を取得する
    /// </summary>
    /// <param name="Row">行位置</param>
    /// <param name="Col">列位置</param>
    /// <returns>セルの値(失敗時は空文字)</returns>
    /// ==============================================================
    public object GetCellValue(int Row, int Col)
    {
        // The empty string is both the starting value and the failure result, so a caller cannot
        // tell a failed read from a cell that holds "".
        object objRet = "";
        Range row = null;
        try
        {
            row = xlsCells[Row, Col] as Range;
            // IsMerged reads the same cell again through its own Range. If it fails, it logs and
            // returns false, and the plain Value2 branch below is used.
            if (IsMerged(Row, Col) == true)
            {
                // 結合している場合(開始行、開始列の値を返します)
                object[,] objVal = (object[,])row.MergeArea.Value2;
                // On a multi-cell area, MergeArea.Value2 is a 1-based 2-D array, and [1, 1] is the
                // top-left cell, which holds the merged value. Example: with B2:D3 merged, reading
                // (3, 4) returns B2's value instead of null.
                objRet = objVal[1, 1];
            }
            else
            {
                // Value2 gives null for an empty cell and a double for numbers and dates, with
                // dates as serial numbers. Callers therefore get no DateTime from this method.
                objRet = row.Value2;
            }
            if (row != null)
            {
                Marshal.ReleaseComObject(row);
                row = null;
            }
        }
        catch (Exception ex)
        {
            // エラーログ
            clsLog.FileSave(string.Format("エクセルのセルの値の取得に例外エラーが発生しました(row={0},col={1}。ex:{2})", Row, Col, ex.ToString()));
            objRet = "";
        }
        return objRet;
    }


    /// ==============================================================
    /// <summary>
    /// セルの数式を設定する
    /// </summary>
    /// <param name="Row">行位置</param>
    /// <param name="Col">列位置</param>
    /// <param name="Value">セットする数式</param>
    /// <returns>true:成功, false:失敗</returns>
    /// ==============================================================
    public bool SetCellFormula(int Row, int Col, object Value)
    {
        bool bRetValue = true;
        Range row = null;
        try
        {
            row = xlsCells[Row, Col] as Range;
            // Formula takes A1-style text such as "=SUM(A1:A3)", and text without a leading = is
            // stored as a constant. A failure is logged with the row and column and returns false.
            row.Formula = Value;
            if (row != null)
            {
                Marshal.ReleaseComObject(row);
                row = null;
            }
        }
        catch (Exception ex)
        {
            // エラーログ
            clsLog.FileSave(string.Format("エクセルのセルの値の設定中に例外エラーが発生しました(row={0},col={1})。ex:{2}", Row, Col, ex.ToString()));
            bRetValue = false;
        }
        return bRetValue;
    }




    /// ==============================================================
    /// <summary>
    /// セルの数式を取得する
    /// </summary>
    /// <param name="Row">行位置</param>
    /// <param name="Col">列位置</param>
    /// <returns>セルの数式(失敗時は空文字)</returns>
    /// ==============================================================
    public object GetCellFormula(int Row, int Col)
    {
        object objRet = "";
        Range row = null;
        try
        {
            row = xlsCells[Row, Col] as Range;
            if (IsMerged(Row, Col) == true)
            {
                // 結合している場合(開始行、開始列の値を返します)
                object[,] objVal = (object[,])row.MergeArea.Formula;
                // Formula on a merged area comes back as a 1-based 2-D array, and [1, 1] is the
                // top-left cell's formula, as in GetCellValue.
                objRet = objVal[1, 1];
            }
            else
            {
                // For a constant cell, Formula returns the constant as text, and for an empty cell
                // it returns an empty string. So the result here is text, not null.
                objRet = row.Formula;
            }
            if (row != null)
            {
                Marshal.ReleaseComObject(row);
                row = null;
            }
        }
        catch (Exception ex)
        {
            // エラーログ
            clsLog.FileSave(string.Format("エクセルのセルの値の取得に例外エラーが発生しました(row={0},col={1}。ex:{2})", Row, Col, ex.ToString()));
            objRet = "";
        }
        return objRet;
    }






    /// ==============================================================
    /// <summary>
    /// セルを結合しているかを取得する
    /// </summary>
    /// <param name="Row">行位置</param>
    /// <param name="Col">列位置</param>
    /// <returns>true:結合している, false:結合していない</returns>
    /// ==============================================================
    public Boolean IsMerged(int Row, int Col)
    {
        Boolean bRetValue = false;
        Range range = null;
        try
        {
            range = xlsCells[Row, Col] as Range;
            // The MergeArea of an unmerged cell is the cell itself, 1 row by 1 column, so a larger
            // count in either direction means the cell is merged. Because | does not
            // short-circuit, both counts are always read.
            bRetValue = (range.MergeArea.Rows.Count > 1 | range.MergeArea.Columns.Count > 1);
            if (range != null)
            {
                Marshal.ReleaseComObject(range);
                range = null;
            }
        }
        catch (Exception ex)
        {
            // エラーログ
            clsLog.FileSave(string.Format("エクセルのセルの値の取得に例外エラーが発生しました(row={0},col={1}。ex:{2})", Row, Col, ex.ToString()));
            bRetValue = false;
        }
        return bRetValue;
    }


}
