/*
 * Drives starting and stopping the client through the CLI using a plain Cli fixture, so no client
 * runs at the start of a test unless the test starts one. Dispose runs stopclient after every
 * test, so each test begins with the client stopped whatever the previous test did. Most tests
 * start the client in some way and read clientreport to see how it was started. One test runs the
 * CLI inside script so that a real Ctrl+C can be sent to a notification loop.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AppServerClientCLI.Tests
{
    // Starting and stopping the client, auto start, notifications and the waits on ConsoleReceiver.
    public class ClientStartTests : IClassFixture<Cli>, IDisposable
    {
        private readonly Cli cli;

        public ClientStartTests(Cli cli)
        {
            this.cli = cli;
        }

        /// <summary>
        /// xUnit disposes the test class instance after each test, so the client is stopped after
        /// every test, while the Cli fixture and its home folder last for the whole class.
        /// </summary>
        public void Dispose()
        {
            cli.Run("stopclient");
        }

        [Fact]
        public void TheClientStartedIsFoundAndTheClientStoppedIsNot()
        {
            var (code, json) = cli.RunJson("startclient", "-minimized", "-forceclassicui");
            Assert.Equal(0, code);
            Assert.Equal("ok", (string)json["Result"]);
            JObject report = cli.RunJson("clientreport").Json;
            Assert.Equal(1, (int)report["minimized"]);
            Assert.Equal("classic", (string)report["ui"]);

            Assert.Equal(0, cli.RunJson("stopclient").Code);
            // Once the client is stopped, a client command answers exit code 2.
            Assert.Equal(2, cli.RunJson("listconnections").Code);
        }

        [Fact]
        public void RestartClientAnswersTheNewPid()
        {
            cli.Run("startclient");
            // The pid from before the restart must differ from the pid that restartclient answers,
            // and that new pid must match what clientreport shows afterwards.
            int pid = (int)cli.RunJson("clientreport").Json["pid"];

            var (code, json) = cli.RunJson("restartclient", "-elevated");

            Assert.Equal(0, code);
            Assert.NotEqual(pid, (int)json["pid"]);
            JObject report = cli.RunJson("clientreport").Json;
            Assert.Equal((int)json["pid"], (int)report["pid"]);
            Assert.Equal(1, (int)report["elevated"]);
        }

        [Fact]
        public void AutoStartStartsTheClientForACommand()
        {
            // In this shell session state prints the auto-start setting. With auto start on,
            // listconnections starts the client with -minimized itself instead of answering
            // ClientNotRunning.
            var (code, output) = cli.RunWithInput("useautostartclienton -minimized\nstate\nlistconnections\nuseautostartclientoff\nstate\nquit\n");

            Assert.Equal(0, code);
            Assert.Contains("Auto start client: on -minimized", output);
            Assert.Contains("Auto start client: off", output);
            Assert.DoesNotContain("ClientNotRunning", output);
            // The client started by the shell is still running after quit, so clientreport can
            // read minimized from it.
            Assert.Equal(1, (int)cli.RunJson("clientreport").Json["minimized"]);
        }

        [Fact]
        public void NotificationsWithNoWaitAnswerAndStop()
        {
            cli.Run("startclient");

            // With -nowait the command returns exit code 0 and a reply that contains language; a
            // stopnotifications sent afterwards answers exit code 3.
            var (code, json) = cli.RunJson("startnotifications", "-nowait");

            Assert.Equal(0, code);
            Assert.Equal(1, (int)json["language"]);
            Assert.Equal(3, cli.RunJson("stopnotifications").Code);
        }

        [Fact]
        public async Task NotificationsRunUntilCtrlC()
        {
            cli.Run("startclient");
            // Ctrl+C as a user types it: in a terminal, which script gives; exec, so that a shell such as dash does not take the Ctrl+C too
            ProcessStartInfo info = new ProcessStartInfo("script", "-qfec \"exec mono AppServerClientCLI.exe startnotifications\" /dev/null")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            info.EnvironmentVariables["HOME"] = cli.Home;
            // Mono catches Ctrl+C only on a terminal it knows; CI may run with TERM=dumb
            info.EnvironmentVariables["TERM"] = "xterm";
            using (Process process = Process.Start(info))
            {
                // Ctrl+C once the reply is shown, as a user would press it
                string output = "";
                // Lines are read one at a time until one contains the apptitle key. The loop gives
                // up if a line takes longer than 30 seconds or the stream ends.
                Task<string> read = process.StandardOutput.ReadLineAsync();
                while (!output.Contains("\"apptitle\"") && await Task.WhenAny(read, Task.Delay(30000)) == read && await read != null)
                {
                    output += await read;
                    read = process.StandardOutput.ReadLineAsync();
                }
                Assert.Contains("\"apptitle\"", output);
                // After a short pause the process must still be running, which shows that it keeps
                // waiting after the reply.
                Thread.Sleep(500);
                Assert.False(process.HasExited);
                // Byte 0x03 written to the terminal that script created is turned by that terminal
                // into Ctrl+C for the child.
                process.StandardInput.Write("\x03");
                process.StandardInput.Flush();
                // Exiting within 20 seconds with code 0 means Ctrl+C ended the notifications
                // normally.
                Assert.True(process.WaitForExit(20000));
                Assert.Equal(0, process.ExitCode);
            }
        }

        [Fact]
        public void WaitingForTheSessionIdOrTheTransferEndsByTimeout()
        {
            cli.Run("startclient");
            // No -type is given, and the returned id is then used with the ras commands.
            string ras = (string)cli.RunJson("addconnection", "-server", "s", "-username", "u", "-password", "p").Json["id"];
            cli.Run("logonras", "-id", ras);

            // With -waitforid 1 the command answers exit code 103 and Result Timeout, but the
            // reply still carries an id starting with session:.
            var (code, json) = cli.RunJson("startrasobj", "-id", ras + ":2", "-waitforid", "1");
            Assert.Equal(103, code);
            Assert.Equal("Timeout", (string)json["Result"]);
            Assert.StartsWith("session:", (string)json["id"]);

            // Waiting for an upload on that session to complete also ends with exit code 103.
            Assert.Equal(103, cli.RunJson("uploadfile", "-id", (string)json["id"], "-waitforcomplete", "1").Code);
        }
    }
}
