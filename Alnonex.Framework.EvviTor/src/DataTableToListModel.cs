/*
 * Maps each row of a DataTable to a new T. Values are copied into writable properties whose names
 * exactly match column names, and DBNull cells are skipped. Properties with no matching column or
 * a null cell keep the value the parameterless constructor gave them.
 */
namespace Alnonex.Framework.EvviTor
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    using System.Data;

    public static class DataTableToListModel<T> where  T :new()
    {
        /// <summary>
        /// DataTable转换为List实体
        /// </summary>
        /// <param name="dt">Dataset的Table</param>
        /// <returns>实体类List</returns>
        public static IList<T> ConvertToModel(DataTable dt)
        {
            IList<T> ts = new List<T>();// 定义集合
            T t = new T();// 定义实体类
            string tempName = "";// 定义临时变量
            // The property list is read once from a throwaway instance and reused for every row.
            PropertyInfo[] propertyInfo = t.GetType().GetProperties();// 通过反射获取实体类属性信息
            foreach (DataRow dr in dt.Rows)
            {
                // A fresh instance for each row, so the list never holds the same object twice.
                t = new T();// 遍历记录集，为实体类分配内存空间
                foreach (PropertyInfo pi in propertyInfo)
                {
                    tempName = pi.Name;// 实体类属性名称（这里用的是类的属性名称和数据表中的字段名称一致的情况）
                    if (dt.Columns.Contains(tempName))  // 判断属性名称在记录集中是否存在
                    {
                        if (pi.CanWrite) // 判断实体类是否可以进行写权限
                        {
                            object value = dr[tempName];
                            if (value != DBNull.Value) // 如果记录为空，则不做属性的赋值操作
                            {
                                // SetValue throws if the cell's runtime type can't be assigned to
                                // the property, for example an Int64 column value into an int
                                // property.
                                pi.SetValue(t, value, null); // 完成实体类属性赋值
                            }
                        }
                    }
                }
                ts.Add(t);// 把泛型类添加到集合内
            }

            return ts;
        }

    }

}
