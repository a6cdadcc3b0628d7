/*
 * Builds the Connections help category: listing, adding, updating, duplicating and deleting
 * connections, plus reading, setting and clearing the shared device configuration. The constructor
 * creates a HelpCategory with eight command keys and stores it in the inherited static category
 * field. It then calls one private Add method per command, and each adds one HelpInfoEntry to the
 * caller's dictionary keyed by that command's ConsoleCommands value. Each entry's output field is
 * a fixed sample of the JSON reply, one string per printed line. Its returns field lists keys of
 * m_dctErrorCodesMeaning.
 */
using System.Collections.Generic;

namespace AppServerClientCLI
{
    public class HelpCategoryConnections : HelpCategoryBase
    {
        /// <summary>
        /// The dictionary must not already hold any of the eight keys, since each Add method uses
        /// Dictionary.Add, which throws ArgumentException on a duplicate key.
        /// </summary>
        internal HelpCategoryConnections(ref Dictionary<int, HelpInfoEntry> dctHelp)
        {
            HelpCategory cat = new HelpCategory();
            cat.name = "Connections";
            
            // Sets which commands the category shows and in what order; every value here gets a
            // matching entry from the calls below.
            cat.commands = new int[]
            {
                (int)ConsoleCommands.LISTCONNECTIONS,
                (int)ConsoleCommands.ADDCONNECTION,
                (int)ConsoleCommands.UPDATECONNECTION,
                (int)ConsoleCommands.DUPLICATECONNECTION,
                (int)ConsoleCommands.DELETECONNECTION,
                (int)ConsoleCommands.GETSHAREDDEVICE,
                (int)ConsoleCommands.SETSHAREDDEVICE,
                (int)ConsoleCommands.CLEARSHAREDDEVICE,
            };

            // Assigned before the Add calls, because they receive category by reference and would
            // otherwise stamp the previous category, or null, into each entry.
            category = cat;

            // Calls follow the same order as the commands array, so dictionary insertion order
            // matches the category's listing order.
            AddListConnections(ref dctHelp, ref category);
            AddAddConnection(ref dctHelp, ref category);
            AddUpdateConnection(ref dctHelp, ref category);
            AddDuplicateConnection(ref dctHelp, ref category);
            AddDeleteConnection(ref dctHelp, ref category);
            AddGetSharedDevice(ref dctHelp, ref category);
            AddSetSharedDevice(ref dctHelp, ref category);
            AddClearSharedDevice(ref dctHelp, ref category);
        }

        private void AddListConnections(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // Both filters are optional, and the empty first example stands for listing
            // everything. Connection ids in the sample take the form type:number, such as ras:1.
            // That is the same form that updateconnection, duplicateconnection and
            // deleteconnection expect for -id. The sample connectionmode and status members are
            // plain numbers.
            dctHelp.Add((int)ConsoleCommands.LISTCONNECTIONS, new HelpInfoEntry
            {
                command = "listconnections",
                description = "provides information on existing connections.",
                arguments = "[-type ras/rdp] [-matchname name]",
                argsmeaning = new HelpArgEntry[] {
                    new HelpArgEntry{ name = "type", mandatory = false, description = "Specifies the type of the connection to list, which can be either RAS or RDP." },
                    new HelpArgEntry{ name = "matchname", mandatory = false, description = "If specified, only connections which contain the matchname value will be displayed." },
                },
                returns = new int[] { 0, 2, 101 },
                examples = new string[] {"",                      "-type ras",
                                         "-type rdp",             "-matchname development"},
                output = new string[] { "{",
                                        " \"Result\": \"ok\",",
                                        " \"connections\": [",
                                        "  {",
                                        "   \"id\": \"ras:1\",",
                                        "   \"alias\": \"RAS Connection 1\",",
                                        "   \"server\": \"Server 1\",",
                                        "   \"username\": \"user1\",",
                                        "   \"connectionmode\": 2,",
                                        "   \"status\": 1",
                                        "  },",
                                        "  {",
                                        "   \"id\": \"ras:2\",",
                                        "   \"alias\": \"RAS Connection 2\",",
                                        "   \"server\": \"Server 2\",",
                                        "   \"username\": \"user2\",",
                                        "   \"connectionmode\": 2,",
                                        "   \"status\": 0",
                                        "  },",
                                        "  {",
                                        "   \"id\": \"rdp:1\",",
                                        "   \"alias\": \"RDP Connection 1\",",
                                        "   \"server\": \"Server 1\",",
                                        "   \"username\": \"user1\",",
                                        "   \"connectionmode\": 4,",
                                        "   \"status\": 1",
                                        "  }",
                                        " ]", "}" },
                category = cat
            });
        }

