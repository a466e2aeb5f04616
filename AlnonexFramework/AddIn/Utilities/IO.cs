using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using Alnonex.Framework.AddIn.WinForms;
using Alnonex.Framework.Log;

namespace Alnonex.Framework.AddIn.Utilities
{
    /// <summary>
    /// Finds the add-in objects: the [AddInPart] classes and the [AddInToolStripItem] classes of the
    /// assemblies named in AddIn.config (&lt;AddInAssemblies&gt;&lt;Assembly&gt;name&lt;/Assembly&gt;...;
    /// by default the add-ins assembly and the client itself).
    /// </summary>
    public static class IO
    {
        private static readonly string[] DefaultAddInAssemblies = { "Alnonex.Framework.AddIns", "Alnonex.Framework.Client" };

        private static readonly object sync = new object();
        private static Dictionary<string, Type> parts;
        private static List<Type> toolStripItems;

        /// <summary>Names of the assemblies searched for add-in objects.</summary>
        public static string[] AddInAssemblyNames
        {
            get
            {
                XmlNode node = AddInConfiguration.GetNode(AddInConfiguration.Root, "AddInAssemblies");
                if (node == null)
                    return DefaultAddInAssemblies;
                return node.SelectNodes("Assembly").Cast<XmlNode>().Select(n => n.InnerText.Trim()).ToArray();
            }
        }

        /// <summary>
        /// Loads the add-in assemblies and collects their add-in parts and tool strip items (once;
        /// later calls return at once). An assembly that can't be loaded is logged and skipped.
        /// </summary>
        public static void LoadAddInObjects()
        {
            lock (sync)
            {
                if (parts != null)
                    return;
                Dictionary<string, Type> foundParts = new Dictionary<string, Type>();
                List<Type> foundItems = new List<Type>();
                foreach (string name in AddInAssemblyNames)
                {
                    Type[] types;
                    try
                    {
                        Assembly assembly = Assembly.Load(name);
                        try
                        {
                            types = assembly.GetTypes();
                        }
                        catch (ReflectionTypeLoadException e)
                        {
                            types = e.Types.Where(t => t != null).ToArray();
                        }
                    }
                    catch (Exception e)
                    {
                        HSLog.LogT2.WriteLog(HSLogLevel.Error, "IO.LoadAddInObjects", name + ": " + e.Message);
                        continue;
                    }
                    foreach (Type type in types)
                    {
                        AddInPartAttribute part = (AddInPartAttribute)Attribute.GetCustomAttribute(type, typeof(AddInPartAttribute), false);
                        if (part != null)
                            foundParts[part.Name] = type;
                        if (Attribute.IsDefined(type, typeof(AddInToolStripItemAttribute), false))
                            foundItems.Add(type);
                    }
                }
                toolStripItems = foundItems;
                parts = foundParts;
            }
        }

        /// <summary>
        /// The add-in part class named <paramref name="name"/>, or, when no part carries that name,
        /// the one that AddIn.config names for it (&lt;Documents&gt;&lt;Document Name="..." AddInPart="..."/&gt;);
        /// null when there is none.
        /// </summary>
        public static Type GetAddInPart(string name)
        {
            LoadAddInObjects();
            Type type;
            if (parts.TryGetValue(name, out type))
                return type;
            XmlNode document = AddInConfiguration.GetNode(AddInConfiguration.Root, "Documents/Document[@Name='" + name.Replace("'", "") + "']");
            if (document != null && document.Attributes["AddInPart"] != null)
                parts.TryGetValue(document.Attributes["AddInPart"].Value, out type);
            return type;
        }

        /// <summary>The [AddInToolStripItem] classes, in the order found.</summary>
        public static IList<Type> ToolStripItemTypes
        {
            get
            {
                LoadAddInObjects();
                return toolStripItems.AsReadOnly();
            }
        }
    }
}
