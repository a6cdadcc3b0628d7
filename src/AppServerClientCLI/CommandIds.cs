/*
 * Defines the numeric command IDs and return codes that AppServerClient's tables key on.
 * ConsoleCommands numbers the commands that CmdDefinitions.m_dctCLICommands names. COMMANDIDS and
 * HelpInfoEntry.Commands add IDs from 1000 up and also reuse some ConsoleCommands values under
 * their own names. The return-code enums give several names to one number, and each number is
 * looked up in ErrorCodes for printing, so changing a value here changes what those tables resolve
 * to.
 */
namespace AppServerClientCLI
{
    // One ID space for all commands: the external ones are numbered here, the other enums name the same values.
    public enum ConsoleCommands
    {
        /// <summary>
        /// IDs are grouped in ranges with unused gaps, such as 45 to 49 and 64 to 69. A new command
        /// needs a number that no member already has, or GetActualCommand will treat it as an alias
        /// of the earlier name.
        /// </summary>
        HELP = 1,
        LISTCONNECTIONS = 2,
        ADDCONNECTION = 3,
        DELETECONNECTION = 4,
        LOGONRAS = 5,
        LOGOFFRAS = 6,
        LOGOFFALLRAS = 7,
        LOGOFFRASSESSION = 8,
        STARTRASOBJ = 9,
        SAVEFAVORITES = 10,
        DISCONNECTRAS = 11,
        DISCONNECTALLRAS = 12,
        GETLOGGEDRASINFO = 13,
        GETRASPOLICYINFO = 14,
        GETPUBLICIPINFO = 15,
        CLEARPUBLICIPINFO = 16,
        GETLASTDEVICEPOSTURESTATE = 17,
        STOPCLIENT = 18,
        CONNECTRDPOBJ = 19,
        DISCONNECTRDPOBJ = 20,
        UPDATECONNECTION = 21,
        LISTTRUSTEDCONNECTIONS = 22,
        ADDTRUSTEDCONNECTION = 23,
        UPDATETRUSTEDCONNECTIONACCESS = 24,
        DELETETRUSTEDCONNECTION = 25,
        LISTTRUSTEDAPPLICATIONS = 26,
        ADDTRUSTEDAPPLICATION = 27,
        UPDATETRUSTEDAPPLICATION = 28,
        DELETETRUSTEDAPPLICATION = 29,
        DISCONNECTALLRDP = 30,
        GETSMARTSIZING = 31,
        SETSMARTSIZING = 32,
        SENDKEYS = 33,
        SENDMOUSEEVENTS = 34,
        SENDKEYBOARDEVENTS = 35,
        GETSESSIONSINFO = 36,
        DISCONNECTSESSION = 37,
        UPLOADFILE = 38,
        DOWNLOADFILE = 39,
        CREATESHORTCUT = 40,
        CREATESHORTCUTFAV = 41,
        DELETESHORTCUTALL = 42,
        SHOWWND = 43,
        ISCANACTION = 44,
        /// <summary>
        /// CmdDefinitions.COMMAND.SETTINGS_GET takes this same value, 50.
        /// </summary>
        GETSETTINGS = 50,
        SETSETTINGS = 51,
        SETTINGSINFO = 52,
        FACTORYRESET = 53,
        LISTAVAILABLEBROWSERS = 54,
        LISTAVAILABLESSOPROVIDERS = 55,
        LISTAVAILABLEDISPLAYS = 56,
        LISTAVAILABLECAMERAS = 57,
        LISTAVAILABLEDEVICES = 58,
        LISTAVAILABLESCANNERS = 59,
        STARTCLIENT = 60,
        RESTARTCLIENT = 61,
        ISSSOENABLED = 62,
        SELECTANDENABLESSO = 63,
        EXPORTSETTINGS = 70,
        IMPORTSETTINGS = 71,
        SETSHAREDDEVICE = 74,
        GETSHAREDDEVICE = 75,
        CLEARSHAREDDEVICE = 76,
        CLIENTVIEWLOG = 80,
        CLIENTCLEARLOG = 81,
        CLIENTREADLOG = 82,
        CLIENTLOGMSG = 83,
        CLIENTREPORT = 85,
        DUPLICATECONNECTION = 86,
        STARTPVADOBJ = 90,
        TRACKEVENT = 91,
        SENDLAUNCHERINFO = 92,
        CLEARICONCACHE = 93,
        LOCALAPPSTARTRESULT = 94,
        /// <summary>
        /// COMMANDIDS reuses 100 and 101 under its NOTIFICATIONS_ names, so those two IDs sit below
        /// the 1000 range.
        /// </summary>
        STARTNOTIFICATIONS = 100,
        STOPNOTIFICATIONS = 101,
        VERSION = 200,
        GENERATEHELPTXT = 201,
        ENABLELOG = 202,
        DISABLELOG = 203,
        CLEARLOG = 204,
        CLIENTVERSION = 205,
        GENERATEHELPHTML = 206,
        VIEWLOG = 207,
        GENERATEHELPMD = 208,
        ENABLEAUDIT = 209,
        DISABLEAUDIT = 210,
        CLEARAUDIT = 211,
        GETAUDIT = 212,
        GETLOGSTATE = 213,
        GETAUDITSTATE = 214,
        CHECKFORUPDATE = 250,
        UNIVERSALPRINTINGMONITOR = 310,
        URLREDIRMONITOR = 311
    }

