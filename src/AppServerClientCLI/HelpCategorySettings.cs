/*
 * Builds the help text for the twelve settings-related console commands and files it under a
 * category named Settings. The constructor creates the category with its list of command IDs and
 * stores it in category. It then calls one private Add method per command. Each of those methods
 * writes a single HelpInfoEntry into the caller's dictionary, keyed by the command's
 * ConsoleCommands value and carrying the category. An entry holds the command word, argument
 * syntax and meanings, the documented return codes, notes, usage examples and a sample JSON reply
 * split into lines. Nothing here runs a command; it only fills the shared help dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Newtonsoft.Json;

namespace AppServerClientCLI
{
    /// <summary>
    /// The only member reachable from outside is the constructor, and every Add method below is
    /// private and called once from it. An instance therefore leaves behind only its category and
    /// the entries written into the caller's dictionary.
    /// </summary>
    public class HelpCategorySettings : HelpCategoryBase
    {
        /// <summary>
        /// Takes the dictionary by ref but never reassigns it, so the caller's own dictionary
        /// object receives the twelve entries. Dictionary.Add throws ArgumentException on a
        /// repeated key. Passing a dictionary that already holds any of these IDs therefore stops
        /// construction at that command, with the entries before it already added.
        /// </summary>
        internal HelpCategorySettings(ref Dictionary<int, HelpInfoEntry> dctHelp)
        {
            //create Command Category Object
            HelpCategory cat = new HelpCategory();
            // Category name shown for this group of commands.
            cat.name = "Settings";
            // Twelve IDs, listed in the same order as the Add calls below. A command added to this
            // array needs a matching Add method and call, and the reverse, or the category and the
            // dictionary disagree.
            cat.commands = new int[]
            {
                (int)ConsoleCommands.GETSETTINGS,
                (int)ConsoleCommands.SETSETTINGS,
                (int)ConsoleCommands.SETTINGSINFO,
                (int)ConsoleCommands.FACTORYRESET,
                (int)ConsoleCommands.LISTAVAILABLEBROWSERS,
                (int)ConsoleCommands.LISTAVAILABLESSOPROVIDERS,
                (int)ConsoleCommands.LISTAVAILABLEDISPLAYS,
                (int)ConsoleCommands.LISTAVAILABLECAMERAS,
                (int)ConsoleCommands.LISTAVAILABLEDEVICES,
                 (int)ConsoleCommands.LISTAVAILABLESCANNERS,
                 (int)ConsoleCommands.ISSSOENABLED,
                 (int)ConsoleCommands.SELECTANDENABLESSO
            };
            // Must come before the Add calls, because each of them reads category and copies it
            // into its entry's category member. If this line moved below them, the entries would
            // carry whatever category held before.
            category = cat;

            // Each call passes the same dictionary and category. Neither ref parameter is
            // reassigned inside the Add methods, so the only effect of a call is the one entry it
            // adds.
            AddGetSettings(ref dctHelp, ref category);
            AddSetSettings(ref dctHelp, ref category);
            AddSettingsInfo(ref dctHelp, ref category);
            AddFactoryReset(ref dctHelp, ref category);
            AddListAvailableBrowsers(ref dctHelp, ref category);
            // The SSO provider list is registered before the SSO state and enable commands.
            // Insertion order does not matter for lookups by ID.
            AddListAvailableSsoProviders(ref dctHelp, ref category);
            AddListAvailableDisplays(ref dctHelp, ref category);
            AddListAvailableCameras(ref dctHelp, ref category);
            AddListAvailableDevices(ref dctHelp, ref category);
            AddListAvailableScanners(ref dctHelp, ref category);
            AddIsSSOEnabled(ref dctHelp, ref category);
            // SELECTANDENABLESSO is documented under the command word enablesso, so the constant
            // name and the word a user types differ.
            AddEnableSSO(ref dctHelp, ref category);
        }

        #region some very simple methods
        /// <summary>
        /// Registers help for reading settings. Both -id and -settings are optional, so the
        /// examples show the call with no connection, with a connection, and with a comma-separated
        /// setting list such as incognitomode,username. The notes hold only a heading line. The
        /// sample output documents two reply shapes: one under a connection object and one under a
        /// global object. The literal ... lines in the sample mean the lines taken together are not
        /// valid JSON.
        /// </summary>
        private void AddGetSettings(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // Keyed by the GETSETTINGS value. The returns array lists three codes: Success,
            // InvalidArguments and FailedCallingService.
            dctHelp.Add((int)ConsoleCommands.GETSETTINGS, new HelpInfoEntry
            {
                command = "getsettings",
                description = "fetches settings of a connection or generic to Parallels Client.",
                arguments = "[-id ras:5] [-settings settingname1[,settingname2]]",
                argsmeaning = new HelpArgEntry[] { new HelpArgEntry { name = "id", mandatory = false, description = "Specify the connection ID to use." },
                                                new HelpArgEntry { name = "settings", mandatory = false, description = "Specify which settings to get." }
                                                },
                returns = new int[] { (int)ReturnCode.Success, (int)ReturnCode.InvalidArguments, (int)ReturnCode.FailedCallingService },
                notes = new string[]
                {
                    "Possible settings and their relative information:"
                },
                examples= new string[] 
                { 
                    "",
                    "-id ras:5/rdp:5",
                    "-id ras:5/rdp:5 -settings incognitomode,username"
                },
                output = new string[]
                {
                    "For a Connection the returned data is as follows",
                    "{",
                    "  \"Result\": \"ok\",",
                    "  \"connection\": {",
                    "    \"server\": \"server1\",",
                    "    \"port\": 443,",
                    "    \"mode\": 2,",
                    "    \"alias\": \"RAS Server 1\",",
                    "    \"backup\": [",
                    "      {",
                    "        \"server\": \"backup1\",",
                    "        \"port\": 443,",
                    "        \"connectionmode\": 2",
                    "      },",
                    "      {",
                    "        \"server\": \"backup2\",",
                    "        \"port\": 443,",
                    "        \"connectionmode\": 2",
                    "      }",
                    "    ],",
                    "    \"publicipsvcurl\": \"https://api.ipify.org?format=json\",",
                    "    ...",
                    "    \"disablerdpudp\": 0" ,
                    "  }",
                    "}",
                    "",
                    "For generic client settings data is as follows",
                    "{",
                    "  \"Result\": \"ok\",",
                    "  \"global\": {",
                    "    \"modernui\": 0,",
                    "    \"appearance\": 0,",
                    "    \"banner\": 0,",
                    "    ...",
                    "    \"telemetry\": 1",
                    "  }",
                    "}"
                },
                category = cat
            }
            );
        }
        /// <summary>
        /// Registers help for writing settings. Here -settings is mandatory and takes name=value
        /// pairs separated by commas, for example incognitomode=1,username=myuser. For that reason
        /// MissingArgument is documented as a return code here, which the read command does not
        /// list.
        /// </summary>
        private void AddSetSettings(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // The sample output documents how a partial write is reported. For a connection, the
            // reply has arrays named set, notvalidvalues and invalidentries. For global settings,
            // it has notallowedentries, invalidentries and set, so one call can succeed for some
            // names and reject others.
            dctHelp.Add((int)ConsoleCommands.SETSETTINGS, new HelpInfoEntry
            {
                command = "setsettings",
                description = "updates settings from a connection or generic to Parallels Client.",
                arguments = "[-id ras:5] -settings settingname1=0[,settings2=1]",
                argsmeaning = new HelpArgEntry[] { new HelpArgEntry { name = "id", mandatory = false, description = "Specify the connection ID to use." },
                                                new HelpArgEntry { name = "settings", mandatory = true, description = "Specify which setting to set." }
                                                },
                returns = new int[] { (int)ReturnCode.Success,
                                      (int)ReturnCode.InvalidArguments,
                                      (int)ReturnCode.MissingArgument,
                                      (int)ReturnCode.FailedCallingService },
                notes = new string[]
                {
                    "Possible settings and their relative information:"
                },
                examples = new string[]
                {
                    "-id ras:5/rdp:5 -settings incognitomode=1,username=myuser"
                },
                output = new string[]
                {
                    "For a Connection the returned data is as follows",
                    "{",
                    "  \"Result\": \"ok\",",
                    "  \"connection\": {",
                    "    \"set\": [",
                    "      \"computername\"",
                    "    ],",
                    "    \"notvalidvalues\": [",
                    "      \"scannertechnology\"",
                    "    ],",
                    "    \"invalidentries\": [",
                    "      \"invalid\"",
                    "    ]",
                    "  }",
                    "}",
                    "",
                    "For generic client settings data is as follows",
                    "{",
                    "  \"Result\": \"ok\",",
                    "  \"global\": {",
                    "    \"notallowedentries\": [",
                    "      \"clearcookiesonexit\"",
                    "    ],",
                    "    \"invalidentries\": [",
                    "      \"invalid\"",
                    "    ],",
                    "    \"set\": [",
                    "      \"telemetry\"",
                    "    ]",
                    "  }",
                    "}"
                },
                category = cat
            }
            );
        }
        /// <summary>
        /// Registers help for settings metadata. It has three optional arguments, and
        /// -withdescription is a bare flag with no value. The note states that leaving out
        /// -settings returns information about every setting. The examples show no filter, one
        /// setting and two comma-separated settings.
        /// </summary>
        private void AddSettingsInfo(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // The sample output shows the metadata format for each setting: type, profile, read
            // and write access, and, where present, limits and enum lists. For example,
            // autorefreshtime carries min 15 and max 9999. ssowrapprovidername is readable but has
            // write DenyAlways, and password is writable but has read DenyAlways. Connection
            // settings add conntype, and some give the profile as an array of objects instead of a
            // string.
            dctHelp.Add((int)ConsoleCommands.SETTINGSINFO, new HelpInfoEntry
            {
                command = "settingsinfo",
                description = "gets information about settings.",
                arguments = "[-id ras:61] [-settings settingname1[,settingname2]] [-withdescription]",
                argsmeaning = new HelpArgEntry[] { new HelpArgEntry { name = "id", mandatory = false, description = "connection ID."},
                                                   new HelpArgEntry { name = "settings", mandatory = false, description = "specific settings."},
                                                   new HelpArgEntry { name = "withdescription", mandatory = false, description = "When set, data will include settings and enum values descriptions."},
                                                   },
                returns = new int[] { (int)ReturnCode.Success, (int)ReturnCode.InvalidArguments, (int)ReturnCode.FailedCallingService },
                notes = new string[]
                {
                    "If you do not specify any settings, information about all possible settings will be returned."
                },
                examples = new string[]
                {
                    "",
                    "-settings modernui",
                    "-settings modernui,computername"
                },
                output = new string[]
                {
                    "Settings information output includes the type, access, profile information and description",
                    "{",
                    "  \"Result\": \"ok\",",
                    "  \"global\": {",
                    "    \"modernui\": {",
                    "      \"type\": \"bool\",",
                    "      \"profile\": \"ModernUI\",",
                    "      \"read\": \"Allow\",",
                    "      \"write\": \"Allow\",",
                    "      \"description\": \"Enable or disable the Modern interface.\"",
                    "    },",
                    "    \"appearance\": {",
                    "      \"enum\": [",
                    "        \"0 = System\",",
                    "        \"1 = Light\",",
                    "        \"2 = Dark\"",
                    "      ],",
                    "      \"type\": \"int\",",
                    "      \"profile\": \"AppAppearance\",",
                    "      \"read\": \"Allow\",",
                    "      \"write\": \"Allow\",",
                    "      \"description\": \"Change the color theme used by the application.\"",
                    "    },",
                    "    \"autorefreshtime\": {",
                    "      \"min\": 15,",
                    "      \"max\": 9999,",
                    "      \"type\": \"int\",",
                    "      \"profile\": \"AutoRefreshTime_Mins\",",
                    "      \"read\": \"Allow\",",
                    "      \"write\": \"Allow\",",
                    "      \"description\": \"Specifies the time in minutes for the automatic refresh.\"",
                    "    },",
                    "    \"logduration\": {",
                    "      \"min\": 3600,",
                    "      \"max\": 259200,",
                    "      \"oob\": 0,",
                    "      \"type\": \"int\",",
                    "      \"profile\": \"LogDuration\",",
                    "      \"read\": \"Allow\",",
                    "      \"write\": \"Allow\",",
                    "      \"description\": \"Specifies the time in milliseconds after which the logs will return to the Standard level.\"",
                    "    },",
                    "    \"ssowrapproviderguid\": {",
                    "      \"type\": \"guid\",",
                    "      \"profile\": \"SSOProvGUID\",",
                    "      \"read\": \"Allow\",",
                    "      \"write\": \"Allow\",",
                    "      \"description\": \"Specify the GUID of the third-party SSO component.\"",
                    "    },",
                    "    \"ssowrapprovidername\": {",
                    "      \"type\": \"string\",",
                    "      \"profile\": \"SSOProvName\",",
                    "      \"read\": \"Allow\",",
                    "      \"write\": \"DenyAlways\",",
                    "      \"description\": \"The name of the third-party SSO component.\"",
                    "    }",
                    "...",
                    "  },",
                    "  \"connection\": {",
                    "    \"server\": {",
                    "      \"min\": 1,",
                    "      \"max\": 255,",
                    "      \"type\": \"string\",",
                    "      \"profile\": [{ \"Conn0000\": [\"Server\"] }],",
                    "      \"conntype\": 3,",
                    "      \"read\": \"Allow\",",
                    "      \"write\": \"Allow\",",
                    "      \"description\": \"Specify the server name or IP address.\"",
                    "    },",
                    "    \"mode\": {",
                    "      \"enumras\": [0, 1, 2, 3],",
                    "      \"enumrdp\": [4],",
                    "      \"type\": \"int\",",
                    "      \"profile\": [{ \"Conn0000\": [\"Mode\"] }],",
                    "      \"conntype\": 3,",
                    "      \"read\": \"Allow\",",
                    "      \"write\": \"Allow\",",
                    "      \"description\": \"Specify the connection mode to use.\"",
                    "    },",
                    "    \"autologin\": {",
                    "      \"type\": \"bool\",",
                    "      \"profile\": \"EnableAutoLogon\",",
                    "      \"conntype\": 3,",
                    "      \"read\": \"Allow\",",
                    "      \"write\": \"Allow\",",
                    "      \"description\": \"When enabled, Parallels Client will connect automatically on startup.\"",
                    "    },",
                    "    \"password\": {",
                    "      \"min\": 0,",
                    "      \"max\": 127,",
                    "      \"type\": \"string\",",
                    "      \"profile\": \"Password\",",
                    "      \"conntype\": 3,",
                    "      \"read\": \"DenyAlways\",",
                    "      \"write\": \"Allow\",",
                    "      \"description\": \"Specify the password to use.\"",
                    "    },",
                    "    \"computername\": {",
                    "      \"min\": 0,",
                    "      \"max\": 15,",
                    "      \"type\": \"string\",",
                    "      \"profile\": \"ComputerName\",",
                    "      \"conntype\": 3,",
                    "      \"read\": \"Allow\",",
                    "      \"write\": \"Allow\",",
                    "      \"description\": \"Specifies the name that your computer will use during a remote desktop session.\"",
                    "    }",
                    "  }",
                    "...",
                    "}"
                },
                category = cat
            }
            );
        }
        /// <summary>
        /// Registers help for the reset command. The single optional -id narrows the reset to one
        /// connection. Without it, the description says all connections are deleted and all
        /// settings return to defaults. This is the only entry in this category whose returns
        /// include FailedToSaveSettings.
        /// </summary>
        private void AddFactoryReset(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // The notes list what a connection reset keeps (host, user, domain and password
            // details, proxy information and RDP programs to start) and warn that the action
            // cannot be undone. The sample output is the global block of default values the reply
            // contains.
            dctHelp.Add((int)ConsoleCommands.FACTORYRESET, new HelpInfoEntry
            {
                command = "factoryreset",
                description = "deletes all connections and resets all settings to the default values or resets connection settings.",
                arguments = "[-id ras:61]",
                argsmeaning = new HelpArgEntry[] { new HelpArgEntry { name = "id", mandatory = false, description = "When used, only the connection passedsettings will be reset."} },
                returns = new int[] { (int)ReturnCode.Success, (int)ReturnCode.InvalidArguments, (int)ReturnCode.FailedToSaveSettings, (int)ReturnCode.FailedCallingService },
                notes = new string[]
                {
                    "When resetting a connection, some settings will not be reset. These are:",
                    "  Connection information like Host name, Username, domain and password",
                    "  Proxy information",
                    "  Programs to start (standard RDP connection)",
                    "",
                    "Use with caution as these actions are not reversible."
                },
                examples = new string[]
                {
                    ""
                },
                output = new string[]
                {
                    "{",
                    "  \"Result\": \"ok\",",
                    "  \"global\": {",
                    "    \"modernui\": 1,",
                    "    \"appearance\": 0,",
                    "    \"banner\": 0,",
                    "    \"autorefresh\": 1,",
                    "    \"autorefreshtime\": 60,",
                    "    \"oncloseallsessions\": 0,",
                    "    \"loglevel\": 3,",
                    "    \"logduration\": 0,",
                    "    \"checkforupdate\": 0,",
                    "    \"avdclienttype\": 1,",
                    "    \"ssoforcethirdparty\": 0,",
                    "    \"ssowrapproviderguid\": \"\",",
                    "    \"language\": 0,",
                    "    \"hidelauncher\": 0,",
                    "    \"launchonstartup\": 1,",
                    "    \"redirectfxusbredir\": 0,",
                    "    \"showconnectionstree\": 1,",
                    "    \"keepapprunning\": 1,",
                    "    \"sslnowarn\": 0,",
                    "    \"autoaddras\": 1,",
                    "    \"donotpromptautoaddras\": 0,",
                    "    \"refreshconnectiononapplaunch\": 1,",
                    "    \"clearcookiesonexit\": 1,",
                    "    \"autocloseerrormsgs\": 0,",
                    "    \"swapmousebuttons\": 0,",
                    "    \"dpiaware\": 1,",
                    "    \"turnoffudponclient\": 0,",
                    "    \"autoinstallfonts\": 0,",
                    "    \"rawprinting\": 1,",
                    "    \"usefontsimageswhereneeded\": 0,",
                    "    \"cacheembeddedfonts\": 1,",
                    "    \"dynamicprinterredir\": 1,",
                    "    \"telemetry\": 1",
                    "  }",
                    "}"
                },
                category = cat
            }
            );
        }

        /// <summary>
        /// Registers help for listing external browsers. The entry sets no arguments, argsmeaning
        /// or notes, so those members keep whatever value HelpInfoEntry gives them by default.
        /// </summary>
        private void AddListAvailableBrowsers(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // Each path in the sample output is JSON-escaped twice in C#. The literal
            // \"\\\"C:\\\\Program Files... produces the text "\"C:\\Program Files...", which is a
            // JSON string whose value itself starts and ends with a quote character.
            dctHelp.Add((int)ConsoleCommands.LISTAVAILABLEBROWSERS, new HelpInfoEntry
            {
                command = "listavailablebrowsers",
                description = "gets a list of available browsers to use as external browsers for web authentication.",
                returns = new int[] { (int)ReturnCode.Success, (int)ReturnCode.InvalidArguments, (int)ReturnCode.FailedCallingService },
                examples = new string[]
                {
                    ""
                },
                output = new string[]
                {
                    "{",
                    "  \"Result\": \"ok\",",
                    "  \"browsers\": [",
                    "    {",
                    "      \"name\": \"Google Chrome\",",
                    "      \"path\": \"\\\"C:\\\\Program Files\\\\Google\\\\Chrome\\\\Application\\\\chrome.exe\\\"\",",
                    "      \"default\": true",
                    "    },",
                    "    {",
                    "      \"name\": \"Microsoft Edge\",",
                    "      \"path\": \"\\\"C:\\\\Program Files (x86)\\\\Microsoft\\\\Edge\\\\Application\\\\msedge.exe\\\"\",",
                    "      \"default\": false",
                    "    }",
                    "  ]",
                    "}"
                },
                category = cat
            }
            );
        }

        /// <summary>
        /// Registers help for listing the credential providers available for SSO wrapping. It takes
        /// no arguments. The sample output is a providers array of name and id pairs, with each id
        /// written as a braced GUID string.
        /// </summary>
        private void AddListAvailableSsoProviders(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // Returns the same three codes as the browser listing.
            dctHelp.Add((int)ConsoleCommands.LISTAVAILABLESSOPROVIDERS, new HelpInfoEntry
            {
                command = "listavailablessoproviders",
                description = "gets a list of available third-party credential providers to use with SSO wrapping.",
                returns = new int[] { (int)ReturnCode.Success, (int)ReturnCode.InvalidArguments, (int)ReturnCode.FailedCallingService },
                examples = new string[]
                {
                    ""
                },
                output = new string[]
                {
                    "{",
                    "  \"Result\": \"ok\",",
                    "  \"providers\": [",
                    "    {",
                    "      \"name\": \"Automatic Redeployment Credential Provider\",",
                    "      \"id\": \"{01A30791-40AE-4653-AB2E-FD210019AE88}\"",
                    "    },",
                    "    {",
                    "      \"name\": \"Smartcard Reader Selection Provider\",",
                    "      \"id\": \"{1b283861-754f-4022-ad47-a5eaaa618894}\"",
                    "    },",
                    "    {",
                    "      \"name\": \"Smartcard WinRT Provider\",",
                    "      \"id\": \"{1ee7337f-85ac-45e2-a23c-37c753209769}\"",
                    "    },",
                    "    {",
                    "      \"name\": \"PicturePasswordLogonProvider\",",
                    "      \"id\": \"{2135f72a-90b5-4ed3-a7f1-8bb705ac276a}\"",
                    "    },",
                    "    {",
                    "      \"name\": \"GenericProvider\",",
                    "      \"id\": \"{25CBB996-92ED-457e-B28C-4774084BD562}\"",
                    "    },",
                    "    {",
                    "      \"name\": \"FaceCredentialProvider\",",
                    "      \"id\": \"{8AF662BF-65A0-4D0A-A540-A338A999D36F}\"",
                    "    },",
                    "    {",
                    "      \"name\": \"Smartcard Credential Provider\",",
                    "      \"id\": \"{8FD7E19C-3BF7-489B-A72C-846AB3678C96}\"",
                    "    },",
                    "    {",
                    "      \"name\": \"FIDO Credential Provider\",",
                    "      \"id\": \"{F8A1793B-7873-4046-B2A7-1F318747F427}\"",
                    "    }",
                    "  ]",
                    "}"
                },
                category = cat
            }
            );
        }

        /// <summary>
        /// Registers help for listing displays. The sample output holds one display with its index,
        /// a primary flag, and a monitorrect object giving top, left, bottom and right, for example
        /// bottom 2104 and right 3348 with top and left at 0.
        /// </summary>
        private void AddListAvailableDisplays(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // No arguments are defined, so only the three common return codes are listed.
            dctHelp.Add((int)ConsoleCommands.LISTAVAILABLEDISPLAYS, new HelpInfoEntry
            {
                command = "listavailabledisplays",
                description = "gets a list of available displays.",
                returns = new int[] { (int)ReturnCode.Success, (int)ReturnCode.InvalidArguments, (int)ReturnCode.FailedCallingService },
                examples = new string[]
                {
                    ""
                },
                output = new string[]
                {
                    "{",
                    "  \"Result\": \"ok\",",
                    "  \"display\": [",
                    "    {",
                    "      \"index\": 0,",
                    "      \"primary\": true,",
                    "      \"monitorrect\": {",
                    "        \"top\": 0,",
                    "        \"left\": 0,",
                    "        \"bottom\": 2104,",
                    "        \"right\": 3348",
                    "      }",
                    "    }",
                    "  ]",
                    "}"
                },
                category = cat
            }
            );
        }
        /// <summary>
        /// Registers help for listing video capture devices. Unlike the browser, display and
        /// scanner listings, its returns also include FailedGettingInformation.
        /// </summary>
        private void AddListAvailableCameras(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // In the sample ids, each \\\\ in the C# literal becomes \\ in the text, so the first
            // id is shown as "\\?\\camera\\id\\1". That is valid JSON escaping of single
            // backslashes.
            dctHelp.Add((int)ConsoleCommands.LISTAVAILABLECAMERAS, new HelpInfoEntry
            {
                command = "listavailablecameras",
                description = "gets a list of available video capturing devices.",
                returns = new int[] { (int)ReturnCode.Success, (int)ReturnCode.InvalidArguments, (int)ReturnCode.FailedGettingInformation, (int)ReturnCode.FailedCallingService },
                examples = new string[]
                {
                    ""
                },
                output = new string[]
                {
                    "{",
                    "  \"Result\": \"ok\",",
                    "  \"camera\": [",
                    "    {",
                    "      \"id\": \"\\\\?\\\\camera\\\\id\\\\1\",",
                    "      \"name\": \"Camera 1\"",
                    "    },",
                    "    {",
                    "      \"id\": \"\\\\?\\\\camera\\\\id\\\\2\",",
                    "      \"name\": \"Camera 2\"",
                    "    },",
                    "    {",
                    "      \"id\": \"\\\\?\\\\camera\\\\id\\\\3\",",
                    "      \"name\": \"Camera 3\"",
                    "    }",
                    "  ]",
                    "}"
                },
                category = cat 
            }
            );
        }
        /// <summary>
        /// Registers help for listing other supported devices. It documents the same four return
        /// codes as the camera listing, and its sample uses a device array whose entries put name
        /// before id.
        /// </summary>
        private void AddListAvailableDevices(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // The ids use the same double escaping as the camera sample.
            dctHelp.Add((int)ConsoleCommands.LISTAVAILABLEDEVICES, new HelpInfoEntry
            {
                command = "listavailabledevices",
                description = "gets a list of other supported devices.",
                returns = new int[] { (int)ReturnCode.Success, (int)ReturnCode.InvalidArguments, (int)ReturnCode.FailedGettingInformation, (int)ReturnCode.FailedCallingService },
                examples = new string[]
                {
                    ""
                },
                output = new string[]
                {
                    "{",
                    "  \"Result\": \"ok\",",
                    "  \"device\": [",
                    "    {",
                    "      \"name\": \"Device 1\",",
                    "      \"id\": \"\\\\?\\\\device\\\\id\\\\1\"",
                    "    },",
                    "    {",
                    "      \"name\": \"Device 2\",",
                    "      \"id\": \"\\\\?\\\\device\\\\id\\\\2\"",
                    "    },",
                    "    {",
                    "      \"name\": \"Device 3\",",
                    "      \"id\": \"\\\\?\\\\device\\\\id\\\\3\"",
                    "    }",
                    "  ]",
                    "}"
                },
                category = cat
            }
            );
        }
        /// <summary>
        /// Registers help for listing scanners. The sample output groups the scanners under a twain
        /// key. Each scanner shows name, family, a numeric id, version, manufacturer, and the
        /// protocol version split into protocolmajor and protocolminor, for example 2 and 1.
        /// </summary>
        private void AddListAvailableScanners(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // No arguments are defined; the three common return codes apply.
            dctHelp.Add((int)ConsoleCommands.LISTAVAILABLESCANNERS, new HelpInfoEntry
            {
                command = "listavailablescanners",
                description = "gets a list of available scanners.",
                returns = new int[] { (int)ReturnCode.Success, (int)ReturnCode.InvalidArguments, (int)ReturnCode.FailedCallingService },
                examples = new string[]
                {
                    ""
                },
                output = new string[]
                {
                    "{",
                    "  \"Result\": \"ok\",",
                    "  \"twain\": [",
                    "    {",
                    "      \"name\": \"TWAIN2 Software Scanner\",",
                    "      \"family\": \"Software Scan\",",
                    "      \"id\": 1076,",
                    "      \"version\": \"2.1.4 sample release 32bit\",",
                    "      \"manufacturer\": \"TWAIN Working Group\",",
                    "      \"protocolmajor\": 2,",
                    "      \"protocolminor\": 1",
                    "    },",
                    "    {",
                    "      \"name\": \"TWAIN_32 Sample Source\",",
                    "      \"family\": \"TWAIN\",",
                    "      \"id\": 1077,",
                    "      \"version\": \"Version 1.603 01/18/1999\",",
                    "      \"manufacturer\": \"TWAIN Working Group\",",
                    "      \"protocolmajor\": 1,",
                    "      \"protocolminor\": 6",
                    "    }",
                    "  ]",
                    "}"
                },
                category = cat
            }
            );
        }
        /// <summary>
        /// Registers help for the SSO state check. Besides Success, the returns include Enable and
        /// Disable. The sample output puts Enable in Result instead of ok, so the state is reported
        /// through the Result value.
        /// </summary>
        private void AddIsSSOEnabled(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // It takes no arguments, so the only example is the bare command.
            dctHelp.Add((int)ConsoleCommands.ISSSOENABLED, new HelpInfoEntry
            {
                command = "isssoenabled",
                description = "checks whether the SSO component is enabled.",
                returns = new int[] { (int)ReturnCode.Success, (int)ReturnCode.InvalidArguments, (int)ReturnCode.FailedCallingService, (int)ReturnCode.Enable, (int)ReturnCode.Disable },
                examples = new string[]
                {
                    ""
                },
                output = new string[]
                {
                    "{",
                    "  \"Result\": \"Enable\"",
                    "}"
                },
                category = cat
            }
            );
        }
        /// <summary>
        /// Registers help for switching the SSO component on or off. All three flags are optional.
        /// Per the argument text, -reboot is not evaluated together with -disable, and
        /// -failelevation makes the command fail with ElevationAccess instead of elevating. That is
        /// why ElevationAccess appears in the returns.
        /// </summary>
        private void AddEnableSSO(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // The key is SELECTANDENABLESSO but the command word is enablesso. The examples show
            // enabling, enabling with a reboot, and disabling.
            dctHelp.Add((int)ConsoleCommands.SELECTANDENABLESSO, new HelpInfoEntry
            {
                command = "enablesso",
                description = "enables or disables the SSO component.",
                arguments = "[-disable] [-reboot] [-failelevation]",
                argsmeaning = new HelpArgEntry[] { new HelpArgEntry { name = "disable", mandatory = false, description = "When used, the SSO component is disabled."},
                                                   new HelpArgEntry { name = "reboot", mandatory = false, description = "When used, the computer is rebooted after SSO is enabled. Not evaluated when the component is disabled."},
                                                   new HelpArgEntry { name = "failelevation", mandatory = false, description = "When used, if the Parallels client needs to be elevated, command will fail with ElevationAccess error."}
                                                   },
                returns = new int[] { (int)ReturnCode.Success, (int)ReturnCode.InvalidArguments, (int)ReturnCode.ElevationAccess, (int)ReturnCode.FailedCallingService },
                examples = new string[]
                {
                    "",
                    "-reboot",
                    "-disable"
                },
                output = new string[]
                {
                    "{",
                    "  \"Result\": \"ok\"",
                    "}"
                },
                category = cat
            }
            ) ;
        }
        #endregion
    }
}
