/*
 * Type converter that lets BorderColor values be edited in a property grid and written into
 * designer code. Text is parsed into four colors. BorderColor values become InstanceDescriptors
 * that point at the one-color or the four-color constructor. The grid shows the sub-properties
 * All, Left, Top, Right and Bottom, and builds a new value through CreateInstance whenever one of
 * them is edited.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.Reflection;

namespace Alnonex.Framework.EvviTor.NavPane
{
    public class BorderColorConverter : TypeConverter
    {
        // Methods
        public BorderColorConverter()
        {
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Declaring InstanceDescriptor support is what lets the designer serializer call
            // ConvertTo to emit a constructor call.
            if (destinationType == typeof(InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text == null)
            {
                return base.ConvertFrom(context, culture, value);
            }

            text = text.Trim();
            if (text.Length == 0)
            {
                // Blank or whitespace-only text yields null rather than a BorderColor.
                return null;
            }

            if (culture == null)
            {
                culture = CultureInfo.CurrentCulture;
            }

            // Parts are split on the first character of the culture's list separator, for example
            // a comma in an English culture.
            char listSeparator = culture.TextInfo.ListSeparator[0];
            char[] separators = new char[] { listSeparator };
            string[] parts = text.Split(separators);
            for (int k = 0; k < parts.Length; k++)
            {
                // Keeps the text between the last '[' and the last ']' of each part, so "Color
                // [Red]" becomes "Red"; each part needs that bracket pair.
                parts[k] = parts[k].Substring(parts[k].LastIndexOf('[') + 1, parts[k].LastIndexOf(']') - (parts[k].LastIndexOf('[') + 1));
            }

            Color[] colorArray = new Color[parts.Length];
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(Color));
            for (int l = 0; l < colorArray.Length; l++)
            {
                // Each inner text goes through the standard Color converter, so anything it
                // parses, such as a known color name, is accepted.
                colorArray[l] = (Color)converter.ConvertFromString(context, culture, parts[l]);
            }

            // Exactly four colors are required, passed in the order ConvertTo writes them: left,
            // top, right, bottom; any other count throws ArgumentException.
            if (colorArray.Length == 4)
            {
                return new BorderColor(colorArray[0], colorArray[1], colorArray[2], colorArray[3]);
            }

            throw new ArgumentException(ResourceText.GetLocalizedString("FailedParseFormatError"));
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == null)
            {
                throw new ArgumentNullException("destinationType");
            }

            if ((destinationType != typeof(InstanceDescriptor)) || !(value is BorderColor))
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }

            BorderColor color = (BorderColor)value;
            // When ShouldSerializeAll is true, the shorter one-color constructor is emitted with
            // All; otherwise all four sides are written.
            if (color.ShouldSerializeAll())
            {
                Type[] paraTypes = new Type[] { typeof(Color) };
                System.Object[] paras = new System.Object[] { color.All };
                ConstructorInfo constructor = typeof(BorderColor).GetConstructor(paraTypes);
                return new InstanceDescriptor(constructor, paras);
            }
            else
            {
                Type[] paraTypes = new Type[] { typeof(Color), typeof(Color), typeof(Color), typeof(Color) };
                System.Object[] paras = new System.Object[] { color.Left, color.Top, color.Right, color.Bottom };
                ConstructorInfo constructor = typeof(BorderColor).GetConstructor(paraTypes);
                return new InstanceDescriptor(constructor, paras);
            }
        }

        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            if (propertyValues == null)
            {
                throw new ArgumentNullException("propertyValues");
            }

            // Reads the value the property currently holds so the edited All can be compared with
            // it.
            BorderColor t = (BorderColor)context.PropertyDescriptor.GetValue(context.Instance);
            Color color = (Color)propertyValues["All"];
            // A changed All means All was the edited entry, so a uniform border replaces the four
            // sides; otherwise the four side entries are used as they stand.
            if (t.All != color)
            {
                return new BorderColor(color);
            }
            return new BorderColor((Color)propertyValues["Left"], (Color)propertyValues["Top"], (Color)propertyValues["Right"], (Color)propertyValues["Bottom"]);
        }

        /// <summary>
        /// Returning true makes the property grid call CreateInstance after a sub-property edit
        /// instead of setting that sub-property on the existing value.
        /// </summary>
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(BorderColor), attributes);
            string[] names = new string[] { "All", "Left", "Top", "Right", "Bottom" };
            // Sort fixes the display order of the sub-properties to All, Left, Top, Right, Bottom
            // instead of alphabetical.
            return properties.Sort(names);
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
