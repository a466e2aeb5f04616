/*
 * Loads a three-level grid column layout from an XML file into memory and looks groups up by name.
 * loadLayout walks the root's children as groups, their children as grids and theirs as columns,
 * building MyGroup, MyGrid and MyGrid.Column objects. findGroupByName loads the layout from a
 * fixed file under the application startup folder when it finds the list empty, then searches it,
 * so LayoutFileName only needs setting when loadLayout is called directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Alnonex.Framework.AddIns.Properties;

namespace Alnonex.Framework.AddIns
{
    class MyColumnLayout
    {
        public List<MyGroup> groupList=new List<MyGroup>();
        private String layoutFileName;

        public List<MyGroup> GroupList
        {
            get { return groupList; }
            set { groupList = value; }
        }

        public String LayoutFileName
        {
            get { return layoutFileName; }
            set { layoutFileName = value; }
        }

        /// <summary>
        /// Replaces groupList with the content of LayoutFileName and returns true when it finishes;
        /// a missing file, malformed XML or a bad attribute value surfaces as an exception instead
        /// of false, possibly after some groups were already added.
        /// </summary>
        public Boolean loadLayout()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlReaderSettings settings = new XmlReaderSettings();
            // Without this, comment nodes would appear in the ChildNodes collections below, and
            // their null Attributes collection would throw.
            settings.IgnoreComments = true;//忽略文档里面的注释
            XmlReader reader = XmlReader.Create(layoutFileName, settings);
            xmlDoc.Load(reader);
 
            XmlElement root = xmlDoc.DocumentElement;
            XmlNodeList groupNodes = root.ChildNodes;
            // Clears groups from any earlier load so repeated calls do not duplicate them.
            if (groupList.Count >= 0) groupList.Clear();
            //遍历所有栏目
            foreach (XmlNode grpNode in groupNodes)
            {
                MyGroup grp = new MyGroup();
                grp.GroupName = grpNode.Attributes[GridLayoutInfo.grpupName].Value;
                //遍历每个栏目中的grid
                foreach (XmlNode grdNode in grpNode.ChildNodes)
                {
                    MyGrid grd = new MyGrid();
                    grd.GridName = grdNode.Attributes[GridLayoutInfo.gridName].Value;
                    //遍历每个grid中的columns
                    foreach (XmlNode colNode in grdNode.ChildNodes)
                    {
                        MyGrid.Column col = new MyGrid.Column();
                        // Name, DisplayIndex and HeaderText are required: if one is missing the
                        // indexer returns null and reading Value throws, and Convert.ToInt32
                        // throws FormatException on a non-numeric DisplayIndex.
                        col.Name = Convert.ToString(colNode.Attributes[GridLayoutInfo.gridName].Value);
                        col.DisplayIndex = Convert.ToInt32(colNode.Attributes[GridLayoutInfo.displayIndex].Value);
                        col.HeaderText = Convert.ToString(colNode.Attributes[GridLayoutInfo.headerText].Value);
                        //可见状态
                        XmlAttribute attr = colNode.Attributes[GridLayoutInfo.visible];
                        if (attr != null)
                        {
                            // Convert.ToBoolean accepts "true" or "false" in any letter case and
                            // throws on anything else.
                            col.Visible = Convert.ToBoolean(attr.Value);
                        }
                        else
                        {
                            col.Visible = GridLayoutInfo.defaultVisible;
                        }
                        //冻结状态
                        attr = colNode.Attributes[GridLayoutInfo.frozen];
                        if (attr != null)
                        {
                            col.Frozen = Convert.ToBoolean(attr.Value);
                        }
                        else
                        {
                            col.Frozen = GridLayoutInfo.defaultFrozen;
                        }
                        //宽度
                        attr = colNode.Attributes[GridLayoutInfo.width];
                        if (attr != null)
                        {
                            col.Width = Convert.ToInt32(attr.Value);
                        }
                        else
                        {
                            col.Width = GridLayoutInfo.defaultWidth;
                        }
                        //列统计显示格式
                        attr = colNode.Attributes[GridLayoutInfo.summaryDisplayFormat];
                        if (attr != null)
                        {
                            col.SummaryDispalyFormat = Convert.ToString(attr.Value);
                        }
                        else
                        {
                            col.SummaryDispalyFormat = GridLayoutInfo.defaultSummaryDisplayFormat;
                        }
                        //列统计类型
                        attr = colNode.Attributes[GridLayoutInfo.summaryType];
                        if (attr != null)
                        {
                            col.SummaryType = Convert.ToInt32(attr.Value);
                        }
                        else
                        {
                            col.SummaryType = GridLayoutInfo.defaultSummaryType;
                        }
                        grd.ColumnList.Add(col);
                    }
                    grp.GridList.Add(grd);
                }
                groupList.Add(grp);
            }
            return true;
        }

        /// <summary>
        /// Returns the first group whose GroupName matches name exactly, or null if none does.
        /// </summary>
        public MyGroup findGroupByName(string name)
        {
            MyGroup grp = null;
            if (groupList == null || groupList.Count <= 0)
            {
                layoutFileName = System.Windows.Forms.Application.StartupPath + "//Resources//ColumnLayout.xml";
                loadLayout();
            }
            foreach (MyGroup myGroup in groupList)
            {
                if (myGroup.GroupName == name)
                {
                    grp = myGroup;
                    break;
                }
            }
            return grp;
        }
    }
}
