/*
 * Static helpers for character tests, measuring text in a control's font, and converting between
 * delimited strings, entity lists and DataTables. Each measuring method creates a Graphics from
 * the control, measures the trimmed text in the control's Font, disposes the Graphics, and
 * truncates the float size to int. The DataTable builders make either index-named columns from
 * split strings or one column per public property of the entity type. Split breaks a string either
 * into single characters or on a separator.
 */
namespace Alnonex.Framework.EvviTor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Files any property it marks under the "Data" category in a property grid.
    /// </summary>
    internal class HSCategoryAttribute : CategoryAttribute
    {
        public HSCategoryAttribute() : base("Data")
        {
        }
    }

    public class HSControlUtility
    {
        internal const string DisplayTextJoinStr = ",";
        internal const string DisplayValueJoinStr = ",";
        internal const char CludesJoinStr = ',';

        public static bool Has(string[] ss, string s)
        {
            bool found = false;
            // A null, empty or whitespace-only s is never found, even if ss contains that same
            // value; otherwise each element is compared with ordinal string equality.
            if ((s == null) || (s.Trim() == ""))
            {
                return false;
            }
            foreach (string str in ss)
            {
                if (str == s)
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// 计算字符串的长度
        /// </summary>
        /// <param name="str">要计算的字符串</param>
        /// <returns>长度值</returns>
        public static int CaculateWidth(Control ctrl, string str)
        {
            Graphics g = ctrl.CreateGraphics();
            Font font = ctrl.Font;
            // Leading and trailing spaces are trimmed first, so they add nothing to the width.
            int width = (int)g.MeasureString(str.Trim(), font).Width;
            if (g != null)
            {
                g.Dispose();
            }
            return width;

        }

        /// <summary>
        /// 计算字符串的高度
        /// </summary>
        /// <param name="str">要计算的字符串</param>
        /// <returns>高度值</returns>
        public static int CaculateHeight(Control ctrl, string str)
        {
            Graphics g = ctrl.CreateGraphics();
            Font font = ctrl.Font;
            int height = (int)g.MeasureString(str.Trim(), font).Height;
            if (g != null)
            {
                g.Dispose();
            }
            return height;
        }


        /// <summary>  
        /// 计算字符串的坐标大小
        /// </summary>  
        /// <param name="ctrl">控件对象名称</param>  
        /// <param name="str">要计算的字符串</param>  
        /// <returns>尺寸值</returns>  
        public static Size MeasureString(Control ctrl, string str)
        {
            Graphics g = ctrl.CreateGraphics();
            Font font = ctrl.Font;
            SizeF size = g.MeasureString(str.Trim(), font);
            // The casts truncate, so a measured height of 12.9 becomes 12.
            int height = (int)size.Height;   //计算高度
            int width = (int)size.Width;
            if (g != null)
            {
                g.Dispose();
            }
            return new Size(width, height);
        }

        /// <summary>
        /// Unlike IsLetter, Char.IsDigit accepts any Unicode decimal digit, not only ASCII 0–9.
        /// </summary>
        public static bool IsDigit(char inputStr)
        {
            return Char.IsDigit(inputStr);
        }

        /// <summary> 
        /// 是否汉字
        /// </summary>
        /// <param name="inputStr">传入的字符</param>  
        /// <returns></returns>  
        public static bool IsChinese(char inputStr)
        {
            //汉字的Unicode区间范围。0x4e00=19968；0x9fbb=40891
            return (inputStr >= 0x4e00 && inputStr <= 0x9fbb);
        }

        /// <summary>
        /// 是否是字母
        /// </summary>
        /// <param name="inputStr">字符</param>
        /// <returns>布尔值</returns>
        public static bool IsLetter(char inputStr)
        {
            int code = Convert.ToInt32(inputStr);
            // Only ASCII A–Z (0x41–90) and a–z (0x61–0x7a) pass; accented and other-script letters
            // return false.
            return (((code >= 0x41) && (code <= 90)) || ((code >= 0x61) && (code <= 0x7a)));
        }

        /// <summary>
        /// Builds a table of string columns named "0", "1", and so on, with the column count taken
        /// from the first string only. Rows with fewer fields leave their trailing cells DBNull,
        /// and extra fields are dropped. For example, {"a,b", "c"} split on ',' gives the rows (a,
        /// b) and (c, DBNull).
        /// </summary>
        public static DataTable CreateDataSource(List<string> list, char splitChar)
        {
            DataTable table = new DataTable();
            // A null or empty list returns a table with no columns and no rows.
            if ((list == null) || (list.Count == 0))
            {
                return table;
            }
            string[] fields = list[0].Split(new char[] { splitChar });
            int length = fields.Length;
            for (int i = 0; i < length; i++)
            {
                DataColumn column = new DataColumn(i.ToString(), typeof(string));
                table.Columns.Add(column);
            }
            foreach (string str in list)
            {
                fields = str.Split(new char[] { splitChar });
                DataRow row = table.NewRow();
                for (int j = 0; j < length; j++)
                {
                    if (j <= (fields.Length - 1))
                    {
                        row[j] = fields[j];
                    }
                }
                table.Rows.Add(row);
            }
            return table;
        }

        public static DataTable CreateDataSource(string s, char splitChar)
        {
            // Wraps the single string so the result is a one-row table.
            return CreateDataSource(new List<string> { s }, splitChar);
        }

        /// <summary>
        /// Columns are added by name only, taken from the first element's runtime type. Every
        /// element must be exactly that type, otherwise an exception is thrown after the earlier
        /// rows have already been added. A null or empty list throws instead of returning an empty
        /// table.
        /// </summary>
        public static DataTable ListToDataTable<T>(List<T> entitys)
        {
            if ((entitys == null) || (entitys.Count < 1))
            {
                throw new Exception("需转换的集合为空");
            }
            Type type = entitys[0].GetType();
            PropertyInfo[] properties = type.GetProperties();
            DataTable table = new DataTable();
            for (int i = 0; i < properties.Length; i++)
            {
                table.Columns.Add(properties[i].Name);
            }
            foreach (T entity in entitys)
            {
                // An exact type comparison, so an instance of a subclass of the first element's
                // type is rejected.
                if (entity.GetType() != type)
                {
                    throw new Exception("要转换的集合元素类型不一致");
                }
                object[] values = new object[properties.Length];
                // Values are read in the same property order used to create the columns, so they
                // line up by position in Rows.Add.
                for (int j = 0; j < properties.Length; j++)
                {
                    values[j] = properties[j].GetValue(entity, null);
                }
                table.Rows.Add(values);
            }
            return table;
        }

        public static string[] Split(string str, string joinStr)
        {
            int i;
            // With a null or empty separator the string is broken into single characters, e.g.
            // "abc" becomes a, b, c. Otherwise empty pieces are removed, so "a,,b" split on ","
            // gives a, b.
            if ((joinStr == null) || (joinStr == ""))
            {
                string[] parts = new string[str.Length];
                for (i = 0; i < parts.Length; i++)
                {
                    parts[i] = str[i].ToString();
                }
                return parts;
            }
            return str.Split(new string[] { joinStr }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
