// Stand-in for DevExpress.Data and DevExpress.Utils (DevExpress WinForms suite, not available here):
// the enums and appearance settings that part 004 sets on its grids and nav bar.
using System.Drawing;

namespace DevExpress.Data
{
    /// <summary>Kind of total a grid column shows in its footer.</summary>
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }

    /// <summary>Global switch of the grid's data controller (cross-thread checks); kept as a flag.</summary>
    public static class CurrencyDataController
    {
        public static bool DisableThreadingProblemsDetection { get; set; }
    }
}

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    /// <summary>Colours and font of one grid or nav bar element; Options tell which of them apply.</summary>
    public class AppearanceObject
    {
        private Color backColor = Color.Empty;
        private Color foreColor = Color.Empty;
        private Font font;

        public AppearanceObject() { Options = new AppearanceOptions(); TextOptions = new TextOptions(); }
        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }
        public Color BackColor { get { return backColor; } set { backColor = value; Options.UseBackColor = true; OnChanged(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Options.UseForeColor = true; OnChanged(); } }
        public Font Font { get { return font; } set { font = value; Options.UseFont = true; OnChanged(); } }

        /// <summary>Raised when a colour or font changes, so the owner repaints.</summary>
        public event System.EventHandler Changed;
        private void OnChanged() { if (Changed != null) Changed(this, System.EventArgs.Empty); }
    }
}

namespace DevExpress.Utils.Paint
{
    /// <summary>Drawing helper handed to painters.</summary>
    public class XPaint
    {
        public virtual void DrawImage(Graphics g, Image image, Rectangle bounds)
        {
            if (g != null && image != null) g.DrawImage(image, bounds);
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>What a painter draws into: the graphics, the bounds and the drawing helper.</summary>
    public class ObjectInfoArgs
    {
        private static readonly DevExpress.Utils.Paint.XPaint paint = new DevExpress.Utils.Paint.XPaint();
        public Graphics Graphics { get; set; }
        public Rectangle Bounds { get; set; }
        public DevExpress.Utils.Paint.XPaint Paint { get { return paint; } }
    }
}
