/*
 * Writes the rows of a DataTable into a comma-separated text file. The constructor taking a file
 * name and headers creates or empties the file, writes the joined header line and stores the name.
 * ExportDataTable2CSV then appends one line per row to that stored file, so it must follow that
 * constructor. After the parameterless constructor the name stays null, so export shows a warning
 * and returns 1.
 */
using TelviLix;

using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;

using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;


namespace TelviLix
{
    public class CSVHelper
    {
        /// <summary>
        /// Set only by the two-argument constructor and read by the export method.
        /// </summary>
        private string m_fileName;
        public CSVHelper()
        {
            
        }
        public CSVHelper(string fileName, string[] columnHeaders)
        {
            // Create truncates an existing file, so the new header starts an empty file and no
            // old rows remain below it.
            var fs = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
            StreamWriter sw = new StreamWriter(fs);
            //开始写入
            var strHeader = string.Join(",", columnHeaders);
            sw.WriteLine(strHeader);
            // 清空缓冲区
            sw.Flush();
            // 关闭流
            sw.Close();
            fs.Close();
            m_fileName = fileName;
           
        }
        public int ExportDataTable2CSV(System.Data.DataTable table)
        {
            if (m_fileName == null || m_fileName == "")
            {
                MessageBox.Show("The *.csv file name is empty!","FileNameIsNull",MessageBoxButton.OK,MessageBoxImage.Warning);
                // Return codes are 1 when there is no file name and 0 after writing.
                return 1;
            }
            // Append mode keeps the header and earlier exports, so repeated calls add rows under
            // one header.
            var fs = new FileStream(m_fileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            StreamWriter sw = new StreamWriter(fs);
            var count = table.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                //将表中的行记录读取到行对象中  
                var dataRow = table.Rows[i];
                var colNum = dataRow.ItemArray.Count();
                //开始写入
                var strBuilder = new StringBuilder();
                for (int j = 0; j < colNum; j++)
                {
                    // 可能会有逗号
                    if (j == 0)
                       strBuilder.Append(dataRow[j]);
                    else
                        strBuilder.AppendFormat(",{0}", dataRow[j]);
                }
                sw.WriteLine(strBuilder.ToString());
            }
            // 清空缓冲区
            sw.Flush();
            // 关闭流
            sw.Close();
            fs.Close();
            return 0;

        }

    }
}
