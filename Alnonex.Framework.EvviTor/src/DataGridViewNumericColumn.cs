/*
 * Defines a DataGridView column whose cells are DataGridViewNumericCell and which carries the
 * numeric settings: minimum, maximum, decimal places and thousands separator. Each setter quietly
 * ignores values that break its rule: the minimum must not exceed the maximum, and decimal places
 * must stay within 0 to 15. No error is raised for an ignored value. Clone copies the four
 * settings onto the new column, and CellTemplate rejects templates whose type does not pass its
 * type check.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlTypes;
using System.Security.Permissions;
using System.Reflection;
using System.Xml.Serialization;
using System.ComponentModel.Design;
namespace Alnonex.Framework.EvviTor
{
    public class DataGridViewNumericColumn : DataGridViewColumn
    {
        private decimal minimum;
        /// <summary>
        /// Starts at decimal.MaxValue, which matches the DefaultValue string on Maximum, so by
        /// default there is no upper limit. The minimum defaults to 0.
        /// </summary>
        private decimal maximum = decimal.MaxValue;
        private int decimalPlaces;
        private bool thousandsSeparator;

       

        public DataGridViewNumericColumn()
            : base(new DataGridViewNumericCell())
        {
        }

        /// <summary>
        /// 获取或设置最大值
        /// </summary>
        [Category("Behavior")]
        [Description("获取或设置最大值")]
        [DefaultValue(typeof(Decimal), "79228162514264337593543950335")]
        public Decimal Maximum
        {
            get
            { return maximum; }
            set
            {
                // A value below the current Minimum is dropped with no error. For example, with
                // Minimum 10, setting Maximum to 5 leaves Maximum unchanged.
                if (value >= Minimum)
                {
                    maximum = value;
                }
            }
        }
        /// <summary>
        /// 获取或设置最小值
        /// </summary>
        [Category("Behavior")]
        [Description("获取或设置最小值")]
        [DefaultValue(typeof(Decimal), "0")]
        public Decimal Minimum
        {
            get
            { return minimum; }

            set
            {
                // The mirror rule: with Maximum 100, setting Minimum to 150 is ignored.
                if (value <= Maximum)
                {
                    minimum = value;
                }
            }
        }
        /// <summary>
        /// 获取或设置小数位数
        /// </summary>
        [TypeConverter(typeof(DecimalPlacesConverter))]
        [Category("Behavior")]
        [Description("设置或获取小数位数,默认0位，最多15位")]
        [DefaultValue(0)]
        public int DecimalPlaces
        {
            get
            { return decimalPlaces; }
            set
            {
                if (this.decimalPlaces != value)
                {
                    // Values outside 0 to 15 are dropped with no error, so setting 20 keeps the
                    // previous count.
                    if (value >= 0 && value <= 15)
                    {

                        this.decimalPlaces = value;
                    }
                }
            }
        }
        /// <summary>
        /// 千分位
        /// </summary>
        [Category("Behavior")]
        [Description("是否显示千位符")]
        [DefaultValue(false)]
        public bool ThousandsSeparator
        {
            get
            {
                return this.thousandsSeparator;
            }
            set
            {
                if (thousandsSeparator != value)
                {
                    thousandsSeparator = value;
                }
            }
        }

        /// <summary>
        /// Minimum is copied before Maximum so that negative ranges survive. Take a source range of
        /// -10 to -5 and a copy that still has 0 to MaxValue. Minimum = -10 is accepted because -10
        /// is not above MaxValue. Maximum = -5 is then accepted because -5 is not below -10. In the
        /// other order, Maximum = -5 would be rejected against the copy's minimum of 0.
        /// </summary>
        public override object Clone()
        {
            DataGridViewNumericColumn dataGridViewNumericColumn = base.Clone() as DataGridViewNumericColumn;
            dataGridViewNumericColumn.DecimalPlaces = this.DecimalPlaces;
            dataGridViewNumericColumn.Minimum = this.Minimum;
            dataGridViewNumericColumn.Maximum = this.Maximum;
            dataGridViewNumericColumn.ThousandsSeparator = this.ThousandsSeparator;
            return dataGridViewNumericColumn;
        }

        

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Null is passed through to the base. Any other template must have a type that
                // DataGridViewNumericCell is assignable to, or InvalidCastException is thrown.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(DataGridViewNumericCell)))
                {
                    throw new InvalidCastException("Not DataGridViewNumericCell");
                }
                base.CellTemplate = value;
            }
        }
    }
}
