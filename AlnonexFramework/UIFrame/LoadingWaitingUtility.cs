using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Alnonex.Framework.UIFrame
{
    /// <summary>A task run under a waiting message; the task may change the message while it runs.</summary>
    public class LoadingWaitingTaskInfo<T>
    {
        private readonly Label label;
        private string displayMessage;

        internal LoadingWaitingTaskInfo(Label label, T state, string displayMessage)
        {
            this.label = label;
            State = state;
            this.displayMessage = displayMessage;
        }

        /// <summary>The state handed to Show.</summary>
        public T State { get; private set; }

        /// <summary>The waiting message shown over the container.</summary>
        public string DisplayMessage
        {
            get { return displayMessage; }
            set
            {
                displayMessage = value;
                if (label.IsHandleCreated && !label.IsDisposed)
                    label.BeginInvoke((Action)(() => label.Text = value));
                else
                    label.Text = value;
            }
        }
    }

    /// <summary>
    /// Runs a task while a waiting message covers a container control.
    /// </summary>
    public static class LoadingWaitingUtility
    {
        /// <param name="container">The control that the waiting message covers.</param>
        /// <param name="task">The work; it gets the task info to change the message.</param>
        /// <param name="state">State handed to the task through <see cref="LoadingWaitingTaskInfo{T}.State"/>.</param>
        /// <param name="message">The first waiting message.</param>
        /// <param name="async">true: the task runs on a background thread; false: on the calling (UI) thread.</param>
        /// <param name="disableContainer">true: the container takes no input while the task runs.</param>
        /// <param name="completed">Run on the UI thread after the task, when given.</param>
        public static void Show(Control container, Action<LoadingWaitingTaskInfo<object>> task, object state, string message,
            bool async, bool disableContainer, Action<LoadingWaitingTaskInfo<object>> completed = null)
        {
            Label label = new Label
            {
                Text = message,
                AutoSize = false,
                TextAlign = ContentAlignment.MiddleCenter,
                Dock = DockStyle.Fill,
                BackColor = Color.WhiteSmoke,
            };
            container.Controls.Add(label);
            label.BringToFront();
            bool wasEnabled = container.Enabled;
            if (disableContainer)
                container.Enabled = false;
            LoadingWaitingTaskInfo<object> info = new LoadingWaitingTaskInfo<object>(label, state, message);
            Action finish = () =>
            {
                container.Controls.Remove(label);
                label.Dispose();
                if (disableContainer)
                    container.Enabled = wasEnabled;
                if (completed != null)
                    completed(info);
            };
            if (!async)
            {
                try
                {
                    task(info);
                }
                finally
                {
                    finish();
                }
                return;
            }
            Thread thread = new Thread(() =>
            {
                try
                {
                    task(info);
                }
                finally
                {
                    if (container.IsHandleCreated && !container.IsDisposed)
                        container.BeginInvoke(finish);
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }
    }
}
