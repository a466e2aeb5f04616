/*
 * Converts between DataTable objects and plain CLR data. Entity lists become tables whose columns
 * mirror the entity's public properties, and enum types become key/value tables. Going the other
 * way, table rows become new instances of a type by matching column names to writable property
 * names. Other helpers build empty tables from a list of names or a "name|type" string, merge two
 * tables, set a sort order on a table's default view, and drop columns that hold no visible value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// DataTable类的工具方法 
    /// </summary>
    internal static class DataTableUtility
    {
        /// <summary>
        /// These are the column names of the table built by ToDataTable(Type).
        /// </summary>
        public const string ENUM_TABLE_COLUMN_KEY = "key";
        public const string ENUM_TABLE_COLUMN_VALUE = "value";

        /// <summary>
        /// Shared by every caller of this static class, so it is not tied to any single table.
        /// </summary>
        private static Dictionary<Type, DataTable> typeTableStructures = new Dictionary<Type, DataTable>();

        /// <summary>
        /// 合并两个DataTable
        /// 1. 若两个table中的一个为null,则返回另一个table
        /// 2. 若两个table均为null,则返回null
        /// 3. 否则返回一个新的包含table1与table2的数据的DataTable
        /// </summary>
        /// <param name="table1"></param>
        /// <param name="table2"></param>
        /// <returns></returns>
        public static DataTable Merge(DataTable table1, DataTable table2)
        {
            // Nulls are handled before any copy is made. When only one table is given, the caller
            // receives that same instance rather than a copy, so later edits to the result change
            // it.
            if (table1 == null && table2 == null)
                return null;
            if (table1 == null)
                return table2;
            if (table2 == null)
                return table1;

            // DataTable.Merge adds table2's rows into a copy of table1. Columns that exist only in table2
            // are added as well.
            var result = table1.Copy();
            // When both tables define a primary key, an incoming row whose key matches an existing
            // row updates that row instead of adding a second one.
            result.Merge(table2);
            return result;
        }

        /// <summary>
        /// 将对象列表转化为DataTable
        /// 数据库的表-列-行 对应 实体类的类型-类型的属性-类型的实例
        /// </summary>
        public static DataTable ToDataTable(IList entities)
        {
            //若对象列表为null时,返回空表
            if (entities == null)
                return new DataTable();

            //获取对象的类型
            var entityType = entities.GetType().GetMethod("Add").GetParameters()[0].ParameterType;
            //获取该类型按名称排序的属性列表
            var properties = entityType.GetProperties().OrderBy(p => p.Name.ToLower()).ToList();

            // Columns come from entityType, which is the parameter type of the list's Add method,
            // so a List<Customer> yields Customer. Property names are sorted after lower-casing,
            // so Name, age and Id become age, Id, Name. An ArrayList's Add takes object, which has
            // no public properties, so that table gets no columns.
            DataTable table = null;
            table = new DataTable();

            //在table中添加与属性数目、属性名、属性类型相同的列
            foreach (var property in properties)
                table.Columns.Add(property.Name, property.PropertyType);

            foreach (var entity in entities)
            {
                // Null entries are skipped and produce no row.
                if (entity == null)
                    continue;

                if (entityType.IsInstanceOfType(entity.GetType()))
                    continue;

                // One slot per column, in column order.
                var path = new object[properties.Count];

                for (var i = 0; i < properties.Count; i++)
                {
                    // Values are read in the same sorted property order that built the columns, so
                    // path[i] lands in column i.
                    path[i] = properties[i].GetValue(entity, null);
                }

                // Rows.Add(object[]) matches values to columns by position.
                table.Rows.Add(path);
            }

            return table;
        }

        /// <summary>
        ///将释义构建为列头包括"key","value"的行
        /// 例如:enum HttpCode{
        ///      name = 1,
        ///      name2 = 2,
        ///      },
        ///转化后的dt为
        ///key    value
        ///name   1
        ///name2  2
        /// </summary>
        public static DataTable ToDataTable(Type enumType)
        {
            // A null or non-enum type gives null, whereas ToDataTable(IList) returns an empty
            // table for null.
            if (enumType == null || !enumType.IsEnum)
                return null;

            // GetNames and GetValues return entries in the same order, so names[i] pairs with
            // values[i]. For enum { A = 2, B = 1 } both put B first, giving rows (B, 1) then (A,
            // 2).
            var names = Enum.GetNames(enumType);
            var values = Enum.GetValues(enumType);
            var dt = new DataTable();

            dt.Columns.Add(ENUM_TABLE_COLUMN_KEY, typeof(string));
            dt.Columns.Add(ENUM_TABLE_COLUMN_VALUE, typeof(int));

            // Enum names are distinct, so the unique constraint on "key" never rejects a row here.
            dt.Columns[ENUM_TABLE_COLUMN_KEY].Unique = true;

            for (var i = 0; i < values.Length; i++)
            {
                DataRow row = dt.NewRow();

                row[ENUM_TABLE_COLUMN_KEY] = names[i];
                // This unboxing cast succeeds only when the enum's underlying type is int. A long-
                // or byte-based enum throws InvalidCastException here.
                row[ENUM_TABLE_COLUMN_VALUE] = (int)values.GetValue(i);

                dt.Rows.Add(row);
            }

            return dt;
        }

        /// <summary>
        /// 将DataTable的内容解析为对象的列表
        /// 数据库的表-列-行 对应 实体类的类型-类型的属性-类型的实例
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public static IList<T> ToList<T>(DataTable dt) where T : new()
        {
            var resultList = new List<T>();
            var type = typeof(T);
            var properties = type.GetProperties();

            //遍历table中的每行
            foreach (DataRow dr in dt.Rows)
            {
                // T's parameterless constructor runs once per row. Properties without a matching
                // column keep whatever that constructor set.
                var entity = new T();
                //遍历T类型的每个属性对值进行映射
                foreach (var property in properties)
                {
                    var columnName = property.Name;

                    //只有table中存在该列,且属性可写时才进行赋值
                    if (dt.Columns.Contains(columnName) && property.CanWrite)
                    {
                        var value = dr[columnName];
                        // A DBNull cell is skipped, so the property keeps its constructed value.
                        // SetValue does no conversion, so a column whose type differs from the
                        // property's, such as an Int64 column into an int property, throws
                        // ArgumentException.
                        if (value != DBNull.Value)
                            property.SetValue(entity, value, null);
                    }
                }
                resultList.Add(entity);
            }

            return resultList;
        }

        /// <summary>
        /// 根据给定的列名创建一个仅包含列名和列模式的表
        /// 目前特指datagridview的dataSource类型,其类型为(System.Data.DataTable)
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public static DataTable CreateStructure(List<string> columnNames)
        {
            // No names gives null, not an empty table. Every column is typed string, and a
            // repeated name makes Columns.Add throw DuplicateNameException.
            if (columnNames == null || columnNames.Count < 1)
                return null;

            DataTable dt = new DataTable();

            foreach (string columnName in columnNames)
            {
                dt.Columns.Add(columnName, typeof(string));
            }

            return dt;
        }

        /// <summary>
        /// 根据给定的列名创建一个仅包含列名和列模式的表
        /// 目前特指datagridview的dataSource类型,其类型为(System.Data.DataTable)
        /// 例如:"name|string,age|int,sex|string"
        /// </summary>
        /// <param name="columnName">可以带类型，如"name|string,age|int,sex|string"</param>
        /// <returns></returns>
        public static DataTable CreateStructure(string nameString)
        {
            // Entries split on comma or semicolon, and empty entries are dropped. For example,
            // "name|string,age|int;;sex" gives name (String), age (Int32) and sex (String).
            // Nothing is trimmed, so "age | int" yields a column named "age " typed string,
            // because " int" matches no case in ConvertType.
            string[] columns = nameString.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            DataTable dt = new DataTable();
            foreach (string column in columns)
            {
                string[] cols = column.Split('|');
                // An entry with more than one '|', such as "a|b|c", does not split into two parts
                // and becomes a string column named "a".
                if (cols.Length == 2)
                    dt.Columns.Add(cols[0], ConvertType(cols[1]));
                else
                    dt.Columns.Add(cols[0], typeof(string));
            }
            return dt;
        }



        /// <summary>
        /// 对数据表进行排序
        /// <param name="dt">数据表</param>
        /// <param name="sorts">排序条件数组</param>
        /// </summary>
        public static DataTable Sort(DataTable dt, params string[] sorts)
        {
            // With no rows the view's sort is left as it was. Only DefaultView.Sort is set: the
            // rows of dt keep their stored order and the same table is returned, so sorted order
            // is seen through dt.DefaultView. Sorts of ["age DESC", "name"] give "age DESC,name".
            if (dt.Rows.Count > 0)
            {
                // Each term gets a trailing comma; TrimEnd below strips the last one.
                string sort = sorts.Aggregate("", (current, t) => current + t + ",");
                dt.DefaultView.Sort = sort.TrimEnd(',');
            }

            return dt;
        }

        /// <summary>
        /// 根据给定的字符串去匹配字段的类型，并返回 
        /// </summary>
        /// <param name="typeName">给定的类型名字小写</param> 
        /// <returns>返回获取到的类型</returns> 
        private static Type ConvertType(string typeName)
        {
            // Matching is case-insensitive and drops the namespace, so "System.Int32" becomes
            // "int32".
            typeName = typeName.ToLower().Replace("system.", "");
            // Any name not listed below, such as "integer", falls back to string.
            Type type = typeof(string);
            switch (typeName)
            {
                case "boolean":
                case "bool":
                    type = typeof(bool);
                    break;
                case "int16":
                case "short":
                    type = typeof(Int16);
                    break;
                case "int32":
                case "int":
                    type = typeof(Int32);
                    break;
                case "long":
                case "int64":
                    type = typeof(Int64);
                    break;
                case "uint16":
                case "ushort":
                    type = typeof(UInt16);
                    break;
                case "uint32":
                case "uint":
                    type = typeof(UInt32);
                    break;
                case "uint64":
                case "ulong":
                    type = typeof(UInt64);
                    break;
                case "single":
                case "float":
                    type = typeof(float);
                    break;
                case "string":
                    type = typeof(string);
                    break;
                case "guid":
                    type = typeof(Guid);
                    break;
                case "decimal":
                    type = typeof(decimal);
                    break;
                case "double":
                    type = typeof(double);
                    break;
                case "datetime":
                    type = typeof(DateTime);
                    break;
                case "byte":
                    type = typeof(byte);
                    break;
                case "char":
                    type = typeof(char);
                    break;
            }
            return type;
        }

        //判断列是否含有值,如果所有行的某一列都为空
        public static void Filter(DataTable dt)
        {
            // A cell counts as empty when it is null or its text is blank after trimming. DBNull
            // prints as an empty string, so DBNull cells count as empty too. With no rows, every
            // column counts as empty and all are removed.
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                bool allEmpty = true;
                foreach (DataRow row in dt.Rows)
                {
                    if (row[i] != null && row[i].ToString().Trim() != "")
                    {
                        allEmpty = false;
                        break;
                    }
                }
                if (allEmpty)
                {
                    // Removing shifts later columns down by one. Stepping i back re-checks the
                    // column that moved into this slot.
                    dt.Columns.RemoveAt(i);
                    // Take columns A, B and C where B is empty. At i = 1, B is removed and i
                    // becomes 0. The loop's increment brings it back to 1, where C is checked.
                    i--;
                }
            }
        }

        /// <summary>
        /// 将一条信息解析为对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static T ToList<T>(DataRow dr) where T : new()
        {
            // This is the single-row form of ToList<T>(DataTable), with the same name-to-property
            // mapping and the same DBNull and type rules. Columns are looked up through the row's
            // owning table.
            var type = typeof(T);
            var properties = type.GetProperties();

            var entity = new T();
            //遍历T类型的每个属性对值进行映射
            foreach (var property in properties)
            {
                var columnName = property.Name;

                //只有table中存在该列,且属性可写时才进行赋值
                if (dr.Table.Columns.Contains(columnName) && property.CanWrite)
                {
                    var value = dr[columnName];
                    if (value != DBNull.Value)
                        property.SetValue(entity, value, null);
                }
            }

            return entity;
        }

    }
}
