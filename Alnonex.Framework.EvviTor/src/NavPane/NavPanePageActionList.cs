using System;
using System.ComponentModel.Design;
using System.Drawing;

namespace Alnonex.Framework.EvviTor.NavPane
{
    /// <summary>
    /// Supports design-time configuration of a navigation pane page.
    /// </summary>
    internal class NavPanePageActionList : DesignerActionList
    {
        /// <summary>
        /// This is the page the smart tag edits. Getters read it directly, but setters go through
        /// its property descriptors.
        /// </summary>
        private NavPanePage _navigationPanePage;

        /// <summary>	
        /// Initializes a new instance of the NavPanePageActionList class.
        /// </summary>
        /// <param name="navigationPanePage"></param>
        public NavPanePageActionList(NavPanePage navigationPanePage)
            : base(navigationPanePage)
        {
            _navigationPanePage = navigationPanePage;
        }

        /// <summary>
        /// Gets or sets the navigation pane page font.
        /// </summary>
        public Font Font
        {
            get
            {
                return _navigationPanePage.Font;
            }
            set
            {
                // Setting through the PropertyDescriptor, not the property, lets the designer
                // record the change for undo and serialization. The other setters follow the same
                // rule.
                GetPropertyByName("Font").SetValue(_navigationPanePage, value);
            }
        }

        /// <summary>
        /// Gets or sets the navigation pane page text.
        /// </summary>
        public string Text
        {
            get
            {
                return _navigationPanePage.Text;
            }
            set
            {
                GetPropertyByName("Text").SetValue(_navigationPanePage, value);
            }
        }

        /// <summary>
        /// Gets or sets the alignment of the navigation pane page text.
        /// </summary>
        public ContentAlignment TextAlign
        {
            get
            {
                return _navigationPanePage.TextAlign;
            }
            set
            {
                GetPropertyByName("TextAlign").SetValue(_navigationPanePage, value);
            }
        }

        // <summary>
        // Gets or sets the collapsed navigation pane page image.
        // </summary>
        public Image Image
        {
            get
            {
                return _navigationPanePage.Image;
            }
            set
            {
                // Workaround:  When the user clears the image from the smart tag or the Properties
                // window, the string "(none)" is passed to the Image set accessor.  The following
                // code prevents the exception that results.
                if (value != null && value.ToString() == "(none)")
                    return;

                GetPropertyByName("Image").SetValue(_navigationPanePage, value);
            }
        }

        /// <summary>
        /// Gets or sets the alignment of the image.
        /// </summary>
        public ContentAlignment ImageAlign
        {
            get
            {
                return _navigationPanePage.ImageAlign;
            }
            set
            {
                GetPropertyByName("ImageAlign").SetValue(_navigationPanePage, value);
            }
        }

        /// <summary>
        /// Gets or sets the name of the navigation pane page.
        /// </summary>
        public string Name
        {
            get
            {
                return _navigationPanePage.Name;
            }
            set
            {
                GetPropertyByName("Name").SetValue(_navigationPanePage, value);
            }
        }

        /// <summary>
        /// Returns a PropertyDescriptor for the given name.
        /// </summary>
        /// <param name="propertyName">The given property name.</param>
        /// <returns>A PropertyDescriptor for the given name.</returns>
        private System.ComponentModel.PropertyDescriptor GetPropertyByName(string propertyName)
        {
            System.ComponentModel.PropertyDescriptor prop;
            // The indexer returns null when no property has this exact name. The names passed in
            // must match the page's properties character for character.
            prop = System.ComponentModel.TypeDescriptor.GetProperties(_navigationPanePage)[propertyName];

            if (null == prop)
            {
                // A misspelt name shows up only at the first set, as this exception, and never at
                // compile time.
                throw new ArgumentException(ResourceText.GetLocalizedString("NPPPropertyNotFoundExceptionText"));
            }

            return prop;
        }

        /// <summary>
        /// Returns the collection of DesignerActionItem objects contained in the list.
        /// </summary>
        /// <returns>A collection of DesignerActionItem objects representing the sorted action list items
        /// contained in the DesignerActionList.</returns>
        public override DesignerActionItemCollection GetSortedActionItems()
        {
            // Items appear in the order they are added. Each property item's first argument must
            // name a public property of this action list.
            DesignerActionItemCollection items = new DesignerActionItemCollection();

            // Name goes under the "Design" category. Everything after it is grouped under
            // "Appearance", and those category strings must match exactly to stay together.
            items.Add(new DesignerActionPropertyItem("Name",
                ResourceText.GetLocalizedString("ActionListDisplayNameName"),
                "Design",
                ResourceText.GetLocalizedString("NameDescription")));

            items.Add(new DesignerActionHeaderItem(ResourceText.GetLocalizedString("ActionListAppearanceCategory"),
                "Appearance"));
            items.Add(new DesignerActionTextItem(ResourceText.GetLocalizedString("ActionListAppearanceTextItem"),
                "Appearance"));

            items.Add(new DesignerActionPropertyItem("Font",
               ResourceText.GetLocalizedString("ActionListDisplayNameFont"),
               "Appearance",
               ResourceText.GetLocalizedString("FontDescription")));

            // The Image setter silently ignores the "(none)" value passed when the image is
            // cleared.
            items.Add(new DesignerActionPropertyItem("Image",
                ResourceText.GetLocalizedString("ActionListDisplayNameImage"),
                 "Appearance",
                 ResourceText.GetLocalizedString("ImageDescription")));

            items.Add(new DesignerActionPropertyItem("ImageAlign",
                ResourceText.GetLocalizedString("ActionListDisplayNameImageAlign"),
                "Appearance",
                ResourceText.GetLocalizedString("ImageAlignmentDescription")));

            items.Add(new DesignerActionPropertyItem("Text",
                ResourceText.GetLocalizedString("ActionListDisplayNameText"),
                "Appearance",
                ResourceText.GetLocalizedString("TextDescription")));

            items.Add(new DesignerActionPropertyItem("TextAlign",
                ResourceText.GetLocalizedString("ActionListDisplayNameTextAlign"),
                "Appearance",
                ResourceText.GetLocalizedString("TextAlignmentDescription")));

            return items;
        }
    }
}
