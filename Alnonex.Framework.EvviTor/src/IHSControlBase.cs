/*
 * These members match Control's names and types, so a Control subclass satisfies them through
 * inherited members, plus the skin settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    //这些是控件最基础的属性，所有控件都应该具备。
    public interface IHSControlBase : IHSSkinBase
    {

        IntPtr Handle { get; }

        bool IsHandleCreated { get; }

        int Width { get; set; }

        int Height { get; set; }

        Color BackColor { get; set; }

        bool Enabled { get; set; }
    }
}
