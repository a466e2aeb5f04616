/*
 * Extends the DevExpress navigation bar so that the last clicked link stays highlighted: clicks
 * update SelectedItem, which triggers repaints of the affected links, and a custom link painter,
 * supplied through a view registered under "H3", draws the selected link with an image from the
 * resources.
 */
using DevExpress.XtraNavBar;
using DevExpress.XtraNavBar.ViewInfo;
using DevExpress.Utils.Drawing;
using Alnonex.Framework.AddIns.Properties;

namespace Alnonex.Framework.AddIns
{
    public class MyNavBarControl : NavBarControl
    {
        public MyNavBarControl()
        {
        }

        DevExpress.XtraNavBar.NavBarItemLink _selectedItem = null;
        public DevExpress.XtraNavBar.NavBarItemLink SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                // Invalidates both the old and the new link so the old one loses its highlight and
                // the new one gains it; setting the same link again does nothing.
                if (_selectedItem == value) return;
                DevExpress.XtraNavBar.NavBarItemLink prev = _selectedItem;
                _selectedItem = value;
                if (prev != null)
                {
                    base.ViewInfo.InvalidateLink(prev); 
                }
                if (_selectedItem != null)
                {
                    base.ViewInfo.InvalidateLink(_selectedItem); 
                }
            }
        }

        protected override void RegisterAvailableNavBarViews()
        {
            base.RegisterAvailableNavBarViews();
            AvailableNavBarViews.Add(new H3StandardSkinExplorerBarViewInfoRegistrator("H3"));
        }

        protected override void RaiseLinkClicked(DevExpress.XtraNavBar.NavBarItemLink link)
        {
            // The base call runs first, so LinkClicked handlers still see the previous
            // SelectedItem.
            base.RaiseLinkClicked(link);
            SelectedItem = link;
        }
    }

    public class H3StandardSkinExplorerBarViewInfoRegistrator : StandardSkinExplorerBarViewInfoRegistrator
    {
        public H3StandardSkinExplorerBarViewInfoRegistrator(string skinName) : base(skinName) { }

        public override BaseNavLinkPainter CreateLinkPainter(DevExpress.XtraNavBar.NavBarControl navBar)
        {
            return new H3SkinExplorerBarNavLinkPainter(navBar);
        }
    }

    public class H3SkinExplorerBarNavLinkPainter : SkinExplorerBarNavLinkPainter
    {
        MyNavBarControl _h3Bar = null;
        public H3SkinExplorerBarNavLinkPainter(DevExpress.XtraNavBar.NavBarControl navBar)
            : base(navBar)
        {
            // Null when the painter serves a plain NavBarControl, in which case every link gets
            // the default skin background.
            _h3Bar = navBar as MyNavBarControl;
        }

        protected override void DrawLinkBackground(NavLinkInfoArgs linkInfo)
        {
            {
                if (_h3Bar != null && _h3Bar.SelectedItem == linkInfo.Link)
                {
                    // The image is drawn into the link's bounds in place of the skin background.
                    linkInfo.Paint.DrawImage(linkInfo.Graphics, Resources.left_btn_0_0_hover, linkInfo.Bounds);
                }
                else
                {
                    base.DrawLinkBackground(linkInfo);
                }
            }
        }
    }
}
