/*
 * Describes one entry of a custom-drawn menu: its name, id, selection flag, the top-level menu it
 * belongs to and its child entries, along with the font, brushes, pens, paths and regions used to
 * draw and hit-test it. Default drawing objects are created per instance, and each owns flag
 * records whether the instance made the object it holds. Assigning a font, pen or brush through
 * its setter clears that flag, so the finalizer disposes only defaults the instance still holds.
 * Paths and regions carry no flag and are disposed by the finalizer whatever their source.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
namespace Alnonex.Framework.Quote.ChartElement
{
    [Serializable]
    public class UseMenuItem
    {
        private string menuItemName;
        private int menuItemID;
        private string rootMenuName;//顶级菜单名称
        private bool isSelected = false;
        private Font menuItemFont = new Font("New Times Roman", 9);
        private Brush fontBrush = new SolidBrush(Color.White);
        /// <summary>
        /// Inner and outer outline pens, each with its own ownership flag.
        /// </summary>
        private Pen graphPathPen = new Pen(Color.FromArgb(44, 45, 45), 0.5f);
        private Pen graphPathPenOut = new Pen(Color.FromArgb(9, 4, 5), 0.1f);
        private Brush originalBrush = new SolidBrush(Color.DarkGray);
        private Brush selectedBrush = new SolidBrush(Color.FromArgb(17, 17, 17));
        /// <summary>
        /// True while the field still holds the object made by this instance; setters set it to
        /// false and nothing sets it back.
        /// </summary>
        private bool ownsMenuItemFont = true;
        private bool ownsGraphPathPen = true;
        private bool ownsGraphPathPenOut = true;
        private bool ownsOriginalBrush = true;
        private bool ownsSelectedBrush = true;
        /// <summary>
        /// Paths and regions start empty; other code fills them in with the menu's shape before
        /// drawing or hit-testing.
        /// </summary>
        private GraphicsPath menuPath = new GraphicsPath();
        private GraphicsPath menuPathOut = new GraphicsPath();
        private GraphicsPath menuPathOuter = new GraphicsPath();
        private Region locationRegion = new Region();
        private Region triangleRegion = new Region();
        /// <summary>
        /// Child names and child objects are kept in two separate lists; nothing here keeps them in
        /// step.
        /// </summary>
        private List<string> childMenuItemNames = new List<string>();
        private List<UseMenuItem> childMenuItems = new List<UseMenuItem>();
        #region 构造函数
        public UseMenuItem()
        {
        }
        /// <summary>
        /// A new item is its own root until RootMenuName is changed, as for a submenu entry.
        /// </summary>
        public UseMenuItem(string _menuItemName)
        {
            menuItemName = _menuItemName;
            rootMenuName = _menuItemName;
        }
        public UseMenuItem(string _menuItemName, bool _isSelected)
        {
            menuItemName = _menuItemName;
            rootMenuName = _menuItemName;
            isSelected = _isSelected;
        }
        #endregion
        /// <summary>
        /// Runs only on garbage collection, not deterministically. A font, pen or brush assigned
        /// through a setter is not disposed here. fontBrush, menuPathOuter and
        /// triangleRegion are not released.
        /// </summary>
        ~UseMenuItem()
        {
            if (ownsMenuItemFont && menuItemFont != null)
                menuItemFont.Dispose();
            if (ownsGraphPathPen && graphPathPen != null)
                graphPathPen.Dispose();
            if (ownsOriginalBrush && originalBrush != null)
                originalBrush.Dispose();
            if (ownsSelectedBrush && selectedBrush != null)
                selectedBrush.Dispose();
            if (menuPath != null)
                menuPath.Dispose();
            if (locationRegion != null)
                locationRegion.Dispose();
            if (menuPathOut != null)
                menuPathOut.Dispose();
            if (ownsGraphPathPenOut && graphPathPenOut != null)
                graphPathPenOut.Dispose();
        }
		#region 属性
        public string MenuItemName
        {
            get { return menuItemName; }
            set { menuItemName = value; }
        }

        public int MenuItemID
        {
            get { return menuItemID; }
            set { menuItemID = value; }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }

        public Font MenuItemFont
        {
            get { return menuItemFont; }
            // The finalizer then skips this font, so the caller keeps responsibility for disposing
            // it.
            set { menuItemFont = value; ownsMenuItemFont = false; }
        }

        public Brush FontBrush
        {
            get { return fontBrush; }
            // Has no ownership flag.
            set { fontBrush = value; }
        }

        public Pen GraphPathPen
        {
            get { return graphPathPen; }
            set { graphPathPen = value; ownsGraphPathPen = false; }
        }

        public Pen GraphPathPenOut
        {
            get { return graphPathPenOut; }
            set { graphPathPenOut = value; ownsGraphPathPenOut = false; }
        }

        public Brush OriginalBrush
        {
            get { return originalBrush; }
            set { originalBrush = value; ownsOriginalBrush = false; }
        }

        public Brush SelectedBrush
        {
            get { return selectedBrush; }
            set { selectedBrush = value; ownsSelectedBrush = false; }
        }

        public GraphicsPath MenuPath
        {
            get { return menuPath; }
            // No ownership tracking, so the finalizer disposes whatever path is held here, a
            // caller's included.
            set { menuPath = value; }
        }

        public GraphicsPath MenuPathOut
        {
            get { return menuPathOut; }
            set { menuPathOut = value; }
        }

        public GraphicsPath MenuPathOuter
        {
            get { return menuPathOuter; }
            set { menuPathOuter = value; }
        }

        public Region LocationRegion
        {
            get { return locationRegion; }
            // Like MenuPath, an assigned region is disposed by this item's finalizer.
            set { locationRegion = value; }
        }

        public Region TriangleRegion
        {
            get { return triangleRegion; }
            set { triangleRegion = value; }
        }

        /// <summary>
        /// 顶级菜单名称
        /// </summary>
        public string RootMenuName
        {
            get { return rootMenuName; }
            set { rootMenuName = value; }
        }

        /// <summary>
        /// 所包含的子菜单名称列表
        /// </summary>
        public List<string> ChildMenuItemNames
        {
            get { return childMenuItemNames; }
            // The setter stores the caller's list itself, not a copy.
            set { childMenuItemNames = value; }
        }

        /// <summary>
        /// 所包含的子菜单对象列表
        /// </summary>
        public List<UseMenuItem> ChildMenuItems
        {
            get { return childMenuItems; }
            set { childMenuItems = value; }
        }
		#endregion
    }


}