        private void AddAddConnection(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // No argument is marked mandatory. The notes split two paths: no arguments, or -type
            // alone, opens the UI, while a server, username and password together add the
            // connection without UI. Beyond success, returns covers missing or invalid arguments
            // (3), a server and friendly name already in use (5), missing permission (6) and the
            // CLI running at a higher process privilege (22). The description states 443 as the
            // default -port.
            dctHelp.Add((int)ConsoleCommands.ADDCONNECTION, new HelpInfoEntry
            {
                command = "addconnection",
                description = "creates a new connection with or without showing the UI.",
                arguments = "[-type ras/rdp] [-server 10.2.3.4]  [-username user] [-password pwd] [-alias alias] [-mode 0] [-port 443] [-window 12345]",
                argsmeaning = new HelpArgEntry[] {
                    new HelpArgEntry{ name = "type", mandatory = false, description = "Specify the type of connection to add, which can be either RAS or RDP." },
                    new HelpArgEntry{ name = "server", mandatory = false, description = "Specify the server to connect to." },
                    new HelpArgEntry{ name = "username", mandatory = false, description = "Specify the username." },
                    new HelpArgEntry{ name = "password", mandatory = false, description = "Specify the password." },
                    new HelpArgEntry{ name = "alias", mandatory = false, description = "Specify the display name of the connection." },
                    new HelpArgEntry{ name = "mode", mandatory = false, description = "Specify the connection mode." },
                    new HelpArgEntry{ name = "port", mandatory = false, description = "Specify the port to connect to. If not specified, port 443 will be used." },
                    new HelpArgEntry{ name = "window", mandatory = false, description = "Specify the window handle that will be used as the parent to any UI required." },
                },
                returns = new int[] { 0, 2, 3, 5, 6, 22, 101 },
                notes = new string[]{
                    "If you do not pass any arguments, or specify the type only, the UI will be used to enter the remaining information.",
                    "If you need to add a connection without UI, you need to specify the server, username and password. Other arguments are optional."                                    
                },
                examples = new string[] {"",
                                         " -type rdp",
                                         " -type ras -server myserver -username user -password pwd",
                                         " -type rdp -server myserver -username user -password pwd"},
                output = new string[] { "{", 
                    " \"Result\": \"ok\",",
                    " \"id\": \"ras:1\",",
                    " \"alias\": \"RAS Connection 1\",",
                    " \"server\": \"Server1\",",
                    " \"username\": \"user\",",
                    " \"connectionmode\": 2,",
                    " \"status\": 0",
                "}" },
                category = cat
            });
        }

