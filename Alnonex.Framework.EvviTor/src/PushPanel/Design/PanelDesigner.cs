/*
 * At design time, outlines a Panel whose BorderStyle is None with a dashed rectangle so its bounds
 * stay visible. OnPaintAdornments decides whether to draw, DrawBorder draws, and BorderPen picks a
 * color that contrasts with BackColor.
 */
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Design.Behavior;

namespace Alnonex.Framework.EvviTor.PushPanel.Design
{
    internal class PanelDesigner : ScrollableControlDesigner
    {
        public PanelDesigner()
        {
            AutoResizeHandles = true;
        }

       
        protected virtual void DrawBorder(System.Drawing.Graphics graphics)
        {
            Panel panel = (Panel)Component;
            if (panel!=null) {
                if(panel.Visible){
                    System.Drawing.Pen v=BorderPen;
                    System.Drawing.Rectangle clientRectangle=Control.ClientRectangle;
                    // Shrinking by one keeps the right and bottom lines inside the client area,
                    // because DrawRectangle covers Width + 1 by Height + 1 pixels.
                    clientRectangle.Width--;
                    clientRectangle.Height--;
                    graphics.DrawRectangle(v, clientRectangle);
                    // BorderPen builds a new pen on every read, so the pen is disposed here.
                    v.Dispose();
                }
            }
        }

        protected override void OnPaintAdornments(PaintEventArgs pe)
        {
            Panel panel = (Panel)(this.Component);
            if (panel.BorderStyle == BorderStyle.None)
            {
                DrawBorder(pe.Graphics);
            }
           base.OnPaintAdornments(pe);
        }

         protected System.Drawing.Pen BorderPen
        {
            get
            {
                System.Drawing.Color color;
                // Backgrounds with brightness below 0.5 get a lighter line and all others a darker
                // one.
                if (Control.BackColor.GetBrightness() < 0.50)
                    color = ControlPaint.Light(Control.BackColor);
                else
                    color = ControlPaint.Dark(Control.BackColor);
                return new System.Drawing.Pen(color) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash };
            }
        }
    }
}
