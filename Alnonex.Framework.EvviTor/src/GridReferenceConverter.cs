using System.ComponentModel;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Property-grid converter of hsPager.TargetGrid: offers the hsDataGridView controls of the form.
    /// </summary>
    public class GridReferenceConverter : ReferenceConverter
    {
        public GridReferenceConverter()
            : base(typeof(hsDataGridView))
        {
        }
    }
}
