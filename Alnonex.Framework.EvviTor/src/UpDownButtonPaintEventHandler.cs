/*
 * Paint callback that receives UpDownButtonPaintEventArgs for an up-down button.
 */
namespace Alnonex.Framework.EvviTor
{
    public delegate void UpDownButtonPaintEventHandler(object sender, UpDownButtonPaintEventArgs e);
}
