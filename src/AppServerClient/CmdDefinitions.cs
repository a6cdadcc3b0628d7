/*
 * Holds the lookup tables that turn words typed at the command line into numeric IDs, plus the
 * constants that the client and the CLI share. Command names map to IDs from ConsoleCommands, and
 * shell-only names map to IDs from COMMANDIDS and HelpInfoEntry.Commands. GetActualCommand walks
 * both tables to turn an alias into its main name. Smaller tables map the argument words of
 * showwnd, iscanaction, smartsizing, JobMonitor and log levels to the numbers their enums define,
 * and ErrorCodes gives the printed text for each return code. Client messages are numbered from
 * WM_APP, and m_dctNotifications names the wParam codes that AppServerConnector.OnNotifyWndProc
 * prints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using AppServerClientCLI;

namespace AppServerClient
{
    /// <summary>
    /// Every command table is keyed by the exact spelling of the word. Lookups use the default
    /// string comparer, so they are case-sensitive: "Help" or "QUIT" is not found.
    /// </summary>
    public static class CmdDefinitions
    {
        /// <summary>
        /// Its single name, SETTINGS_GET, has the same value as ConsoleCommands.GETSETTINGS (50),
        /// so code can compare an ID against either one.
        /// </summary>
        public enum COMMAND
        {
            SETTINGS_GET = (int)ConsoleCommands.GETSETTINGS
        }

        // External commands: name -> Tuple whose Item1 is the command ID. Aliases stand right after their command.
        public static Dictionary<string, Tuple<int>> m_dctCLICommands = new Dictionary<string, Tuple<int>>
        {
            // Version
            { "version", Cmd(ConsoleCommands.VERSION) },
            { "clientversion", Cmd(ConsoleCommands.CLIENTVERSION) },
            { "checkforupdate", Cmd(ConsoleCommands.CHECKFORUPDATE) },
            // Help
            { "help", Cmd(ConsoleCommands.HELP) },
            { "-help", Cmd(ConsoleCommands.HELP) },
            { "/help", Cmd(ConsoleCommands.HELP) },
            { "-?", Cmd(ConsoleCommands.HELP) },
            { "/?", Cmd(ConsoleCommands.HELP) },
            { "generatehelptxt", Cmd(ConsoleCommands.GENERATEHELPTXT) },
            { "generatehelphtml", Cmd(ConsoleCommands.GENERATEHELPHTML) },
            { "generatehelpmd", Cmd(ConsoleCommands.GENERATEHELPMD) },
            // Connections
            { "listconnections", Cmd(ConsoleCommands.LISTCONNECTIONS) },
            { "addconnection", Cmd(ConsoleCommands.ADDCONNECTION) },
            { "updateconnection", Cmd(ConsoleCommands.UPDATECONNECTION) },
            { "duplicateconnection", Cmd(ConsoleCommands.DUPLICATECONNECTION) },
            { "deleteconnection", Cmd(ConsoleCommands.DELETECONNECTION) },
            { "getshareddevice", Cmd(ConsoleCommands.GETSHAREDDEVICE) },
            { "setshareddevice", Cmd(ConsoleCommands.SETSHAREDDEVICE) },
            { "clearshareddevice", Cmd(ConsoleCommands.CLEARSHAREDDEVICE) },
            // RAS-Connections
            { "logonras", Cmd(ConsoleCommands.LOGONRAS) },
            { "logoffras", Cmd(ConsoleCommands.LOGOFFRAS) },
            { "logoffallras", Cmd(ConsoleCommands.LOGOFFALLRAS) },
            { "logoffrassession", Cmd(ConsoleCommands.LOGOFFRASSESSION) },
            { "startrasobj", Cmd(ConsoleCommands.STARTRASOBJ) },
            { "savefavorites", Cmd(ConsoleCommands.SAVEFAVORITES) },
            { "disconnectras", Cmd(ConsoleCommands.DISCONNECTRAS) },
            { "disconnectallras", Cmd(ConsoleCommands.DISCONNECTALLRAS) },
            { "getloggedrasinfo", Cmd(ConsoleCommands.GETLOGGEDRASINFO) },
            { "getraspolicyinfo", Cmd(ConsoleCommands.GETRASPOLICYINFO) },
            { "getpublicipinfo", Cmd(ConsoleCommands.GETPUBLICIPINFO) },
            { "clearpublicipinfo", Cmd(ConsoleCommands.CLEARPUBLICIPINFO) },
            { "getlastdeviceposturestate", Cmd(ConsoleCommands.GETLASTDEVICEPOSTURESTATE) },
            { "listtrustedconnections", Cmd(ConsoleCommands.LISTTRUSTEDCONNECTIONS) },
            { "addtrustedconnection", Cmd(ConsoleCommands.ADDTRUSTEDCONNECTION) },
            { "updatetrustedconnectionaccess", Cmd(ConsoleCommands.UPDATETRUSTEDCONNECTIONACCESS) },
            { "deletetrustedconnection", Cmd(ConsoleCommands.DELETETRUSTEDCONNECTION) },
            { "listtrustedapplications", Cmd(ConsoleCommands.LISTTRUSTEDAPPLICATIONS) },
            { "addtrustedapplication", Cmd(ConsoleCommands.ADDTRUSTEDAPPLICATION) },
            { "updatetrustedapplication", Cmd(ConsoleCommands.UPDATETRUSTEDAPPLICATION) },
            { "deletetrustedapplication", Cmd(ConsoleCommands.DELETETRUSTEDAPPLICATION) },
            // RDP-Connections
            { "connectrdpobj", Cmd(ConsoleCommands.CONNECTRDPOBJ) },
            { "disconnectrdpobj", Cmd(ConsoleCommands.DISCONNECTRDPOBJ) },
            { "disconnectallrdp", Cmd(ConsoleCommands.DISCONNECTALLRDP) },
            { "getsmartsizing", Cmd(ConsoleCommands.GETSMARTSIZING) },
            { "setsmartsizing", Cmd(ConsoleCommands.SETSMARTSIZING) },
            // Shortcuts
            { "createshortcut", Cmd(ConsoleCommands.CREATESHORTCUT) },
            { "deleteallshortcuts", Cmd(ConsoleCommands.DELETESHORTCUTALL) },
            { "createfavoritesshortcuts", Cmd(ConsoleCommands.CREATESHORTCUTFAV) },
            // UI
            { "showwnd", Cmd(ConsoleCommands.SHOWWND) },
            { "iscanaction", Cmd(ConsoleCommands.ISCANACTION) },
            // Sessions
            { "sendkeys", Cmd(ConsoleCommands.SENDKEYS) },
            { "sendmouseevents", Cmd(ConsoleCommands.SENDMOUSEEVENTS) },
            { "sendkeyboardevents", Cmd(ConsoleCommands.SENDKEYBOARDEVENTS) },
            { "getsessionsinfo", Cmd(ConsoleCommands.GETSESSIONSINFO) },
            { "disconnectsession", Cmd(ConsoleCommands.DISCONNECTSESSION) },
            { "uploadfile", Cmd(ConsoleCommands.UPLOADFILE) },
            { "downloadfile", Cmd(ConsoleCommands.DOWNLOADFILE) },
            // Client
            { "startclient", Cmd(ConsoleCommands.STARTCLIENT) },
            { "stopclient", Cmd(ConsoleCommands.STOPCLIENT) },
            { "restartclient", Cmd(ConsoleCommands.RESTARTCLIENT) },
            // Client-Log
            { "clientlogmsg", Cmd(ConsoleCommands.CLIENTLOGMSG) },
            { "clientviewlog", Cmd(ConsoleCommands.CLIENTVIEWLOG) },
            { "clientreadlog", Cmd(ConsoleCommands.CLIENTREADLOG) },
            { "clientclearlog", Cmd(ConsoleCommands.CLIENTCLEARLOG) },
            // Settings
            { "getsettings", Cmd(ConsoleCommands.GETSETTINGS) },
            { "setsettings", Cmd(ConsoleCommands.SETSETTINGS) },
            { "settingsinfo", Cmd(ConsoleCommands.SETTINGSINFO) },
            { "factoryreset", Cmd(ConsoleCommands.FACTORYRESET) },
            { "listavailablebrowsers", Cmd(ConsoleCommands.LISTAVAILABLEBROWSERS) },
            { "listavailablessoproviders", Cmd(ConsoleCommands.LISTAVAILABLESSOPROVIDERS) },
            { "listavailabledisplays", Cmd(ConsoleCommands.LISTAVAILABLEDISPLAYS) },
            { "listavailablecameras", Cmd(ConsoleCommands.LISTAVAILABLECAMERAS) },
            { "listavailabledevices", Cmd(ConsoleCommands.LISTAVAILABLEDEVICES) },
            { "listavailablescanners", Cmd(ConsoleCommands.LISTAVAILABLESCANNERS) },
            { "isssoenabled", Cmd(ConsoleCommands.ISSSOENABLED) },
            { "enablesso", Cmd(ConsoleCommands.SELECTANDENABLESSO) },
            // Import-Export-Settings
            { "exportsettings", Cmd(ConsoleCommands.EXPORTSETTINGS) },
            { "importsettings", Cmd(ConsoleCommands.IMPORTSETTINGS) },
            // Diagnostics
            { "enablelog", Cmd(ConsoleCommands.ENABLELOG) },
            { "disablelog", Cmd(ConsoleCommands.DISABLELOG) },
            { "getlogstate", Cmd(ConsoleCommands.GETLOGSTATE) },
            { "clearlog", Cmd(ConsoleCommands.CLEARLOG) },
            { "viewlog", Cmd(ConsoleCommands.VIEWLOG) },
            { "universalprintingmonitor", Cmd(ConsoleCommands.UNIVERSALPRINTINGMONITOR) },
            { "urlredirmonitor", Cmd(ConsoleCommands.URLREDIRMONITOR) },
            { "clientreport", Cmd(ConsoleCommands.CLIENTREPORT) },
            { "enableaudit", Cmd(ConsoleCommands.ENABLEAUDIT) },
            { "disableaudit", Cmd(ConsoleCommands.DISABLEAUDIT) },
            { "getauditstate", Cmd(ConsoleCommands.GETAUDITSTATE) },
            { "getaudit", Cmd(ConsoleCommands.GETAUDIT) },
            { "clearaudit", Cmd(ConsoleCommands.CLEARAUDIT) },
            // Notifications
            { "startnotifications", Cmd(ConsoleCommands.STARTNOTIFICATIONS) },
            { "stopnotifications", Cmd(ConsoleCommands.STOPNOTIFICATIONS) },
            // Undocumented
            { "startpvadobj", Cmd(ConsoleCommands.STARTPVADOBJ) },
            { "trackevent", Cmd(ConsoleCommands.TRACKEVENT) },
            { "sendlauncherinfo", Cmd(ConsoleCommands.SENDLAUNCHERINFO) },
            { "cleariconcache", Cmd(ConsoleCommands.CLEARICONCACHE) },
            { "localappstartresult", Cmd(ConsoleCommands.LOCALAPPSTARTRESULT) }
        };

        // Internal and record commands, only in the shell: name -> command ID. Aliases stand right after their command.
        public static Dictionary<string, int> m_dctCLIInternalCommands = new Dictionary<string, int>
        {
            { "quit", (int)COMMANDIDS.INTERNAL_QUIT },
            { "cls", (int)COMMANDIDS.INTERNAL_CLS },
            { "loop", (int)COMMANDIDS.INTERNAL_LOOP },
            { "sleep", (int)COMMANDIDS.INTERNAL_SLEEP },
            { "debugpause", (int)COMMANDIDS.INTERNAL_DEBUGPAUSE },
            { "useautoidon", (int)COMMANDIDS.INTERNAL_USEAUTOIDON },
            { "useautoidoff", (int)COMMANDIDS.INTERNAL_USEAUTOIDOFF },
            { "useautostartclienton", (int)COMMANDIDS.INTERNAL_USEAUTOSTARTCLIENTON },
            { "useautostartclientoff", (int)COMMANDIDS.INTERNAL_USEAUTOSTARTCLIENTOFF },
            { "state", (int)COMMANDIDS.INTERNAL_STATE },
            { "rem", (int)COMMANDIDS.INTERNAL_COMMENT },
            { "//", (int)COMMANDIDS.INTERNAL_COMMENT },
            { "recordon", (int)HelpInfoEntry.Commands.recordon },
            { "recordoff", (int)HelpInfoEntry.Commands.recordoff },
            { "recordclear", (int)HelpInfoEntry.Commands.recordclear },
            { "recordsave", (int)HelpInfoEntry.Commands.recordsave },
            { "recordload", (int)HelpInfoEntry.Commands.recordload },
            { "recordplay", (int)HelpInfoEntry.Commands.recordplay },
            { "recorddebugon", (int)HelpInfoEntry.Commands.recorddebugon },
            { "recorddebugoff", (int)HelpInfoEntry.Commands.recorddebugoff }
        };

        // Notifications that the client posts with WM_CLIENTCOMMAND (wParam), by their code.
        public static Dictionary<int, string> m_dctNotifications = new Dictionary<int, string>
        {
            { 1, "connectionadded" },
            { 2, "connectiondeleted" },
            { 3, "connectionupdated" },
            { 4, "logon" },
            { 5, "logoff" },
            { 6, "sessionstarted" },
            { 7, "sessionclosed" },
            { 8, "settingschanged" },
            { 9, "languagechanged" },
            { 10, "appearancechanged" },
            { 11, "viewmodechanged" },
            { 12, "clientclosing" }
        };

        /// <summary>
        /// Wraps an ID in a one-item Tuple so that each entry of m_dctCLICommands carries its ID as
        /// Value.Item1. The cast turns the ConsoleCommands member into its number, e.g. VERSION
        /// into 200.
        /// </summary>
        private static Tuple<int> Cmd(ConsoleCommands id)
        {
            return Tuple.Create((int)id);
        }

        // The command that a name stands for: an alias follows its command, so the first name with the same ID is the command.
        public static string GetActualCommand(string name, ref bool isAlias)
        {
            // The result comes in two steps: first find the ID of the name, then find the first
            // name in table order that has that ID.
            int id;
            // External names are tried first. The shown IDs keep external commands below 1000 and
            // internal ones from 1000 up, so the two tables never share an ID.
            if (m_dctCLICommands.TryGetValue(name, out Tuple<int> cmd))
            {
                id = cmd.Item1;
            }
            else if (!m_dctCLIInternalCommands.TryGetValue(name, out id))
            {
                // A name found in neither table is handed back unchanged and counts as no alias,
                // so the caller can still report it as unknown.
                isAlias = false;
                return name;
            }
            // For an internal name, no external entry matches, so FirstOrDefault yields a default
            // pair whose Key is null, and the ?? falls back to the internal table. First cannot
            // come up empty there, because the ID came from that table. Example: "//" has ID 1010,
            // no external command has 1010, so the result is "rem". For "/?" the ID is 1, and the
            // first external entry with 1 is "help".
            string actual = m_dctCLICommands.FirstOrDefault(c => c.Value.Item1 == id).Key ?? m_dctCLIInternalCommands.First(c => c.Value == id).Key;
            // A name is an alias only when the main name found differs from it: "/?" sets isAlias
            // to true, while "help" itself sets it to false.
            isAlias = actual != name;
            return actual;
        }
    }

    public static class MsgDefinitions
    {
        /// <summary>
        /// WM_APP is where Windows starts the range of message numbers free for an application's
        /// own use. This makes WM_CLIENTCOMMAND 0x8001, WM_SESSIONID 0x8002 and WM_FTRESULT 0x8003.
        /// </summary>
        private const int WM_APP = 0x8000;
        /// <summary>
        /// OnNotifyWndProc handles messages of this number: it looks up wParam in
        /// m_dctNotifications and prints lParam as the notification's data.
        /// </summary>
        public const int WM_CLIENTCOMMAND = WM_APP + 1;
        public const int WM_SESSIONID = WM_APP + 2;
        public const int WM_FTRESULT = WM_APP + 3;
    }

    public static class UserImports
    {
        /// <summary>
        /// Win32 IsWindow reports whether a handle still names an existing window, which lets a
        /// handle such as AppServerConnector.window be checked before it is used.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool IsWindow(IntPtr hWnd);
    }

    /// <summary>
    /// The keys include every APPSERVERCLIENT_RETURN value. For example, the 2 that rawSendCommand
    /// returns when no client answers on the pipe prints as "ClientNotRunning". Codes are not
    /// contiguous: 11 to 19, 28 to 50 and others have no entry.
    /// </summary>
    public static class ErrorCodes
    {
        // The "Result" string printed for each return code of HelpCategoryBase.m_dctErrorCodesMeaning.
        public static Dictionary<int, string> m_dctErrorCodes = new Dictionary<int, string>
        {
            { 0, "ok" },
            { 1, "InvalidCommand" },
            { 2, "ClientNotRunning" },
            { 3, "MissingOrInvalidArgs" },
            { 4, "InvalidId" },
            { 5, "AlreadyExists" },
            { 6, "NoPermission" },
            { 7, "InvalidState" },
            { 8, "NotAllowed" },
            { 9, "Canceled" },
            { 10, "Busy" },
            { 20, "Enable" },
            { 21, "Disable" },
            { 22, "CLIElevated" },
            { 23, "Remove" },
            { 24, "InvalidFile" },
            { 25, "Enabled" },
            { 26, "Disabled" },
            { 27, "ClientElevationRequired" },
            { 51, "NotImplemented" },
            { 101, "SystemProblem" },
            { 102, "IncompatibleVersion" },
            { 103, "Timeout" }
        };
    }

    /// <summary>
    /// rawSendCommand's catch block sets CLIENT_NOT_RUNNING whenever opening the pipe or reading
    /// its reply throws. Each value here is also a key of ErrorCodes.m_dctErrorCodes, e.g. 103
    /// prints as "Timeout".
    /// </summary>
    public enum APPSERVERCLIENT_RETURN
    {
        CLIENT_OK = 0,
        CLIENT_INVALID_COMMAND = 1,
        CLIENT_NOT_RUNNING = 2,
        CLIENT_BUSY = 10,
        CLIENT_ENABLED = 25,
        CLIENT_DISABLED = 26,
        CLIENT_TIMEOUT = 103
    }

    /// <summary>
    /// Its single value, 3, is the code that ErrorCodes prints as "MissingOrInvalidArgs".
    /// </summary>
    public enum retcode
    {
        errorMissingArgs = 3
    }

    public enum helpfolderformat
    {
        HTML,
        MD
    }

    /// <summary>
    /// Numbering starts at 1 and each later name adds one, so about is 1, sessionsinformation 3 and
    /// closewnd 13. Inserting a name in the middle would shift every number after it.
    /// </summary>
    public enum showwndtype
    {
        about = 1,
        options,
        sessionsinformation,
        connectionproperties,
        changepassword,
        importsettings,
        exportsettings,
        help,
        custommenu,
        query,
        close,
        switchwnd,
        closewnd
    }

    /// <summary>
    /// Maps the words that showwnd accepts to showwndtype numbers. Several keys carry hyphens that
    /// the enum names lack, e.g. "change-password" gives 5, so the enum's ToString cannot stand in
    /// for this table.
    /// </summary>
    public static class ShowWndDefinitions
    {
        public static Dictionary<string, int> m_dctCommandTypes = new Dictionary<string, int>
        {
            { "about", (int)showwndtype.about },
            { "options", (int)showwndtype.options },
            { "sessions-information", (int)showwndtype.sessionsinformation },
            { "connection-properties", (int)showwndtype.connectionproperties },
            { "change-password", (int)showwndtype.changepassword },
            { "import-settings", (int)showwndtype.importsettings },
            { "export-settings", (int)showwndtype.exportsettings },
            { "help", (int)showwndtype.help },
            { "custommenu", (int)showwndtype.custommenu },
            { "query", (int)showwndtype.query },
            { "close", (int)showwndtype.close },
            { "switchwnd", (int)showwndtype.switchwnd },
            { "closewnd", (int)showwndtype.closewnd }
        };
    }

    /// <summary>
    /// Counts up from 1 to printvisualizer at 28. As with showwndtype, inserting a name shifts
    /// every later number.
    /// </summary>
    public enum iscantype
    {
        importsettings = 1,
        exportsettings,
        changepassword,
        disconnectallras,
        disconnectallrdp,
        logoffallras,
        logoffras,
        logonras,
        disconnectras,
        connectrdp,
        disconnectrdp,
        addconnection,
        addrasconnection,
        addrdpconnection,
        deleteconnection,
        setsmartsizing,
        createshortcutsfavorites,
        connectionproperties,
        options,
        reboot,
        impersonate,
        copypaste,
        upload,
        download,
        print,
        shortcut,
        trustedlaunch,
        printvisualizer
    }

    /// <summary>
    /// Maps the words that iscanaction accepts to iscantype numbers. Only the first three keys are
    /// hyphenated; the rest match the enum names, e.g. "reboot" gives 20.
    /// </summary>
    public static class IsCanActionDefinitions
    {
        public static Dictionary<string, int> m_dctCommandTypes = new Dictionary<string, int>
        {
            { "import-settings", (int)iscantype.importsettings },
            { "export-settings", (int)iscantype.exportsettings },
            { "change-password", (int)iscantype.changepassword },
            { "disconnectallras", (int)iscantype.disconnectallras },
            { "disconnectallrdp", (int)iscantype.disconnectallrdp },
            { "logoffallras", (int)iscantype.logoffallras },
            { "logoffras", (int)iscantype.logoffras },
            { "logonras", (int)iscantype.logonras },
            { "disconnectras", (int)iscantype.disconnectras },
            { "connectrdp", (int)iscantype.connectrdp },
            { "disconnectrdp", (int)iscantype.disconnectrdp },
            { "addconnection", (int)iscantype.addconnection },
            { "addrasconnection", (int)iscantype.addrasconnection },
            { "addrdpconnection", (int)iscantype.addrdpconnection },
            { "deleteconnection", (int)iscantype.deleteconnection },
            { "setsmartsizing", (int)iscantype.setsmartsizing },
            { "createshortcutsfavorites", (int)iscantype.createshortcutsfavorites },
            { "connectionproperties", (int)iscantype.connectionproperties },
            { "options", (int)iscantype.options },
            { "reboot", (int)iscantype.reboot },
            { "impersonate", (int)iscantype.impersonate },
            { "copypaste", (int)iscantype.copypaste },
            { "upload", (int)iscantype.upload },
            { "download", (int)iscantype.download },
            { "print", (int)iscantype.print },
            { "shortcut", (int)iscantype.shortcut },
            { "trustedlaunch", (int)iscantype.trustedlaunch },
            { "printvisualizer", (int)iscantype.printvisualizer }
        };
    }

    /// <summary>
    /// Each word maps straight to the number for the setting, e.g. "scaletofit" to 1, with no enum
    /// behind these values.
    /// </summary>
    public static class SetSmartSizingDefinitions
    {
        // The values of the smartsizing setting.
        public static Dictionary<string, int> m_dctCommandTypes = new Dictionary<string, int>
        {
            { "disabled", 0 },
            { "scaletofit", 1 },
            { "resize", 2 }
        };
    }

    /// <summary>
    /// Without explicit values the members are numbered from zero: keyboard 0, mouse 1, text 2.
    /// </summary>
    public enum internalinputtype
    {
        keyboard,
        mouse,
        text
    }

    /// <summary>
    /// The three words map to 1, 2 and 3. Looking up any other word with the indexer throws
    /// KeyNotFoundException, while TryGetValue returns false.
    /// </summary>
    public static class JobMonitor
    {
        public static Dictionary<string, int> m_dctCommands = new Dictionary<string, int>
        {
            { "enable", 1 },
            { "disable", 2 },
            { "getinfo", 3 }
        };
    }

    /// <summary>
    /// The nested enum is reached as Control.LogLevel, because in this namespace the plain name
    /// LogLevel means the static class below.
    /// </summary>
    public static class Control
    {
        public enum LogLevel
        {
            /// <summary>
            /// Error is 1, Warning 2 and Information 3.
            /// </summary>
            Error = 1,
            Warning,
            Information
        }
    }

    public static class LogLevel
    {
        /// <summary>
        /// Keys are lower-case, so "Error" is not found. Values come from Control.LogLevel, e.g.
        /// "warning" gives 2.
        /// </summary>
        public static Dictionary<string, int> m_dctLogLevelTypes = new Dictionary<string, int>
        {
            { "error", (int)Control.LogLevel.Error },
            { "warning", (int)Control.LogLevel.Warning },
            { "information", (int)Control.LogLevel.Information }
        };
    }
}
