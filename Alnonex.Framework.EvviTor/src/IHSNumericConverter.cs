/*
 * ToString is redeclared with new so it belongs to the conversion contract.
 */
using System;

namespace Alnonex.Framework.EvviTor
{
    public interface IHSNumericConverter
    {
        Int16 ToInt16();

        Int32 ToInt32();

        Int64 ToInt64();

        float ToFloat();

        double ToDouble();

        new string ToString();
    }
}
