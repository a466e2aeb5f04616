/*
 * Builds and shows the panel's block-selection context menu from market configuration XML, and
 * applies a chosen block to the quote view. In that XML, block elements carry label and blockcode
 * attributes and hold either nested blocks or member elements with market and code attributes.
 * InitContextMenuStrip finds the node whose label matches. It then either fills
 * ContextMenuStripType, recursing through CreateContextMenuStrip for nested blocks, or applies the
 * block at once when it lists members directly or has no children. Applying a block stores a new
 * blockQuote in tradeBizUnity and calls changeCodeType.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using AddIns_Global_View;

namespace Alnonex.Framework.Quote
{
    public partial class QuotePanel : ContainerControl
    {
         #region 方法集合——CreateContextMenuStrip) & initContextMenuStrip & showBlockItem
         /// <summary>
         ///弹出板块选择菜单
         /// </summary>
         private void showBlockItem(Point point, Point point1)
         {
             // Nothing is shown when the menu is missing or has no items, which is the case after
             // InitContextMenuStrip applied a member list or an empty block directly instead of
             // building entries.
             if (ContextMenuStripType != null && ContextMenuStripType.Items.Count > 0)
             {
                Point pointTemp;
                int i = -4;
                i = Convert.ToInt32((4 - ContextMenuStripType.Items.Count) * 29.5);
                pointTemp = new Point(point.X - 1, point.Y + i);
                // The menu is anchored at point in this control's coordinates and opens upward and
                // to the right of it.
                ContextMenuStripType.Show(this, point, ToolStripDropDownDirection.AboveRight);
             }
         }


         #region 初始化市场配置XML中的定义第一个板块方法（第二级）
         /// <summary>
         /// 初始化市场配置XML中的定义第一个板块方法（第二级）
         /// </summary>
         /// <param name="label"></param>
         /// <param name="node"></param>
        private void InitFirstTypeCode(string label, XmlNode node)
         {
             // A null node, or one without children, leaves every shared value untouched; label
             // must not be null, since Equals is called on it.
             if (node != null)
             {
                 if (node.ChildNodes.Count > 0)
                 {
                     // Each child is one block whose label and blockcode attributes are read; a
                     // missing attribute leaves the value as an empty string.
                     foreach (XmlNode t in node.ChildNodes)
                     {
                         string nodeLabel = "";
                         string blockCode = "";
                         foreach (XmlAttribute teAttr in t.Attributes)
                         {
                             if (teAttr.Name == "label")
                             {
                                 nodeLabel = teAttr.Value;
                             }
                             if (teAttr.Name == "blockcode")
                             {
                                 blockCode = teAttr.Value;
                             }

                         }
                         // Matching is an exact, case-sensitive comparison. A matching child whose
                         // first child is not a member element, such as a nested block, is
                         // skipped, and the search goes on with later siblings.
                         if (label.Equals(nodeLabel))
                         {
                             if (t.ChildNodes.Count > 0)
                             {
                                 // The name of the first child decides how all children are read:
                                 // when it is member, every child is taken as a member with market
                                 // and code attributes.
                                 if (((System.Xml.XmlElement)t.ChildNodes[0]).LocalName == "member")
                                 {
                                     // A fresh blockQuote is built on each call, so the object
                                     // stored by an earlier selection is not modified.
                                     blockQuote blockQuoteTemp = new blockQuote();
                                     blockQuoteTemp.showText = nodeLabel;
                                     blockQuoteTemp.flag = blockCode;
                                     foreach (XmlNode node1 in t.ChildNodes)
                                     {
                                         string market = "";
                                         string code = "";
                                         foreach (XmlAttribute teAttr in node1.Attributes)
                                         {
                                             if (teAttr.Name == "market")
                                             {
                                                 market = teAttr.Value;

                                             }
                                             if (teAttr.Name == "code")
                                             {
                                                 code = teAttr.Value;

                                             }

                                         }
                                         // A repeated code keeps the first market seen: members
                                         // (X1, m1) then (X1, m2) leave one entry, X1 to m1. A
                                         // member without a code attribute is stored once under
                                         // the empty key.
                                         if (!blockQuoteTemp.codeDic.ContainsKey(code))
                                         {
                                             blockQuoteTemp.codeDic.Add(code, market);
                                         }


                                     }
                                     // The new block becomes current and is stored under the
                                     // existing nowCodeType, which this method reads but never
                                     // changes. Add is used for a new type and the indexer
                                     // replaces the block of a type already present.
                                     tradeBizUnity.nowBlockQuote = blockQuoteTemp;
                                     if (!tradeBizUnity.blockFirstBlockQuote.ContainsKey(tradeBizUnity.nowCodeType))
                                     {
                                         tradeBizUnity.blockFirstBlockQuote.Add(tradeBizUnity.nowCodeType, blockQuoteTemp);
                                     }
                                     else
                                     {
                                         tradeBizUnity.blockFirstBlockQuote[tradeBizUnity.nowCodeType] = blockQuoteTemp;
                                     }
                                     // Both shared values are set before this call, so anything
                                     // changeCodeType reads from tradeBizUnity already holds the
                                     // new block.
                                     changeCodeType(tradeBizUnity.nowCodeType);
                                     // The search ends at the first applied match, so later
                                     // siblings with the same label are ignored.
                                     break;
                                 }

                             }
                             else
                             {
                                 // A matching block with no children is still applied, with an
                                 // empty code set and the same store-and-refresh steps as a member
                                 // list.
                                 blockQuote blockQuoteTemp = new blockQuote();
                                 blockQuoteTemp.showText = nodeLabel;
                                 blockQuoteTemp.flag = blockCode;
                                 tradeBizUnity.nowBlockQuote = blockQuoteTemp;
                                 if (!tradeBizUnity.blockFirstBlockQuote.ContainsKey(tradeBizUnity.nowCodeType))
                                 {
                                     tradeBizUnity.blockFirstBlockQuote.Add(tradeBizUnity.nowCodeType, blockQuoteTemp);
                                 }
                                 else
                                 {
                                     tradeBizUnity.blockFirstBlockQuote[tradeBizUnity.nowCodeType] = blockQuoteTemp;
                                 }
                                 changeCodeType(tradeBizUnity.nowCodeType);
                                 break;
                             }

                         }
                     }
                 }
             }


         }
         #endregion

         #region 创建右键菜单（非第一次）
         /// <summary>
         /// Recursively adds one menu item per node in xmlNodeList to the drop-down of
         /// toolStripMenuItemTemp. codeTypeName and codeType pass down unchanged from
         /// InitContextMenuStrip, so every clickable item, however deep, reports the top-level
         /// label and code type.
         /// </summary>
         private void CreateContextMenuStrip(string codeTypeName,ToolStripMenuItem toolStripMenuItemTemp, XmlNodeList xmlNodeList,string codeType)
         {
             if (xmlNodeList != null && xmlNodeList.Count > 0)
             {
                 foreach (XmlNode tXmlNode in xmlNodeList)
                 {
                     string label = "";
                     string blockCode = "";
                     // label becomes the item's Text and blockcode its Name; an absent attribute
                     // leaves an empty string.
                     foreach (XmlAttribute teAttr in tXmlNode.Attributes)
                     {
                         if (teAttr.Name == "label")
                         {
                             label = teAttr.Value;
                         }
                         if (teAttr.Name == "blockcode")
                         {
                             blockCode = teAttr.Value;
                         }

                     }
                     ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem();
                     toolStripMenuItem.Text = label;
                     toolStripMenuItem.Name = blockCode;
                     XmlNodeList xmlNodeListTemp = tXmlNode.ChildNodes;
                     // The node's children decide the item's role. Nested blocks make it a
                     // submenu, members make it a clickable block, and no children make it a
                     // clickable block with no codes. If the first child is neither, the item gets
                     // no handler and no submenu.
                     if (xmlNodeListTemp != null && xmlNodeListTemp.Count > 0)
                     {
                         if (((System.Xml.XmlElement)xmlNodeListTemp[0]).LocalName == "block")
                         {
                             // Recursion fills this item's own drop-down before the item itself is
                             // added to its parent below, so the whole subtree is built depth
                             // first.
                             CreateContextMenuStrip(codeTypeName,toolStripMenuItem, xmlNodeListTemp, codeType);
                         }
                         else if (((System.Xml.XmlElement)xmlNodeListTemp[0]).LocalName == "member")
                         {
                             // label, blockCode and xmlNodeListTemp are declared inside the loop
                             // body, so each handler captures its own node's values. The member
                             // list is read when the item is clicked, not when the menu is built,
                             // and every click builds a new blockQuote.
                             toolStripMenuItem.Click += delegate(object sender, EventArgs eventArgs)
                             {
                                 if (sender != null && sender is ToolStripMenuItem)
                                 {

                                     blockQuote blockQuoteTemp = new blockQuote();
                                     blockQuoteTemp.showText = label;
                                     blockQuoteTemp.flag = blockCode;
                                     foreach (XmlNode node in xmlNodeListTemp)
                                     {
                                         string market = "";
                                         string code = "";
                                         foreach (XmlAttribute teAttr in node.Attributes)
                                         {
                                             if (teAttr.Name == "market")
                                             {
                                                 market = teAttr.Value;

                                             }
                                             if (teAttr.Name == "code")
                                             {
                                                 code = teAttr.Value;

                                             }

                                         }

                                         // As in InitFirstTypeCode, a repeated code keeps the
                                         // first market, and a member without a code is stored
                                         // under the empty key.
                                         if (!blockQuoteTemp.codeDic.ContainsKey(code))
                                         {
                                             blockQuoteTemp.codeDic.Add(code, market);
                                         }


                                     }
                                     // A click makes the block current and stores it for codeType,
                                     // replacing any block stored earlier for that type.
                                     tradeBizUnity.nowBlockQuote = blockQuoteTemp;
                                     if (!tradeBizUnity.blockFirstBlockQuote.ContainsKey(codeType))
                                     {
                                         tradeBizUnity.blockFirstBlockQuote.Add(codeType, blockQuoteTemp);
                                     }
                                     else
                                     {
                                         tradeBizUnity.blockFirstBlockQuote[codeType] = blockQuoteTemp;
                                     }
                                     // SetBlockType receives the top-level label passed down as
                                     // codeTypeName and this item's own label, with false as the
                                     // third argument.
                                     GlobalData.SetBlockType(codeTypeName, label,false);
                                     // nowCodeType is set before it is copied to
                                     // GlobalData.initCodeType and before changeCodeType runs, so
                                     // all three use this menu's codeType.
                                     tradeBizUnity.nowCodeType = codeType;
                                     GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                     changeCodeType(tradeBizUnity.nowCodeType);
                                 }
                             };
                         }
                     }
                     else
                     {
                         // A block without children is still selectable; its click applies a
                         // blockQuote with an empty code set, in the same steps as a member block.
                         toolStripMenuItem.Click += delegate(object sender, EventArgs eventArgs)
                         {
                             if (sender != null && sender is ToolStripMenuItem)
                             {
                                 blockQuote blockQuoteTemp = new blockQuote();
                                 blockQuoteTemp.showText = label;
                                 blockQuoteTemp.flag = blockCode;
                                 tradeBizUnity.nowBlockQuote = blockQuoteTemp;
                                 if (!tradeBizUnity.blockFirstBlockQuote.ContainsKey(codeType))
                                 {
                                     tradeBizUnity.blockFirstBlockQuote.Add(codeType, blockQuoteTemp);
                                 }
                                 else
                                 {
                                     tradeBizUnity.blockFirstBlockQuote[codeType] = blockQuoteTemp;
                                 }
                                 GlobalData.SetBlockType(codeTypeName, label,false);
                                 tradeBizUnity.nowCodeType = codeType;
                                 GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                 changeCodeType(tradeBizUnity.nowCodeType);
                             }
                         };
                     }
                     // Every item is added, including one that has neither a handler nor a
                     // submenu.
                     toolStripMenuItemTemp.DropDownItems.Add(toolStripMenuItem);
                 }
             }
         }
         #endregion

         #region 初始化板块右键菜单（第一次生成右键菜单）
         /// <summary>
         /// 初始化板块右键菜单（第一次生成右键菜单）
         /// </summary>
         /// <param name="label"></param>
         /// <param name="xmlNode"></param>
         private void InitContextMenuStrip(string label, XmlNode xmlNode, string codeType)
         {
             //清空顶部菜单栏中菜单项
             if (ContextMenuStripType != null && ContextMenuStripType.Items.Count > 0)
             {
                 // Clearing makes a repeated call rebuild the menu instead of appending duplicate
                 // items, and it happens even when no node below matches label.
                 ContextMenuStripType.Items.Clear();
             }

             // A null xmlNode leaves the menu cleared and every shared value untouched.
             if (xmlNode != null)
             {
                 XmlNodeList xmlNodeList = xmlNode.ChildNodes;
                 if (xmlNodeList.Count > 0)
                 {
                     // Unlike InitFirstTypeCode, this search has no break. Every child whose label
                     // matches is processed, items from several matches are appended in order, and
                     // each matching member list or empty node triggers changeCodeType.
                     foreach (XmlNode t in xmlNodeList)
                     {
                         string nodeLabel = "";
                         // Only the label attribute is read here; the matched node's blockcode
                         // plays no part.
                         foreach (XmlAttribute teAttr in t.Attributes)
                         {
                             if (teAttr.Name == "label")
                             {
                                 nodeLabel = teAttr.Value;
                             }
                            
                         }
                         if (label.Equals(nodeLabel))
                         {
                             // The first child of the matched node chooses one of three outcomes:
                             // block children fill the menu, member children are applied at once,
                             // and no children apply an empty block at once.
                             XmlNodeList xmlNodeListTemp = t.ChildNodes;
                             if (xmlNodeListTemp != null && xmlNodeListTemp.Count > 0)
                             {
                                 // Once the first child is a block, every child is treated as a
                                 // block and gets its own top-level menu entry.
                                 if (((System.Xml.XmlElement)xmlNodeListTemp[0]).LocalName == "block")
                                 {
                                     foreach (XmlNode tXmlNode in xmlNodeListTemp)
                                     {
                                         string blockLabel = "";
                                         string blockCode = "";
                                         foreach (XmlAttribute teAttr in tXmlNode.Attributes)
                                         {
                                             if (teAttr.Name == "label")
                                             {
                                                 blockLabel = teAttr.Value;
                                             }
                                             if (teAttr.Name == "blockcode")
                                             {
                                                 blockCode = teAttr.Value;
                                             }

                                         }
                                         // Text shows the block's label, and Name holds its
                                         // blockcode.
                                         ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem();
                                         toolStripMenuItem.Text = blockLabel;
                                         toolStripMenuItem.Name = blockCode;
                                         XmlNodeList xnList = tXmlNode.ChildNodes;
                                         // A block's own children choose its role. Nested blocks
                                         // go to CreateContextMenuStrip with label as the
                                         // top-level name, members make it clickable here, and no
                                         // children make it a clickable empty block.
                                         if (xnList.Count > 0)
                                         {
                                             if (((System.Xml.XmlElement)xnList[0]).LocalName == "block")
                                             {
                                                 CreateContextMenuStrip(label,toolStripMenuItem, xnList, codeType);
                                             }
                                             // This is a separate if rather than else-if; one name
                                             // cannot match both tests, so at most one branch
                                             // runs, and an item whose first child is neither gets
                                             // no handler.
                                             if (((System.Xml.XmlElement)xnList[0]).LocalName == "member")
                                             {
                                                 // The handler captures this iteration's blockLabel,
                                                 // blockCode and xnList and reads the members only
                                                 // when clicked.
                                                 toolStripMenuItem.Click += delegate(object sender, EventArgs eventArgs)
                                                 {
                                                     if (sender != null && sender is ToolStripMenuItem)
                                                     {
                                                         blockQuote blockQuoteTemp = new blockQuote();
                                                         blockQuoteTemp.showText = blockLabel;
                                                         blockQuoteTemp.flag = blockCode;
                                                         foreach (XmlNode node in xnList)
                                                         {
                                                             string market = "";
                                                             string code = "";
                                                             foreach (XmlAttribute teAttr in node.Attributes)
                                                             {
                                                                 if (teAttr.Name == "market")
                                                                 {
                                                                     market = teAttr.Value;

                                                                 }
                                                                 if (teAttr.Name == "code")
                                                                 {
                                                                     code = teAttr.Value;

                                                                 }

                                                             }

                                                             if (!blockQuoteTemp.codeDic.ContainsKey(code))
                                                             {
                                                                 blockQuoteTemp.codeDic.Add(code, market);
                                                             }


                                                         }
                                                         tradeBizUnity.nowBlockQuote = blockQuoteTemp;
                                                         if (!tradeBizUnity.blockFirstBlockQuote.ContainsKey(codeType))
                                                         {
                                                             tradeBizUnity.blockFirstBlockQuote.Add(codeType, blockQuoteTemp);
                                                         }
                                                         else
                                                         {
                                                             tradeBizUnity.blockFirstBlockQuote[codeType] = blockQuoteTemp;
                                                         }
                                                         // SetBlockType gets the matched top-level label and
                                                         // this item's label, the same pair
                                                         // CreateContextMenuStrip passes for deeper items.
                                                         GlobalData.SetBlockType(label, blockLabel,false);
                                                         tradeBizUnity.nowCodeType = codeType;
                                                         GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                                         changeCodeType(tradeBizUnity.nowCodeType);
                                                     }
                                                 };
                                             }
                                         }
                                         else
                                         {
                                             // An empty block is applied on click with no codes,
                                             // through the same store, SetBlockType and code-type
                                             // steps as a member block.
                                             toolStripMenuItem.Click += delegate(object sender, EventArgs eventArgs)
                                             {
                                                 if (sender != null && sender is ToolStripMenuItem)
                                                 {
                                                     blockQuote blockQuoteTemp = new blockQuote();
                                                     blockQuoteTemp.showText = blockLabel;
                                                     blockQuoteTemp.flag = blockCode;
                                                     tradeBizUnity.nowBlockQuote = blockQuoteTemp;
                                                     if (!tradeBizUnity.blockFirstBlockQuote.ContainsKey(codeType))
                                                     {
                                                         tradeBizUnity.blockFirstBlockQuote.Add(codeType, blockQuoteTemp);
                                                     }
                                                     else
                                                     {
                                                         tradeBizUnity.blockFirstBlockQuote[codeType] = blockQuoteTemp;
                                                     }
                                                     GlobalData.SetBlockType(label, blockLabel, false);
                                                     tradeBizUnity.nowCodeType = codeType;
                                                     GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                                     changeCodeType(tradeBizUnity.nowCodeType);
                                                 }

                                             };
                                         }

                                         // Items go straight into ContextMenuStripType, so these
                                         // second-level blocks become the menu's top-level entries
                                         // that showBlockItem displays.
                                         ContextMenuStripType.Items.Add(toolStripMenuItem);

                                     }
                                 }
                                 else if (((System.Xml.XmlElement)xmlNodeListTemp[0]).LocalName == "member")
                                 {
                                     // A node whose children are members is applied at once and
                                     // adds no menu item, so the menu stays empty and
                                     // showBlockItem shows nothing. flag is not set here, and
                                     // SetBlockType is not called, unlike the click handlers.
                                     blockQuote blockQuoteTemp = new blockQuote();
                                     blockQuoteTemp.showText = label;
                                     foreach (XmlNode node in xmlNodeListTemp)
                                     {
                                         string market = "";
                                         string code = "";
                                         foreach (XmlAttribute teAttr in node.Attributes)
                                         {
                                             if (teAttr.Name == "market")
                                             {
                                                 market = teAttr.Value;

                                             }
                                             if (teAttr.Name == "code")
                                             {
                                                 code = teAttr.Value;

                                             }

                                         }

                                         if (!blockQuoteTemp.codeDic.ContainsKey(code))
                                         {
                                             blockQuoteTemp.codeDic.Add(code, market);
                                         }


                                     }
                                     // Unlike InitFirstTypeCode, this path also sets nowCodeType
                                     // and GlobalData.initCodeType to codeType before
                                     // changeCodeType runs.
                                     tradeBizUnity.nowBlockQuote = blockQuoteTemp;
                                     if (!tradeBizUnity.blockFirstBlockQuote.ContainsKey(codeType))
                                     {
                                         tradeBizUnity.blockFirstBlockQuote.Add(codeType, blockQuoteTemp);
                                     }
                                     else
                                     {
                                         tradeBizUnity.blockFirstBlockQuote[codeType] = blockQuoteTemp;
                                     }
                                     tradeBizUnity.nowCodeType = codeType;
                                     GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                     changeCodeType(tradeBizUnity.nowCodeType);
                                 }

                             }
                             else
                             {
                                 // A matched node with no children is applied the same way, with
                                 // an empty code set, no flag and no menu entries.
                                 blockQuote blockQuoteTemp = new blockQuote();
                                 blockQuoteTemp.showText = label;
                                 tradeBizUnity.nowBlockQuote = blockQuoteTemp;
                                 if (!tradeBizUnity.blockFirstBlockQuote.ContainsKey(codeType))
                                 {
                                     tradeBizUnity.blockFirstBlockQuote.Add(codeType, blockQuoteTemp);
                                 }
                                 else
                                 {
                                     tradeBizUnity.blockFirstBlockQuote[codeType] = blockQuoteTemp;
                                 }
                                 tradeBizUnity.nowCodeType = codeType;
                                 GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                 changeCodeType(tradeBizUnity.nowCodeType);
                             }

                         }
                     }
                 }
             }


         }
         #endregion
         #endregion

    }
}