        private void AddUpdateConnection(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // Three of the four arguments are mandatory, which the arguments text shows by leaving
            // only -hwid in brackets. Code 4 covers an invalid connection id; returns is written
            // as 0, 2, 4, 3, 101 rather than in ascending order.
            dctHelp.Add((int)ConsoleCommands.UPDATECONNECTION, new HelpInfoEntry
            {
                command = "updateconnection",
                description = "changes credentials and (optionally) hardware ID.",
                arguments = "-id ras:5 -username user -password pwd [ -hwid dummyhwid ]",
                argsmeaning = new HelpArgEntry[] {
                    new HelpArgEntry{ name = "id", mandatory = true, description = "Specify the connection ID to update." },
                    new HelpArgEntry{ name = "username", mandatory = true, description = "Specify the new username." },
                    new HelpArgEntry{ name = "password", mandatory = true, description = "Specify the new password." },
                    new HelpArgEntry{ name = "hwid", mandatory = false, description = "Specify a device hardware ID (could be a fake one)." }
                },
                returns = new int[] { 0,  2, 4, 3, 101 },
                examples = new string[] { "-id ras:5 -username user -password pwd", "-id ras:5 -username user -password pwd -hwid myhwid" },
                output = new string[] { "{", " \"Result\": \"ok\"", "}" },
                category = cat
            });
        }

        private void AddDuplicateConnection(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // Takes only the mandatory -id. The sample reply describes the new copy: it has its
            // own id and the source alias with a "(1)" suffix.
            dctHelp.Add((int)ConsoleCommands.DUPLICATECONNECTION, new HelpInfoEntry
            {
                command = "duplicateconnection",
                description = "duplicates an existing connection.",
                arguments = "-id ras:5",
                argsmeaning = new HelpArgEntry[] {
                    new HelpArgEntry{ name = "id", mandatory = true, description = "Specify the connection ID which will be duplicated." },
                },
                returns = new int[] { 0,  2, 4, 3, 101 },
                notes = new string[]{
                    "If all connections are to be deleted and -noprompt is not used, the user will be prompted to confirm the deletion."
                }, 
                examples = new string[] { "-id ras:61" },
                output = new string[] { "{", 
                    " \"Result\": \"ok\",",
                    " \"id\": \"ras:3\",",
                    " \"alias\": \"RAS Connection 1(1)\",",
                    " \"server\": \"Server1\",",
                    " \"username\": \"user\",",
                    " \"connectionmode\": 2,",
                    " \"status\": 0",
                "}" },                
                category = cat
            });
        }

        private void AddDeleteConnection(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // An -id of "*" selects every connection. -noprompt only matters in that case, where
            // it skips the confirmation the note describes. The examples cover both id prefixes
            // and the wildcard.
            dctHelp.Add((int)ConsoleCommands.DELETECONNECTION, new HelpInfoEntry
            {
                command = "deleteconnection",
                description = "deletes an existing connection.",
                arguments = "-id ras:5 [-noprompt]",
                argsmeaning = new HelpArgEntry[] {
                    new HelpArgEntry{ name = "id", mandatory = true, description = "Specify the connection ID to delete. Specify the \"*\" symbol to delete all connections." },
                    new HelpArgEntry{ name = "noprompt", mandatory = false, description = "Specify when deleting all connections to suppress the confirmation prompt." }
                },
                returns = new int[] { 0, 2, 4, 3, 101 },
                notes = new string[]{
                    "If all connections are to be deleted and -noprompt is not used, the user will be prompted to confirm the deletion."
                }, 
                examples = new string[] { "-id ras:61", "-id rdp:7", "-id *"},
                output = new string[] { "{", " \"Result\": \"ok\"", "}" },
                category = cat
            });
        }

        private void AddGetSharedDevice(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // Takes no arguments. The sample reply bundles the shared device mode with the
            // connection's id, alias, authtype, theme, albserver, albport, port, mode and server.
            dctHelp.Add((int)ConsoleCommands.GETSHAREDDEVICE, new HelpInfoEntry
            {
                command = "getshareddevice",
                description = "retrieves information about shared device configuration.",
                returns = new int[] { 0, 2, 101 },
                examples = new string[] { "" },
                output = new string[] { 
    "{",
    " \"Result\": \"ok\",",
    " \"shareddevicemode\": 1,",
    " \"id\": \"ras:4\",",
    " \"alias\": \"RAS Shared Connection\",",
    " \"authtype\": 4,",
    " \"theme\": \"\",",
    " \"albserver\": \"albserver\",",
    " \"albport\": 4343,",
    " \"port\": 443,",
    " \"mode\": 3,",
    " \"server\": \"Server1\"",
    "}"},
                category = cat
            });
        }

