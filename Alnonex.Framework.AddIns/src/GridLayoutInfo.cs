/*
 * Holds the XML attribute names that MyColumnLayout.loadLayout reads for each group, grid and
 * column, plus the values it uses when an optional column attribute is absent.
 */
using System;

namespace Alnonex.Framework.AddIns
{
    class GridLayoutInfo
    {
        public GridLayoutInfo()
        {
        }
        /// <summary>
        /// grpupName, gridName and columnName all equal "Name", so every level of the layout file
        /// is keyed by the same attribute.
        /// </summary>
        public static string grpupName = "Name";
        public static string gridName = "Name";
        public static string columnName = "Name";
        public static string displayIndex = "DisplayIndex";
        public static string headerText = "HeaderText";
        public static string visible = "Visible";
        public static string frozen = "Frozen";
        public static string width = "Width";
        public static string summaryType = "summaryType";
        public static string summaryDisplayFormat = "summaryDisplayFormat";
        public static Boolean defaultVisible = true;
        public static Boolean defaultFrozen = false;
        public static int defaultWidth = 100;
        public static int defaultSummaryType = 0;//无统计项目
        public static string defaultSummaryDisplayFormat = "{0}";//默认直接显示                              
    }
}