    // Internal and record commands run in the shell only; their IDs start at 1000.
    public enum COMMANDIDS
    {
        INTERNAL_QUIT = 1000,
        INTERNAL_CLS = 1001,
        INTERNAL_LOOP = 1002,
        INTERNAL_SLEEP = 1003,
        INTERNAL_DEBUGPAUSE = 1004,
        INTERNAL_USEAUTOIDON = 1005,
        INTERNAL_USEAUTOIDOFF = 1006,
        INTERNAL_USEAUTOSTARTCLIENTON = 1007,
        INTERNAL_USEAUTOSTARTCLIENTOFF = 1008,
        INTERNAL_STATE = 1009,
        INTERNAL_COMMENT = 1010,
        /// <summary>
        /// These reuse the external IDs 100 and 101 instead of new numbers, so a value compares
        /// equal under either enum.
        /// </summary>
        NOTIFICATIONS_STARTNOTIFICATIONS = (int)ConsoleCommands.STARTNOTIFICATIONS,
        NOTIFICATIONS_STOPNOTIFICATIONS = (int)ConsoleCommands.STOPNOTIFICATIONS,
        /// <summary>
        /// Each DEBUGBACKEND_ name takes its value from a HelpInfoEntry.Commands record ID, so all
        /// of them fall between 1020 and 1027.
        /// </summary>
        DEBUGBACKEND_RECORDCOMMANDSON = (int)HelpInfoEntry.Commands.recordsave,
        DEBUGBACKEND_RECORDCOMMANDSOFF = (int)HelpInfoEntry.Commands.recordload,
        DEBUGBACKEND_RECORDRESULTSON = (int)HelpInfoEntry.Commands.recordplay,
        DEBUGBACKEND_RECORDRESULTSOFF = (int)HelpInfoEntry.Commands.recordclear,
        DEBUGBACKEND_RECORDDEBUGON = (int)HelpInfoEntry.Commands.recorddebugon,
        DEBUGBACKEND_RECORDDEBUGOFF = (int)HelpInfoEntry.Commands.recorddebugoff,
        DEBUGBACKEND_RECORDON = (int)HelpInfoEntry.Commands.recordon,
        DEBUGBACKEND_RECORDOFF = (int)HelpInfoEntry.Commands.recordoff
    }

