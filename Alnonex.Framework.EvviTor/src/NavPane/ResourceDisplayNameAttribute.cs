/*
 * Supplies a display name read from an embedded resource table. The constructor stores the text as
 * a resource key, and the first read of DisplayName swaps it for the matching resource string,
 * which later reads return as is.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace Alnonex.Framework.EvviTor.NavPane
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public sealed class ResourceDisplayNameAttribute : DisplayNameAttribute
    {
        public ResourceDisplayNameAttribute(string displayName)
            : base(displayName)
        {
        }

        private bool localized = false;
        public override string DisplayName
        {
            get
            {
                if (!localized)
                {
                    // The flag is set before the lookup, so if the lookup throws, later reads
                    // return the raw key rather than retrying.
                    localized = true;
                    ResourceManager manager = new ResourceManager(
                        "Alnonex.Framework.EvviTor.NavPane.Resource.DefaultResource",
                          Assembly.GetExecutingAssembly());
                    DisplayNameValue =
                        manager.GetString(DisplayNameValue);
                }
                return base.DisplayName;
            }
        }
    }
}
