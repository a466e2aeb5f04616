using System.Collections;
using System.Collections.Generic;
using System;
using System.Reflection;

namespace Alnonex.Framework.EvviTor
{
    public class Reverser<T> : IComparer<T>
    {
        private Type type;
        private ReverserInfo info;

        public Reverser(Type type, string name, ReverserInfo.Direction direction)
        {
            // Direction is only stored when it is not ASC; otherwise the struct field keeps
            // its zero value.
            this.type = type;
            info.name = name;
            if (direction != ReverserInfo.Direction.ASC)
            {
                info.direction = direction;
            }
        }

        public Reverser(String className, string name, ReverserInfo.Direction direction)
        {
            try
            {
                this.type = Type.GetType(className, true);
                info.name = name;
                info.direction = direction;
            }
            catch (Exception exc)
            {
                // Rethrows only the message as a plain Exception. The original exception type and
                // stack trace are lost.
                throw new Exception(exc.Message);
            }
        }

        public Reverser(T t, string name, ReverserInfo.Direction direction)
        {
            this.type = t.GetType();
            info.name = name;
            info.direction = direction;
        }

        int IComparer<T>.Compare(T t1, T t2)
        {
            // The property is looked up by name on each comparison through reflection. The name
            // must be a public instance property of the given type.
            object value1 = type.InvokeMember(info.name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty, null, t1, null);
            object value2 = type.InvokeMember(info.name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty, null, t2, null);

            // DESC reverses the order by swapping the operands.
            // Comparison is CaseInsensitiveComparer, so strings ignore case and other values must
            // be IComparable.
            if (info.direction == ReverserInfo.Direction.DESC)
            {
                Swap(ref value1, ref value2);
            }
            return new System.Collections.CaseInsensitiveComparer().Compare(value1, value2);//逐一比较相应字段,返回结果
        }

        private void Swap(ref object x, ref object y)//交换法
        {
            object value = null; value = x; x = y; y = value;
        }
    }
}
