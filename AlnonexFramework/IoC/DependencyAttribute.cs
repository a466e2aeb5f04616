using System;

namespace Alnonex.Framework.IoC
{
    /// <summary>
    /// Marks a property that the container fills with the registered service of the property's type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class DependencyAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a property that the container fills with a new instance of the property's type
    /// (itself built up by the container).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class CreateNewAttribute : Attribute
    {
    }
}
