/*
 * Runs an action on the control's UI thread. Off that thread the action is queued with
 * BeginInvoke, and the caller returns before it runs; on the UI thread it runs at once.
 */
using System;
using System.Windows.Forms;

namespace HazardMapCore.Extensions
{
    public static class ControlsExtensions
    {
        public static void InvokeOnUiThreadIfRequired(this Control control, Action action)
        {
            if (control.InvokeRequired)
                control.BeginInvoke((Delegate)action);
            else
                action.Invoke();
        }
    }
}
