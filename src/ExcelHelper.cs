/*
 * Reads one sheet of a binary .xls workbook into a DataTable of strings, and writes DataTables
 * back out, either as a new file or appended to an existing sheet. Every method works on the path
 * given to the constructor and shares the fs and workbook fields. Each call closes any stream left
 * open by the previous call, opens its own, and replaces workbook. After a successful write the
 * stream stays open until the next call or Dispose closes it. Each method catches its own
 * failures, reports them by message box or console, and returns null or -1.
 */
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Data;
using System.IO;
using System.Windows;

namespace TelviLix
{
    /// <summary>
    /// Excel表操作类
    /// </summary>

    public class ExcelHelper : IDisposable
    {
        /// <summary>  
        /// Excel文件路径  
        /// </summary>  
        string fileName = null;
        /// <summary>  
        /// NPOIWriter是否已进行Dispose  
        /// </summary>  
        private bool disposed;
        /// <summary>
        /// Replaced by every read or write call, so it only ever holds the workbook from the most
        /// recent call.
        /// </summary>
        private IWorkbook workbook = null;
        /// <summary>
        /// The single open handle on fileName. Each method closes it before opening a new one, and
        /// Dispose closes the last one.
        /// </summary>
        private FileStream fs = null;
        /// <summary>
        /// Only stores the path; the file is not touched until a read or write method runs.
        /// </summary>
        public ExcelHelper(string fileName)
        {
            this.fileName = fileName;
            disposed = false;
        }

