using System;

namespace Alnonex.Framework.AddIn
{
    /// <summary>Kind of developer that made an add-in part.</summary>
    public enum AddInDeveloperType
    {
        Template
    }

    /// <summary>
    /// Marks a class of an add-in assembly as an add-in part: a document that the add-in container
    /// loads by <see cref="Name"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class AddInPartAttribute : Attribute
    {
        public AddInPartAttribute(string name, string caption, string author, string version, string description, string developerType)
            : this(name, caption, author, version, description, (AddInDeveloperType)Enum.Parse(typeof(AddInDeveloperType), developerType))
        {
        }

        public AddInPartAttribute(string name, string caption, string author, string version, string description, AddInDeveloperType developerType)
        {
            Name = name;
            Caption = caption;
            Author = author;
            Version = version;
            Description = description;
            DeveloperType = developerType;
        }

        public string Name { get; private set; }
        public string Caption { get; private set; }
        public string Author { get; private set; }
        public string Version { get; private set; }
        public string Description { get; private set; }
        public AddInDeveloperType DeveloperType { get; private set; }
    }
}
