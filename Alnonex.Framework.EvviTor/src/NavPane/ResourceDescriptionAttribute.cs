/*
 * Treats the text passed to the constructor as a resource key. On the first read of Description,
 * it replaces that key with the matching string from the assembly's default resource set, and
 * later reads return the stored result.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace Alnonex.Framework.EvviTor.NavPane
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	public sealed class ResourceDescriptionAttribute : DescriptionAttribute
	{
		private bool localized;
		public override string Description
		{
			get
			{
				if (!localized)
				{
					// The flag is set before the lookup, so each attribute instance replaces its
					// key at most once.
					localized = true;
					ResourceManager resourceManager =
						new ResourceManager(
							"Alnonex.Framework.EvviTor.NavPane.Resource.DefaultResource",
							Assembly.GetExecutingAssembly());
					DescriptionValue = resourceManager.GetString(DescriptionValue);
				}
				return base.Description;
			}
		}

            
		public ResourceDescriptionAttribute(string description) : base(description) {}
	}
}