        /// <summary>  
        /// 将Excel文件中的数据导入DataTable  
        /// </summary>  
        /// <param name="sheetName">Excel工作表名称</param>  
        /// <param name="isFirstRowColumn">第一行是否是DataTable的列名</param>  
        /// <returns>DataTable</returns>  
        public DataTable ExcelToDataTable(string sheetName, bool isFirstRowColumn)
        {
            ISheet sheet = null;
            DataTable data = new DataTable();
            int startRow = 0;
            try
            {
                if (fs != null)
                    fs.Close();
                // Opened read-only but with FileShare.ReadWrite, so the file can be read while
                // another process still has it open for writing.
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                // HSSFWorkbook parses only the binary .xls format; an .xlsx file throws here and
                // ends in the catch below.
                workbook = new HSSFWorkbook(fs);

                // Falls back to the first sheet both when no name is given and when the named
                // sheet does not exist, so an unknown name reads sheet 0 without any error.
                if (sheetName != null)
                {
                    sheet = workbook.GetSheet(sheetName);
                    if (sheet == null) //如果没有找到指定的sheetName对应的sheet，则尝试获取第一个sheet  
                    {
                        sheet = workbook.GetSheetAt(0);
                    }
                }
                else
                {
                    sheet = workbook.GetSheetAt(0);
                }
                if (sheet != null)
                {
                    IRow firstRow = sheet.GetRow(0);
                    // LastCellNum is one past the last used cell index, so it serves as an
                    // exclusive bound; for a header in cells 0 to 3 it is 4.
                    int cellCount = firstRow.LastCellNum; //一行最后一个cell的编号 即总的列数  

                    int j = 0;
                    if (isFirstRowColumn)
                    {
                        // Only non-null header cells become columns, so a blank header cell adds
                        // no column and the table can have fewer columns than the row has cells.
                        for (int i = firstRow.FirstCellNum; i < cellCount; ++i)
                        {
                            ICell cell = firstRow.GetCell(i);
                            if (cell != null)
                            {
                                string cellValue = cell.ToString();
                                if (cellValue != null)
                                {
                                    DataColumn column = new DataColumn(cellValue);
                                    data.Columns.Add(column);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without a header row the table gets a fixed layout of ten columns:
                        // Number, Time, then names built as CH(i-1). For example, i=2 gives CH1
                        // and i=9 gives CH8.
                        for (int i = 0; i < 10; i++)
                        {
                            switch (i)
                            {
                                case 0:
                                    data.Columns.Add("Number");
                                    break;
                                case 1:
                                    data.Columns.Add("Time");
                                    break;
                                default:
                                    data.Columns.Add("CH" + (i-1).ToString());
                                    break;
                            }
                        }
                    }
                    // In both branches data rows start after the sheet's first physical row, so
                    // that row is never copied into the table.
                    startRow = sheet.FirstRowNum + 1;
                    j = sheet.LastRowNum;
                    
                    for (int i = startRow; i <= j; ++i)
                    {
                        // GetRow returns null for rows absent from the sheet, so gaps produce no
                        // table row at all rather than an empty one.
                        IRow row = sheet.GetRow(i);
                        if (row == null) continue; //没有数据的行默认是null　　　　　　　  

                        cellCount = row.LastCellNum;
                        DataRow dataRow = data.NewRow();
                        // Each cell goes to the column at its own cell index k. A row with more
                        // cells than the table has columns makes the indexer throw, and the whole
                        // read then returns null.
                        for (int k = row.FirstCellNum; k < cellCount; ++k)
                        {
                            // Values are stored as the cell's ToString text, so numbers and dates
                            // arrive as strings formatted by NPOI rather than as typed values.
                            if (row.GetCell(k) != null) //同理，没有数据的单元格都默认是null  
                                dataRow[k] = row.GetCell(k).ToString();
                        }
                        data.Rows.Add(dataRow);
                    }
                }

                return data;
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing file or a format error, is shown to the user and
                // returned to the caller as null rather than rethrown.
                MessageBox.Show("Exception: " + ex.Message);
                return null;
            }
        }
        /// <summary>  
        /// 将DataTable数据导入到excel中  
        /// </summary>  
        /// <param name="data">要导入的数据</param>  
        /// <param name="isColumnWritten">DataTable的列名是否要导入</param>  
        /// <param name="sheetName">要导入的excel的sheet的名称</param>  
        /// <returns>导入数据行数(包含列名那一行)</returns>  
        public int DataTableToExcel(DataTable data, string sheetName, bool isColumnWritten)
        {
            int i = 0;
            int rowIndex = 0;
            ISheet sheet = null;
            if (fs != null)
                fs.Close();
            // FileMode.Create truncates an existing file, so this overload always replaces the
            // whole file with one new sheet. The stream is opened before the try, so a failure to
            // open it propagates to the caller instead of returning -1.
            fs = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);

            workbook = new HSSFWorkbook();
            try
            {
                if (workbook != null)
                {
                    sheet = workbook.CreateSheet(sheetName);
                }
                else
                {
                    return -1;
                }

                if (isColumnWritten == true) //写入DataTable的列名  
                {
                    IRow row = sheet.CreateRow(0);
                    for (int j = 0; j < data.Columns.Count; ++j)
                    {
                        row.CreateCell(j).SetCellValue(data.Columns[j].ColumnName);
                    }
                    rowIndex = 1;
                }
                else
                {
                    rowIndex = 0;
                }
                // rowIndex continues after the header, so table row i lands on sheet row i+1 with
                // a header, or on row i without one.
                for (i = 0; i < data.Rows.Count; ++i)
                {
                    IRow row = sheet.CreateRow(rowIndex);
                    for (int j = 0; j < data.Columns.Count; ++j)
                    {
                        // Every value is written as its ToString text, so the sheet holds only
                        // string cells and DBNull becomes an empty string.
                        row.CreateCell(j).SetCellValue(data.Rows[i][j].ToString());
                    }
                    ++rowIndex;
                }
                workbook.Write(fs);
                // rowIndex is one past the last written row, which is the count of rows written; 5
                // table rows with a header returns 6.
                return rowIndex;
            }
            catch (Exception ex)
            {
                // This overload reports failures to the console with no UI, then returns -1.
                Console.WriteLine("Exception: " + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// 将DataTable中指定范围的数据导入或追加到excel中
        /// </summary>
        /// <param name="data">要导入的数据</param>
        /// <param name="startIndexOfData">要导入的起始数据行</param>
        /// <param name="rowCount">要导入的数据行数</param>
        /// <param name="sheetName">要导入的excel的sheet的名称</param>
        /// <param name="isColumnWritten">DataTable的列名是否要导入</param>
        /// <param name="isAppendToExcel">是否追加到已有的excel文件</param>
        /// <returns>导入数据行数(包含列名那一行)</returns>
        public int DataTableToExcel(DataTable data, int startIndexOfData, int rowCount, string sheetName, bool isColumnWritten, bool isAppendToExcel)
        {
            int i = 0;
            int rowIndex = 0;
            ISheet sheet = null;

            try
            {
                if (fs != null)
                    fs.Close();
                // OpenOrCreate keeps existing content so it can be loaded for appending, and
                // FileShare.ReadWrite lets other processes keep the file open meanwhile.
                fs = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                // An existing workbook is loaded only when appending into a non-empty file.
                // Otherwise a blank workbook is built, and the old content is overwritten when it
                // is saved below.
                if ((fs.Length > 0) && (isAppendToExcel == true))
                {
                    workbook = new HSSFWorkbook(fs);
                }
                else
                {
                    workbook = new HSSFWorkbook();
                }
                if (workbook != null)
                {
                    //按sheet名称获取sheet，保证追加数据时写入同一个sheet
                    sheet = workbook.GetSheet(sheetName);
                    // Reusing the sheet by name is what lets repeated calls append to the same
                    // sheet.
                    if (sheet == null)
                        sheet = workbook.CreateSheet(sheetName);
                }
                else
                {
                    return -1;
                }

                // LastRowNum is 0 both for an empty sheet and for a sheet holding only row 0, so
                // either case is treated as fresh and row 0 is written.
                if (sheet.LastRowNum <= 0)
                {
                    if (isColumnWritten == true) //写入DataTable的列名  
                    {
                        IRow row = sheet.CreateRow(0);
                        for (int j = 0; j < data.Columns.Count; ++j)
                        {
                            row.CreateCell(j).SetCellValue(data.Columns[j].ColumnName);
                        }
                        rowIndex = 1;
                        int firstRowNum = 0;
                        // With a header, table rows 0 to 2 are also copied into sheet rows 1 to 3
                        // when the table has at least three rows, regardless of startIndexOfData.
                        // With fewer than three rows none are copied and rowIndex stays 1.
                        if (data.Rows.Count >= 3)
                        {
                            firstRowNum = 3;
                        }
                        for (i = 0; i < firstRowNum; ++i)
                        {
                            row = sheet.CreateRow(i + 1);
                            for (int j = 0; j < data.Columns.Count; ++j)
                            {
                                row.CreateCell(j).SetCellValue(data.Rows[i][j].ToString());
                            }
                            ++rowIndex;
                        }
                    }
                    else
                    {
                        rowIndex = 0;
                    }
                }
                else
                {
                    // Appending continues right after the last existing row; with LastRowNum 10,
                    // new rows start at row 11.
                    rowIndex = sheet.LastRowNum + 1;
                }
                // Copies table rows startIndexOfData through startIndexOfData+rowCount-1. This
                // range must lie inside data.Rows, or the indexer throws and -1 is returned.
                // Example: a fresh sheet with header, 10 table rows, start 3, count 7. Sheet rows
                // 1-3 take table rows 0-2, rows 4-10 take table rows 3-9, and 11 is returned.
                for (i = startIndexOfData; i < (startIndexOfData + rowCount); ++i)
                {
                    IRow row = sheet.CreateRow(rowIndex);
                    for (int j = 0; j < data.Columns.Count; ++j)
                    {
                        row.CreateCell(j).SetCellValue(data.Rows[i][j].ToString());
                    }
                    ++rowIndex;
                }
                // Reopens the file before saving if the current stream no longer allows writing.
                if (fs.CanWrite == false)
                {
                    fs = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                }
                // Truncating first makes the new workbook image replace the old bytes entirely,
                // instead of mixing with whatever the file held.
                fs.SetLength(0);
                workbook.Write(fs);
                // Returns one past the last written row, which equals the sheet's row count when
                // its rows are contiguous from 0.
                return rowIndex;
            }
            catch (Exception ex)
            {
                // Errors are shown in an error message box and reported as -1.
                MessageBox.Show(ex.Message, "Exception", MessageBoxButton.OK, MessageBoxImage.Error);
                return -1;
            }
        }

        #region IDisposable Members

        /// <summary>  
        /// 释放资源  
        /// </summary>  
        public void Dispose()
        {
            // Passes true so the stream is closed as well, and SuppressFinalize tells the runtime
            // that no finalization is needed for this object.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        /// <summary>  
        /// 释放资源  
        /// </summary>  
        /// <param name="disposing">是否释放</param>  
        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag turns repeated Dispose calls into no-ops. fs is set to null even
            // when disposing is false, but it is closed only when disposing is true.
            if (!disposed)
            {
                if (disposing)
                {
                    if (fs != null)
                        fs.Close();
                }

                fs = null;
                disposed = true;
            }
        }
    }
}
