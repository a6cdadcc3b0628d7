/*
 * Runs a hidden, zero-size, fully transparent form whose window procedure waits for custom window
 * messages chosen by the Mode given to the constructor. In notifications mode each client command
 * message is forwarded to Program.connector.OnNotifyWndProc. In sessionid or ftresult mode the
 * first matching message stores its WParam and closes the form. SetMonitorWnd adds timers that
 * close the form once a watched window disappears or a cancel delay passes.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Timers;
using Timer = System.Timers.Timer;

namespace AppServerClientCLI
{
    public class ConsoleReceiver: Form
    {
        public enum Mode { none, notifications, sessionid, ftresult }

        /// <summary>
        /// Static fields, so the mode, results, handle and timers belong to the class, and the
        /// latest constructor or SetMonitorWnd call replaces them for every instance.
        /// </summary>
        private static Mode _mode = Mode.none;
        private static int _sessionID = 0;
        private static int _ftresult = 0;
        private static IntPtr _window = IntPtr.Zero;
        private static Timer? replyTimer = null;
        private static Timer? cancelTimer = null;
        private static bool _timedout = false;

        public ConsoleReceiver(Mode mode)
        {
            this.Text = "notificationreceiver";
            this.Width = 0;
            this.Height = 0;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;

            this.Opacity = 0;
            this.Visible = false;
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.FormBorderStyle = FormBorderStyle.None;

            _mode = mode;
            _timedout = false;
        }

        public void SetMonitorWnd(int window, int nCancelTime = 0)
        {
            _timedout = false;
            _window = new IntPtr(window);
            // System.Timers.Timer defaults to AutoReset, so the window-existence check repeats
            // every 1000 ms until Exit stops it.
            replyTimer = new Timer(1000);
            replyTimer.Elapsed += OnReplyTimedEvent;
            replyTimer.Start();

            if (nCancelTime != 0)
            {
                // nCancelTime is in seconds, so 30 gives a 30000 ms interval; 0 creates no cancel
                // timer at all.
                cancelTimer = new Timer(1000 * nCancelTime);
                cancelTimer.Elapsed += OnCancelTimedEvent;
                cancelTimer.Start();
            }
        }

        public ConsoleReceiver.Mode GetMode()
        {
            return _mode;
        }

        public int GetSessionID()
        {
            return _sessionID;
        }

        public int GetFTResult()
        {
            return _ftresult;
        }

        public bool IsTimedOut()
        {
            return _timedout;
        }

        protected override void WndProc(ref Message m)
        {
            if ((m.Msg == AppServerClient.MsgDefinitions.WM_CLIENTCOMMAND) && (_mode == Mode.notifications))
            {
                Program.connector.OnNotifyWndProc(ref m);
                // Returns 1 to the sender; the message is not passed on to base.WndProc.
                m.Result = (IntPtr)1;
            }
            else if ((m.Msg == AppServerClient.MsgDefinitions.WM_SESSIONID) && (_mode == Mode.sessionid))
            {
                if (m.WParam != IntPtr.Zero)
                {
                    _sessionID = m.WParam.ToInt32();
                }
                else
                {
                    _sessionID = 0;
                }
                Exit();
            }
            else if ((m.Msg == AppServerClient.MsgDefinitions.WM_FTRESULT) && (_mode == Mode.ftresult))
            {
                // Only a result tagged with the monitored handle in LParam ends the wait; any
                // other WM_FTRESULT is swallowed, neither closing the form nor reaching
                // base.WndProc.
                if (m.LParam == _window)
                {
                    _ftresult = m.WParam.ToInt32();
                    Exit();
                }
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        private void OnReplyTimedEvent(Object? source, ElapsedEventArgs e)
        {
            if (!AppServerClient.UserImports.IsWindow(_window))
            {
                Exit();
            }
        }

        private void OnCancelTimedEvent(Object? source, ElapsedEventArgs e)
        {
            _timedout = true;
            if (_mode == Mode.ftresult)
            {
                // Overwrites any earlier result, so after a cancel GetFTResult returns 1000 and
                // IsTimedOut returns true.
                _ftresult = 1000;
            }
            Exit();
        }

        public void Exit()
        {
            if (replyTimer != null) replyTimer.Stop();
            if (cancelTimer != null) cancelTimer.Stop();
            Close();
        }
    }
}
