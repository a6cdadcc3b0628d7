/*
 * Command-line front end for the client. With no arguments it runs an interactive shell until quit
 * or end of input. With arguments it runs one command and returns that command's code as the exit
 * code. A command name resolves to an id through two tables. Internal commands run in
 * RunInternalCommand, local commands such as help, log, audit, version and startclient run in
 * RunCommand, and all others are parsed into request data, sent through the shared connector, and
 * their reply is printed as JSON. Static fields here and in AppSettings keep the loop count,
 * records, auto ID, auto start arguments and the connector's window and receiver between commands
 * in one session.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using AppServerClient;
using Newtonsoft.Json.Linq;

namespace AppServerClientCLI
{
    public class Program
    {
        /// <summary>
        /// One connector serves every command. SendCommand sets its window field on each send, and
        /// its receiver field is set only around sends that wait for posted results.
        /// </summary>
        public static AppServerConnector connector = new AppServerConnector();

        /// <summary>
        /// Reported as "version" by the version command, next to the assembly's build number.
        /// </summary>
        private const string CLIVersion = "3";
        // The client's executable, beside the CLI's
        private const string ClientExe = "AppServerClient.exe";
        /// <summary>
        /// The log goes under the user's local application data folder, and Execute creates the
        /// folder before each append.
        /// </summary>
        private static readonly string LogFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AppServerClientCLI", "AppServerClientCLI.log");
        /// <summary>
        /// Each of these flags given on startclient is passed to the client as "-name". Any other
        /// argument is not passed on.
        /// </summary>
        private static readonly string[] ClientSwitches = { "elevated", "minimized", "forceclassicui", "forcemodernui", "noaddprompt" };

        /// <summary>
        /// Created on first use by GetHelpInfo and reused after that.
        /// </summary>
        private static HelpInfo helpinfo = null;
        // How many times the next command runs: set by loop
        private static int loopCount = 1;

        /// <summary>
        /// The reader fills cmdData. When it returns false, retData holds the reply that
        /// RunClientCommand prints instead of sending.
        /// </summary>
        private delegate bool ArgsReader<T>(ref string[] args, ref T cmdData, ref AppServerApiReturn retData);

        /// <summary>
        /// Windows Forms message loops run on this thread through Application.Run, in the receiver
        /// waits.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            AppSettings.Init();
            if (args.Length == 0)
            {
                return RunShell();
            }
            // In one-shot mode a comment is cut off as well. A command line that starts with //
            // becomes the single word "//".
            args = StripComment(args);
            // A name in the internal table is refused outside the shell, and the program exits
            // with CLIENT_INVALID_COMMAND.
            if (CmdDefinitions.m_dctCLIInternalCommands.ContainsKey(args[0]))
            {
                Console.WriteLine("\"" + args[0] + "\" is an internal command: it can only be used in the command shell");
                return (int)APPSERVERCLIENT_RETURN.CLIENT_INVALID_COMMAND;
            }
            return Execute(args);
        }

        private static HelpInfo GetHelpInfo()
        {
            if (helpinfo == null)
            {
                helpinfo = new HelpInfo();
            }
            return helpinfo;
        }

        private static int RunShell()
        {
            int ret = 0;
            // The shell ends on the quit command or when ReadLine returns null at the end of input
            // (for example, piped input that runs out). It returns the last command's code.
            while (!AppSettings.bQuit)
            {
                Console.Write("AppServerClientCLI> ");
                string line = Console.ReadLine();
                if (line == null)
                    break;
                ret = RunLine(line, true);
            }
            return ret;
        }

        // One line of the shell: kept while recording, run as many times as loop asked.
        private static int RunLine(string line, bool bRecord)
        {
            string[] args = SplitLine(line);
            if (args.Length == 0)
                return 0;

            int id = GetCommandId(args[0]);
            // bRecord is false during playback, so played lines are not recorded a second time.
            // Lines whose command is in the "Record" category are not kept.
            if (bRecord && AppSettings.bRecordMode && GetHelpInfo().GetCommandCategory(ref id) != "Record")
            {
                AppSettings.records.Add(line);
            }

            int ret = 0;
            // The count is read and reset before running. "loop 3" itself runs once and sets
            // loopCount to 3. The next line then reads 3, resets it to 1, and runs three times. A
            // count of zero or less runs nothing and returns 0. Quit ends the repeats early.
            int times = loopCount;
            loopCount = 1;
            AppSettings.bInLoop = times > 1;
            for (int i = 0; i < times && !AppSettings.bQuit; ++i)
            {
                ret = Execute(args);
            }
            AppSettings.bInLoop = false;
            return ret;
        }

        // The words of a line as the shell reads them: a quoted argument is one word.
        private static string[] SplitLine(string line)
        {
            // A quoted part becomes one word without its quotes, and anything else splits at
            // whitespace. For example, setsettings -name "My Value" gives ["setsettings", "-name",
            // "My Value"]. An unclosed quote does not match the quoted form, so "abc stays one
            // word with its quote, and "" gives an empty word.
            return StripComment(Regex.Matches(line, "\"([^\"]*)\"|\\S+").Cast<Match>()
                .Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray());
        }

        // A // comment ends the command line; a line that starts with one is the comment command.
        private static string[] StripComment(string[] args)
        {
            // Any word starting with // counts, including a quoted one, because the check runs
            // after unquoting. ["help", "//", "note"] gives ["help"].
            int comment = Array.FindIndex(args, a => a.StartsWith("//"));
            if (comment == 0)
                return new[] { "//" };
            return comment > 0 ? args.Take(comment).ToArray() : args;
        }

        private static int GetCommandId(string name)
        {
            // The main table is checked first, so a name found in both tables gets the main
            // table's id.
            if (CmdDefinitions.m_dctCLICommands.TryGetValue(name, out Tuple<int> cmd))
                return cmd.Item1;
            if (CmdDefinitions.m_dctCLIInternalCommands.TryGetValue(name, out int id))
                return id;
            return -1;
        }

        private static int Execute(string[] args)
        {
            int id = GetCommandId(args[0]);
            // An unknown name is passed with -1 to ShowOnScreen. The command returns
            // CLIENT_INVALID_COMMAND before it is audited or logged.
            if (id == -1)
            {
                GetHelpInfo().ShowOnScreen(args[0], -1);
                return (int)APPSERVERCLIENT_RETURN.CLIENT_INVALID_COMMAND;
            }

            // Auditing happens before the command runs, so commands that fail are counted too.
            AppSettings.AuditCommand(id, args[0]);
            // Dispatch depends on which table holds the typed name, not on the id alone.
            int ret = CmdDefinitions.m_dctCLIInternalCommands.ContainsKey(args[0]) ? RunInternalCommand(id, args) : RunCommand(id, ref args);

            if (AppSettings.IsLogEnabled())
            {
                // Each log line holds a timestamp, the args as they stand after the command ran
                // (RunCommand takes them by ref), and the result's text when the code is known,
                // otherwise its number.
                ErrorCodes.m_dctErrorCodes.TryGetValue(ret, out string result);
                Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
                File.AppendAllText(LogFile, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {string.Join(" ", args)} => {result ?? ret.ToString()}{Environment.NewLine}");
            }
            return ret;
        }

        // The JSON that every command prints: "Result" first, then the fields of the reply's data and message.
        public static JObject GetJsonOutput(AppServerApiReturn result)
        {
            ErrorCodes.m_dctErrorCodes.TryGetValue(result.ReturnCode, out string text);
            // An unknown code appears as its number in text form.
            JObject output = new JObject { { "Result", text ?? result.ReturnCode.ToString() } };
            foreach (string json in new[] { result.JsonData, result.Message })
            {
                // JsonData is merged before Message, and each must parse as a JSON object or
                // JObject.Parse throws. With Json.NET's default merge, a later plain value
                // replaces an earlier one with the same key.
                if (!string.IsNullOrEmpty(json))
                    output.Merge(JObject.Parse(json));
            }
            return output;
        }

        private static int PrintResult(AppServerApiReturn result)
        {
            JObject output = GetJsonOutput(result);
            Console.WriteLine(output.ToString());
            // With auto ID on, the latest "id" in any printed reply is stored in
            // AppSettings.autoid.
            if (AppSettings.bAutoid && output["id"] != null)
            {
                AppSettings.autoid = (string)output["id"];
            }
            return result.ReturnCode;
        }

        private static int PrintState(bool bEnabled)
        {
            // The state is shown as the Result text of the CLIENT_ENABLED or CLIENT_DISABLED code.
            return PrintResult(new AppServerApiReturn { ReturnCode = (int)(bEnabled ? APPSERVERCLIENT_RETURN.CLIENT_ENABLED : APPSERVERCLIENT_RETURN.CLIENT_DISABLED) });
        }

        private static int PrintMissingArg(string name)
        {
            AppServerApiReturn ret = new AppServerApiReturn();
            // The reply that FormMissingArgsJson builds for the name is printed, and its code is
            // returned.
            ArgsParser.FormMissingArgsJson(new[] { name }, ref ret);
            return PrintResult(ret);
        }

        // The positional argument, or what the user types when it is not given.
        private static string GetArgOrAsk(string[] args, string prompt)
        {
            // args[1] is the first word after the command name. When the user is asked instead,
            // null at end of input stays null, and callers treat null or empty as missing.
            if (args.Length > 1)
                return args[1];
            Console.Write(prompt);
            return Console.ReadLine()?.Trim();
        }

        private static void WaitForKey()
        {
            Console.WriteLine("Press any key to continue...");
            // Console.ReadKey throws when input is redirected, so a whole line is read in that
            // case.
            if (Console.IsInputRedirected)
                Console.ReadLine();
            else
                Console.ReadKey(true);
        }

        /// ///////////////////////////////////////////////////////////////////////////////////////
        /// Commands that run in the CLI
        ///
        private static int RunCommand(int id, ref string[] args)
        {
            // An id not handled here goes to RunClientCommand and is sent to the client.
            switch ((ConsoleCommands)id)
            {
                case ConsoleCommands.HELP:
                    return Help(args);
                case ConsoleCommands.GENERATEHELPTXT:
                    {
                        string file = GetArgOrAsk(args, "File name: ");
                        if (string.IsNullOrEmpty(file))
                            return PrintMissingArg("filename");
                        // On success nothing is printed and 0 is returned. Only a failure prints a
                        // FailedCommandProcessing reply.
                        return GetHelpInfo().SaveToTxtFile(file) ? 0 : PrintResult(new AppServerApiReturn { ReturnCode = (int)ReturnCode.FailedCommandProcessing });
                    }
                case ConsoleCommands.GENERATEHELPHTML:
                case ConsoleCommands.GENERATEHELPMD:
                    {
                        string folder = GetArgOrAsk(args, "Folder: ");
                        if (string.IsNullOrEmpty(folder))
                            return PrintMissingArg("folder");
                        // This creates every missing folder in the path, and does nothing when the
                        // folder already exists.
                        Directory.CreateDirectory(folder);
                        helpfolderformat format = id == (int)ConsoleCommands.GENERATEHELPHTML ? helpfolderformat.HTML : helpfolderformat.MD;
                        return GetHelpInfo().SaveAllInfoToFolder(folder, format) ? 0 : PrintResult(new AppServerApiReturn { ReturnCode = (int)ReturnCode.FailedCommandProcessing });
                    }
                case ConsoleCommands.VERSION:
                    return Version(GetHelpInfo());
                case ConsoleCommands.ENABLELOG:
                case ConsoleCommands.DISABLELOG:
                    // The state is read back after it is set, so the message shows the resulting
                    // state.
                    AppSettings.EnableLog(id == (int)ConsoleCommands.ENABLELOG);
                    Console.WriteLine(AppSettings.IsLogEnabled() ? "Logs are enabled" : "Logs are disabled");
                    return 0;
                case ConsoleCommands.GETLOGSTATE:
                    return PrintState(AppSettings.IsLogEnabled());
                case ConsoleCommands.CLEARLOG:
                    // The log is cleared by truncating it, so the file stays. If the file does not
                    // exist, nothing happens.
                    if (File.Exists(LogFile))
                        File.WriteAllText(LogFile, "");
                    return 0;
                case ConsoleCommands.VIEWLOG:
                    if (File.Exists(LogFile))
                        Console.Write(File.ReadAllText(LogFile));
                    return 0;
                case ConsoleCommands.ENABLEAUDIT:
                case ConsoleCommands.DISABLEAUDIT:
                    AppSettings.EnableAudit(id == (int)ConsoleCommands.ENABLEAUDIT);
                    Console.WriteLine(AppSettings.IsAuditEnabled() ? "Audit is enabled" : "Audit is disabled");
                    return 0;
                case ConsoleCommands.GETAUDITSTATE:
                    return PrintState(AppSettings.IsAuditEnabled());
                case ConsoleCommands.CLEARAUDIT:
                    AppSettings.ClearAudit();
                    return 0;
                case ConsoleCommands.GETAUDIT:
                    return GetAudit(GetHelpInfo(), args);
                case ConsoleCommands.STARTCLIENT:
                    {
                        bool bStarted = StartClient(args);
                        // Unlike the help generators, this always prints a reply: code 0 if the
                        // client answered, FailedCommandProcessing if it did not.
                        return PrintResult(new AppServerApiReturn { ReturnCode = bStarted ? 0 : (int)ReturnCode.FailedCommandProcessing });
                    }
                case ConsoleCommands.STARTNOTIFICATIONS:
                    return StartNotifications(ref args);
                default:
                    return RunClientCommand(id, ref args);
            }
        }

        private static int Help(string[] args)
        {
            HelpInfo help = GetHelpInfo();
            // The flags are checked in order: -listcategories comes first, then -category (with
            // -full passed along). After that, -full or no command name shows the whole help, with
            // -2 for full and 0 otherwise.
            if (ArgsParser.GetArgBool(ref args, "listcategories", out _))
            {
                help.ListCategories();
                return 0;
            }
            bool bFull = ArgsParser.GetArgBool(ref args, "full", out _);
            if (ArgsParser.GetArgString(ref args, "category", out string category))
            {
                help.ShowCategoryHelpOnScreen(category, bFull);
                return 0;
            }
            if (args.Length < 2 || bFull)
            {
                help.ShowOnScreen("", bFull ? -2 : 0);
                return 0;
            }

            bool isAlias = false;
            // An alias is turned into its actual command before the lookup, so help for an alias
            // shows the command's page.
            string command = CmdDefinitions.GetActualCommand(args[1], ref isAlias);
            int id = GetCommandId(command);
            help.ShowOnScreen(command, id);
            // Help is shown even for an unknown name, but the code then reports the invalid
            // command.
            return id == -1 ? (int)APPSERVERCLIENT_RETURN.CLIENT_INVALID_COMMAND : 0;
        }

        private static int Version(HelpInfo help)
        {
            // Ids are counted distinct, so several names sharing one id count once. Two aliases of
            // id 5 add 1, not 2.
            int internalCommands = CmdDefinitions.m_dctCLIInternalCommands.Values.Distinct().Count();
            int externalCommands = CmdDefinitions.m_dctCLICommands.Values.Select(c => c.Item1).Distinct().Count();
            Version build = Assembly.GetExecutingAssembly().GetName().Version;
            string json = $"{{ \"version\": \"{CLIVersion}\", \"build\": \"{build.Major}.{build.Minor}.{build.Build} (build {build.Revision})\", "
                        + $"\"InternalCommands\": \"{internalCommands}\", \"ExternalCommands\": \"{externalCommands}\", "
                        + help.GetVersionInfo()
                        + $"\"TotalCommands\": \"{internalCommands + externalCommands}\" }}";
            return PrintResult(new AppServerApiReturn { JsonData = json });
        }

        // Every documented command with its audit count, but for the categories and commands excluded.
        private static int GetAudit(HelpInfo help, string[] args)
        {
            // Each list is null when its argument is absent, hence the null checks below.
            // Categories are compared after lowercasing, and command names as typed.
            ArgsParser.GetArgStringArray(ref args, "excludecategories", out string[] categories, null, true);
            ArgsParser.GetArgStringArray(ref args, "excludecommands", out string[] commands, null, true);

            JObject audit = new JObject();
            // Names from both tables are included, with aliases. An alias is skipped once
            // GetActualCommand flags it.
            var all = CmdDefinitions.m_dctCLICommands.Select(c => new KeyValuePair<string, int>(c.Key, c.Value.Item1)).Concat(CmdDefinitions.m_dctCLIInternalCommands);
            foreach (var cmd in all)
            {
                bool isAlias = false;
                CmdDefinitions.GetActualCommand(cmd.Key, ref isAlias);
                int key = cmd.Value;
                // GetCommandCategory takes the id by ref, and the id it leaves behind is the one
                // used to look up m_dctHelp.
                string category = help.GetCommandCategory(ref key)?.ToLower();
                if (isAlias || help.m_dctHelp[key].undocumented || (categories?.Contains(category) ?? false) || (commands?.Contains(cmd.Key) ?? false))
                    continue;
                // The result maps each remaining command name to its audit count.
                audit.Add(cmd.Key, AppSettings.GetAuditCount(cmd.Key));
            }
            return PrintResult(new AppServerApiReturn { JsonData = audit.ToString() });
        }

        /// ///////////////////////////////////////////////////////////////////////////////////////
        /// The client
        ///

        // Starts the client beside the CLI with the switches given, and waits until it answers.
        // Its output is not the CLI's, so that whoever reads the CLI's output is not kept waiting by the client.
        private static bool StartClient(string[] args)
        {
            // Only flags that are present become switches, in the order of ClientSwitches.
            // "-minimized -elevated" gives "-elevated -minimized".
            List<string> switches = new List<string>();
            foreach (string name in ClientSwitches)
            {
                if (ArgsParser.GetArgBool(ref args, name, out int on))
                    switches.Add("-" + name);
            }
            try
            {
                // The path is taken from the CLI's own folder, not the current directory.
                // UseShellExecute must be false for the output redirection to be allowed.
                Process.Start(new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ClientExe), string.Join(" ", switches)) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            }
            catch (Exception e)
            {
                // A launch failure, such as a missing executable, prints the message and returns
                // false without waiting.
                Console.WriteLine(e.Message);
                return false;
            }
            return WaitForClient();
        }

        private static bool WaitForClient()
        {
            // The client gets up to ten checks, made one right after another. The method returns
            // true at the first check that finds the client, and false if the tenth check fails.
            for (int i = 0; i < 10; ++i)
            {
                if (connector.IsClientRunning())
                    return true;
            }
            return false;
        }

        // Sends a command to the client: with -window, -waitifbusy, and the client started first when auto start is on.
        private static int SendCommand(int id, object data, ref string[] args, ref AppServerApiReturn ret)
        {
            ArgsParser.GetWaitIfBusyArg(ref args, out int waitifbusy);
            // The window value stays in the connector after this call, so it also applies to the
            // resend below.
            ArgsParser.GetArgInt(ref args, "window", out connector.window);
            // The deadline counts from before the first send, so the first attempt and any auto
            // start use up part of it. With waitifbusy 0 there is no retry.
            DateTime until = DateTime.Now.AddSeconds(waitifbusy);

            // The client is started only when it is not running and auto start is on, then the
            // command is resent once. If the start fails, ret keeps CLIENT_NOT_RUNNING.
            // StartClient reads its switches from the arguments saved when auto start was turned
            // on.
            if (connector.rawSendCommand(id, data, ref ret) == (int)APPSERVERCLIENT_RETURN.CLIENT_NOT_RUNNING
                && AppSettings.bAutoStartClient && StartClient(AppSettings.argsAutoStartClient))
            {
                connector.rawSendCommand(id, data, ref ret);
            }
            // While the client answers busy, the command is resent once a second until the
            // deadline. With waitifbusy 5, there are about five retries.
            while (ret.ReturnCode == (int)APPSERVERCLIENT_RETURN.CLIENT_BUSY && DateTime.Now < until)
            {
                Thread.Sleep(1000);
                connector.rawSendCommand(id, data, ref ret);
            }
            return ret.ReturnCode;
        }

        private static bool ReadArgs<T>(ArgsReader<T> reader, ref string[] args, ref AppServerApiReturn ret, out object data) where T : new()
        {
            T cmdData = new T();
            bool bValid = reader(ref args, ref cmdData, ref ret);
            // data receives cmdData even when the reader fails. In that case the caller prints ret
            // and does not send data.
            data = cmdData;
            return bValid;
        }

        // -waitforid / -waitforcomplete [seconds]: the mode ConsoleReceiver waits in after the reply.
        private static ConsoleReceiver.Mode GetWaitArg(ref string[] args, string name, ConsoleReceiver.Mode mode, out int seconds)
        {
            ArgsParser.GetArgInt(ref args, name, out seconds);
            // With the flag absent this returns Mode.none, so RunClientCommand creates no
            // receiver.
            return ArgsParser.GetArgBool(ref args, name, out int on) ? mode : ConsoleReceiver.Mode.none;
        }

        private static int RunClientCommand(int id, ref string[] args)
        {
            AppServerApiReturn ret = new AppServerApiReturn();
            // A command id with no case below is sent as valid with an empty JSON object.
            object data = new JObject();
            bool bValid = true;
            string cmdId = null;
            ConsoleReceiver.Mode mode = ConsoleReceiver.Mode.none;
            int waitSeconds = 0;

            switch ((ConsoleCommands)id)
            {
                case ConsoleCommands.LISTCONNECTIONS:
                    bValid = ReadArgs<AppServerApiListConnections>(ArgsParser.GetListConnectionsArgs, ref args, ref ret, out data);
                    break;
                case ConsoleCommands.ADDCONNECTION:
                    bValid = ReadArgs<AppServerApiAddConnection>(ArgsParser.GetAddConnectionArgs, ref args, ref ret, out data);
                    break;
                case ConsoleCommands.UPDATECONNECTION:
                    bValid = ReadArgs<AppServerApiUpdateConnection>(ArgsParser.GetUpdateConnectionArgs, ref args, ref ret, out data);
                    break;
                case ConsoleCommands.DELETECONNECTION:
                    bValid = ArgsParser.GetIdCmdArgs(ref args, ref cmdId, ref ret);
                    ArgsParser.GetArgBool(ref args, "noprompt", out int noprompt);
                    // noprompt goes into the request as the number GetArgBool produced.
                    data = new JObject { { "id", cmdId }, { "noprompt", noprompt } };
                    break;
                case ConsoleCommands.DUPLICATECONNECTION:
                case ConsoleCommands.LOGOFFRAS:
                case ConsoleCommands.LOGOFFRASSESSION:
                case ConsoleCommands.DISCONNECTRAS:
                case ConsoleCommands.GETRASPOLICYINFO:
                case ConsoleCommands.GETPUBLICIPINFO:
                case ConsoleCommands.CLEARPUBLICIPINFO:
                case ConsoleCommands.GETLASTDEVICEPOSTURESTATE:
                case ConsoleCommands.CONNECTRDPOBJ:
                case ConsoleCommands.DISCONNECTRDPOBJ:
                case ConsoleCommands.GETSMARTSIZING:
                case ConsoleCommands.DISCONNECTSESSION:
                case ConsoleCommands.CREATESHORTCUTFAV:
                    // Each of these commands sends nothing but the id.
                    bValid = ArgsParser.GetIdCmdArgs(ref args, ref cmdId, ref ret);
                    data = new JObject { { "id", cmdId } };
                    break;
                case ConsoleCommands.SETSHAREDDEVICE:
                    bValid = ReadArgs<AppServerApiSetSharedDevice>(ArgsParser.GetSetSharedDeviceArgs, ref args, ref ret, out data);
                    break;
                case ConsoleCommands.LOGONRAS:
                    bValid = ReadArgs<AppServerApiLogonRas>(ArgsParser.GetLogonRasArgs, ref args, ref ret, out data);
                    break;
                case ConsoleCommands.STARTRASOBJ:
                    bValid = ReadArgs<AppServerApiStartRasObj>(ArgsParser.GetStartRasObjArgs, ref args, ref ret, out data);
                    mode = GetWaitArg(ref args, "waitforid", ConsoleReceiver.Mode.sessionid, out waitSeconds);
                    break;
                case ConsoleCommands.SAVEFAVORITES:
                    bValid = ReadArgs<AppServerApiSaveFavorites>(ArgsParser.GetSaveFavoritesArgs, ref args, ref ret, out data);
                    break;
                case ConsoleCommands.GETLOGGEDRASINFO:
                    bValid = ReadArgs<AppServerApiLoggedRasInfo>(ArgsParser.GetLoggedRasInfoArgs, ref args, ref ret, out data);
                    break;
                case ConsoleCommands.ADDTRUSTEDCONNECTION:
                    bValid = ReadArgs<AppServerApiTrustedConnection>(ArgsParser.GetAddTrustedConnectionArgs, ref args, ref ret, out data);
                    break;
                case ConsoleCommands.UPDATETRUSTEDCONNECTIONACCESS:
                    bValid = ReadArgs<AppServerApiTrustedConnection>(ArgsParser.GetUpdateTrustedConnectionArgs, ref args, ref ret, out data);
                    break;
                case ConsoleCommands.DELETETRUSTEDCONNECTION:
                    bValid = ReadArgs<AppServerApiTrustedConnection>(ArgsParser.GetDeleteTrustedConnectionArgs, ref args, ref ret, out data);
                    break;
                case ConsoleCommands.ADDTRUSTEDAPPLICATION:
                    bValid = ReadArgs<AppServerApiTrustedApplication>(ArgsParser.GetTrustedApplicationArgs, ref args, ref ret, out data);
                    break;
                case ConsoleCommands.UPDATETRUSTEDAPPLICATION:
                    bValid = ReadArgs<AppServerApiTrustedApplication>(ArgsParser.GetUpdateTrustedApplicationArgs, ref args, ref ret, out data);
                    break;
                case ConsoleCommands.DELETETRUSTEDAPPLICATION:
                    bValid = ReadArgs<AppServerApiTrustedApplication>(ArgsParser.GetDeleteTrustedApplicationArgs, ref args, ref ret, out data);
                    break;
                case ConsoleCommands.SETSMARTSIZING:
                    bValid = ReadArgs<AppServerApiTypeId>(ArgsParser.GetSetSmartSizingArgs, ref args, ref ret, out data);
                    break;
                case ConsoleCommands.SENDKEYS:
                case ConsoleCommands.SENDMOUSEEVENTS:
                case ConsoleCommands.SENDKEYBOARDEVENTS:
                    {
                        internalinputtype type = id == (int)ConsoleCommands.SENDKEYS ? internalinputtype.keyboard
                                               : id == (int)ConsoleCommands.SENDMOUSEEVENTS ? internalinputtype.mouse : internalinputtype.text;
                        AppServerApiSendInputInternal input = new AppServerApiSendInputInternal();
                        bValid = ArgsParser.GetSendInputArgs(ref args, type, ref input, ref ret);
                        data = input;
                        break;
                    }
                case ConsoleCommands.UPLOADFILE:
                case ConsoleCommands.DOWNLOADFILE:
                    bValid = ReadArgs<AppServerApiFileTransfer>(ArgsParser.GetFileTransferArgs, ref args, ref ret, out data);
                    mode = GetWaitArg(ref args, "waitforcomplete", ConsoleReceiver.Mode.ftresult, out waitSeconds);
                    break;
                case ConsoleCommands.CREATESHORTCUT:
                    bValid = ReadArgs<AppServerApiCreateShortcut>(ArgsParser.GetCreateShortcutArgs, ref args, ref ret, out data);
                    break;
                case ConsoleCommands.SHOWWND:
                    bValid = ReadArgs<AppServerApiShowWnd>(ArgsParser.GetShowWndArgs, ref args, ref ret, out data);
                    break;
                case ConsoleCommands.ISCANACTION:
                    bValid = ReadArgs<AppServerApiTypeId>(ArgsParser.GetIsCanActionArgs, ref args, ref ret, out data);
                    break;
                case ConsoleCommands.GETSETTINGS:
                case ConsoleCommands.SETSETTINGS:
                case ConsoleCommands.SETTINGSINFO:
                    {
                        AppServerApiSettingsData settings = new AppServerApiSettingsData();
                        // The last argument is true only for SETSETTINGS.
                        bValid = ArgsParser.GetSettingsDataCmdArgs(ref args, ref settings, ref ret, id == (int)ConsoleCommands.SETSETTINGS);
                        data = settings;
                        break;
                    }
                case ConsoleCommands.FACTORYRESET:
                    {
                        JObject reset = new JObject();
                        // bValid stays true here, so the reset is sent whether or not an id is
                        // given.
                        ArgsParser.GetArgString(ref args, "id", ref reset);
                        data = reset;
                        break;
                    }
                case ConsoleCommands.SELECTANDENABLESSO:
                    bValid = ReadArgs<AppServerApiEnableSSO>(ArgsParser.GetEnableSSOArgs, ref args, ref ret, out data);
                    break;
                case ConsoleCommands.EXPORTSETTINGS:
                case ConsoleCommands.IMPORTSETTINGS:
                    {
                        AppServerApiSettingsInfo file = new AppServerApiSettingsInfo();
                        bValid = ArgsParser.GetSettingsInfoArgs(ref args, ref file, ref ret);
                        // the client runs in its own folder: give it the whole path
                        file.file = bValid ? Path.GetFullPath(file.file) : file.file;
                        data = file;
                        break;
                    }
                case ConsoleCommands.CLIENTLOGMSG:
                    bValid = ReadArgs<AppServerApiLoggingInfo>(ArgsParser.GetClientLogMsgArgs, ref args, ref ret, out data);
                    break;
                case ConsoleCommands.UNIVERSALPRINTINGMONITOR:
                case ConsoleCommands.URLREDIRMONITOR:
                    bValid = ReadArgs<AppServerApiJobMonitor>(ArgsParser.GetJobMonitorArgs, ref args, ref ret, out data);
                    break;
                case ConsoleCommands.RESTARTCLIENT:
                    bValid = ReadArgs<AppServerApiRestartClient>(ArgsParser.GetRestartClientArgs, ref args, ref ret, out data);
                    break;
                case ConsoleCommands.STARTPVADOBJ:
                    bValid = ReadArgs<AppServerApiStartPvadObj>(ArgsParser.GetStartPVADObjArgs, ref args, ref ret, out data);
                    break;
                case ConsoleCommands.TRACKEVENT:
                    bValid = ReadArgs<AppServerApiTrackEvent>(ArgsParser.GetTrackEventArgs, ref args, ref ret, out data);
                    break;
                case ConsoleCommands.SENDLAUNCHERINFO:
                    bValid = ReadArgs<AppServerApiLauncherInfo>(ArgsParser.GetSendLauncherInfoArgs, ref args, ref ret, out data);
                    break;
                case ConsoleCommands.LOCALAPPSTARTRESULT:
                    bValid = ReadArgs<AppServerApiLocalAppStartResult>(ArgsParser.GetLocalAppStartResultArgs, ref args, ref ret, out data);
                    break;
            }
            // A parse failure prints the reply the reader filled in, and nothing is sent.
            if (!bValid)
            {
                return PrintResult(ret);
            }

            ConsoleReceiver receiver = null;
            // The receiver's window handle is on the connector only around the SendCommand call,
            // and is set back to 0 right after.
            if (mode != ConsoleReceiver.Mode.none)
            {
                receiver = new ConsoleReceiver(mode);
                connector.receiver = receiver.Handle.ToInt32();
            }
            // After a successful restart, the reply is printed only once WaitForClient returns.
            // Its result is not checked.
            if (SendCommand(id, data, ref args, ref ret) == 0 && id == (int)ConsoleCommands.RESTARTCLIENT)
            {
                WaitForClient();
            }
            connector.receiver = 0;
            // The receiver runs only if the send succeeded. It is disposed in every case.
            if (receiver != null && ret.ReturnCode == 0)
            {
                WaitForReceiver(receiver, waitSeconds, ref ret);
            }
            receiver?.Dispose();
            return PrintResult(ret);
        }

        // Runs the receiver until the client posts the session ID or the transfer's result, or until the time is out.
        private static void WaitForReceiver(ConsoleReceiver receiver, int seconds, ref AppServerApiReturn ret)
        {
            // An empty reply is treated as {}, and a missing "window" gives 0.
            JObject reply = JObject.Parse(string.IsNullOrEmpty(ret.JsonData) ? "{}" : ret.JsonData);
            receiver.SetMonitorWnd((int?)reply["window"] ?? 0, seconds);
            // This blocks until the receiver form's message loop ends.
            Application.Run(receiver);

            // A timeout replaces the code with CLIENT_TIMEOUT. Otherwise the result is added to
            // the reply: session 3 gives "id": "session:3" (which auto ID then stores), and a
            // transfer gives "ftresult". The rewritten JSON is what PrintResult shows.
            if (receiver.IsTimedOut())
                ret.ReturnCode = (int)APPSERVERCLIENT_RETURN.CLIENT_TIMEOUT;
            else if (receiver.GetMode() == ConsoleReceiver.Mode.sessionid)
                reply["id"] = "session:" + receiver.GetSessionID();
            else
                reply["ftresult"] = receiver.GetFTResult();
            ret.JsonData = reply.ToString();
        }

        // Registers a receiver for the client's notifications; without -nowait it runs until Ctrl+C, which ends the program.
        private static int StartNotifications(ref string[] args)
        {
            AppServerApiReturn ret = new AppServerApiReturn();
            ArgsParser.GetArgBool(ref args, "nowait", out int nowait);
            ConsoleReceiver receiver = new ConsoleReceiver(ConsoleReceiver.Mode.notifications);
            // Unlike RunClientCommand, the receiver stays registered for the whole notification
            // period, not just for one send.
            connector.receiver = receiver.Handle.ToInt32();

            SendCommand((int)ConsoleCommands.STARTNOTIFICATIONS, new JObject(), ref args, ref ret);
            // Ctrl+C is caught before the reply is shown, so that a key pressed once it is seen ends the receiver
            ConsoleCancelEventHandler onCancel = (sender, e) =>
            {
                // The process is not terminated. The handler runs on a different thread from the
                // receiver, so Exit is posted to the receiver's thread with BeginInvoke.
                e.Cancel = true;
                receiver.BeginInvoke(new Action(receiver.Exit));
            };
            if (nowait == 0)
                Console.CancelKeyPress += onCancel;
            int code = PrintResult(ret);
            // Only a successful start runs the receiver, after which bQuit ends the shell too. The
            // stop request is sent whenever the start succeeded, and its reply is not shown.
            if (code == 0)
            {
                if (nowait == 0)
                {
                    Application.Run(receiver);
                    AppSettings.bQuit = true;
                }
                AppServerApiReturn stop = new AppServerApiReturn();
                connector.rawSendCommand((int)ConsoleCommands.STOPNOTIFICATIONS, new JObject(), ref stop);
            }
            // The handler and the receiver registration are removed whatever the outcome.
            Console.CancelKeyPress -= onCancel;
            connector.receiver = 0;
            receiver.Dispose();
            return code;
        }

        /// ///////////////////////////////////////////////////////////////////////////////////////
        /// Internal and record commands, in the shell
        ///
        private static int RunInternalCommand(int id, string[] args)
        {
            // Ids come from COMMANDIDS and HelpInfoEntry.Commands. An id matching no case returns
            // 0.
            switch (id)
            {
                case (int)COMMANDIDS.INTERNAL_QUIT:
                    AppSettings.bQuit = true;
                    break;
                case (int)COMMANDIDS.INTERNAL_CLS:
                    Console.Clear();
                    break;
                case (int)COMMANDIDS.INTERNAL_LOOP:
                    // A missing or non-numeric count prints the missing-argument reply. "sleep 2"
                    // sleeps 2000 ms.
                    if (args.Length < 2 || !int.TryParse(args[1], out int iterations))
                        return PrintMissingArg("iterations");
                    loopCount = iterations;
                    break;
                case (int)COMMANDIDS.INTERNAL_SLEEP:
                    if (args.Length < 2 || !int.TryParse(args[1], out int seconds))
                        return PrintMissingArg("seconds");
                    Thread.Sleep(seconds * 1000);
                    break;
                case (int)COMMANDIDS.INTERNAL_DEBUGPAUSE:
                    WaitForKey();
                    break;
                case (int)COMMANDIDS.INTERNAL_USEAUTOIDON:
                case (int)COMMANDIDS.INTERNAL_USEAUTOIDOFF:
                    AppSettings.bAutoid = id == (int)COMMANDIDS.INTERNAL_USEAUTOIDON;
                    break;
                case (int)COMMANDIDS.INTERNAL_USEAUTOSTARTCLIENTON:
                    AppSettings.bAutoStartClient = true;
                    // The whole argument array is kept, including the command name at index 0.
                    // StartClient looks for its switches in it, and the state command leaves out
                    // the name with Skip(1).
                    AppSettings.argsAutoStartClient = args;
                    break;
                case (int)COMMANDIDS.INTERNAL_USEAUTOSTARTCLIENTOFF:
                    AppSettings.bAutoStartClient = false;
                    break;
                case (int)COMMANDIDS.INTERNAL_STATE:
                    Console.WriteLine("Auto ID: " + (AppSettings.bAutoid ? "on " + AppSettings.autoid : "off"));
                    Console.WriteLine("Auto start client: " + (AppSettings.bAutoStartClient ? "on " + string.Join(" ", AppSettings.argsAutoStartClient.Skip(1)) : "off"));
                    Console.WriteLine("Record: " + (AppSettings.bRecordMode ? "on" : "off") + $" ({AppSettings.records.Count} commands)");
                    Console.WriteLine("Record debug: " + (AppSettings.bRecordDebugMode ? "on" : "off"));
                    break;
                case (int)HelpInfoEntry.Commands.recordon:
                case (int)HelpInfoEntry.Commands.recordoff:
                    AppSettings.bRecordMode = id == (int)HelpInfoEntry.Commands.recordon;
                    break;
                case (int)HelpInfoEntry.Commands.recordclear:
                    AppSettings.records.Clear();
                    break;
                case (int)HelpInfoEntry.Commands.recordsave:
                    return RecordsFile(GetArgOrAsk(args, "File name: "), true);
                case (int)HelpInfoEntry.Commands.recordload:
                    return RecordsFile(GetArgOrAsk(args, "File name: "), false);
                case (int)HelpInfoEntry.Commands.recordplay:
                    return PlayRecords(args);
                case (int)HelpInfoEntry.Commands.recorddebugon:
                case (int)HelpInfoEntry.Commands.recorddebugoff:
                    AppSettings.bRecordDebugMode = id == (int)HelpInfoEntry.Commands.recorddebugon;
                    break;
            }
            return 0;
        }

        // recordsave writes the records to the file, recordload reads them back.
        private static int RecordsFile(string file, bool bSave)
        {
            if (string.IsNullOrEmpty(file))
                return PrintMissingArg("filename");
            try
            {
                if (bSave)
                    File.WriteAllLines(file, AppSettings.records);
                else
                    AppSettings.records = File.ReadAllLines(file).ToList();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return (int)ReturnCode.FailedCommandProcessing;
            }
            return 0;
        }

        // Runs the records, loaded from the file first when one is named; in record debug mode it waits for a key after each and skips sleep and debugpause.
        private static int PlayRecords(string[] args)
        {
            // A named file is loaded first and replaces the current records. If loading fails,
            // playback stops with that code.
            int ret = args.Length > 1 ? RecordsFile(args[1], false) : 0;
            if (ret != 0)
                return ret;
            // The loop runs over a copy, so a played recordclear or recordload can change the list
            // without breaking the enumeration.
            foreach (string line in AppSettings.records.ToList())
            {
                if (AppSettings.bQuit)
                    break;
                string[] words = SplitLine(line);
                int id = words.Length > 0 ? GetCommandId(words[0]) : -1;
                // In debug mode, sleep and debugpause lines are skipped, because a key wait
                // already follows each line.
                if (AppSettings.bRecordDebugMode && (id == (int)COMMANDIDS.INTERNAL_SLEEP || id == (int)COMMANDIDS.INTERNAL_DEBUGPAUSE))
                    continue;
                Console.WriteLine("> " + line);
                // RunLine is called with recording off, so played lines are not added again. A
                // played loop line still sets the count for the next record, and a played quit
                // stops the playback.
                RunLine(line, false);
                if (AppSettings.bRecordDebugMode)
                    WaitForKey();
            }
            // Playback returns 0 whatever the played commands return.
            return 0;
        }
    }
}
