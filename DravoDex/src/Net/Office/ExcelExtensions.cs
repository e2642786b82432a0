/*
 * Reads cells of an EPPlus worksheet by Excel-style addresses and converts between column letters
 * and 1-based column numbers. The row-and-column readers turn the letters into a number with
 * ColumnNameToNumber before indexing the sheet's cell range.
 */
using System;

namespace DravoDex.Net.Office
{
    public static class ExcelExtensions
    {
        /// <summary>
        /// アルファベットの数
        /// </summary>
        private const int _ALPHABET_NUM = 26;

        /// <summary>
        /// 指定されたｾﾙ情報を取得
        /// </summary>
        /// <param name="colName"></param>
        /// <param name="rowNo"></param>
        /// <returns></returns>
        public static Object GetCellValue(this OfficeOpenXml.ExcelWorksheet sheet, string colName, int rowNo)
        {
            // Rows below zero or beyond sheet.Cells.Rows return an empty string without touching
            // the sheet. Value gives the stored object, while GetCellValueString below gives the
            // formatted display text.
            if (rowNo < 0 || sheet.Cells.Rows < rowNo)
            {
                return "";
            }
            return sheet.Cells[rowNo, ColumnNameToNumber(colName)].Value;
        }

        /// <summary>
        /// 指定されたｾﾙ文字列情報を取得
        /// </summary>
        /// <param name="colName"></param>
        /// <param name="rowNo"></param>
        /// <returns></returns>
        public static String GetCellValueString(this OfficeOpenXml.ExcelWorksheet sheet, string colName, int rowNo)
        {
            if (rowNo < 0 || sheet.Cells.Rows < rowNo)
            {
                return "";
            }
            return sheet.Cells[rowNo, ColumnNameToNumber(colName)].Text;
        }

        /// <summary>
        /// Takes a whole address such as "B3" and does no row check of its own.
        /// </summary>
        public static String GetCellValueString(this OfficeOpenXml.ExcelWorksheet sheet, string cellName)
        {
            return sheet.Cells[cellName].Text;
        }

        /// <summary>
        /// ｾﾙ名を分割
        /// </summary>
        /// <param name="cellName"></param>
        public static void CellNameDevide(out string columnName, out int rowNo, string cellName)
        {
            columnName = "";
            rowNo = 0;
            // Everything before the first digit becomes the column part, keeping its case, and the
            // rest is parsed as the row: "AB12" gives "AB" and 12. With no digit the row stays 0;
            // letters after the digits, as in "A1B", make int.Parse throw.
            for (int i = 0; i < cellName.Length; i++)
            {
                string c = cellName.Substring(i, 1);
                char s = c.ToUpper()[0];
                if ('0' <= s && s <= '9')
                {
                    rowNo = int.Parse(cellName.Substring(i));
                    break;
                }
                columnName += c;
            }
        }

        /// <summary>
        /// Excelのｶﾗﾑ名をｶﾗﾑNoに変換
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public static int ColumnNameToNumber(string columnName)
        {
            // Reads the letters as base 26 with digits 1 to 26 and no zero: "A" is 1, "Z" is 26,
            // and "AB" is 1*26 + 2 = 28. Lower case is accepted, and an empty name gives 0.
            int ret = 0;
            for (int i = 0; i < columnName.Length; i++)
            {
                ret *= _ALPHABET_NUM;
                int x = columnName.Substring(i, 1).ToUpper()[0] - 'A';
                if (x < 0 || x > _ALPHABET_NUM)
                {
                    throw new ArgumentOutOfRangeException(string.Format("columnName:[{0}]", columnName), "Not column name");
                }
                ret += x + 1;
            }
            return ret;
        }

        /// <summary>
        /// ExcelのｶﾗﾑNoをｶﾗﾑ名に変換
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        public static string ConvertToLetter(int col)
        {
            // Takes one leading letter for each full block of 26 columns: 28 gives div 1 and mod
            // 2, so "AB", while 26 gives div 0 and mod 26, so "Z". Adding n to 64 gives the nth
            // capital letter.
            int div = (col - 1) / _ALPHABET_NUM;
            int mod = col - (div * _ALPHABET_NUM);
            string letter = "";
            if (div > 0)
            {
                letter = new string((char)(div + 64), 1);
            }
            if (mod > 0)
            {
                letter += new string((char)(mod + 64), 1);
            }
            return letter;
        }
    }
}
