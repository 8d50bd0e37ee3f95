/*
 * Shows the application-wide wait cursor while an instance is alive. Constructing one turns it on
 * and Dispose turns it off, so a using block can bracket slow work.
 */
using Microsoft.Win32;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public class Hourglass : IDisposable
{
    const int WM_SETCURSOR = 0x0020;
    [DllImport("user32.dll")]
    private static extern IntPtr SendMessage(
        IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);
    public Hourglass()
    {
        Enabled = true;
    }
    public void Dispose()
    {
        Enabled = false;
    }

    public static bool Enabled
    {
        get
        {
            return Application.UseWaitCursor;
        }
        set
        {
            // Returns early when the value is unchanged, so no message is sent for no reason.
            if (value == Application.UseWaitCursor) return;
            Application.UseWaitCursor = value;
            // Sending WM_SETCURSOR with hit-test code 1 (client area) makes the active form
            // refresh its cursor at once, instead of on the next mouse move.
            Form f = Form.ActiveForm;
            if (f != null && f.Handle != null)
                SendMessage(f.Handle, WM_SETCURSOR,
                    f.Handle, (IntPtr)1);
        }
    }
}
