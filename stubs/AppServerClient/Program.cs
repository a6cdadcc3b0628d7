// A STAND-IN FOR THE CLIENT, not the client: the real client is a host program that is not rebuilt here.
// It serves the CLI's named pipe, one JSON request and one JSON reply per connection, and answers each command
// from what it received and what it keeps in memory: connections, sessions, settings, trusted connections and
// applications, the shared device and the client log. It has no window, so it posts no window messages.
// Started as AppServerClient.exe [-elevated] [-minimized] [-forceclassicui | -forcemodernui] [-noaddprompt].
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AppServerClientStandIn
{
    internal static class Program
    {
        private const string PipeName = "AppServerClient";

        private static int Main(string[] args)
        {
            // restartclient: the new instance waits until the one it replaces has gone
            int restartOf = Array.IndexOf(args, "-restartof");
            if (restartOf >= 0)
            {
                try
                {
                    Process.GetProcessById(int.Parse(args[restartOf + 1])).WaitForExit();
                }
                catch (ArgumentException)
                {
                }
            }
            else if (IsRunning())
            {
                return 1;
            }

            Client client = new Client(args);
            NamedPipeServerStream pipe = new NamedPipeServerStream(PipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances);
            while (!client.bExit)
            {
                pipe.WaitForConnection();
                // the next instance listens already, so that the CLI's next command finds the pipe while this one answers
                NamedPipeServerStream next = new NamedPipeServerStream(PipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances);
                string request = new StreamReader(pipe).ReadLine();
                if (request != null) // null: a check that the client is running
                {
                    JObject reply = client.Answer(JObject.Parse(request));
                    if (client.bExit)
                        next.Dispose(); // stopclient, restartclient: gone for the CLI's next command
                    StreamWriter writer = new StreamWriter(pipe);
                    writer.WriteLine(reply.ToString(Formatting.None));
                    writer.Flush();
                }
                pipe.Dispose();
                pipe = next;
            }
            pipe.Dispose();
            return 0;
        }

        private static bool IsRunning()
        {
            try
            {
                using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", PipeName, PipeDirection.InOut))
                {
                    pipe.Connect(500);
                    return true;
                }
            }
            catch (TimeoutException)
            {
                return false;
            }
        }
    }

    internal class Client
    {
        // Return codes of the CLI's help
        private const int Ok = 0, InvalidCommand = 1, InvalidArgs = 3, InvalidId = 4, AlreadyExists = 5, InvalidState = 7,
                          Enable = 20, Disable = 21, InvalidFile = 24;

        // The settings: their information, with the default value
        private static readonly JObject GlobalInfo = JObject.Parse(@"{
            'modernui': { 'type': 'bool', 'read': 'Allow', 'write': 'Allow', 'default': 1 },
            'appearance': { 'enum': [0, 1, 2], 'type': 'int', 'read': 'Allow', 'write': 'Allow', 'default': 0 },
            'autorefreshtime': { 'min': 15, 'max': 9999, 'type': 'int', 'read': 'Allow', 'write': 'Allow', 'default': 60 },
            'logduration': { 'min': 3600, 'max': 259200, 'oob': 0, 'type': 'int', 'read': 'Allow', 'write': 'Allow', 'default': 0 },
            'loglevel': { 'enum': [3, 4, 5], 'type': 'int', 'read': 'Allow', 'write': 'Allow', 'default': 3 },
            'clearcookiesonexit': { 'type': 'bool', 'read': 'Allow', 'write': 'DenyPolicy', 'default': 1 },
            'ssowrapproviderguid': { 'type': 'guid', 'read': 'Allow', 'write': 'Allow', 'default': '' },
            'ssowrapprovidername': { 'type': 'string', 'read': 'Allow', 'write': 'DenyAlways', 'default': '' },
            'telemetry': { 'type': 'bool', 'read': 'Allow', 'write': 'Allow', 'default': 1 }
        }");
        private static readonly JObject ConnectionInfo = JObject.Parse(@"{
            'server': { 'min': 1, 'max': 255, 'type': 'string', 'conntype': 3, 'read': 'Allow', 'write': 'Allow' },
            'port': { 'min': 1, 'max': 65535, 'type': 'int', 'conntype': 3, 'read': 'Allow', 'write': 'Allow' },
            'alias': { 'min': 0, 'max': 255, 'type': 'string', 'conntype': 3, 'read': 'Allow', 'write': 'Allow' },
            'mode': { 'enumras': [0, 1, 2, 3], 'enumrdp': [4], 'type': 'int', 'conntype': 3, 'read': 'Allow', 'write': 'Allow' },
            'username': { 'min': 0, 'max': 255, 'type': 'string', 'conntype': 3, 'read': 'Allow', 'write': 'Allow' },
            'password': { 'min': 0, 'max': 127, 'type': 'string', 'conntype': 3, 'read': 'DenyAlways', 'write': 'Allow' },
            'autologin': { 'type': 'bool', 'conntype': 3, 'read': 'Allow', 'write': 'Allow', 'default': 0 },
            'computername': { 'min': 0, 'max': 15, 'type': 'string', 'conntype': 3, 'read': 'Allow', 'write': 'Allow', 'default': '' },
            'smartsizing': { 'enum': [0, 1, 2], 'type': 'int', 'conntype': 2, 'read': 'Allow', 'write': 'Allow', 'default': 0 }
        }");
        private static readonly string[] PolicyTypes = { "appearance", "connection", "logging", "update", "sso", "advanced" };

        public bool bExit = false;
        private readonly string[] startArgs;
        private JObject global = Defaults(GlobalInfo);
        private List<JObject> connections = new List<JObject>();
        private readonly List<JObject> sessions = new List<JObject>();
        private readonly List<JObject> trustedConnections = new List<JObject>();
        private readonly List<JObject> trustedApplications = new List<JObject>();
        private readonly List<string> log = new List<string>();
        private JObject sharedDevice = new JObject { { "shareddevicemode", 0 } };
        private int nextId = 1;
        private int receiver = 0;
        private bool bSso = false, bPrintingMonitor = false, bUrlRedirMonitor = false;
        private JObject data;

        public Client(string[] args)
        {
            startArgs = args;
        }

        private static JObject Defaults(JObject info)
        {
            return new JObject(info.Properties().Where(p => p.Value["default"] != null).Select(p => new JProperty(p.Name, p.Value["default"])));
        }

        private string Arg(string name)
        {
            return (string)data[name] ?? "";
        }

        private int IntArg(string name)
        {
            return (int?)data[name] ?? 0;
        }

        private static JObject Reply(int code, JObject json = null)
        {
            return new JObject { { "ReturnCode", code }, { "JsonData", json?.ToString() } };
        }

        // Every other command: ok, with the fields it received
        private JObject Echo()
        {
            return Reply(Ok, new JObject(data.Properties().Where(p => p.Value.Type != JTokenType.Null && (string)p.Value != "")));
        }

        private JObject Find(List<JObject> list, string id)
        {
            return list.FirstOrDefault(o => (string)o["id"] == id);
        }

        // ras:N and rdp:N, also ras:N:M for a published item of ras:N
        private JObject FindConnection(string id, string type = null)
        {
            string[] parts = id.Split(':');
            JObject connection = parts.Length > 1 ? Find(connections, parts[0] + ":" + parts[1]) : null;
            return type == null || parts[0] == type ? connection : null;
        }

        private static JObject Describe(JObject connection)
        {
            return new JObject { { "id", connection["id"] }, { "alias", connection["alias"] }, { "server", connection["server"] },
                                 { "username", connection["username"] }, { "connectionmode", connection["mode"] }, { "status", connection["status"] } };
        }

        private JObject StartSession(JObject connection)
        {
            JObject session = new JObject { { "id", "session:" + nextId++ }, { "connection", connection["id"] }, { "state", 3 },
                                            { "session", connection["alias"] }, { "server", connection["server"] }, { "username", connection["username"] },
                                            { "type", ((string)connection["id"]).Split(':')[0].ToUpper() } };
            sessions.Add(session);
            return session;
        }

        private void EndSessions(Func<JObject, bool> which)
        {
            sessions.RemoveAll(s => which(s));
        }

        public JObject Answer(JObject request)
        {
            data = (JObject)request["data"] ?? new JObject();
            int command = (int)request["command"];
            JObject connection;
            switch (command)
            {
                case 2: // listconnections
                    {
                        string type = Arg("type"), match = Arg("matchname");
                        var list = connections.Where(c => ((string)c["id"]).StartsWith(type) && ((string)c["alias"]).IndexOf(match, StringComparison.OrdinalIgnoreCase) >= 0);
                        return Reply(Ok, new JObject { { "connections", new JArray(list.Select(Describe)) } });
                    }
                case 3: // addconnection
                    {
                        string type = Arg("type") == "rdp" ? "rdp" : "ras";
                        if (Arg("server") == "")
                            return Reply(InvalidArgs);
                        string id = type + ":" + nextId++;
                        string alias = Arg("alias") != "" ? Arg("alias") : (type.ToUpper() + " Connection " + id.Split(':')[1]);
                        if (connections.Any(c => (string)c["server"] == Arg("server") && (string)c["alias"] == alias))
                            return Reply(AlreadyExists);
                        connection = new JObject { { "id", id }, { "alias", alias }, { "server", Arg("server") }, { "username", Arg("username") },
                                                   { "password", Arg("password") }, { "mode", data["connectionmode"] != null && IntArg("connectionmode") != 0 ? IntArg("connectionmode") : (type == "rdp" ? 4 : 2) },
                                                   { "port", IntArg("port") != 0 ? IntArg("port") : (type == "rdp" ? 3389 : 443) }, { "status", 0 } };
                        connection.Merge(Defaults(ConnectionInfo));
                        connections.Add(connection);
                        return Reply(Ok, Describe(connection));
                    }
                case 21: // updateconnection
                    if ((connection = FindConnection(Arg("id"))) == null)
                        return Reply(InvalidId);
                    connection["username"] = Arg("username");
                    connection["password"] = Arg("password");
                    connection["hwid"] = Arg("hwid");
                    return Reply(Ok);
                case 86: // duplicateconnection
                    {
                        if ((connection = FindConnection(Arg("id"))) == null)
                            return Reply(InvalidId);
                        JObject copy = (JObject)connection.DeepClone();
                        copy["id"] = ((string)connection["id"]).Split(':')[0] + ":" + nextId++;
                        copy["alias"] = connection["alias"] + "(1)";
                        copy["status"] = 0;
                        connections.Add(copy);
                        return Reply(Ok, Describe(copy));
                    }
                case 4: // deleteconnection
                    if (Arg("id") == "*")
                        connections.Clear();
                    else if (!connections.Remove(FindConnection(Arg("id"))))
                        return Reply(InvalidId);
                    return Reply(Ok);
                case 75: // getshareddevice
                    return Reply(Ok, sharedDevice);
                case 74: // setshareddevice
                    sharedDevice = new JObject { { "shareddevicemode", 1 }, { "alias", Arg("alias") }, { "authtype", IntArg("authtype") },
                                                 { "theme", Arg("theme") }, { "albserver", Arg("albserver") }, { "albport", IntArg("albport") },
                                                 { "port", IntArg("port") != 0 ? IntArg("port") : 443 }, { "mode", IntArg("connectionmode") }, { "server", Arg("server") } };
                    return Reply(Ok, sharedDevice);
                case 76: // clearshareddevice
                    sharedDevice = new JObject { { "shareddevicemode", 0 } };
                    return Reply(Ok);

                case 5: // logonras
                    if ((connection = FindConnection(Arg("id"), "ras")) == null)
                        return Reply(InvalidId);
                    connection["status"] = 1;
                    return Reply(Ok, new JObject { { "id", connection["id"] }, { "alias", connection["alias"] } });
                case 6: // logoffras
                    if ((connection = FindConnection(Arg("id"), "ras")) == null)
                        return Reply(InvalidId);
                    connection["status"] = 0;
                    EndSessions(s => (string)s["connection"] == (string)connection["id"]);
                    return Reply(Ok);
                case 7: // logoffallras
                    connections.ForEach(c => c["status"] = 0);
                    EndSessions(s => (string)s["type"] == "RAS");
                    return Reply(Ok);
                case 8: // logoffrassession
                case 37: // disconnectsession
                    {
                        JObject session = Find(sessions, Arg("id"));
                        if (session == null || (command == 8 && (string)session["type"] != "RAS"))
                            return Reply(InvalidId);
                        sessions.Remove(session);
                        return Reply(Ok);
                    }
                case 9: // startrasobj
                    if ((connection = FindConnection(Arg("id"), "ras")) == null)
                        return Reply(InvalidId);
                    if ((int)connection["status"] != 1)
                        return Reply(InvalidState);
                    return Reply(Ok, new JObject { { "id", StartSession(connection)["id"] }, { "apptype", 2 }, { "tmpid", "session:0" } });
                case 10: // savefavorites
                    if ((connection = FindConnection(Arg("id"), "ras")) == null)
                        return Reply(InvalidId);
                    connection["favorites"] = Arg("favorites");
                    return Reply(Ok);
                case 11: // disconnectras
                case 20: // disconnectrdpobj
                    if ((connection = FindConnection(Arg("id"), command == 11 ? "ras" : "rdp")) == null)
                        return Reply(InvalidId);
                    EndSessions(s => (string)s["connection"] == (string)connection["id"]);
                    return Reply(Ok);
                case 12: // disconnectallras
                case 30: // disconnectallrdp
                    EndSessions(s => (string)s["type"] == (command == 12 ? "RAS" : "RDP"));
                    return Reply(Ok);
                case 13: // getloggedrasinfo
                    if ((connection = FindConnection(Arg("id"), "ras")) == null)
                        return Reply(InvalidId);
                    if ((int)connection["status"] != 1)
                        return Reply(InvalidState);
                    return Reply(Ok, new JObject { { "id", connection["id"] }, { "alias", connection["alias"] }, { "publishedItems", new JArray() },
                                                   { "favorites", connection["favorites"] ?? "" } });
                case 14: // getraspolicyinfo
                    if (!PolicyTypes.Contains(Arg("id")) && FindConnection(Arg("id"), "ras") == null)
                        return Reply(InvalidId);
                    return Echo();
                case 15: // getpublicipinfo
                case 16: // clearpublicipinfo
                case 17: // getlastdeviceposturestate
                case 41: // createfavoritesshortcuts
                    return FindConnection(Arg("id"), "ras") == null ? Reply(InvalidId) : Echo();

                case 22: // listtrustedconnections
                    return Reply(Ok, new JObject { { "connections", new JArray(trustedConnections) } });
                case 23: // addtrustedconnection
                case 24: // updatetrustedconnectionaccess
                case 25: // deletetrustedconnection
                    {
                        string scope = IntArg("localmachine") == 1 ? "LocalMachine" : "CurrentUser";
                        JObject trusted = trustedConnections.FirstOrDefault(t => (string)t["server"] == Arg("server") && (string)t["scope"] == scope);
                        if (command == 23 && trusted != null)
                            return Reply(AlreadyExists);
                        if (command == 25 && Arg("server") == "*")
                            trustedConnections.RemoveAll(t => (string)t["scope"] == scope);
                        else if (command != 23 && trusted == null)
                            return Reply(InvalidId);
                        else if (command == 25)
                            trustedConnections.Remove(trusted);
                        else
                        {
                            trusted = trusted ?? new JObject { { "server", Arg("server") }, { "scope", scope } };
                            trusted["access"] = Arg("access") == "deny" ? "Denied" : "Allowed";
                            if (command == 23)
                                trustedConnections.Add(trusted);
                        }
                        return Reply(Ok);
                    }
                case 26: // listtrustedapplications
                    return Reply(Ok, new JObject { { "applications", new JArray(trustedApplications) } });
                case 27: // addtrustedapplication
                    {
                        JObject application = new JObject { { "id", (IntArg("localmachine") == 1 ? "localmachine:" : "currentuser:") + nextId++ },
                                                            { "server", Arg("server") }, { "application", Arg("application") }, { "arguments", Arg("arguments") },
                                                            { "access", Arg("access") == "deny" ? "Denied" : "Allowed" } };
                        trustedApplications.Add(application);
                        return Reply(Ok, new JObject { { "id", application["id"] } });
                    }
                case 28: // updatetrustedapplication
                    {
                        JObject application = Find(trustedApplications, Arg("id"));
                        if (application == null)
                            return Reply(InvalidId);
                        foreach (string name in new[] { "server", "application", "arguments" }.Where(n => Arg(n) != ""))
                            application[name] = Arg(name);
                        if (Arg("access") != "")
                            application["access"] = Arg("access") == "deny" ? "Denied" : "Allowed";
                        return Reply(Ok);
                    }
                case 29: // deletetrustedapplication
                    if (Arg("id") == "*")
                        trustedApplications.Clear();
                    else if (!trustedApplications.Remove(Find(trustedApplications, Arg("id"))))
                        return Reply(InvalidId);
                    return Reply(Ok);

                case 19: // connectrdpobj
                    if ((connection = FindConnection(Arg("id"), "rdp")) == null)
                        return Reply(InvalidId);
                    return Reply(Ok, new JObject { { "id", StartSession(connection)["id"] } });
                case 31: // getsmartsizing
                    if ((connection = FindConnection(Arg("id"), "rdp")) == null)
                        return Reply(InvalidId);
                    return Reply(Ok, new JObject { { "smartsizing", connection["smartsizing"] } });
                case 32: // setsmartsizing
                    if ((connection = FindConnection(Arg("id"), "rdp")) == null)
                        return Reply(InvalidId);
                    connection["smartsizing"] = IntArg("type");
                    return Reply(Ok);

                case 33: // sendkeys: to a session or an RDP connection
                    return Find(sessions, Arg("id")) == null && FindConnection(Arg("id"), "rdp") == null ? Reply(InvalidId) : Reply(Ok);
                case 36: // getsessionsinfo
                    return Reply(Ok, new JObject { { "sessions", new JArray(sessions) } });
                case 38: // uploadfile
                case 39: // downloadfile
                    if (Find(sessions, Arg("id")) == null)
                        return Reply(InvalidId);
                    return Reply(Ok, new JObject { { "session", int.Parse(Arg("id").Split(':')[1]) }, { "ftresult", "InProgress" } });

                case 40: // createshortcut: for a connection or one of its published items
                    return FindConnection(Arg("id")) == null ? Reply(InvalidId) : Reply(Ok);
                case 44: // iscanaction
                    return Arg("id") != "" && FindConnection(Arg("id")) == null ? Reply(InvalidId) : Reply(Enable);

                case 50: // getsettings
                case 51: // setsettings
                case 52: // settingsinfo
                    return Settings(command);
                case 53: // factoryreset
                    if (Arg("id") == "")
                    {
                        connections.Clear();
                        sessions.Clear();
                        global = Defaults(GlobalInfo);
                        return Reply(Ok, new JObject { { "global", global } });
                    }
                    if ((connection = FindConnection(Arg("id"))) == null)
                        return Reply(InvalidId);
                    connection.Merge(Defaults(ConnectionInfo));
                    return Reply(Ok, new JObject { { "connection", Values(ConnectionInfo, connection) } });
                case 62: // isssoenabled
                    return Reply(bSso ? Enable : Disable);
                case 63: // enablesso
                    bSso = IntArg("disable") == 0;
                    return Reply(Ok);

                case 70: // exportsettings
                    try
                    {
                        var exported = connections.Select(c => IntArg("exportpwds") == 1 ? c : new JObject(c.Properties().Where(p => p.Name != "password")));
                        File.WriteAllText(Arg("file"), new JObject { { "global", global }, { "connections", new JArray(exported) } }.ToString());
                        return Reply(Ok);
                    }
                    catch (Exception)
                    {
                        return Reply(InvalidFile);
                    }
                case 71: // importsettings
                    try
                    {
                        JObject imported = JObject.Parse(File.ReadAllText(Arg("file")));
                        global = (JObject)imported["global"];
                        connections = imported["connections"].Cast<JObject>().ToList();
                        nextId = Math.Max(nextId, connections.Select(c => int.Parse(((string)c["id"]).Split(':')[1])).DefaultIfEmpty(0).Max() + 1);
                        return Reply(Ok);
                    }
                    catch (Exception)
                    {
                        return Reply(InvalidFile);
                    }

                case 83: // clientlogmsg
                    log.Add($"{DateTime.Now:yyyy-MM-dd HH:mm:ss} level {IntArg("flags")} code {IntArg("logcode")}: {Arg("message")}");
                    return Reply(Ok);
                case 82: // clientreadlog
                    return Reply(Ok, new JObject { { "log", string.Join("\n", log) } });
                case 81: // clientclearlog
                    log.Clear();
                    return Reply(Ok);

                case 205: // clientversion
                    return Reply(Ok, new JObject { { "product", "AppServerClient stand-in" }, { "version", "1.0" } });
                case 85: // clientreport
                    return Reply(Ok, new JObject { { "pid", Process.GetCurrentProcess().Id }, { "elevated", startArgs.Contains("-elevated") ? 1 : 0 },
                                                   { "minimized", startArgs.Contains("-minimized") ? 1 : 0 }, { "ui", startArgs.Contains("-forceclassicui") ? "classic" : "modern" },
                                                   { "connections", connections.Count }, { "univprnmonitor", bPrintingMonitor }, { "urlredirmonitor", bUrlRedirMonitor } });
                case 310: // universalprintingmonitor -cmd 1 enable, 2 disable, 3 getinfo
                case 311: // urlredirmonitor
                    if (IntArg("cmd") == 3)
                        return Reply(Ok, new JObject { { command == 310 ? "PrintingJobs" : "job", new JArray() } });
                    if (command == 310)
                        bPrintingMonitor = IntArg("cmd") == 1;
                    else
                        bUrlRedirMonitor = IntArg("cmd") == 1;
                    return Reply(Ok);

                case 100: // startnotifications
                    receiver = (int)request["receiver"];
                    return Reply(Ok, new JObject { { "language", 1 }, { "viewmode", 1 }, { "appearance", global["appearance"] }, { "apptitle", "AppServerClient stand-in" } });
                case 101: // stopnotifications: only from the receiver that started them
                    if (receiver == 0 || (int)request["receiver"] != receiver)
                        return Reply(InvalidArgs);
                    receiver = 0;
                    return Reply(Ok);

                case 18: // stopclient
                    bExit = true;
                    return Reply(Ok);
                case 61: // restartclient
                    {
                        string switches = string.Join(" ", new[] { "elevated", "minimized", "forceclassicui", "forcemodernui" }.Where(s => IntArg(s) == 1).Select(s => "-" + s));
                        Process started = Process.Start(new ProcessStartInfo(typeof(Program).Assembly.Location, $"{switches} -restartof {Process.GetCurrentProcess().Id}") { UseShellExecute = false });
                        bExit = true;
                        return Reply(Ok, new JObject { { "pid", started.Id } });
                    }

                case 1: // help
                case 200: // version
                    return Reply(InvalidCommand);
                default:
                    return Echo();
            }
        }

        private static JObject Values(JObject info, JObject values)
        {
            return new JObject(info.Properties().Where(p => (string)p.Value["read"] != "DenyAlways" && values[p.Name] != null).Select(p => new JProperty(p.Name, values[p.Name])));
        }

        // getsettings, setsettings and settingsinfo, on the global settings or those of the connection -id
        private JObject Settings(int command)
        {
            JObject connection = null;
            if (Arg("id") != "" && (connection = FindConnection(Arg("id"))) == null)
                return Reply(InvalidId);
            JObject info = connection == null ? GlobalInfo : ConnectionInfo;
            JObject values = connection ?? global;
            string part = connection == null ? "global" : "connection";
            string[] names = Arg("settings").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            if (command == 52 || (command == 50 && Arg("settings") == "*"))
            {
                // settingsinfo, and the information of all settings that help asks for with getsettings -settings *
                JObject settings = new JObject { { "global", Select(GlobalInfo, names.Where(n => n != "*")) }, { "connection", Select(ConnectionInfo, names.Where(n => n != "*")) } };
                if (connection != null)
                    settings.Remove("global");
                return Reply(Ok, settings);
            }
            if (command == 50)
            {
                JObject selected = Values(info, values);
                if (names.Length > 0)
                    selected = new JObject(selected.Properties().Where(p => names.Contains(p.Name)));
                return Reply(Ok, new JObject { { part, selected } });
            }

            JObject result = new JObject { { "set", new JArray() }, { "notvalidvalues", new JArray() }, { "notallowedentries", new JArray() }, { "invalidentries", new JArray() } };
            foreach (string setting in names)
            {
                string[] pair = setting.Split(new[] { '=' }, 2);
                JToken settingInfo = info[pair[0].Trim()];
                string list = settingInfo == null ? "invalidentries"
                            : (string)settingInfo["write"] != "Allow" ? "notallowedentries"
                            : pair.Length < 2 || !IsValid(settingInfo, pair[1].Trim(), connection) ? "notvalidvalues" : "set";
                ((JArray)result[list]).Add(pair[0].Trim());
                if (list == "set")
                    values[pair[0].Trim()] = (string)settingInfo["type"] == "int" || (string)settingInfo["type"] == "bool" ? (JToken)int.Parse(pair[1]) : pair[1].Trim();
            }
            return Reply(Ok, new JObject { { part, new JObject(result.Properties().Where(p => p.Value.HasValues)) } });
        }

        private static JObject Select(JObject info, IEnumerable<string> names)
        {
            return names.Any() ? new JObject(info.Properties().Where(p => names.Contains(p.Name))) : info;
        }

        private static bool IsValid(JToken info, string value, JObject connection)
        {
            switch ((string)info["type"])
            {
                case "bool":
                    return value == "0" || value == "1";
                case "guid":
                    return value == "" || Guid.TryParse(value, out Guid guid);
                case "string":
                    return value.Length >= ((int?)info["min"] ?? 0) && value.Length <= ((int?)info["max"] ?? int.MaxValue);
            }
            if (!int.TryParse(value, out int number))
                return false;
            JToken values = info["enum"] ?? (connection != null ? info["enum" + ((string)connection["id"]).Split(':')[0]] : null);
            if (values != null)
                return values.Values<int>().Contains(number);
            return (number >= (int)info["min"] && number <= (int)info["max"]) || (info["oob"] != null && number == (int)info["oob"]);
        }
    }
}
