/*
 * Event data handed to work that runs behind a wait window. It exposes the window and the argument
 * list given to the constructor, and provides a writable Result slot for the handler to fill.
 * Neither constructor argument is checked for null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
  
namespace Alnonex.Framework.EvviTor
{
    public class WaitWindowEventArgs : EventArgs
    {
        #region 私有变量
        private WaitWindow _Window;
        private List<object> _Arguments;
        private object _Result;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="GUI">等待窗口</param>
        /// <param name="args">参数列表</param>
        public WaitWindowEventArgs(WaitWindow GUI, List<object> args)
        {
            _Window = GUI;
            _Arguments = args;
        }
        #endregion

        #region 公共属性
        /// <summary>
        /// 等待窗口
        /// </summary>
        public WaitWindow Window
        {
            get
            {
                return _Window;
            }
        }

        /// <summary>
        /// 参数列表
        /// </summary>
        public List<object> Arguments
        {
            get
            {
                return _Arguments;
            }
        }

        /// <summary>
        /// 返回结果
        /// </summary>
        public object Result
        {
            get
            {
                return _Result;
            }
            // The only mutable member; the window and the arguments are fixed at construction.
            set
            {
                _Result = value;
            }
        }
        #endregion
    }

    
}
