/*
 * Lets the property grid and designer edit CornerRadius. ConvertFrom parses text, and ConvertTo
 * writes either text or an InstanceDescriptor naming the one- or four-argument constructor.
 * CreateInstance and GetProperties make the value expandable into All and the four corners. Text
 * and constructor arguments use the same corner order: bottom-left, bottom-right, top-left,
 * top-right.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Alnonex.Framework.EvviTor.NavPane
{
    /// <summary>
    /// Converts CornerRadius to and from text ("bottomLeft; bottomRight; topLeft; topRight" with the
    /// culture's list separator, or one number for all) and to the constructor call the designer writes.
    /// </summary>
    public class CornerRadiusConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(InstanceDescriptor) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text == null)
            {
                return base.ConvertFrom(context, culture, value);
            }
            text = text.Trim();
            // Blank or whitespace-only text converts to null rather than to a CornerRadius.
            if (text.Length == 0)
            {
                return null;
            }
            if (culture == null)
            {
                culture = CultureInfo.CurrentCulture;
            }
            // Only the first character of the list separator splits the text: with a comma
            // separator, "4, 4, 0, 0" gives four parts and "5" gives one.
            string[] parts = text.Split(culture.TextInfo.ListSeparator[0]);
            int[] values = new int[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                // int.Parse throws FormatException on a part that is not a whole number, for
                // example "4, x".
                values[i] = int.Parse(parts[i].Trim(), culture);
            }
            if (values.Length == 1)
            {
                return new CornerRadius(values[0]);
            }
            if (values.Length == 4)
            {
                return new CornerRadius(values[0], values[1], values[2], values[3]);
            }
            // Two, three, or more than four numbers end here with the localized format message.
            throw new ArgumentException(ResourceText.GetLocalizedString("FailedParseFormatError"));
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == null)
            {
                throw new ArgumentNullException("destinationType");
            }
            if (!(value is CornerRadius))
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }
            CornerRadius radius = (CornerRadius)value;
            if (destinationType == typeof(string))
            {
                if (culture == null)
                {
                    culture = CultureInfo.CurrentCulture;
                }
                string separator = culture.TextInfo.ListSeparator + " ";
                // A uniform radius is written as one number, such as "5". Otherwise the four
                // corners are joined with the separator and a space, such as "1, 2, 3, 4" under a
                // comma culture, so ConvertFrom reads the output back.
                return radius.ShouldSerializeAll()
                    ? radius.All.ToString(culture)
                    : string.Join(separator, new[] { radius.BottomLeft, radius.BottomRight, radius.TopLeft, radius.TopRight }.Select(v => v.ToString(culture)));
            }
            if (destinationType == typeof(InstanceDescriptor))
            {
                if (radius.ShouldSerializeAll())
                {
                    // Uniform values are written as new CornerRadius(all) and the others as the
                    // four-argument call, so code written by the designer rebuilds the same value.
                    ConstructorInfo constructor = typeof(CornerRadius).GetConstructor(new[] { typeof(int) });
                    return new InstanceDescriptor(constructor, new object[] { radius.All });
                }
                ConstructorInfo constructor4 = typeof(CornerRadius).GetConstructor(new[] { typeof(int), typeof(int), typeof(int), typeof(int) });
                return new InstanceDescriptor(constructor4, new object[] { radius.BottomLeft, radius.BottomRight, radius.TopLeft, radius.TopRight });
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            if (propertyValues == null)
            {
                throw new ArgumentNullException("propertyValues");
            }
            // The current value of the edited property lets CreateInstance tell whether All or a
            // corner was changed; without a context it compares against CornerRadius.Empty.
            CornerRadius current = context == null ? CornerRadius.Empty : (CornerRadius)context.PropertyDescriptor.GetValue(context.Instance);
            int all = (int)propertyValues["All"];
            // An All entry that is -1, or equal to the current All, means a corner was edited, so
            // the value is rebuilt from the four corner entries. An All changed to, say, 6 gives
            // new CornerRadius(6).
            if (all != -1 && current.All != all)
            {
                return new CornerRadius(all);
            }
            return new CornerRadius((int)propertyValues["BottomLeft"], (int)propertyValues["BottomRight"], (int)propertyValues["TopLeft"], (int)propertyValues["TopRight"]);
        }

        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(CornerRadius), attributes);
            // Sorting puts All first in the grid, then the corners in the same order the text
            // uses.
            return properties.Sort(new[] { "All", "BottomLeft", "BottomRight", "TopLeft", "TopRight" });
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
