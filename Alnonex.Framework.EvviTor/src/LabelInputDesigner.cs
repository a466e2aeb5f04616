/*
 * Design-time designer that lets the control be resized from every edge except the top: it keeps
 * the base rules, adds all sizing flags, then removes TopSizeable.
 */
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Alnonex.Framework.EvviTor
{
	class LabelInputDesigner : ControlDesigner
    {
	    public override System.Windows.Forms.Design.SelectionRules  SelectionRules
        {
            get
            {
                SelectionRules selectionRules = base.SelectionRules;
                object component = this.Component;
                selectionRules |= (SelectionRules.AllSizeable);
                selectionRules &= (~SelectionRules.TopSizeable);
                return selectionRules;
            }

        }
    }
}
