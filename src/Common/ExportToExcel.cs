/*
 * Writes a DataTable to a legacy-format .xls workbook through NPOI: one sheet, a header row of
 * column names, then every row's values as text. Any exception, including a bad path, is logged
 * and returned as an empty string, so callers test the result instead of catching.
 */
using System;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace DordaVik.Common
{
    public static class ExportToExcel
    {
        /// <summary>
        /// 表写成 .xls（首行为列名）；返回文件的完整路径，失败返回 ""
        /// </summary>
        public static string DataTabletoExcel(DataTable dt, string file)
        {
            try
            {
                // Backslashes become the platform separator before the path is resolved against
                // the current directory, so Windows-style relative paths still work.
                string path = Path.GetFullPath(file.Replace('\\', Path.DirectorySeparatorChar));
                // Creates any missing folders and does nothing if they already exist.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                HSSFWorkbook workbook = new HSSFWorkbook();
                ISheet sheet = workbook.CreateSheet("Sheet1");
                IRow header = sheet.CreateRow(0);
                for (int c = 0; c < dt.Columns.Count; c++)
                {
                    header.CreateCell(c).SetCellValue(dt.Columns[c].ColumnName);
                }
                for (int r = 0; r < dt.Rows.Count; r++)
                {
                    // Data rows are offset by one because row 0 holds the header.
                    IRow row = sheet.CreateRow(r + 1);
                    for (int c = 0; c < dt.Columns.Count; c++)
                    {
                        // Every value is written as a string, so numbers and dates become text
                        // cells, and DBNull becomes an empty cell.
                        row.CreateCell(c).SetCellValue(dt.Rows[r][c].ToString());
                    }
                }
                // File.Create overwrites any existing file at the path.
                using (FileStream fs = File.Create(path))
                {
                    workbook.Write(fs);
                }
                return path;
            }
            catch (Exception ex)
            {
                Variables.Global.writeLog("DataTabletoExcel异常:" + ex.Message);
                return "";
            }
        }
    }
}
