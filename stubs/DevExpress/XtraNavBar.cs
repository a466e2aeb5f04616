// Stand-in for DevExpress.XtraNavBar (the DevExpress navigation bar, not available here), drawn on a Windows
// Forms panel: a NavBarControl shows its groups (captions) and, under each expanded group, the links of its
// items; a click on a link raises the item's LinkClicked. Links are drawn by the painter of the bar's view,
// which a derived bar may replace to draw its own link background.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraNavBar.ViewInfo;

namespace DevExpress.XtraNavBar
{
    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; private set; }
    }

    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    /// <summary>A command of the bar; each group that lists it holds one link to it.</summary>
    public class NavBarItem : Component
    {
        private string caption;
        public NavBarItem()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Repaint();
            Links = new List<NavBarItemLink>();
        }
        public string Name { get; set; }
        public string Caption { get { return caption; } set { caption = value; Repaint(); } }
        public AppearanceObject Appearance { get; private set; }
        /// <summary>
        /// LargeImage and SmallImage are only stored and no painter here draws them, whereas
        /// DevExpress shows the item's image beside the link caption.
        /// </summary>
        public Image LargeImage { get; set; }
        public Image SmallImage { get; set; }
        public List<NavBarItemLink> Links { get; private set; }
        public event NavBarLinkEventHandler LinkClicked;

        internal void RaiseLinkClicked(NavBarItemLink link)
        {
            if (LinkClicked != null) LinkClicked(this, new NavBarLinkEventArgs(link));
        }

        private void Repaint()
        {
            foreach (NavBarItemLink l in Links) if (l.Group != null && l.Group.NavBar != null) l.Group.NavBar.Invalidate();
        }
    }

    /// <summary>The place of an item in one group.</summary>
    public class NavBarItemLink
    {
        internal NavBarItemLink(NavBarItem item, NavBarGroup group) { Item = item; Group = group; }
        public NavBarItem Item { get; private set; }
        public NavBarGroup Group { get; private set; }
        public string Caption { get { return Item.Caption; } }
    }

    public class NavBarItemLinkCollection : Collection<NavBarItemLink>
    {
        private readonly NavBarGroup group;
        internal NavBarItemLinkCollection(NavBarGroup group) { this.group = group; }

        public NavBarItemLink Add(NavBarItem item)
        {
            NavBarItemLink link = new NavBarItemLink(item, group);
            item.Links.Add(link);
            Add(link);
            return link;
        }

        protected override void InsertItem(int index, NavBarItemLink item)
        {
            base.InsertItem(index, item);
            if (group.NavBar != null) group.NavBar.Relayout();
        }
    }

    /// <summary>A captioned group of links; its links show while it is expanded.</summary>
    public class NavBarGroup : Component
    {
        private bool expanded;
        private string caption;
        public NavBarGroup()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => { if (NavBar != null) NavBar.Invalidate(); };
            ItemLinks = new NavBarItemLinkCollection(this);
        }
        public string Name { get; set; }
        public string Caption { get { return caption; } set { caption = value; if (NavBar != null) NavBar.Invalidate(); } }
        public AppearanceObject Appearance { get; private set; }
        public NavBarItemLinkCollection ItemLinks { get; private set; }
        public NavBarControl NavBar { get; internal set; }

        public bool Expanded
        {
            get { return expanded; }
            set { if (expanded == value) return; expanded = value; if (NavBar != null) NavBar.Relayout(); }
        }
    }

    public class NavBarGroupCollection : Collection<NavBarGroup>
    {
        private readonly NavBarControl owner;
        internal NavBarGroupCollection(NavBarControl owner) { this.owner = owner; }
        protected override void InsertItem(int index, NavBarGroup item)
        {
            item.NavBar = owner;
            base.InsertItem(index, item);
            owner.Relayout();
        }
    }

    public class NavBarHitInfo
    {
        public bool InGroupCaption { get; internal set; }
        public bool InLink { get; internal set; }
        public NavBarGroup Group { get; internal set; }
        public NavBarItemLink Link { get; internal set; }
    }

    /// <summary>
    /// ExpandedWidth is only stored and the layout never reads it, whereas in DevExpress it sets
    /// the width of the expanded navigation pane.
    /// </summary>
    public class OptionsNavPane { public int ExpandedWidth { get; set; } }

    /// <summary>The navigation bar.</summary>
    public class NavBarControl : Panel, ISupportInitialize
    {
        private const int CaptionHeight = 28;
        private const int LinkHeight = 26;
        private readonly NavBarGroupCollection groups;
        private readonly List<KeyValuePair<Rectangle, NavBarGroup>> captionRects = new List<KeyValuePair<Rectangle, NavBarGroup>>();
        private readonly List<KeyValuePair<Rectangle, NavBarItemLink>> linkRects = new List<KeyValuePair<Rectangle, NavBarItemLink>>();
        private readonly List<BaseViewInfoRegistrator> availableViews = new List<BaseViewInfoRegistrator>();
        private BaseViewInfoRegistrator view;
        private BaseNavLinkPainter linkPainter;
        private int initCount;

        public NavBarControl()
        {
            groups = new NavBarGroupCollection(this);
            OptionsNavPane = new OptionsNavPane();
            ViewInfo = new NavBarViewInfo(this);
            DoubleBuffered = true;
            ResizeRedraw = true;
            AutoScroll = true;
            RegisterAvailableNavBarViews();
        }

        public NavBarGroupCollection Groups { get { return groups; } }
        public NavBarGroup ActiveGroup { get; set; }
        public OptionsNavPane OptionsNavPane { get; private set; }
        public NavBarViewInfo ViewInfo { get; private set; }
        protected List<BaseViewInfoRegistrator> AvailableNavBarViews { get { return availableViews; } }

        /// <summary>The view whose painter draws the links.</summary>
        public BaseViewInfoRegistrator View
        {
            get { return view; }
            set { view = value; linkPainter = null; Invalidate(); }
        }

        public event CustomDrawNavBarElementEventHandler CustomDrawLink;

        protected virtual void RegisterAvailableNavBarViews()
        {
            availableViews.Add(new StandardSkinExplorerBarViewInfoRegistrator("SkinExplorerBar"));
        }

        /// <summary>Runs the item's click handlers for a clicked link.</summary>
        protected virtual void RaiseLinkClicked(NavBarItemLink link)
        {
            link.Item.RaiseLinkClicked(link);
        }

        /// <summary>
        /// BeginInit only counts and nothing reads initCount, so groups and links added before
        /// EndInit still trigger a relayout each time, whereas DevExpress holds layout updates
        /// until EndInit.
        /// </summary>
        public void BeginInit() { initCount++; }
        public void EndInit() { if (initCount > 0) initCount--; Relayout(); }

        /// <summary>Places the group captions and the links of the expanded groups one under another.</summary>
        internal void Relayout()
        {
            captionRects.Clear();
            linkRects.Clear();
            int y = 0;
            int w = ClientSize.Width;
            foreach (NavBarGroup g in groups)
            {
                captionRects.Add(new KeyValuePair<Rectangle, NavBarGroup>(new Rectangle(0, y, w, CaptionHeight), g));
                y += CaptionHeight;
                if (!g.Expanded) continue;
                foreach (NavBarItemLink l in g.ItemLinks)
                {
                    linkRects.Add(new KeyValuePair<Rectangle, NavBarItemLink>(new Rectangle(0, y, w, LinkHeight), l));
                    y += LinkHeight;
                }
            }
            AutoScrollMinSize = new Size(0, y);
            Invalidate();
        }

        internal Rectangle LinkBounds(NavBarItemLink link)
        {
            foreach (var p in linkRects) if (p.Value == link) return Shift(p.Key);
            return Rectangle.Empty;
        }

        private Rectangle Shift(Rectangle r) { r.Offset(0, AutoScrollPosition.Y); return r; }

        protected override void OnResize(EventArgs e) { base.OnResize(e); Relayout(); }

        public NavBarHitInfo CalcHitInfo(Point pt)
        {
            NavBarHitInfo hi = new NavBarHitInfo();
            foreach (var p in captionRects)
                if (Shift(p.Key).Contains(pt)) { hi.InGroupCaption = true; hi.Group = p.Value; return hi; }
            foreach (var p in linkRects)
                if (Shift(p.Key).Contains(pt)) { hi.InLink = true; hi.Link = p.Value; hi.Group = p.Value.Group; return hi; }
            return hi;
        }

        /// <summary>
        /// Only a left click on a link does anything here; a click on a group caption leaves the
        /// group as it is, whereas in the DevExpress explorer bar it expands or collapses the
        /// group.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            NavBarHitInfo hi = CalcHitInfo(e.Location);
            if (hi.InLink && e.Button == MouseButtons.Left) RaiseLinkClicked(hi.Link);
            base.OnMouseClick(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            NavBarHitInfo hi = CalcHitInfo(e.Location);
            Cursor = hi.InLink || hi.InGroupCaption ? Cursors.Hand : Cursors.Default;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            foreach (var p in captionRects)
            {
                Rectangle r = Shift(p.Key);
                NavBarGroup grp = p.Value;
                Color back = grp.Appearance.Options.UseBackColor ? grp.Appearance.BackColor : Color.FromArgb(225, 225, 225);
                using (Brush b = new SolidBrush(back)) g.FillRectangle(b, r);
                Font f = grp.Appearance.Font ?? Font;
                Color fore = grp.Appearance.Options.UseForeColor ? grp.Appearance.ForeColor : ForeColor;
                TextRenderer.DrawText(g, (grp.Expanded ? "▾ " : "▸ ") + grp.Caption, f, new Rectangle(r.X + 6, r.Y, r.Width - 6, r.Height), fore,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
            if (linkPainter == null)
                linkPainter = view != null ? view.CreateLinkPainter(this) : new SkinExplorerBarNavLinkPainter(this);
            foreach (var p in linkRects)
            {
                NavLinkInfoArgs info = new NavLinkInfoArgs(p.Value);
                info.Graphics = g;
                info.Bounds = Shift(p.Key);
                CustomDrawNavBarElementEventArgs ce = new CustomDrawNavBarElementEventArgs(info);
                if (CustomDrawLink != null) CustomDrawLink(this, ce);
                if (!ce.Handled) linkPainter.DrawObject(info);
            }
        }
    }
}

namespace DevExpress.XtraNavBar.ViewInfo
{
    /// <summary>What a painter needs to draw one link.</summary>
    public class NavLinkInfoArgs : DevExpress.Utils.Drawing.ObjectInfoArgs
    {
        public NavLinkInfoArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; private set; }
    }

    public class CustomDrawNavBarElementEventArgs : EventArgs
    {
        public CustomDrawNavBarElementEventArgs(NavLinkInfoArgs info) { ObjectInfo = info; }
        public NavLinkInfoArgs ObjectInfo { get; private set; }
        public Graphics Graphics { get { return ObjectInfo.Graphics; } }
        public Rectangle RealBounds { get { return ObjectInfo.Bounds; } }
        public bool Handled { get; set; }
    }

    public delegate void CustomDrawNavBarElementEventHandler(object sender, CustomDrawNavBarElementEventArgs e);

    /// <summary>Layout services of a bar.</summary>
    public class NavBarViewInfo
    {
        private readonly NavBarControl owner;
        internal NavBarViewInfo(NavBarControl owner) { this.owner = owner; }
        public void InvalidateLink(NavBarItemLink link)
        {
            Rectangle r = owner.LinkBounds(link);
            if (!r.IsEmpty) owner.Invalidate(r);
        }
    }

    /// <summary>Draws links: background, then caption.</summary>
    public class BaseNavLinkPainter
    {
        public BaseNavLinkPainter(NavBarControl navBar) { NavBar = navBar; }
        public NavBarControl NavBar { get; private set; }

        public virtual void DrawObject(NavLinkInfoArgs linkInfo)
        {
            DrawLinkBackground(linkInfo);
            DrawLinkCaption(linkInfo);
        }

        protected virtual void DrawLinkBackground(NavLinkInfoArgs linkInfo)
        {
            using (Brush b = new SolidBrush(NavBar.BackColor)) linkInfo.Graphics.FillRectangle(b, linkInfo.Bounds);
        }

        protected virtual void DrawLinkCaption(NavLinkInfoArgs linkInfo)
        {
            AppearanceObject a = linkInfo.Link.Item.Appearance;
            Font f = a.Font ?? NavBar.Font;
            Color fore = a.Options.UseForeColor ? a.ForeColor : NavBar.ForeColor;
            Rectangle r = linkInfo.Bounds;
            TextRenderer.DrawText(linkInfo.Graphics, linkInfo.Link.Caption, f, new Rectangle(r.X + 24, r.Y, r.Width - 24, r.Height), fore,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }

    public class SkinExplorerBarNavLinkPainter : BaseNavLinkPainter
    {
        /// <summary>
        /// Adds nothing to BaseNavLinkPainter, so links get a flat fill of the bar's BackColor and
        /// plain text, not the skin elements that DevExpress paints.
        /// </summary>
        public SkinExplorerBarNavLinkPainter(NavBarControl navBar) : base(navBar) { }
    }

    /// <summary>A view the bar can take; it makes the painter of the links.</summary>
    public class BaseViewInfoRegistrator
    {
        public BaseViewInfoRegistrator(string viewName) { ViewName = viewName; }
        public string ViewName { get; private set; }
        public virtual BaseNavLinkPainter CreateLinkPainter(NavBarControl navBar) { return new BaseNavLinkPainter(navBar); }
    }

    public class StandardSkinExplorerBarViewInfoRegistrator : BaseViewInfoRegistrator
    {
        public StandardSkinExplorerBarViewInfoRegistrator(string skinName) : base(skinName) { }
        public override BaseNavLinkPainter CreateLinkPainter(NavBarControl navBar) { return new SkinExplorerBarNavLinkPainter(navBar); }
    }
}
