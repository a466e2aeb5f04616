/*
 * Click handler for scrolling text, using plain EventArgs.
 */
using System;

namespace Alnonex.Framework.EvviTor
{
    public delegate void ScrollingTextClickEventHandler(object sender, EventArgs args);
}
