// Stand-in for Microsoft.Office.Interop.Excel: there is no Excel and no COM here. Only the members that
// frmTRACES.UpdateExcelFile calls, opening, writing and saving the real workbook through ClosedXML.
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlLineStyle { xlContinuous = 1 }
    public enum XlBorderWeight { xlMedium = -4138 }
    public enum XlColorIndex { xlColorIndexAutomatic = -4105 }

    public class Application
    {
        /// <summary>
        /// Setting Visible has no effect here, whereas in Excel it shows or hides the application
        /// window.
        /// </summary>
        public bool Visible { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();
        public void Quit() { Workbooks.Close(); }
    }

    public class Workbooks
    {
        readonly System.Collections.Generic.List<Workbook> open = new System.Collections.Generic.List<Workbook>();

        /// <summary>
        /// Only Filename is used here. ReadOnly, Password and the other arguments are ignored,
        /// where Excel would honour them.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword,
            object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter,
            object AddToMru, object Local, object CorruptLoad)
        {
            var book = new Workbook(new XLWorkbook(Filename));
            open.Add(book);
            return book;
        }

        public void Close()
        {
            foreach (var book in open) book.Close(false, null, null);
            open.Clear();
        }
    }

    public class Workbook
    {
        XLWorkbook book;
        internal Workbook(XLWorkbook book) { this.book = book; }
        public Sheets Sheets => new Sheets(book);
        public void Save() { book.Save(); }
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            if (book == null) return;
            if (SaveChanges is bool save && save) book.Save();
            book.Dispose();
            book = null;
        }
    }

    public class Sheets
    {
        readonly XLWorkbook book;
        internal Sheets(XLWorkbook book) { this.book = book; }
        public Worksheet this[object Index] => new Worksheet(Index is int i ? book.Worksheet(i) : book.Worksheet(Index.ToString()));
    }

    public class Worksheet
    {
        readonly IXLWorksheet sheet;
        internal Worksheet(IXLWorksheet sheet) { this.sheet = sheet; }
        public Range Cells => new Range(sheet, sheet.Range(sheet.FirstCell().Address, sheet.LastCell().Address));
        public Range Columns => Cells;
        public Range get_Range(object Cell1, object Cell2 = null) => Cells.get_Range(Cell1, Cell2);
    }

    public class Range
    {
        readonly IXLWorksheet sheet;
        readonly IXLRange range;
        internal Range(IXLWorksheet sheet, IXLRange range) { this.sheet = sheet; this.range = range; }

        public Range Cells => this;
        public Borders Borders => new Borders(range);

        public object this[object RowIndex, object ColumnIndex]
        {
            // Reading returns the cell's value as a string, whereas Excel's indexer returns a
            // Range for the cell.
            get => range.Cell(System.Convert.ToInt32(RowIndex), ColumnIndex.ToString()).Value.ToString();
            set
            {
                var row = System.Convert.ToInt32(RowIndex);
                var cell = ColumnIndex is int column ? range.Cell(row, column) : range.Cell(row, ColumnIndex.ToString());
                cell.Value = XLCellValue.FromObject(value);
            }
        }

        public Range get_Range(object Cell1, object Cell2 = null)
        {
            var address = Cell2 is string last ? Cell1 + ":" + last : Cell1.ToString();
            return new Range(sheet, sheet.Range(address));
        }

        public object BorderAround(object LineStyle, XlBorderWeight Weight, XlColorIndex ColorIndex, object Color)
        {
            range.Style.Border.OutsideBorder = Weight == XlBorderWeight.xlMedium ? XLBorderStyleValues.Medium : XLBorderStyleValues.Thin;
            return true;
        }

        public object AutoFit()
        {
            sheet.Columns().AdjustToContents();
            return true;
        }
    }

    public class Borders
    {
        readonly IXLRange range;
        internal Borders(IXLRange range) { this.range = range; }
        public object LineStyle
        {
            // Any assigned value gives thin inside and outside borders, whereas Excel applies the
            // line style it is given.
            set
            {
                range.Style.Border.OutsideBorder = XLBorderStyleValues.Thin;
                range.Style.Border.InsideBorder = XLBorderStyleValues.Thin;
            }
        }
    }
}
