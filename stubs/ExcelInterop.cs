// Stand-in for Microsoft.Office.Interop.Excel (Excel automation), which no registry serves here and which needs an
// installed Excel: an in-memory workbook whose SaveAs/Save write a real .xls file through NPOI's HSSFWorkbook.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// An Application owns Workbooks, and each Workbook owns 1-based Sheets of Worksheets whose
    /// Range keeps plain values in sorted row and column dictionaries. Nothing reaches disk until
    /// SaveAs, Save or Close(true), each of which builds a new HSSF workbook from those
    /// dictionaries and overwrites the whole file.
    /// </summary>
    public enum XlFileFormat { xlExcel7, xlExcel8, xlWorkbookNormal }

    public enum XlSaveAsAccessMode { xlExclusive, xlNoChange, xlShared }

    public interface _Application
    {
        Workbooks Workbooks { get; }
        bool Visible { get; set; }
        void Quit();
    }

    public class Application : _Application
    {
        private readonly Workbooks m_Workbooks = new Workbooks();
        public Workbooks Workbooks { get { return m_Workbooks; } }
        public bool Visible { get; set; }
        public void Quit() { m_Workbooks.Close(); }
    }

    public class Workbooks
    {
        private readonly List<Workbook> m_Books = new List<Workbook>();

        /// <summary>A new workbook with one empty sheet; the template is ignored.</summary>
        public Workbook Add(object Template = null)
        {
            Workbook book = new Workbook();
            m_Books.Add(book);
            return book;
        }

        public int Count { get { return m_Books.Count; } }

        public void Close() { m_Books.Clear(); }
    }

    public interface _Workbook
    {
        Sheets Worksheets { get; }
        Worksheet ActiveSheet { get; }
        void SaveAs(string Filename, XlFileFormat FileFormat, object Password = null, object WriteResPassword = null,
                    object ReadOnlyRecommended = null, object CreateBackup = null, object AccessMode = null,
                    object ConflictResolution = null, object AddToMru = null, object TextCodepage = null,
                    object TextVisualLayout = null, object Local = null);
        void Save();
        void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null);
    }

    public class Workbook : _Workbook
    {
        private readonly Sheets m_Sheets = new Sheets();
        private string m_Path;

        public Workbook() { m_Sheets.Add(new Worksheet("Sheet1")); }

        public Sheets Worksheets { get { return m_Sheets; } }
        public Worksheet ActiveSheet { get { return m_Sheets[1]; } }
        public string FullName { get { return m_Path; } }

        /// <summary>Writes the workbook as .xls (BIFF8) to Filename; every format listed is written the same way.</summary>
        public void SaveAs(string Filename, XlFileFormat FileFormat, object Password = null, object WriteResPassword = null,
                           object ReadOnlyRecommended = null, object CreateBackup = null, object AccessMode = null,
                           object ConflictResolution = null, object AddToMru = null, object TextCodepage = null,
                           object TextVisualLayout = null, object Local = null)
        {
            if (string.IsNullOrEmpty(Filename))
                throw new ArgumentException("no file name", "Filename");
            Write(Filename);
            m_Path = Filename;
        }

        /// <summary>Writes again to the path of the last SaveAs.</summary>
        public void Save()
        {
            if (m_Path == null)
                throw new InvalidOperationException("the workbook has no file yet; call SaveAs first");
            Write(m_Path);
        }

        /// <summary>Closes without writing unless SaveChanges is true (then it saves to Filename or the last path).</summary>
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            // The workbook stays in its Workbooks list after this, whereas closing a workbook in
            // Excel removes it from Application.Workbooks.
            if (SaveChanges is bool && (bool)SaveChanges)
            {
                string path = Filename as string ?? m_Path;
                if (path != null)
                    SaveAs(path, XlFileFormat.xlExcel8);
            }
        }

        private void Write(string path)
        {
            IWorkbook book = new HSSFWorkbook();
            for (int s = 1; s <= m_Sheets.Count; s++)
            {
                Worksheet ws = m_Sheets[s];
                ISheet sheet = book.CreateSheet(ws.Name);
                foreach (KeyValuePair<int, SortedDictionary<int, object>> row in ws.Cells.Rows)
                {
                    IRow r = sheet.CreateRow(row.Key - 1);
                    foreach (KeyValuePair<int, object> cell in row.Value)
                    {
                        if (cell.Value == null)
                            continue;
                        ICell c = r.CreateCell(cell.Key - 1);
                        // Numbers become numeric cells, but a DateTime is written as a text cell,
                        // where Excel would store a date serial number.
                        if (IsNumber(cell.Value))
                            c.SetCellValue(Convert.ToDouble(cell.Value));
                        else if (cell.Value is DateTime)
                            c.SetCellValue(((DateTime)cell.Value).ToString("yyyy-MM-dd HH:mm:ss"));
                        else
                            c.SetCellValue(cell.Value.ToString());
                    }
                }
            }
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                book.Write(fs);
        }

        private static bool IsNumber(object v)
        {
            return v is byte || v is sbyte || v is short || v is ushort || v is int || v is uint || v is long
                || v is ulong || v is float || v is double || v is decimal;
        }
    }

    /// <summary>The workbook's sheets, 1-based.</summary>
    public class Sheets
    {
        private readonly List<Worksheet> m_List = new List<Worksheet>();
        public Worksheet this[int index] { get { return m_List[index - 1]; } }
        public int Count { get { return m_List.Count; } }
        internal void Add(Worksheet ws) { m_List.Add(ws); }
    }

    public interface _Worksheet
    {
        string Name { get; set; }
        Range Cells { get; }
    }

    public class Worksheet : _Worksheet
    {
        private readonly Range m_Cells = new Range();
        public Worksheet(string name) { Name = name; }
        public string Name { get; set; }
        public Range Cells { get { return m_Cells; } }
    }

    /// <summary>The sheet's cells: Cells[row, col], both 1-based, read and written as values.</summary>
    public class Range
    {
        internal readonly SortedDictionary<int, SortedDictionary<int, object>> Rows = new SortedDictionary<int, SortedDictionary<int, object>>();

        public object this[int row, int col]
        {
            get
            {
                SortedDictionary<int, object> r;
                object v;
                return Rows.TryGetValue(row, out r) && r.TryGetValue(col, out v) ? v : null;
            }
            set
            {
                if (row < 1 || col < 1)
                    throw new ArgumentOutOfRangeException(row < 1 ? "row" : "col", "cells are 1-based");
                SortedDictionary<int, object> r;
                if (!Rows.TryGetValue(row, out r))
                    Rows[row] = r = new SortedDictionary<int, object>();
                r[col] = value;
            }
        }
    }
}