    // Return codes, each a key of HelpCategoryBase.m_dctErrorCodesMeaning.
    public enum ReturnCode
    {
        /// <summary>
        /// Several names share one number, e.g. InvalidArguments and MissingArgument are both 3.
        /// Converting such a value to text yields only one of its names, so codes must be compared
        /// by value.
        /// </summary>
        Success = 0,
        /// <summary>
        /// 2 is what ErrorCodes prints as "ClientNotRunning".
        /// </summary>
        FailedCallingService = 2,
        InvalidArguments = 3,
        MissingArgument = 3,
        Enable = 20,
        Disable = 21,
        NotAvailable = 23,
        /// <summary>
        /// 27 prints as "ClientElevationRequired".
        /// </summary>
        ElevationAccess = 27,
        /// <summary>
        /// Every Failed name from here down is 101, printed as "SystemProblem", so these failures
        /// cannot be told apart by code.
        /// </summary>
        FailedGettingResource = 101,
        FailedCreatingObject = 101,
        FailedQueryingInformation = 101,
        FailedGettingInformation = 101,
        FailedCommandProcessing = 101,
        FailedToDeleteShortcut = 101,
        FailedResourcesRetrieve = 101,
        FailedToSaveSettings = 101
    }

    /// <summary>
    /// 0, 3 and 6 print as "ok", "MissingOrInvalidArgs" and "NoPermission"; the two names with
    /// value 3 cannot be told apart.
    /// </summary>
    public enum enumBackendResult
    {
        OK = 0,
        InvalidParameterValueErr = 3,
        XmlValueOutOfRangeErr = 3,
        PermissionDenied = 6
    }

    public partial class HelpInfoEntry
    {
        // Lower-case names: ToString() gives the command name.
        public enum Commands
        {
            /// <summary>
            /// The session and RDP names reuse ConsoleCommands values, so Commands.sendkeys is 33,
            /// the same as ConsoleCommands.SENDKEYS.
            /// </summary>
            connectrdpobj = (int)ConsoleCommands.CONNECTRDPOBJ,
            disconnectrdpobj = (int)ConsoleCommands.DISCONNECTRDPOBJ,
            disconnectallrdp = (int)ConsoleCommands.DISCONNECTALLRDP,
            getsmartsizing = (int)ConsoleCommands.GETSMARTSIZING,
            setsmartsizing = (int)ConsoleCommands.SETSMARTSIZING,
            sendkeys = (int)ConsoleCommands.SENDKEYS,
            sendmouseevents = (int)ConsoleCommands.SENDMOUSEEVENTS,
            sendkeyboardevents = (int)ConsoleCommands.SENDKEYBOARDEVENTS,
            getsessionsinfo = (int)ConsoleCommands.GETSESSIONSINFO,
            disconnectsession = (int)ConsoleCommands.DISCONNECTSESSION,
            uploadfile = (int)ConsoleCommands.UPLOADFILE,
            downloadfile = (int)ConsoleCommands.DOWNLOADFILE,
            /// <summary>
            /// debugpause reuses the internal ID 1004.
            /// </summary>
            debugpause = (int)COMMANDIDS.INTERNAL_DEBUGPAUSE,
            /// <summary>
            /// The record IDs are first defined here and then reused by CmdDefinitions and
            /// COMMANDIDS. The range 1020 to 1027 lies above the internal 1000 to 1010, so the two
            /// sets cannot collide.
            /// </summary>
            recordon = 1020,
            recordoff = 1021,
            recordclear = 1022,
            recordsave = 1023,
            recordload = 1024,
            recordplay = 1025,
            recorddebugon = 1026,
            recorddebugoff = 1027
        }

        public enum ReturnCodes
        {
            /// <summary>
            /// MandatoryParameterNotFound and ParameterValueOutsideRange share 3,
            /// ConnectionProfileBusy's 10 matches CLIENT_BUSY, and UnknownError's 101 matches the
            /// Failed codes.
            /// </summary>
            ok = 0,
            ParameterIdentifierNotFound = 1,
            MandatoryParameterNotFound = 3,
            ParameterValueOutsideRange = 3,
            ConnectionProfileNotFound = 4,
            ConnectionProfileBusy = 10,
            UnknownError = 101
        }
    }
}
