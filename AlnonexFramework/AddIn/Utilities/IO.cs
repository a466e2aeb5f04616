using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using Alnonex.Framework.AddIn.WinForms;
using Alnonex.Framework.Log;

namespace Alnonex.Framework.AddIn.Utilities
{
    /// <summary>
    /// Finds the add-in objects: the [AddInPart] classes and the [AddInToolStripItem] classes of the
    /// assemblies named in the client's configuration (appSettings "AddInAssemblies", names
    /// separated by ';'; by default the add-ins assembly and the client itself).
    /// </summary>
    public static class IO
    {
        public const string DefaultAddInAssemblies = "Alnonex.Framework.AddIns;Alnonex.Framework.Client";

        private static readonly object sync = new object();
        private static Dictionary<string, Type> parts;
        private static List<Type> toolStripItems;

        /// <summary>Names of the assemblies searched for add-in objects.</summary>
        public static string[] AddInAssemblyNames
        {
            get
            {
                string names = ConfigurationManager.AppSettings["AddInAssemblies"];
                if (string.IsNullOrEmpty(names))
                    names = DefaultAddInAssemblies;
                return names.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(n => n.Trim()).ToArray();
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

        /// <summary>The add-in part class named <paramref name="name"/>, or null.</summary>
        public static Type GetAddInPart(string name)
        {
            LoadAddInObjects();
            Type type;
            parts.TryGetValue(name, out type);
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
