using System;
using System.IO;
using System.Xml;

namespace Alnonex.Framework.Communication
{
    /// <summary>Reads an XML file (settings of the communication) by XPath. A relative file name is taken from the program's folder.</summary>
    public class HSXmlReader
    {
        private readonly XmlDocument xml = new XmlDocument();

        public void Load(string file)
        {
            xml.XmlResolver = null;
            xml.Load(HSXmlWriter.FullPath(file));
        }

        /// <summary>The nodes that <paramref name="xpath"/> selects.</summary>
        public XmlNodeList GetXmlNodeList(string xpath)
        {
            return xml.SelectNodes(xpath);
        }

        /// <summary>The text of the first node that <paramref name="xpath"/> selects; "" when there is none.</summary>
        public string GetInnerText(string xpath)
        {
            XmlNode node = xml.SelectSingleNode(xpath);
            return node == null ? string.Empty : node.InnerText;
        }
    }

    /// <summary>
    /// Builds or changes an XML file node by node. The writer keeps a current node: AddXmlRootNode,
    /// AddSubXmlNode (a child of the current node) and AddSibXmlNode (the next sibling of the current
    /// node) make the new node the current one; MoveToNode moves to a node found by XPath.
    /// </summary>
    public class HSXmlWriter
    {
        private readonly XmlDocument xml = new XmlDocument();
        private XmlNode current;

        internal static string FullPath(string file)
        {
            return Path.IsPathRooted(file) ? file : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
        }

        /// <summary>Loads an existing file; its root element becomes the current node.</summary>
        public void Load(string file)
        {
            xml.XmlResolver = null;
            xml.Load(FullPath(file));
            current = xml.DocumentElement;
        }

        public void AddXmlDeclaration(string version, string encoding)
        {
            xml.AppendChild(xml.CreateXmlDeclaration(version, encoding, null));
        }

        public void AddXmlRootNode(string name)
        {
            current = xml.AppendChild(xml.CreateElement(name));
        }

        /// <summary>Sets an attribute of the current node.</summary>
        public void AddXmlAtrribute(string name, string value)
        {
            ((XmlElement)current).SetAttribute(name, value);
        }

        public void AddSubXmlNode(string name)
        {
            AddSubXmlNode(name, null);
        }

        public void AddSubXmlNode(string name, string innerText)
        {
            current = current.AppendChild(CreateElement(name, innerText));
        }

        public void AddSibXmlNode(string name)
        {
            AddSibXmlNode(name, null);
        }

        public void AddSibXmlNode(string name, string innerText)
        {
            current = current.ParentNode.InsertAfter(CreateElement(name, innerText), current);
        }

        /// <summary>Makes the <paramref name="index"/>-th node that <paramref name="xpath"/> selects the current node.</summary>
        public void MoveToNode(string xpath, int index)
        {
            current = xml.SelectNodes(xpath)[index];
        }

        /// <summary>Removes the <paramref name="index"/>-th node that <paramref name="xpath"/> selects.</summary>
        public void RemoveChild(string xpath, int index)
        {
            XmlNode node = xml.SelectNodes(xpath)[index];
            node.ParentNode.RemoveChild(node);
        }

        /// <summary>Sets the text of the first node that <paramref name="xpath"/> selects.</summary>
        public void UpdateInnertext(string xpath, string innerText)
        {
            xml.SelectSingleNode(xpath).InnerText = innerText;
        }

        /// <summary>Saves the document, in the encoding its declaration names.</summary>
        public void Save(string file)
        {
            xml.Save(FullPath(file));
        }

        private XmlElement CreateElement(string name, string innerText)
        {
            XmlElement element = xml.CreateElement(name);
            if (innerText != null)
                element.InnerText = innerText;
            return element;
        }
    }
}
