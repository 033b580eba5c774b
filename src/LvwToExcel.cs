/*
 * Writes the rows of a WinForms ListView to one of two targets: an Excel workbook through Office
 * interop, or a comma-separated text file. ExportExcel and ExportCSV each show a save dialog and
 * pass the chosen path to a private writer. The Excel writer builds a new workbook, fills the
 * header row and then one row per item while advancing the shared progress bar, and saves an .xls
 * file. It then closes the workbook and quits Excel. Excel failures are recorded in an error flag
 * that the caller reads through GetErrorFlag, while CSV failures surface as exceptions. CreatExcel
 * and SaveData work on the workbook and sheet fields, so those fields must already refer to live
 * Excel objects.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.IO;

// 该类用于将listview中的数据导出为excel或csv

public partial class LvwToExcel
{
    #region 类的成员变量
    // 定义类成员变量

    private string m_FileDirectory;    // excel文件路径
    private string m_FileName;         // excel文件名
    private _Application m_ExcelApp;   // excel应用程序对象
    private Workbooks m_ExcelBooks;
    private _Workbook m_ExcelBook;
    private _Worksheet m_ExcelSheet;
    /// <summary>
    /// 0 means no failure. Only ToExcel's catch sets it to 1, and nothing here resets it, so after
    /// one failed export it stays 1 for this instance.
    /// </summary>
    private int m_ErrorFlag;         // 操作excel作表错误标识    
    /// <summary>
    /// Its range is reset on each Excel export to 0 through the item count, so with 250 items it
    /// ends at 250.
    /// </summary>
    private ToolStripProgressBar m_ProgressBar;  // 显示进度条
    private int m_LanguageType;      // 记录语言类型

    #endregion

    #region 类的公有构造方法

    // 公有构造方法，进行相关的初始化操作
    public LvwToExcel(ToolStripProgressBar ProBar, int LanguageTypeParam)
    {
        m_ErrorFlag = 0;

        m_ProgressBar = ProBar;

        m_LanguageType = LanguageTypeParam;
    }

    #endregion

    #region 将listview中的数据导出为Excel文件

    // 将listview中的数据导出为Excel文件
    public void ExportExcel(ListView lvwShow)
    {
        SaveFileDialog saveFile = new SaveFileDialog();
        saveFile.DefaultExt = "xls";
        saveFile.Filter = "Excel(*.xls)|*.xls";
        // The suggested name is built from the current time with underscores instead of colons,
        // because colons are not allowed in Windows file names.
        saveFile.FileName = DateTime.Now.ToString("yyyy-MM-dd HH_mm_ss") + ".xls"; ;

        // 用户点了确认按钮  
        if (saveFile.ShowDialog() == DialogResult.OK)
        {
            // 调用导出excel函数
            ToExcel(lvwShow, saveFile.FileName);         
        }           
    }

    #endregion

    #region 将listview中的数据导出为CSV文件

    // 将listview中的数据导出为CSV文件
    public void ExportCSV(ListView lvwShow)
    {
        SaveFileDialog saveFile = new SaveFileDialog();
        saveFile.DefaultExt = "xls";
        saveFile.Filter = "逗号分割值文件(*.csv)|*.csv";

        // 用户点了确认按钮  
        if (saveFile.ShowDialog() == DialogResult.OK)
        {
            // 调用导出csv函数
            ToCSV(lvwShow, saveFile.FileName);
        }
    }

    #endregion

    #region 创建Excel文件
    // 用于创建excel文件
    public void CreatExcel(string FileDirectory, string FileName)
    {
        // 进行成员变量初始化
        m_FileDirectory = FileDirectory;
        m_FileName = FileName;

        // 创建存储目录串
        string SaveAsPath = FileDirectory + "\\" + FileName;

        // Writes fixed header texts into row 1 of whatever sheet m_ExcelSheet currently refers to,
        // so that field must hold an open worksheet.
        m_ExcelSheet.Cells[1, 1] = "时间";
        m_ExcelSheet.Cells[1, 2] = "剂量率(μSv/h)";

        // 保存表格数据
        object missingType = System.Reflection.Missing.Value;
        // Saves in the xlExcel7 format with exclusive access, unlike ToExcel, which uses xlExcel8.
        m_ExcelBook.SaveAs(SaveAsPath,
                                XlFileFormat.xlExcel7, missingType, missingType, missingType, missingType,
                                XlSaveAsAccessMode.xlExclusive,
                                missingType, missingType, missingType, missingType, missingType);
    }
    #endregion

    #region 保存将数据

    // 保存数据
    public void SaveData()
    {
        // Saves to the path the workbook was last saved under, which requires m_ExcelBook to still
        // be open.
        m_ExcelBook.Save();
    }

    #endregion

    #region 查询操作excel作表错误标识
    // 用于查询操作excel作表错误标识
    public int GetErrorFlag()
    {
        return m_ErrorFlag;   
    }
    #endregion

    #region 导出excel文件

    // 导出excel文件：第1行为列头，其后每行为一个item（item文本及其子项）
    private void ToExcel(ListView lvwShow, string strExcelName)
    {
        try
        {
            // 创建excel应用程序对象、工作簿及第一个工作表
            m_ExcelApp = new Microsoft.Office.Interop.Excel.Application();
            // The Workbooks collection is kept in a field so the finally block can close it even
            // when a later step throws.
            m_ExcelBooks = m_ExcelApp.Workbooks;
            m_ExcelBook = m_ExcelBooks.Add(System.Reflection.Missing.Value);
            // Interop collections are 1-based, so index 1 is the first sheet.
            m_ExcelSheet = (_Worksheet)m_ExcelBook.Worksheets[1];

            // 写入数据列头（单元格从1开始）
            for (int colIndex = 0; colIndex < lvwShow.Columns.Count; colIndex++)
            {
                m_ExcelSheet.Cells[1, colIndex + 1] = lvwShow.Columns[colIndex].Text;
            }

            // 进度条按行推进；列表为空时只写列头
            int Nodecount = lvwShow.Items.Count;
            m_ProgressBar.Minimum = 0;
            // Maximum equals the item count, so setting Value to i + 1 after row i reaches Maximum
            // exactly on the last row. With no items, both Minimum and Maximum are 0.
            m_ProgressBar.Maximum = Nodecount;
            m_ProgressBar.Value = 0;

            for (int i = 0; i < Nodecount; i++)
            {
                // 第1列为item文本，子项从索引1开始
                ListViewItem item = lvwShow.Items[i];
                // Item i goes to row i + 2 because row 1 holds the headers, so the first item (i =
                // 0) lands in row 2.
                m_ExcelSheet.Cells[i + 2, 1] = item.Text;
                // SubItems[0] is the item's own text, already written to column 1, so subitem j
                // goes to column j + 1. Each item uses its own subitem count, so rows may differ
                // in width.
                for (int j = 1; j < item.SubItems.Count; j++)
                {
                    m_ExcelSheet.Cells[i + 2, j + 1] = item.SubItems[j].Text;
                }
                m_ProgressBar.Value = i + 1;
            }

            // 保存为xls文件并关闭工作簿
            object missingType = System.Reflection.Missing.Value;
            // xlExcel8 is the Excel 97-2003 .xls format, which matches the dialog filter.
            m_ExcelBook.SaveAs(strExcelName,
                                XlFileFormat.xlExcel8, missingType, missingType, missingType, missingType,
                                XlSaveAsAccessMode.xlNoChange,
                                missingType, missingType, missingType, missingType, missingType);
            // Passing false closes without saving again, since SaveAs has already written the
            // file.
            m_ExcelBook.Close(false, missingType, missingType);
        }
        catch (Exception)
        {
            // 任何异常都记为错误，由调用的对话框显示
            m_ErrorFlag = 1;
        }
        finally
        {
            // This block runs after both success and failure so that Excel is closed and quit, and
            // the null checks cover fields that were never assigned.
            if (m_ExcelBooks != null)
                m_ExcelBooks.Close();
            if (m_ExcelApp != null)
                m_ExcelApp.Quit();
        }
    }

    #endregion

    #region 导出csv文件

    // 导出csv文件
    private void ToCSV(ListView lvwShow, String strExcelName)
    {
        // 获取节点数
        int Nodecount = lvwShow.Items.Count;
        // An empty list only shows a message, and no file is written.
        if (Nodecount == 0)
        {
            MessageBox.Show("您所查询日期的数据为空，无法进行保存！");
        }
        else
        {
            // 获取item中子项的个数
            int SubItemsNum = lvwShow.Items[0].SubItems.Count;

            // 进行数据行的添加
            if (!string.IsNullOrEmpty(strExcelName) && Nodecount > 0)
            {
                // 创建csv文件 (an existing file of that name is replaced)
                StreamWriter f = new StreamWriter(strExcelName, false, System.Text.Encoding.Default);
                try
                {
                    // One array is reused for every line, and its width is taken from the first
                    // item's subitem count. Header texts come from the columns at the same
                    // indexes.
                    String[] words = new string[SubItemsNum];

                    // 写入数据列头
                    for (int colIndex = 0; colIndex < SubItemsNum; colIndex++)
                    {
                        words[colIndex] = lvwShow.Columns[colIndex].Text;
                    }

                    // Fields are joined with a comma, so a comma inside a cell text shifts the later
                    // fields of that line.
                    f.WriteLine(string.Join(",", words));

                    for (int i = 0; i < Nodecount; i++)
                    {
                        words[0] = lvwShow.Items[i].Text;

                        // Every row uses the first item's width SubItemsNum rather than its own
                        // subitem count.
                        for (int j = 1; j < SubItemsNum; j++)
                        {
                            words[j] = lvwShow.Items[i].SubItems[j].Text;
                        }

                        // An item "10:00" with subitem "0.12" gives the line "10:00,0.12".
                        f.WriteLine(string.Join(",", words));
                    }

                    //写入      
                    f.Flush();
                }
                finally
                {
                    // Closing releases the file, also when a row throws.
                    f.Close();
                }
            } 
        }
    }

    #endregion
}
