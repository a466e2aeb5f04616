using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// These simple objects will be added to the TreeView via code.
    /// Implements ILookupItem because it has a key/value-pair pattern.
    /// </summary>
    public class DropDownNode : TreeNode, ILookupItem<long>
    {
        /// <summary>
        /// Set only by the constructors; the parameterless constructor leaves it 0.
        /// </summary>
        private long _id;

        /// <summary>
        /// Simple parameterless constructor
        /// </summary>
        public DropDownNode() { }
        /// <summary>
        /// Creates a node with an id and a visible name.
        /// </summary>
        /// <param name="Id">The uniqueier to use.</param>
        /// <param name="Text">The visible name. Can be anything.</param>
        public DropDownNode(long Id, string Text) : base(Text)
        {
            _id = Id;
        }
        /// <summary>
        /// Creates a node with an id, a visible name and child nodes.
        /// </summary>
        /// <param name="Id">The uniqueier to use.</param>
        /// <param name="Text">The visible name. Can be anything.</param>
        /// <param name="Children">Array of DropDownNodes to use as Children.</param>
        public DropDownNode(long Id, string Text, DropDownNode[] Children)
            : base(Text, Children)
        {
            // The child array goes straight to the TreeNode constructor, which accepts it as
            // TreeNode[].
            _id = Id;
        }
        /// <summary>
        /// Creates a node with an id, a visible name and icons.
        /// </summary>
        /// <param name="Id">The uniqueier to use.</param>
        /// <param name="Text">The visible name. Can be anything.</param>
        /// <param name="ImageIndex">Index of the node's icon in the Image List.</param>
        /// <param name="SelectedImageIndex">Index of the icon to use when the node is selected.</param>
        public DropDownNode(long Id, string Text, int ImageIndex, int SelectedImageIndex)
            : base(Text, ImageIndex, SelectedImageIndex)
        {
            _id = Id;
        }
        /// <summary>
        /// Creates a node with an id, a visible name, icons and child nodes.
        /// </summary>
        /// <param name="Id">The uniqueier to use.</param>
        /// <param name="Text">The visible name. Can be anything.</param>
        /// <param name="ImageIndex">Index of the node's icon in the Image List.</param>
        /// <param name="SelectedImageIndex">Index of the icon to use when the node is selected.</param>
        /// <param name="Children">Array of DropDownNodes to use as Children.</param>
        public DropDownNode(long Id, string Text, int ImageIndex, int SelectedImageIndex, DropDownNode[] Children)
            : base(Text, ImageIndex, SelectedImageIndex, Children)
        {
            _id = Id;
        }

        /// <summary>
        /// Returns friendly string of the object.
        /// </summary>
        /// <returns>String of object.</returns>
        public override string ToString()
        {
            // For example, Id 42 and Text "Sales" give "DropDownNode (Id=42, Name=Sales)"; a
            // subclass shows its own type name.
            return this.GetType().Name + " (Id=" + this.Id.ToString() + ", Name=" + this.Text + ")";
        }

        /// <summary>
        /// This read-only property is required by the ILookupItem interface.
        /// </summary>
        public long Id
        {
            // There is no setter, so a node's id cannot change after it is built.
            get { return _id; }
        }

        /// <summary>
        /// This read-only property is required by the ILookupItem interface.
        /// </summary>
        public string Text
        {
            // This hides TreeNode.Text with a getter only. The text can still be changed through a
            // TreeNode reference, and this reads that same value.
            get { return base.Text; }
        }
    }

} // End namespace
