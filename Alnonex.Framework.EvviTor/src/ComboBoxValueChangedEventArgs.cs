/*
 * Event data that carries the text of a changed combo box value.
 */
using System;


namespace Alnonex.Framework.EvviTor
{
    public class ComboBoxValueChangedEventArgs:EventArgs
    {
        public string Text { get; set; }
    }
}
