/*
 * Marks a font property's default as a fixed 9-point regular font, which SetValue installs after
 * the base constructor runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
namespace Alnonex.Framework.EvviTor
{
    class DefaultValueFontAttribute : DefaultValueAttribute
    {
        public DefaultValueFontAttribute(Object value) : base(value)
		{
			this.SetValue(new Font("宋体", (float)9, FontStyle.Regular, GraphicsUnit.Point, (byte)(134)));
		}
    }
}
