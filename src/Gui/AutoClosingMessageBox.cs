/*
 * Shows a warning message box that closes itself after a timeout in milliseconds; the caller is
 * blocked until then or until the user presses OK. The box is found again by its caption: on
 * Windows through FindWindow and WM_CLOSE, elsewhere through the application's open forms.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace Norvavan.Tracking.Gui
{
    public class AutoClosingMessageBox
    {
        const int WM_CLOSE = 0x0010;

        System.Threading.Timer _timeoutTimer;

        System.Windows.Forms.Timer _formsTimer;

        /// <summary>
        /// The caption is the only key for finding the box, so another window with the same title
        /// could be closed instead.
        /// </summary>
        string _caption;

        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessage(IntPtr hWnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);

        AutoClosingMessageBox(string _text, string _caption, int timeout)
        {
            z8eIqhwlhGd8T1kqvt.YyfcvaLl3CtsLZruqw.SLV0fFIsptsZtjvFft17();

            this._caption = _caption;
            
            // Fires once after timeout milliseconds, on a thread-pool thread, because the period
            // is Infinite. user32 is Windows only: elsewhere (Mono) a timer of this thread, which
            // runs the box, closes it.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                _timeoutTimer = new System.Threading.Timer(OnTimerElapsed, null, timeout, System.Threading.Timeout.Infinite);
            else
            {
                _formsTimer = new System.Windows.Forms.Timer();
                _formsTimer.Interval = timeout;
                _formsTimer.Tick += OnFormsTimerTick;
                _formsTimer.Start();
            }

            System.Windows.Forms.MessageBox.Show(_text, _caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning,
            System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.DefaultDesktopOnly);
            // The constructor waits here until the box closes; disposing stops a forms timer that
            // has not fired yet.
            if (_formsTimer != null) _formsTimer.Dispose();
        }

        public static void Show(string _text, string _caption, int timeout)
        {
            new AutoClosingMessageBox(_text, _caption, timeout);
        }

        void OnTimerElapsed(object obj)
        {
            // Runs on a thread-pool thread; FindWindow with a null class matches top-level windows
            // by title only.
            IntPtr mbWnd = FindWindow(null, _caption);
            if (mbWnd != IntPtr.Zero) SendMessage(mbWnd, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
            _timeoutTimer.Dispose();
        }

        void OnFormsTimerTick(object sender, EventArgs e)
        {
            // Disposing first stops further ticks, so the search runs once even if no form
            // matches.
            _formsTimer.Dispose();
            foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
            {
                if (form.Text == _caption)
                {
                    form.Close();
                    break;
                }
            }
        }
    }
}
