using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Runs a piece of work on a worker thread while a wait box (WaitWindowGUI) shows a message: over the
    /// whole screen as a modal box, or filling a given parent control. The work gets a WaitWindowEventArgs
    /// with the arguments and hands its answer back in Result; Show returns it. Where the box may be closed,
    /// closing it abandons the work (RollBack) and Show returns null.
    /// </summary>
    public class WaitWindow
    {
        private WaitWindowGUI _GUI;
        private EventHandler<WaitWindowEventArgs> _WorkerMethod;
        private List<object> _Args;
        private object _Result;
        private volatile bool _Cancelled;

        private WaitWindow(Control parent)
        {
            this.Parent = parent;
        }

        /// <summary>
        /// The control the box fills, or null for a box of its own in the middle of the screen.
        /// </summary>
        internal Control Parent { get; private set; }

        /// <summary>
        /// Changes the message while the work runs.
        /// </summary>
        public string Message
        {
            set { _GUI.SetMessage(value); }
        }

        public static object Show(EventHandler<WaitWindowEventArgs> workerMethod, string message)
        {
            return Show(workerMethod, message, false, null);
        }

        public static object Show(EventHandler<WaitWindowEventArgs> workerMethod, string message, bool canClose, Control parent, params object[] args)
        {
            WaitWindow window = new WaitWindow(parent);
            return window.Run(workerMethod, message, canClose, args);
        }

        private object Run(EventHandler<WaitWindowEventArgs> workerMethod, string message, bool canClose, object[] args)
        {
            _WorkerMethod = workerMethod;
            _Args = new List<object>();
            if (args != null)
            {
                _Args.AddRange(args);
            }

            _GUI = new WaitWindowGUI(this, canClose);
            _GUI.Msg = message;
            if (this.Parent == null)
            {
                _GUI.ShowDialog();
                _GUI.Dispose();
                return _Cancelled ? null : _Result;
            }

            // Inside a parent the box does not block: the work runs and the box closes itself when done.
            _GUI.Show();
            return null;
        }

        /// <summary>
        /// Called by the box once it is shown: the work starts on a worker thread.
        /// </summary>
        internal void Start()
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    WaitWindowEventArgs e = new WaitWindowEventArgs(this, _Args);
                    if (_WorkerMethod != null)
                    {
                        _WorkerMethod(this, e);
                    }
                    _Result = e.Result;
                }
                finally
                {
                    if (!_Cancelled && !_GUI.IsDisposed)
                    {
                        _GUI.Complete();
                    }
                }
            });
        }

        /// <summary>
        /// The user closed the box: the answer of the work is no longer awaited.
        /// </summary>
        internal void End()
        {
            _Cancelled = true;
        }

        /// <summary>
        /// The box closed with Cancel: whatever the work hands back is dropped.
        /// </summary>
        internal void RollBack()
        {
            _Cancelled = true;
            _Result = null;
        }
    }
}
