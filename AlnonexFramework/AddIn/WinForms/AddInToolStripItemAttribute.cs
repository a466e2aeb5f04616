using System;

namespace Alnonex.Framework.AddIn.WinForms
{
    /// <summary>
    /// Marks a ToolStripItem class of an add-in assembly that the main window shows: menu items in
    /// its menu strip, status labels in its status strip.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class AddInToolStripItemAttribute : Attribute
    {
        public AddInToolStripItemAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
