// Microsoft.Office.Interop.Excel (Excel の COM 相互運用アセンブリ)の代替。
// clsExcelOperation が使う型とメンバーの宣言だけで、Excel 本体は動かない(Excel 出力は
// Excel のある Windows でのみ動く)。
using System.Collections;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>エクセルアプリケーション</summary>
    public interface Application
    {
        bool Visible { get; set; }
        bool DisplayAlerts { get; set; }
        bool EnableEvents { get; set; }
        Workbooks Workbooks { get; }
        void Quit();
    }

    /// <summary>ワークブックの集まり</summary>
    public interface Workbooks
    {
        _Workbook this[object Index] { get; }
        _Workbook Add(object Template);
        _Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad);
    }

    /// <summary>ワークブック</summary>
    public interface _Workbook
    {
        Sheets Worksheets { get; }
        Sheets Sheets { get; }
        void Save();
        void SaveCopyAs(object Filename);
        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    /// <summary>シートの集まり</summary>
    public interface Sheets : IEnumerable
    {
        int Count { get; }
        object this[object Index] { get; }
    }

    /// <summary>ワークシート</summary>
    public interface _Worksheet
    {
        string Name { get; set; }
        Range Cells { get; }
        void Copy(object Before, object After);
        void Select(object Replace);
        void Delete();
    }

    /// <summary>セル範囲</summary>
    public interface Range
    {
        object this[object RowIndex, object ColumnIndex = null] { get; }
        Range get_Range(object Cell1, object Cell2);
        Range Columns { get; }
        Range Rows { get; }
        int Count { get; }
        Range MergeArea { get; }
        object Value2 { get; set; }
        object Formula { get; set; }
        object NumberFormat { get; set; }
        object HorizontalAlignment { get; set; }
        object RowHeight { get; set; }
        object ColumnWidth { get; set; }
        Font Font { get; }
        Interior Interior { get; }
        Borders Borders { get; }
        object Insert(object Shift, object CopyOrigin);
        object Delete(object Shift);
        object Copy(object Destination);
        object Merge(object Across);
        object BorderAround(object LineStyle, XlBorderWeight Weight, XlColorIndex ColorIndex, object Color);
        object Sort(object Key1, XlSortOrder Order1, object Key2, object Type, XlSortOrder Order2, object Key3, XlSortOrder Order3, XlYesNoGuess Header, object OrderCustom, object MatchCase, XlSortOrientation Orientation, XlSortMethod SortMethod, XlSortDataOption DataOption1, XlSortDataOption DataOption2, XlSortDataOption DataOption3);
    }

    /// <summary>フォント</summary>
    public interface Font
    {
        object Bold { get; set; }
        object Italic { get; set; }
    }

    /// <summary>塗りつぶし</summary>
    public interface Interior
    {
        object ColorIndex { get; set; }
    }

    /// <summary>罫線の集まり</summary>
    public interface Borders
    {
        Border this[XlBordersIndex Index] { get; }
    }

    /// <summary>罫線</summary>
    public interface Border
    {
        object Weight { get; set; }
        object LineStyle { get; set; }
    }

    public enum XlInsertShiftDirection { xlShiftToRight = -4161, xlShiftDown = -4121 }
    public enum XlDeleteShiftDirection { xlShiftToLeft = -4159, xlShiftUp = -4162 }
    /// <summary>
    /// Each enum from here to XlColorIndex declares only some members, with the interop assembly's
    /// values; the real enums have more, such as xlDescending in XlSortOrder.
    /// </summary>
    public enum XlSortOrder { xlAscending = 1 }
    public enum XlYesNoGuess { xlNo = 2 }
    public enum XlSortOrientation { xlSortColumns = 1 }
    public enum XlSortMethod { xlStroke = 2 }
    public enum XlSortDataOption { xlSortNormal = 0 }
    public enum XlLineStyle { xlContinuous = 1 }
    public enum XlColorIndex { xlColorIndexAutomatic = -4105 }
    /// <summary>
    /// XlBorderWeight, XlBordersIndex and Constants have no members here, unlike the interop
    /// assembly (xlThin, xlEdgeTop and so on), so code compiled against this stub can reach their
    /// values only by casting numbers.
    /// </summary>
    public enum XlBorderWeight { }
    public enum XlBordersIndex { }
    public enum Constants { }
}
