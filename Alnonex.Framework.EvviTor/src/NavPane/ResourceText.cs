using System;
using System.Text;
using System.Resources;
using System.Reflection;
namespace Alnonex.Framework.EvviTor.NavPane
{
    /// <summary>
    /// Provides strongly typed access to resource data defined in the resource file.
    /// </summary>
    public static class ResourceText
    {
        /// <summary>
        /// Returns the localized version of the string indicated by the key.
        /// </summary>
        public static String GetLocalizedString(string value)
        {
            // The base name must match the embedded resource name. GetString returns null for a
            // missing key and throws on a null key.
            ResourceManager rm = new ResourceManager("Alnonex.Framework.EvviTor.NavPane.Resource.DefaultResource", Assembly.GetExecutingAssembly());
            return rm.GetString(value);
        }
    }
}
