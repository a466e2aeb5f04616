using System.Drawing;

namespace Alnonex.Framework.EvviTor.PushPanel
{
    /// <summary>
    /// The colours the push panel's parts draw with.
    /// </summary>
    public class PanelColorTable
    {
        private Color _border = Color.FromArgb(65, 173, 236);

        public virtual Color Border
        {
            get { return _border; }
            set { _border = value; }
        }
    }
}
