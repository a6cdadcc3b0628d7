using System;
using System.IO;
using System.IO.Pipes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AppServerClient
{
    // Talks to the client over a named pipe: one JSON request and one JSON reply per command.
    public class AppServerConnector
    {
        public const string PipeName = "AppServerClient";
        private const int ConnectTimeout = 1000;

        // The window passed with -window: the parent of any UI that the client shows.
        public int window = 0;
        // The ConsoleReceiver window that the client posts its messages to.
        public int receiver = 0;

        public int rawSendCommand(int command, object data, ref AppServerApiReturn retData)
        {
            JObject request = new JObject
            {
                { "command", command },
                { "window", window },
                { "receiver", receiver },
                { "data", JObject.FromObject(data) }
            };
            try
            {
                using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", PipeName, PipeDirection.InOut))
                {
                    pipe.Connect(ConnectTimeout);
                    StreamWriter writer = new StreamWriter(pipe);
                    writer.WriteLine(request.ToString(Formatting.None));
                    writer.Flush();
                    JsonConvert.PopulateObject(new StreamReader(pipe).ReadLine(), retData);
                }
            }
            catch (Exception)
            {
                // no client to connect to, or it closed the pipe without a reply
                retData.ReturnCode = (int)APPSERVERCLIENT_RETURN.CLIENT_NOT_RUNNING;
                retData.Message = null;
                retData.JsonData = null;
            }
            return retData.ReturnCode;
        }

        public bool IsClientRunning()
        {
            try
            {
                using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", PipeName, PipeDirection.InOut))
                {
                    pipe.Connect(ConnectTimeout);
                    return true;
                }
            }
            catch (TimeoutException)
            {
                return false;
            }
        }

        // A WM_CLIENTCOMMAND that ConsoleReceiver got in Mode.notifications: wParam is the notification, lParam its data.
        public void OnNotifyWndProc(ref System.Windows.Forms.Message m)
        {
            int code = m.WParam.ToInt32();
            CmdDefinitions.m_dctNotifications.TryGetValue(code, out string name);
            JObject notification = new JObject
            {
                { "notification", name ?? "unknown" },
                { "code", code },
                { "param", m.LParam.ToInt64() }
            };
            Console.WriteLine(notification.ToString());
        }
    }
}