        private void AddSetSharedDevice(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // Only -server is mandatory among the twelve argsmeaning entries. -usecredentials
            // requires -username and -password and makes -authtype ignored. The notes say the
            // client must run elevated, and code 6 covers missing permission. The sample output is
            // the same as getshareddevice's, so the reply echoes the resulting configuration.
            dctHelp.Add((int)ConsoleCommands.SETSHAREDDEVICE, new HelpInfoEntry
            {
                command = "setshareddevice",
                description = "updates the shared devcie configuration.",
                arguments = "-server myserver [-mode 1] [-port 443] [-backup backupserver,1,443,backup2,0,80] [-alias alias] [-authtype 1]  [-usecredentials  -username user -password pwd] [-albserver webauth.com] [-albport 443]",
                argsmeaning = new HelpArgEntry[] {
                    new HelpArgEntry{ name = "server", mandatory = true, description = "Specify the server to connect to." },
                    new HelpArgEntry{ name = "theme", mandatory = false, description = "Specify the theme to be used." },
                    new HelpArgEntry{ name = "mode", mandatory = false, description = "Specify the connection mode." },
                    new HelpArgEntry{ name = "port", mandatory = false, description = "Specify the port to connect to. If not specified, port 443 will be used." },
                    new HelpArgEntry{ name = "backup", mandatory = false, description = "Specify altenate backup connections." },
                    new HelpArgEntry{ name = "alias", mandatory = false, description = "Specify the display name of the connection." },
                    new HelpArgEntry{ name = "authtype", mandatory = false, description = "Specify the authentication type of the connection. This argument is ignored if usecredentials is set." },
                    new HelpArgEntry{ name = "usecredentials", mandatory = false, description = "Shared connection will use credentials authentication type and requires username and password." },
                    new HelpArgEntry{ name = "username", mandatory = false, description = "Specify the username." },
                    new HelpArgEntry{ name = "password", mandatory = false, description = "Specify the password." },
                    new HelpArgEntry{ name = "albserver", mandatory = false, description = "Specify Application Load Balancer server if required for web authentication." },
                    new HelpArgEntry{ name = "albport", mandatory = false, description = "Specify Application Load Balancer port if required for web authentication." }
                },
                returns = new int[] { 0, 2, 3, 6, 101 },
                notes = new string[] {"Client needs to be running in elevated mode for this command to work.",
                    "For more information about specific arguments please visit  <link>settingsinfo</link>."},
                examples = new string[] { "-server server", "-server myserver -mode 1 -port 443",
                    "-server myserver -mode 1 -port 443 -usecredentials  -username user -password pwd",
                    "-server myserver -mode 1 -port 8443 -authmode 3  -albserver webauth.com -albport 443"},
                output = new string[] { 
    "{",
    " \"Result\": \"ok\",",
    " \"shareddevicemode\": 1,",
    " \"id\": \"ras:4\",",
    " \"alias\": \"RAS Shared Connection\",",
    " \"authtype\": 4,",
    " \"theme\": \"\",",
    " \"albserver\": \"albserver\",",
    " \"albport\": 4343,",
    " \"port\": 443,",
    " \"mode\": 3,",
    " \"server\": \"Server1\"",
    "}"},
                category = cat
            });
        }

        private void AddClearSharedDevice(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // Takes no arguments and replies with Result alone. Code 6 covers a user without
            // permission, as with setshareddevice.
            dctHelp.Add((int)ConsoleCommands.CLEARSHAREDDEVICE, new HelpInfoEntry
            {
                command = "clearshareddevice",
                description = "clears the shared device configuration.",
                returns = new int[] { 0, 2, 6, 101 },
                examples = new string[] { "" },
                output = new string[] { "{", " \"Result\": \"ok\"", "}" },
                category = cat
            });
        }

    }
}
