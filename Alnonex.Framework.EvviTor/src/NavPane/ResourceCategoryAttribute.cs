using System;
using System.Text;
using System.Resources;

namespace Alnonex.Framework.EvviTor.NavPane
{
    /// <summary>
    /// Specifies the category in the Properties window in which a property is displayed,
    /// using a resource identifier rather than a literal.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public sealed class ResourceCategoryAttribute : System.ComponentModel.CategoryAttribute
    {
        /// <summary>
        /// Looks up the localized string similar to the category.
        /// </summary>
        /// <param name="value">The identifer for the category.</param>
        /// <returns>The localized string for the category, or the default category if a 
        /// localized string is not found.</returns>
        protected override string GetLocalizedString(string value)
        {
            // The base name is this attribute's namespace plus ".Resource.DefaultResource" in this
            // assembly. Moving the class to another namespace breaks the lookup unless the
            // resources move with it. GetString returns null for a missing key.
            ResourceManager mgr = new ResourceManager(typeof(ResourceCategoryAttribute).Namespace + ".Resource.DefaultResource", System.Reflection.Assembly.GetExecutingAssembly());
            return mgr.GetString(Category);
        }

        /// <summary>
        /// Initializes a new instance of the ResourceCategoryAttribute class.
        /// </summary>
        /// <param name="category">The identifer for the category.</param>
        public ResourceCategoryAttribute(string category) : base(category)
        {				
        }
    }
}
