using System;
using System.IO;
using System.Xml;

namespace Alnonex.Framework
{
    /// <summary>
    /// The add-in configuration: the file AddIn.config in the program's folder, root element
    /// &lt;AddIn&gt;. It names the add-in assemblies, the start document, the document aliases, the
    /// interface language and the client's switches (H5, IsForceUpdate, IsUseA2CLimitedConverter).
    /// </summary>
    public static class AddInConfiguration
    {
        private static readonly Lazy<XmlNode> root = new Lazy<XmlNode>(Load);

        public static string FileName
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AddIn.config"); }
        }

        /// <summary>The &lt;AddIn&gt; element, or null when the file is missing.</summary>
        public static XmlNode Root
        {
            get { return root.Value; }
        }

        /// <summary>The child element <paramref name="name"/> of <paramref name="parent"/>, or null.</summary>
        public static XmlNode GetNode(XmlNode parent, string name)
        {
            return parent == null ? null : parent.SelectSingleNode(name);
        }

        /// <summary>The text of the element <paramref name="name"/> under the root, or <paramref name="defaultValue"/> when it is not there.</summary>
        public static string GetValue(string name, string defaultValue)
        {
            XmlNode node = GetNode(Root, name);
            return node == null ? defaultValue : node.InnerText.Trim();
        }

        private static XmlNode Load()
        {
            if (!File.Exists(FileName))
                return null;
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.Load(FileName);
            return xml.SelectSingleNode("AddIn");
        }
    }
}
