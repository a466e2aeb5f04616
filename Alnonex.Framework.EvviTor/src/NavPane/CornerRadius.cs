using System;
using System.Globalization;
using System.Text;
using System.ComponentModel;

namespace Alnonex.Framework.EvviTor.NavPane
{
	/// <summary>
	/// Defines rounded corners for a UI element.
	/// </summary>
	[TypeConverter(typeof(CornerRadiusConverter))]
	public struct CornerRadius
	{
		/// <summary>
		/// Gets a structure that has a <see cref="TopLeft"/>, <see cref="TopRight"/>, <see cref="BottomLeft"/>, and 
		/// <see cref="BottomRight"/> value that are all (0).
		/// </summary>
		public static readonly CornerRadius Empty;

		/// <summary>
		/// Records whether the four corners share one value; the All getter and
		/// ShouldSerializeAll read this flag.
		/// </summary>
		bool _all ;
		int _bottomLeft;
		int _bottomRight;
		int _topLeft;
		int _topRight;

		/// <summary>
		/// Initializes a new instance of the <see cref="CornerRadius"/> structure that has a <see cref="All"/> value.
		/// </summary>
		/// <param name="all">All is the corner radius offset for each corner and must be greater than 0</param>
		/// <remarks>
		/// This constructor sets the <see cref="BottomLeft"/>, <see cref="BottomRight"/>, <see cref="TopLeft"/>, and <see cref="TopRight"/> to the <paramref name="all"/> value.
		/// </remarks>
		public CornerRadius(int all)
		{
			_all = true;
			this._bottomLeft = all;
			this._bottomRight = all;
			this._topLeft = all;
			this._topRight = all;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CornerRadius"/> structure that has specific values for each corner.
		/// </summary>
		/// <param name="bottomLeft">The bottom-left corner radius offset value and must be greater than 0 (0 is right angle)</param>
		/// <param name="bottomRight">The bottom-right corner radius offset value and must be greater than 0 (0 is right angle)</param>
		/// <param name="topLeft">The top-left corner radius offset value and must be greater than 0 (0 is right angle)</param>
		/// <param name="topRight">The top-right corner radius offset value and must be greater than 0 (0 is right angle)</param>
		public CornerRadius(int bottomLeft, int bottomRight, int topLeft,int topRight)
		{
			this._bottomLeft = bottomLeft;
			this._bottomRight = bottomRight;
			this._topLeft = topLeft;
			this._topRight = topRight;

			// True only when all four corners match. For example (3,3,3,3) makes All return 3,
			// while (3,3,3,5) makes All return -1.
			_all = ( this._bottomLeft == _bottomRight && _bottomLeft == _topLeft && _bottomLeft == topRight) ;

		}


		/// <summary>
		/// Gets or sets a value that represents a uniform corner radius offset that has been applied to all corners of the rectangle.
		/// </summary>
		/// <returns>Value for all corners or -1 if the <see cref="BottomLeft"/>, <see cref="BottomRight"/>, <see cref="TopLeft"/>, and <see cref="TopRight"/> do not have a common value.</returns>
		[RefreshProperties(RefreshProperties.All)]
		public int All
		{
			get
			{
				// Returns -1 whenever the flag is false, even if the four corners hold equal
				// values.
				return ( _all ) ? _bottomLeft : -1 ;
			}

			set
			{
				// An already uniform value with the same radius is left untouched.
				if (_all == true && _bottomLeft == value) return ;

				_all = true;
				_bottomLeft = value;
				_bottomRight = value;
				_topLeft = value;
				_topRight = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that represents the bottom-left corner radius offset.
		/// </summary>
		/// <returns>The bottom-left corner radius offset in geometry units. The default is 0.</returns>
		[RefreshProperties(RefreshProperties.All)]
		public int BottomLeft
		{
			get { return _bottomLeft; }
			set { _bottomLeft = value; _all = (_bottomLeft == _bottomRight && _bottomLeft == _topLeft && _bottomLeft == _topRight); }
		}

		/// <summary>
		/// Gets or sets a value that represents the bottom-right corner radius offset.
		/// </summary>
		/// <returns>The bottom-right corner radius offset in geometry units. The default is 0.</returns>
		[RefreshProperties(RefreshProperties.All)]
		public int BottomRight
		{
			get { return _bottomRight; }
			set { _bottomRight = value; _all = (_bottomLeft == _bottomRight && _bottomLeft == _topLeft && _bottomLeft == _topRight); }
		}

		/// <summary>
		/// Gets or sets a value that represents the top-left corner radius offset.
		/// </summary>
		/// <returns>The top-left corner radius offset in geometry units. The default is 0.</returns>
		[RefreshProperties(RefreshProperties.All)]
		public int TopLeft
		{
			get { return _topLeft; }
			set { _topLeft = value; _all = (_bottomLeft == _bottomRight && _bottomLeft == _topLeft && _bottomLeft == _topRight); }
		}

		/// <summary>
		/// Gets or sets a value that represents the top-right corner radius offset.
		/// </summary>
		/// <returns>The top-right corner radius offset in geometry units. The default is 0.</returns>
		[RefreshProperties(RefreshProperties.All)]
		public int TopRight
		{
			get { return _topRight; }
			set { _topRight = value; _all = (_bottomLeft == _bottomRight && _bottomLeft == _topLeft && _bottomLeft == _topRight); }
		}

        /// <summary>
        /// Indicates whether the <see cref="All"/> value should be serialized.
        /// </summary>
        /// <returns></returns>
		public bool ShouldSerializeAll()
		{
			// The designer writes All only while the corners share one value; otherwise it writes
			// the four corner properties.
			return _all;
		}


		/// <summary>
		/// Indicates whether this instance and a specified object are equal.
		/// </summary>
		/// <returns>
		/// true if the <paramref name="obj"/> parameter is a <see cref="CornerRadius"/> structure and has the same values for the top-left, top-right, bottom-left, and bottom-right corners; otherwise, false.
		/// </returns>
		/// <param name="obj">The object to compare to this instance.</param>
		public override bool Equals(Object obj)
		{
		    if (!(obj is CornerRadius))
			{
				return false;
			}

		    CornerRadius cornerRadius = (CornerRadius) obj;

		    // Only the four corners are compared; the uniform flag does not affect equality.
		    return ( cornerRadius._bottomLeft == _bottomLeft
		        && cornerRadius._bottomRight == _bottomRight
		        && cornerRadius._topLeft == _topLeft
		        && cornerRadius._topRight == _topRight );
		}


		/// <summary>
		/// Returns a hash code for this <see cref="CornerRadius"/> structure.
		/// </summary>
		/// <returns>
		/// An integer that contains the <see cref="BottomLeft"/> value in its low 8 bits, <see cref="BottomRight"/> value in its next lowest 8 bits, 
		/// <see cref="TopLeft"/> value in its next lowest 8 bits, and <see cref="TopRight"/> value in its high 8 bits.
		/// </returns>
		public override int GetHashCode()
		{
			// Only the four corners feed the hash, each shifted into its own byte position. For
			// example BottomRight 1 rotated by 8 contributes 256.
			return BottomLeft ^ RotateLeft(BottomRight, 8) ^ RotateLeft(TopLeft, 16) ^ RotateLeft(TopRight, 24);
		}


		/// <summary>
		/// Creates a string representation of this object based on the current culture.
		/// </summary>
		/// <returns>
		/// A string representation of this object.
		/// </returns>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			// Numbers use the current culture, but the ", " separator is fixed. The order is
			// BottomLeft, BottomRight, TopLeft, TopRight, the same order as the four-argument
			// constructor.
			builder.Append(BottomLeft.ToString(CultureInfo.CurrentCulture.NumberFormat));
			builder.Append(", ");
			builder.Append(BottomRight.ToString(CultureInfo.CurrentCulture.NumberFormat));
			builder.Append(", ");
			builder.Append(TopLeft.ToString(CultureInfo.CurrentCulture.NumberFormat));
			builder.Append(", ");
			builder.Append(TopRight.ToString(CultureInfo.CurrentCulture.NumberFormat));
			return builder.ToString();
		}
	
		/// <summary>
		/// Adds two <see cref="CornerRadius"/> cornerRadius and returns the result.
		/// </summary>
		/// <returns>
		/// A <see cref="CornerRadius"/> that is the result of adding two <see cref="CornerRadius"/> structures.
		/// </returns>
		/// <remarks>This method is equivalent to the + operator.</remarks>
		/// <param name="cornerRadius1">The first <see cref="CornerRadius"/>.</param>
		/// <param name="cornerRadius2">The second <see cref="CornerRadius"/>.</param>
		public static CornerRadius Add(CornerRadius cornerRadius1, CornerRadius cornerRadius2)
		{
			return cornerRadius1 + cornerRadius2;
		}

		/// <summary>
		/// Subtracts two <see cref="CornerRadius"/> and returns the result.
		/// </summary>
		/// <returns>
		/// A <see cref="CornerRadius"/> that is the result of subtracting two <see cref="CornerRadius"/> structures.
		/// </returns>
		/// <remarks>This method is equivalent to the - operator.</remarks>
		/// <param name="cornerRadius1">The first corner radius that can be subtracted.</param>
		/// <param name="cornerRadius2">The second corner radius.</param>
		public static CornerRadius Subtract(CornerRadius cornerRadius1, CornerRadius cornerRadius2)
		{
			return cornerRadius1 - cornerRadius2;
		}

		private static int RotateLeft(int value, int bits)
		{
			// The shift count is reduced to 0..31.
			bits = bits % 32;
			// Bits shifted out on the left come back on the right, so RotateLeft(0x01000000, 8) is
			// 1. The right shift is arithmetic, so negative values carry sign bits into the low
			// end.
			return value << (bits & 31) | value >> (32 - bits & 31);
		}

		/// <summary>
		/// Adds two <see cref="CornerRadius"/> and returns the result.
		/// </summary>
		/// <returns>
		/// A <see cref="CornerRadius"/> that is the result of adding two <see cref="CornerRadius"/> structures.
		/// </returns>
		/// <param name="cornerRadius1">The first <see cref="CornerRadius"/>.</param>
		/// <param name="cornerRadius2">The second <see cref="CornerRadius"/>.</param>
		public static CornerRadius operator +(CornerRadius cornerRadius1, CornerRadius cornerRadius2)
		{
			// Built through the four-argument constructor so the uniform flag is recomputed. For
			// example (2,2,2,2) + (1,1,1,3) gives (3,3,3,5), which is not uniform.
			return new CornerRadius(cornerRadius1.BottomLeft + cornerRadius2.BottomLeft
				, cornerRadius1.BottomRight + cornerRadius2.BottomRight
				, cornerRadius1.TopLeft + cornerRadius2.TopLeft
				, cornerRadius1.TopRight + cornerRadius2.TopRight);
		}

		/// <summary>
		/// Subtracts two <see cref="CornerRadius"/> and returns the result.
		/// </summary>
		/// <returns>
		/// A <see cref="CornerRadius"/> that is the result of subtracting two <see cref="CornerRadius"/> structures.
		/// </returns>
		/// <param name="cornerRadius1">The first <see cref="CornerRadius"/>.</param>
		/// <param name="cornerRadius2">The second <see cref="CornerRadius"/>.</param>
		public static CornerRadius operator -(CornerRadius cornerRadius1, CornerRadius cornerRadius2)
		{
			// Each corner is subtracted on its own with no lower bound, so results can be
			// negative.
			return new CornerRadius(cornerRadius1.BottomLeft - cornerRadius2.BottomLeft
				, cornerRadius1.BottomRight - cornerRadius2.BottomRight
				, cornerRadius1.TopLeft - cornerRadius2.TopLeft
				, cornerRadius1.TopRight - cornerRadius2.TopRight);
		}

		/// <summary>
		/// Indicates whether two <see cref="CornerRadius"/> structures are not equal.
		/// </summary>
		/// <returns>
		/// true if the values of <see cref="TopLeft"/>, <see cref="TopRight"/>, <see cref="BottomLeft"/>, and 
		/// <see cref="BottomRight"/> in <paramref name="cornerRadius1"/> are not equal to the corresponding properties in <paramref name="cornerRadius2"/>; otherwise false.
		/// </returns>
		/// <param name="cornerRadius1">The first cornerRadius to compare with.</param>
		/// <param name="cornerRadius2">The second cornerRadius to compare with.</param>
		public static bool operator !=(CornerRadius cornerRadius1, CornerRadius cornerRadius2)
		{
			// Same rule as Equals.
			return !cornerRadius1.Equals(cornerRadius2);
		}

		/// <summary>
		/// Indicates whether two <see cref="CornerRadius"/> structures are equal.
		/// </summary>
		/// <returns>
		/// true if the values of <see cref="TopLeft"/>, <see cref="TopRight"/>, <see cref="BottomLeft"/>, and 
		/// <see cref="BottomRight"/> in <paramref name="cornerRadius1"/> are equal to the corresponding properties in <paramref name="cornerRadius2"/>; otherwise false.
		/// </returns>
		/// <param name="cornerRadius1">The first cornerRadius to compare with.</param>
		/// <param name="cornerRadius2">The second cornerRadius to compare with.</param>
		public static bool operator ==(CornerRadius cornerRadius1, CornerRadius cornerRadius2)
		{
			return cornerRadius1.Equals(cornerRadius2);
		}
	}
}
