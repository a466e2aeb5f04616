/*
 * Keeps the two most recent validated values so callers can ask whether the value changed. The
 * first value set fills the last slot, the second fills the current slot, and each later one
 * shifts current into last; ResetValidatedValue returns to the empty state.
 */
using System;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 表示合法值对
    /// </summary>
    /// <typeparam name="TTarget">合法值得类型</typeparam>
    public class ValidatedValuePair<TTarget>
    {
        #region Members

        /// <summary>
        /// These flags record which slots are filled, so a default TTarget value can still be told
        /// apart from an unset slot.
        /// </summary>
        private bool isFirstSetLastValidatedValue = true;
        private bool isFirstSetCurrentValidatedValue = true;

        private TTarget lastValidatedValue;
        private TTarget currentValidatedValue;

        #endregion Members

        #region Methods

        /// <summary>
        /// 设置当前合法值
        /// </summary>
        /// <param name="validatedValue">合法值</param>
        public void SetValidatedValue(TTarget validatedValue)
        {
            if (isFirstSetLastValidatedValue)
            {
                lastValidatedValue = validatedValue;
                isFirstSetLastValidatedValue = false;
                return;
            }

            if (isFirstSetCurrentValidatedValue)
            {
                currentValidatedValue = validatedValue;
                isFirstSetCurrentValidatedValue = false;
                return;
            }

            lastValidatedValue = currentValidatedValue;
            currentValidatedValue = validatedValue;
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// 获取一个值，判断是否合法值已经改变
        /// </summary>
        public bool ValidatedValueChanged
        {
            get
            {
                // With no value yet the answer is no change, and with exactly one value it is a
                // change. After 5 then 5 the result is false; after 5, 5, 7 last is 5 and current
                // 7, so true.
                if (isFirstSetLastValidatedValue)
                {
                    return false;
                }

                if (isFirstSetCurrentValidatedValue)
                {
                    return true;
                }

                // Uses object.Equals, so two nulls count as equal and a type's own Equals override
                // decides the rest.
                if (!object.Equals(lastValidatedValue, currentValidatedValue))
                {
                    return true;
                }

                return false;
            }
        }


        public void ResetValidatedValue()
        {
            isFirstSetLastValidatedValue = true;
            isFirstSetCurrentValidatedValue = true;

            lastValidatedValue = default(TTarget);
            currentValidatedValue = default(TTarget);
        }

        #endregion Properties
    }
}
