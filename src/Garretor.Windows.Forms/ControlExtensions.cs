using System;
using System.Reflection;
using System.Windows.Forms;

namespace Garretor.Windows.Forms
{
    /// <summary>
    /// Control helpers that may be called from any thread: the work runs on the control's UI thread.
    /// </summary>
    public static class ControlExtensions
    {
        public static void SetDoubleBuffered(this Control control, bool value)
        {
            var property = typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            control.Invoke(() => property.SetValue(control, value));
        }

        /// <summary>
        /// Posts the action to the UI thread and returns at once.
        /// </summary>
        public static void BeginInvoke(this Control control, Action action)
        {
            control.BeginInvoke((Delegate)action);
        }

        /// <summary>
        /// Runs the action on the UI thread and waits for it.
        /// </summary>
        public static void Invoke(this Control control, Action action)
        {
            if (control.InvokeRequired) control.Invoke((Delegate)action);
            else action();
        }

        public static DialogResult ShowMsg(this Control control, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            DialogResult result = DialogResult.None;
            control.Invoke(() => result = MessageBox.Show(control, text, caption, buttons, icon));
            return result;
        }
    }
}
