/*
 * Builds the help text for the CLI's RAS connection commands. The constructor creates one help
 * category, lists the method IDs that belong to it, and then adds one HelpInfoEntry per command to
 * the help dictionary the caller passes in. Each entry is keyed by its MethodID cast to int. It
 * carries the command word, a usage line, one explanation per argument, the statuses the command
 * may report, optional notes, example argument strings and a sample JSON reply stored as an array
 * of text lines. The sample reply for the logon and logged-on-info entries comes from one helper
 * that builds a fresh copy on each call. Registration uses Dictionary.Add, so every ID must be
 * absent from the dictionary beforehand or construction stops with an exception.
 */
using System;
using System.Collections.Generic;
using Citrix.AppServer.ClientConnector;

namespace AppServerClientCLI
{
    /// <summary>
    /// Groups the RAS connection and trusted connection/application commands under one help
    /// category. The category field it fills comes from HelpCategoryBase, because this class is not
    /// partial and declares no fields of its own.
    /// </summary>
    public class HelpCategoryRasConnections : HelpCategoryBase
    {
        /// <summary>
        /// Takes the program-wide help dictionary by ref but only adds to it and never replaces it,
        /// so the caller's dictionary gains twenty-one entries. Run this constructor at most once
        /// against a given dictionary. A second run, or another category that already registered
        /// one of these IDs, makes the first duplicate Add throw, and the entries added before that
        /// point stay in the dictionary.
        /// </summary>
        internal HelpCategoryRasConnections(ref Dictionary<int, HelpInfoEntry> dctHelp)
        {
            // Each Add method below stores cat into its entry, so the category must be created and
            // named before any of them runs.
            category = new HelpCategory();
            category.name = "RAS-Connections";
            // The commands array lists, as ints, the same twenty-one MethodIDs that the calls
            // below register, in the same order. To add a command to this category, extend this
            // array and the call list and write a matching Add method. An ID listed here without a
            // registration has no help entry under its key. One that is registered but not listed
            // is in the dictionary but absent from this list.
            category.commands = new int[]{(int)MethodID.LogonRas, (int)MethodID.LogoffRas, (int)MethodID.LogoffAllRas, (int)MethodID.LogoffRasSession, (int)MethodID.StartRasObj,
                (int)MethodID.SaveFavorites, (int)MethodID.DisconnectRas, (int)MethodID.DisconnectAllRas, (int)MethodID.GetLoggedRasInfo, (int)MethodID.GetRasPolicyInfo,
                (int)MethodID.GetPublicIPInfo, (int)MethodID.ClearPublicIPInfo, (int)MethodID.GetLastDevicePostureState, (int)MethodID.ListTrustedConnections, (int)MethodID.AddTrustedConnection,
                (int)MethodID.UpdateTrustedConnectionAccess, (int)MethodID.DeleteTrustedConnection, (int)MethodID.ListTrustedApplications, (int)MethodID.AddTrustedApplication, (int)MethodID.UpdateTrustedApplication,
                (int)MethodID.DeleteTrustedApplication};
            
            // Each call passes the inherited category field by ref as cat. The methods only read
            // it, to store it into the entry's category.
            this.AddLogonRas(ref dctHelp, ref category);
            this.AddLogoffRas(ref dctHelp, ref category);
            this.AddLogoffAllRas(ref dctHelp, ref category);
            this.AddLogoffRasSession(ref dctHelp, ref category);
            this.AddStartRasObj(ref dctHelp, ref category);
            this.AddSaveFavorites(ref dctHelp, ref category);
            this.AddDisconnectRas(ref dctHelp, ref category);
            this.AddDisconnectAllRas(ref dctHelp, ref category);
            this.AddGetLoggedRasInfo(ref dctHelp, ref category);
            // AddGetPolicyInfo registers under MethodID.GetRasPolicyInfo. The method name and the
            // ID differ, so search by the ID when looking for the getraspolicyinfo entry.
            this.AddGetPolicyInfo(ref dctHelp, ref category);
            this.AddGetPublicIPInfo(ref dctHelp, ref category);
            this.AddClearPublicIPInfo(ref dctHelp, ref category);
            this.AddGetLastDevicePostureState(ref dctHelp, ref category);
            this.AddListTrustedConnections(ref dctHelp, ref category);
            this.AddAddTrustedConnection(ref dctHelp, ref category);
            this.AddUpdateTrustedConnectionAccess(ref dctHelp, ref category);
            this.AddDeleteTrustedConnection(ref dctHelp, ref category);
            this.AddListTrustedApplications(ref dctHelp, ref category);
            this.AddAddTrustedApplication(ref dctHelp, ref category);
            this.AddUpdateTrustedApplication(ref dctHelp, ref category);
            this.AddDeleteTrustedApplication(ref dctHelp, ref category);
        }

        /// <summary>
        /// Returns the sample JSON reply shared by the logonras and getloggedrasinfo entries, one
        /// string per printed line. The reply has a top-level result, the connection id and alias,
        /// and a tree of published items in which each folder nests its own publishedItems array.
        /// After the tree come a favorites string and a block of published.* and shortcuts.*
        /// counters. The counters agree with the tree: six items in all, of which two are folders,
        /// three are applications and one is a desktop.
        /// </summary>
        private string[] GetLoggedOnRasOutput()
        {
            // A new array is built on every call, so the two entries that use it hold separate
            // arrays, and editing one entry's output lines cannot change the other's. The
            // icon-path backslashes are written four deep in source. C# turns each pair into one,
            // which leaves the doubled backslash that JSON uses inside a string, so the printed
            // path appears in its escaped JSON form.
            return new string[]
            {
            "{",
            "  \"Result\": \"ok\",",
            "  \"id\": \"ras:584\",",
            "  \"alias\": \"RAS Connection 1\",",
            "  \"publishedItems\": [",
            "    {",
            "      \"id\": \"ras:584:2\",",
            "      \"publishingType\": \"Application\",",
            "      \"name\": \"Paint\",",
            "      \"description\": \"Create and edit drawings.\",",
            "      \"lowdefhash\": \"E6B3B8E0A89C28782B92B8BD5BDAAAE8\",",
            "      \"lowdeficon\": \"C:\\\\Users\\\\USERNAME\\\\AppData\\\\Roaming\\\\2XClient\\\\ico\\\\E6B3B8E0A89C28782B92B8BD5BDAAAE8.ico\",",
            "      \"highdefhash\": \"E237AE10E68BA96E0E89AA9D4AD1A032\",",
            "      \"highdeficon\": \"C:\\\\Users\\\\USERNAME\\\\AppData\\\\Roaming\\\\2XClient\\\\ico\\\\E237AE10E68BA96E0E89AA9D4AD1A032.ico\"",
            "    },",
            "    {",
            "      \"id\": \"ras:584:3\",",
            "      \"publishingType\": \"Folder\",",
            "      \"name\": \"test\",",
            "      \"description\": \"\",",
            "      \"lowdefhash\": \"35A4468F732E30FB7CFE92353ABA0DE4\",",
            "      \"lowdeficon\": \"C:\\\\Users\\\\USERNAME\\\\AppData\\\\Roaming\\\\2XClient\\\\ico\\\\35A4468F732E30FB7CFE92353ABA0DE4.ico\",",
            "      \"highdefhash\": \"8965D6EE65EBA09917BF450DC58E6833\",",
            "      \"highdeficon\": \"C:\\\\Users\\\\USERNAME\\\\AppData\\\\Roaming\\\\2XClient\\\\ico\\\\8965D6EE65EBA09917BF450DC58E6833.ico\",",
            "      \"publishedItems\": [",
            "        {",
            "          \"id\": \"ras:584:4\",",
            "          \"publishingType\": \"Folder\",",
            "          \"name\": \"test\",",
            "          \"description\": \"\",",
            "          \"lowdefhash\": \"35A4468F732E30FB7CFE92353ABA0DE4\",",
            "          \"lowdeficon\": \"C:\\\\Users\\\\USERNAME\\\\AppData\\\\Roaming\\\\2XClient\\\\ico\\\\35A4468F732E30FB7CFE92353ABA0DE4.ico\",",
            "          \"highdefhash\": \"8965D6EE65EBA09917BF450DC58E6833\",",
            "          \"highdeficon\": \"C:\\\\Users\\\\USERNAME\\\\AppData\\\\Roaming\\\\2XClient\\\\ico\\\\8965D6EE65EBA09917BF450DC58E6833.ico\",",
            "          \"publishedItems\": [",
            "            {",
            "              \"id\": \"ras:584:5\",",
            "              \"publishingType\": \"Application\",",
            "              \"name\": \"Control Panel\",",
            "              \"description\": \"Control Panel applet\",",
            "              \"lowdefhash\": \"5B1D8420FBDA8FB712C869EDC8E9BF85\",",
            "              \"lowdeficon\": \"C:\\\\Users\\\\USERNAME\\\\AppData\\\\Roaming\\\\2XClient\\\\ico\\\\5B1D8420FBDA8FB712C869EDC8E9BF85.ico\",",
            "              \"highdefhash\": \"5B1D8420FBDA8FB712C869EDC8E9BF85\",",
            "              \"highdeficon\": \"C:\\\\Users\\\\USERNAME\\\\AppData\\\\Roaming\\\\2XClient\\\\ico\\\\5B1D8420FBDA8FB712C869EDC8E9BF85.ico\"",
            "            }",
            "          ]",
            "        }",
            "      ]",
            "    },",
            "    {",
            "      \"id\": \"ras:584:12\",",
            "      \"publishingType\": \"Application\",",
            "      \"name\": \"Notepad++\",",
            "      \"description\": \"Application\",",
            "      \"lowdefhash\": \"275DFEC2515D7D71A6DC38F5903C2FB1\",",
            "      \"lowdeficon\": \"C:\\\\Users\\\\USERNAME\\\\AppData\\\\Roaming\\\\2XClient\\\\ico\\\\275DFEC2515D7D71A6DC38F5903C2FB1.ico\",",
            "      \"highdefhash\": \"EA13C8D1502E60E20899FE197BD8F521\",",
            "      \"highdeficon\": \"C:\\\\Users\\\\USERNAME\\\\AppData\\\\Roaming\\\\2XClient\\\\ico\\\\EA13C8D1502E60E20899FE197BD8F521.ico\"",
            "    },",
	        "    {",
            "      \"id\": \"ras:584:14\",",
		    "      \"publishingType\": \"Desktop\",",
            "      \"name\": \"my desktop\",",
		    "      \"description\": \"\",",
		    "      \"lowdefhash\": \"31912045154CFBEE80FBB7464ED91943\",",
		    "      \"lowdeficon\": \"C:\\\\Users\\\\USERNAME\\\\AppData\\\\Roaming\\\\2XClient\\\\ico\\\\31912045154CFBEE80FBB7464ED91943.ico\",",
		    "      \"highdefhash\": \"9B494A26E324FE1293CF3C7853AC246C\",",
		    "      \"highdeficon\": \"C:\\\\Users\\\\USERNAME\\\\AppData\\\\Roaming\\\\2XClient\\\\ico\\\\9B494A26E324FE1293CF3C7853AC246C.ico\"",
	        "    }",
            "  ],",
            "  \"favorites\": \"7,10,11,\",",
            "  \"serverversion\": \"21.2 (build 27173)\",",
            "  \"published.items\": 6,",
            "  \"published.folders\": 2,",
            "  \"published.tree-deepness\": 2,",
            "  \"published.apps\": 3,",
            "  \"published.localapps\": 0,",
            "  \"published.desktops\": 1,",
            "  \"published.items.favorites\": 0,",
            "  \"published.apps.favorites\": 0,",
            "  \"published.desktops.favorites\": 0,",
            "  \"published.localapps.favorites\": 0,",
            "  \"shortcuts.automatic.desktop\": 0,",
            "  \"shortcuts.automatic.start-menu\": 4,",
            "  \"shortcuts.automatic.auto-start\": 0",
            "}"
            };

        }
        /// <summary>
        /// Registers the logonras entry. Its usage line makes id the only required argument. The
        /// silent, addpubinfo, waitifbusy (seconds) and window (a parent window handle) flags are
        /// optional, which is why only the first HelpArgEntry has mandatory set to true.
        /// </summary>
        private void AddLogonRas(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // Eight statuses are listed, including PermissionError, UiAllowed and ObjectBusy.
            // ObjectBusy pairs with the waitifbusy flag. The three examples build up from the bare
            // id to silent plus addpubinfo. The output reuses the full sample reply, which
            // includes the published-items summary that addpubinfo describes.
            dctHelp.Add((int)MethodID.LogonRas, new HelpInfoEntry { command = "logonras", description = "logs on to a RAS connection.", arguments = "-id ras:5 [-silent] [-addpubinfo] [-waitifbusy 10] [-window 12345]",
                                                                      argsmeaning = new HelpArgEntry[]{new HelpArgEntry(){ name = "id", mandatory = true, description = "Specify the RAS connection ID to use."},
                                                                                                       new HelpArgEntry(){ name = "silent", mandatory = false, description = "When specified, no UI will be used."},
                                                                                                       new HelpArgEntry(){ name = "addpubinfo", mandatory = false, description = "Include a summary of information about the published items."},
                                                                                                       new HelpArgEntry(){ name = "waitifbusy", mandatory = false, description = "Wait for a specific time in seconds if the state is busy."},
                                                                                                       new HelpArgEntry(){ name = "window", mandatory = false, description = "Specify the window handle that will be used as the parent to any UI required."}},
                                                                      returns = new int[] { (int)HelpInfoStatuses.Ok, (int)HelpInfoStatuses.BadUIError, (int)HelpInfoStatuses.NotFoundError, (int)HelpInfoStatuses.InvalidData,
                                                                                            (int)HelpInfoStatuses.PermissionError, (int)HelpInfoStatuses.UiAllowed, (int)HelpInfoStatuses.ObjectBusy, (int)HelpInfoStatuses.NotLoggedOn },
                                                                      examples = new string[] { "-id ras:61", "-id ras:61 -silent", "-id ras:61 -silent -addpubinfo" }, output = this.GetLoggedOnRasOutput(), category = cat });
        }

        /// <summary>
        /// Registers logoffras. It takes the same id, waitifbusy and window arguments as logonras
        /// but drops silent and addpubinfo, and its sample output is the bare ok result.
        /// </summary>
        private void AddLogoffRas(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {

            // The returns list holds the same eight statuses as logonras, in a different order.
            dctHelp.Add((int)MethodID.LogoffRas, new HelpInfoEntry { command = "logoffras", description = "logs off from a RAS connection.", arguments = "-id ras:5 [-waitifbusy 10] [-window 12345]",
                                                                        argsmeaning = new HelpArgEntry[]{new HelpArgEntry(){ name = "id", mandatory = true, description = "Specify the RAS connection ID to use."},
                                                                                                        new HelpArgEntry(){ name = "waitifbusy", mandatory = false, description = "Wait for a specific time in seconds if the state is busy."},
                                                                                                        new HelpArgEntry(){ name = "window", mandatory = false, description = "Specify the window handle that will be used as the parent to any UI required."}},
                                                                        returns = new int[] { (int)HelpInfoStatuses.Ok, (int)HelpInfoStatuses.BadUIError, (int)HelpInfoStatuses.NotFoundError, (int)HelpInfoStatuses.UiAllowed,
                                                                                              (int)HelpInfoStatuses.InvalidData, (int)HelpInfoStatuses.PermissionError, (int)HelpInfoStatuses.ObjectBusy, (int)HelpInfoStatuses.NotLoggedOn },
                                                                        examples = new string[] { "-id ras:61" }, output = new string[] { "{", " \"Result\": \"ok\"", "}" }, category = cat });
        }

        /// <summary>
        /// Registers startrasobj, whose id names a published item inside a connection, with three
        /// colon-separated parts as in ras:61:34. In the usage line, waitforid takes its own
        /// optional seconds value, shown by the nested brackets, and the note spells this out.
        /// dismisserrortime gives -1 a special meaning: the error is not shown at all, rather than
        /// shown for a time.
        /// </summary>
        private void AddStartRasObj(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // Only five statuses are listed, with none for busy or permission cases. The sample
            // reply shows the session id that waitforid returns, alongside apptype, path and args
            // fields. Its inner quotes are escaped once for C#, and its path backslashes are
            // doubled twice, as in the shared logon sample.
            dctHelp.Add((int)MethodID.StartRasObj, new HelpInfoEntry
            {
                command = "startrasobj",
                description = "starts a published object from a RAS connection.",
                arguments = "-id ras:61:34 [-waitforid [20]] [-dismisserrortime 5] [returnpath] [-window 12345]",
                argsmeaning = new HelpArgEntry[]
                {
                    new HelpArgEntry(){ name = "id", mandatory = true, description = "Specify the published item ID to use."},
                    new HelpArgEntry(){ name = "waitforid", mandatory = false, description = "Wait for sessionid then return it. See notes for further information. Has no effect on local applications."},
                    new HelpArgEntry(){ name = "dismisserrortime", mandatory = false, description = "Time in seconds before the error message is automatically dismissed. A value of -1 will not show the error. Has no effect on local applications."},
                    new HelpArgEntry(){ name = "returnpath", mandatory = false, description = "When set, the command will return the arguments required to start the application instead of starting it."},
                    new HelpArgEntry(){ name = "window", mandatory = false, description = "Specify the window handle that will be used as the parent to any UI required."}
                },
                returns = new int[] {
                    (int)HelpInfoStatuses.Ok, (int)HelpInfoStatuses.BadUIError, (int)HelpInfoStatuses.NotFoundError, (int)HelpInfoStatuses.InvalidData, (int)HelpInfoStatuses.NotLoggedOn
                },
                notes = new string[] { "If you use waitforid, the CLI will wait until the session is started and its ID is returned. waitforid can take the time in seconds after which the command would timeout as an argument." },
                examples = new string[] { "-id ras:61:34", "-id ras:61:34 -waitforid", "-id ras:61:34 -waitforid 20" },
                output = new string[] { "{",
                    "  \"Result\": \"ok\",",
                    "  \"id\": \"session:5515154\",",
                    "  \"apptype\": 2,",
                    "  \"path\": \"C:\\\\R\\\\Bin\\\\Debug-Unicode64\\\\appserver\\\\binaries\\\\TSClient.exe\",",
                    "  \"args\": \"f!='584' conntype!='0' a!='#2' h!='Paint' source!='Cli' z1!='3350776' itemssorting!='' itemsview!='' tabselected!=''\",",
                    "  \"tmpid\": \"session:0\"",
                    "}" },
                category = cat
            });
        }

        /// <summary>
        /// Registers disconnectras. It takes one required connection id and no optional flags, so
        /// ObjectBusy is not in its statuses. By contrast, disconnectallras accepts waitifbusy and
        /// lists ObjectBusy.
        /// </summary>
        private void AddDisconnectRas(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // The argument description says only connection ID, while the usage line and the
            // example use the ras: prefix form.
            dctHelp.Add((int)MethodID.DisconnectRas, new HelpInfoEntry
            {
                command = "disconnectras",
                description = "disconnects all RDP sessions from a single RAS connection.",
                arguments = "-id ras:61",
                argsmeaning = new HelpArgEntry[]{new HelpArgEntry() {name = "id", mandatory = true, description = "Specify the connection ID to use."}},
                returns = new int[] { (int) HelpInfoStatuses.Ok, (int) HelpInfoStatuses.BadUIError, (int) HelpInfoStatuses.NotFoundError, (int) HelpInfoStatuses.InvalidData, (int) HelpInfoStatuses.NotLoggedOn },
                examples = new string[] { "-id ras:61" },
                output = new string[] { "{", " \"Result\": \"ok\"", "}" }, category = cat
            });
        }

        /// <summary>
        /// Registers disconnectallras, which takes no id. Its only argument is the optional
        /// waitifbusy wait in seconds, matched by ObjectBusy in its statuses. NotFoundError and
        /// InvalidData are absent, since there is no id to look up or check.
        /// </summary>
        private void AddDisconnectAllRas(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)MethodID.DisconnectAllRas, new HelpInfoEntry
            {
                command = "disconnectallras",
                description = "disconnects all RDP sessions from all RAS connection.",
                arguments = "[-waitifbusy 10]",
                argsmeaning = new HelpArgEntry[]{new HelpArgEntry() {name = "waitifbusy", mandatory = false, description = "Wait for a specific time in seconds if the state is busy."}},
                returns = new int[] { (int)HelpInfoStatuses.Ok, (int)HelpInfoStatuses.BadUIError, (int)HelpInfoStatuses.ObjectBusy, (int)HelpInfoStatuses.NotLoggedOn },
                examples = new string[] { "" },
                output = new string[] { "{", " \"Result\": \"ok\"", "}" }, category = cat
            });
        }

        /// <summary>
        /// Registers logoffallras with the same argument, statuses and output as disconnectallras.
        /// The two entries differ only in command and description, so keep them aligned when
        /// editing either.
        /// </summary>
        private void AddLogoffAllRas(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)MethodID.LogoffAllRas, new HelpInfoEntry
            {
                command = "logoffallras",
                description = "logs off from all RAS connections.",
                arguments = "[-waitifbusy 10]",
                argsmeaning = new HelpArgEntry[]{new HelpArgEntry() {name = "waitifbusy", mandatory = false, description = "Wait for a specific time in seconds if the state is busy."}},
                returns = new int[] { (int)HelpInfoStatuses.Ok, (int)HelpInfoStatuses.BadUIError, (int)HelpInfoStatuses.ObjectBusy, (int)HelpInfoStatuses.NotLoggedOn },
                examples = new string[] { "" },
                output = new string[] { "{", " \"Result\": \"ok\"", "}" }, category = cat
            });
        }

        /// <summary>
        /// Registers logoffrassession, the one command in this category whose id is a session ID
        /// with the session: prefix. Session IDs in that form appear in startrasobj's sample
        /// output. The note limits the command to sessions that came from RAS connections.
        /// </summary>
        private void AddLogoffRasSession(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)MethodID.LogoffRasSession, new HelpInfoEntry
            {
                command = "logoffrassession",
                description = "logs off from a session created from a RAS connection.",
                arguments = "-id session:545567",
                argsmeaning = new HelpArgEntry[]{new HelpArgEntry() {name = "id", mandatory = true, description = "Specify a session ID to log off from."}},
                returns = new int[] { (int)HelpInfoStatuses.Ok, (int)HelpInfoStatuses.BadUIError, (int)HelpInfoStatuses.InvalidData, (int)HelpInfoStatuses.NotFoundError, (int)HelpInfoStatuses.NotLoggedOn },
                notes = new string[] { "Cannot be used with sessions created from RDP connections." },
                examples = new string[] { "-id session:545567" },
                output = new string[] { "{", " \"Result\": \"ok\"", "}" }, category = cat
            });
        }

        /// <summary>
        /// Registers getraspolicyinfo. Its id is required and accepts either a ras: connection ID
        /// or one of the six global policy type words listed in the notes, so the examples show one
        /// of each form.
        /// </summary>
        private void AddGetPolicyInfo(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // A single sample reply, with a numeric id and a version, serves both example forms.
            dctHelp.Add((int)MethodID.GetRasPolicyInfo, new HelpInfoEntry
            {
                command = "getraspolicyinfo",
                description = "returns information about the set policies.",
                arguments = "-id ras:65 / global policy type",
                argsmeaning =
                    new HelpArgEntry[]
                    {
                        new HelpArgEntry()
                        {
                            // The two literals are joined into one description string, which
                            // points readers to the notes. The accepted global type words are
                            // listed there, so adding a type means updating that note.
                            name = "id",
                            mandatory = true,
                            description = "Specify either a RAS ID or a global settings type to retrieve policy information. See Notes for the list of "
                                          + "global policy types."
                        }
                    },
                returns = new int[]
                    { (int) HelpInfoStatuses.Ok, (int) HelpInfoStatuses.BadUIError, (int) HelpInfoStatuses.InvalidData, (int) HelpInfoStatuses.NotFoundError, (int) HelpInfoStatuses.NotLoggedOn },
                notes = new string[]
                {
                    "You can also set one of the following for global policy types as an ID:",
                    " appearance, connection, logging, update, sso, advanced."
                },
                examples = new string[] { "-id ras:61", "-id appearance" },
                output = new string[]
                {
                    "{",
                    "  \"Result\": \"ok\",",
                    "  \"id\": 12,",
                    "  \"version\": 3",
                    "}"
                },
                category = cat
            });
        }

        /// <summary>
        /// Registers savefavorites. Both id and favorites are required, and favorites is a
        /// comma-separated list as in the usage line's 2,5,10. The two notes explain the optional
        /// synch flag. With it, the call returns once the backend has processed the data but before
        /// the data is sent to the RAS server, and a failure to reach that server is not reported.
        /// </summary>
        private void AddSaveFavorites(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // PermissionError is listed alongside NotFoundError and InvalidData, as for logonras.
            // waitifbusy is not among the arguments, and ObjectBusy is not among the statuses.
            dctHelp.Add((int)MethodID.SaveFavorites, new HelpInfoEntry { command = "savefavorites", description = "saves a comma separated list of the published items added to Favorites.",
                                                                         arguments = "-id ras:5 -favorites 2,5,10 [-synch] [-window 12345]",
                                                                         argsmeaning = new HelpArgEntry[]{new HelpArgEntry(){ name = "id", mandatory = true, description = "Specify the RAS connection ID to use."},
                                                                                                          new HelpArgEntry(){ name = "favorites", mandatory = true, description = "Specify the published items to save in Favorites."},
                                                                                                          new HelpArgEntry(){ name = "synch", mandatory = false, description = "Return once data is processed by the backend. See notes for further information."},
                                                                                                          new HelpArgEntry(){ name = "window", mandatory = false, description = "Specify the window handle that will be used as the parent to any UI required."}},
                                                                         returns = new int[] { (int)HelpInfoStatuses.Ok, (int)HelpInfoStatuses.BadUIError, (int)HelpInfoStatuses.NotFoundError, (int)HelpInfoStatuses.InvalidData,
                                                                                               (int)HelpInfoStatuses.PermissionError, (int)HelpInfoStatuses.NotLoggedOn },
                                                                         notes = new string[]{ "With the synch on, this method will return once the data is processed by the backend, but before it is sent to the RAS server.",
                                                                                               "If the RAS server is not reached or failed, you will not be notified." },
                                                                         examples = new string[] { "" }, output = new string[]{ "{", " \"Result\": \"ok\"", "}" }, category = cat });
        }

        /// <summary>
        /// Registers getloggedrasinfo, which reads a connection that is already logged on. It keeps
        /// only id and addpubinfo, and its note makes a logged-on connection a precondition. It
        /// reuses the logonras sample reply through GetLoggedOnRasOutput.
        /// </summary>
        private void AddGetLoggedRasInfo(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // The statuses match logonras minus PermissionError and ObjectBusy.
            dctHelp.Add((int)MethodID.GetLoggedRasInfo, new HelpInfoEntry { command = "getloggedrasinfo", description = "gets information about an already logged on RAS connection.",
                                                                            arguments = "-id ras:5 [-addpubinfo]",
                                                                            argsmeaning = new HelpArgEntry[]{new HelpArgEntry(){ name = "id", mandatory = true, description = "Specify the RAS connection ID to use."},
                                                                                                             new HelpArgEntry(){ name = "addpubinfo", mandatory = false, description = "Include a summary of information about the published items."}},
                                                                            returns = new int[] { (int)HelpInfoStatuses.Ok, (int)HelpInfoStatuses.BadUIError, (int)HelpInfoStatuses.NotFoundError,
                                                                                                  (int)HelpInfoStatuses.InvalidData, (int)HelpInfoStatuses.UiAllowed, (int)HelpInfoStatuses.NotLoggedOn },
                                                                            notes = new string[]{ "The connection needs to be logged in to." }, examples = new string[] { "-id ras:61" },
                                                                            output = this.GetLoggedOnRasOutput(), category = cat });
        }

        /// <summary>
        /// Registers getpublicipinfo, keyed on a required connection id. The sample reply lists a
        /// lookup service address, the raw payload that service returned as a JSON string, a cache
        /// age and a publicip field.
        /// </summary>
        private void AddGetPublicIPInfo(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // In the payload line, each backslash-quote triple in source becomes a backslash and a
            // quote in the printed text, so the payload shows as escaped JSON nested inside a
            // string value.
            dctHelp.Add((int)MethodID.GetPublicIPInfo, new HelpInfoEntry { command = "getpublicipinfo", description = "retrieve the public IP information.",
                                                                        arguments = "-id ras:65",
                                                                        argsmeaning = new HelpArgEntry[]{new HelpArgEntry() {name = "id", mandatory = true, description = "Specify a RAS connection ID."}},
                                                                        returns = new int[] { (int) HelpInfoStatuses.Ok, (int) HelpInfoStatuses.BadUIError, (int) HelpInfoStatuses.InvalidData, (int) HelpInfoStatuses.NotFoundError, (int) HelpInfoStatuses.NotLoggedOn },
                                                                        examples = new string[] { "-id ras:61" },
                                                                        output = new string[] { "{", "  \"Result\": \"ok\",", "  \"publicipsvcurl\": \"https://mypublicip.com?format=json\",", "  \"publicippayload\": \"{\\\"ip\\\":\\\"203.0.113.53\\\"}\",", "  \"publicipcacheage\": 67422,", "  \"publicip\": \"\"", "}" }, category = cat });
        }

        /// <summary>
        /// Registers clearpublicipinfo, the counterpart of getpublicipinfo. It has the same
        /// required id and the same five statuses, but only the bare ok reply.
        /// </summary>
        private void AddClearPublicIPInfo(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)MethodID.ClearPublicIPInfo, new HelpInfoEntry { command = "clearpublicipinfo", description = "clears the public IP information.",
                                                                        arguments = "-id ras:65",
                                                                        argsmeaning = new HelpArgEntry[]{new HelpArgEntry() {name = "id", mandatory = true, description = "Specify a RAS connection ID."}},
                                                                        returns = new int[] { (int) HelpInfoStatuses.Ok, (int) HelpInfoStatuses.BadUIError, (int) HelpInfoStatuses.InvalidData, (int) HelpInfoStatuses.NotFoundError, (int) HelpInfoStatuses.NotLoggedOn },
                                                                        examples = new string[] { "-id ras:61" },
                                                                        output = new string[] { "{", " \"Result\": \"ok\"", "}" }, category = cat });
        }

        /// <summary>
        /// Registers getlastdeviceposturestate with one required connection id. The sample reply
        /// has top-level version, server decision and last evaluation time fields, then a
        /// deviceposturerules object holding a Rule array. Each rule lists its ID, name, platforms,
        /// versions, TTL and type. The first rule also has a MinOSWindows field that the second
        /// lacks.
        /// </summary>
        private void AddGetLastDevicePostureState(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // The returns list has the same five statuses used by getpublicipinfo,
            // clearpublicipinfo and getraspolicyinfo.
            dctHelp.Add((int)MethodID.GetLastDevicePostureState, new HelpInfoEntry
            {
                command = "getlastdeviceposturestate",
                description = "returns information about the last device posture state.",
                arguments = "-id ras:5",
                argsmeaning =
                    new HelpArgEntry[] { new HelpArgEntry() { name = "id", mandatory = true, description = "Specify a RAS connection ID." } },
                returns = new int[]
                    { (int) HelpInfoStatuses.Ok, (int) HelpInfoStatuses.BadUIError, (int) HelpInfoStatuses.InvalidData, (int) HelpInfoStatuses.NotFoundError, (int) HelpInfoStatuses.NotLoggedOn },
                examples = new string[] { "-id ras:5" },
                output = new string[] { 
                    "{", 
                    "  \"Result\": \"ok\",", 
                    "  \"devicepostureversion\": 1,", 
                    "  \"devicepostureserverdecision\": 2,",
                    "  \"deviceposturelastevaluationtime\": 1789403725045,", 
                    "  \"deviceposturerules\": {", 
                    "    \"Rule\": [", 
                    "      {", 
                    "        \"DevPostVersion\": 1,",
                    "        \"ID\": 2,", 
                    "        \"MinOSWindows\": \"10.0\",", 
                    "        \"Name\": \"Minimum OS version\",",
                    "        \"Platforms\": 3,",
                    "        \"RuleVersion\": 4,",
                    "        \"TTL\": 0,",
                    "        \"Type\": 3,",
                    "      },",
                    "      {",
                    "        \"DevPostVersion\": 1,",
                    "        \"ID\": 10,",
                    "        \"Name\": \"Windows firewall profile\",",
                    "        \"Platforms\": 1,",
                    "        \"RuleVersion\": 1,",
                    "        \"TTL\": 300000,",
                    "        \"Type\": 6,",
                    "      }",
                    "    ]",
                    "  }",
                    "}" },
                category = cat
            });
        }

        /// <summary>
        /// Registers listtrustedconnections, which sets no arguments or argsmeaning, so the entry
        /// documents no options. Its only statuses are Ok and NotLoggedOn. Each connection in the
        /// sample has server, access and scope. Access is shown as Allowed or Denied, and scope as
        /// LocalMachine or CurrentUser, the two scopes that the -localmachine flag chooses between
        /// in the add, update and delete commands.
        /// </summary>
        private void AddListTrustedConnections(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)MethodID.ListTrustedConnections, new HelpInfoEntry
            {
                command = "listtrustedconnections",
                description = "lists the trusted connections.",
                returns = new int[] { (int)HelpInfoStatuses.Ok, (int)HelpInfoStatuses.NotLoggedOn },
                output = new string[] { 
                    "{", 
                    " \"Result\": \"ok\"", 
                    " \"connections\": [",
                    "  {",
                    "     \"server\": \"123.123.123.123\"",
                    "     \"access\": \"Allowed\"", 
                    "     \"scope\": \"LocalMachine\"", 
                    "   }", 
                    "   {", 
                    "     \"server\": \"321.321.321.321\"",
                    "     \"access\": \"Denied\"",
                    "     \"scope\": \"CurrentUser\"",
                    "   }", 
                    " ]",
                    "}" },
                examples = new string[] { "" }, category = cat
            });
        }

        /// <summary>
        /// Registers addtrustedconnection. Only server is required. Per the argument descriptions,
        /// access defaults to allow and the scope to the current user when their flags are absent.
        /// It is the only trusted-connection command that lists ObjectCannotBeCreated.
        /// </summary>
        private void AddAddTrustedConnection(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // The usage line and the single example both include all three flags, so they show the
            // fully specified form rather than the minimal one with just -server.
            dctHelp.Add((int)MethodID.AddTrustedConnection, new HelpInfoEntry
            {
                command = "addtrustedconnection",
                description = "adds a trusted connection.",
                arguments = "-server 1.2.3.4 -access allow -localmachine",
                argsmeaning =
                    new HelpArgEntry[]
                    {
                        new HelpArgEntry(){ name = "server", mandatory = true, description = "Specify the server being added."},
                        new HelpArgEntry(){ name = "access", mandatory = false, description = "Specify whether to allow or deny access. If parameter is not present, allow."},
                        new HelpArgEntry(){ name = "localmachine", mandatory = false, description = "Specify on which scope to write. If parameter is not present, write in current user."}
                    },
                returns = new int[]
                {
                    (int)HelpInfoStatuses.Ok, (int)HelpInfoStatuses.BadUIError, (int)HelpInfoStatuses.InvalidData, (int)HelpInfoStatuses.ObjectCannotBeCreated,
                    (int)HelpInfoStatuses.NotAllowedError, (int)HelpInfoStatuses.NotLoggedOn
                },
                examples = new string[] { "-server 1.2.3.4 -access allow -localmachine" },
                output = new string[] { "{", " \"Result\": \"ok\"", "}" }, category = cat
            });
        }

        /// <summary>
        /// Registers updatetrustedconnectionaccess. Unlike in addtrustedconnection, access is
        /// required here. The description says the command updates the access of an existing entry,
        /// which server names. localmachine picks the scope to write and defaults to the current
        /// user.
        /// </summary>
        private void AddUpdateTrustedConnectionAccess(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // Compared with addtrustedconnection, its statuses drop ObjectCannotBeCreated and keep
            // NotAllowedError.
            dctHelp.Add((int)MethodID.UpdateTrustedConnectionAccess, new HelpInfoEntry
            {
                command = "updatetrustedconnectionaccess",
                description = "updates a the access of a trusted connection.",
                arguments = "-server 1.2.3.4 -access allow -localmachine",
                argsmeaning =
                    new HelpArgEntry[]
                    {
                        new HelpArgEntry(){ name = "server", mandatory = true, description = "Specify the server being updated."},
                        new HelpArgEntry(){ name = "access", mandatory = true, description = "Specify whether to allow or deny access."},
                        new HelpArgEntry(){ name = "localmachine", mandatory = false, description = "Specify on which scope to write. If parameter is not present, write in current user."}
                    },
                returns = new int[] { (int)HelpInfoStatuses.Ok, (int)HelpInfoStatuses.BadUIError, (int)HelpInfoStatuses.InvalidData, (int)HelpInfoStatuses.NotAllowedError, (int)HelpInfoStatuses.NotLoggedOn },
                examples = new string[] { "-server 1.2.3.4 -access allow -localmachine" },
                output = new string[] { "{", " \"Result\": \"ok\"", "}" }, category = cat
            });
        }

        /// <summary>
        /// Registers deletetrustedconnection. A server value of * deletes all trusted connections.
        /// noprompt, per its description, applies only to that delete-all case and suppresses its
        /// confirmation prompt. localmachine again chooses the scope, defaulting to the current
        /// user.
        /// </summary>
        private void AddDeleteTrustedConnection(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)MethodID.DeleteTrustedConnection, new HelpInfoEntry
            {
                command = "deletetrustedconnection",
                description = "deletes a trusted connection.",
                arguments = "-server 1.2.3.4 [-localmachine] [-noprompt]",
                argsmeaning =
					new HelpArgEntry[]
					{
						new HelpArgEntry(){ name = "server", mandatory = true, description = "Specify the server being deleted.  Specify the \"*\" symbol to delete all trusted connections."},
						new HelpArgEntry(){ name = "localmachine", mandatory = false, description = "Specify on which scope to write. If parameter is not present, write in current user."},
						new HelpArgEntry(){ name = "noprompt", mandatory = false, description = "Specify when deleting all trusted connections to suppress the confirmation prompt."}
					},
                returns = new int[] { (int)HelpInfoStatuses.Ok, (int)HelpInfoStatuses.BadUIError, (int)HelpInfoStatuses.InvalidData, (int)HelpInfoStatuses.NotAllowedError, (int)HelpInfoStatuses.NotLoggedOn },
                examples = new string[] { "-server 1.2.3.4 -localmachine" },
                output = new string[] { "{", " \"Result\": \"ok\"", "}" }, category = cat
            });
        }

        /// <summary>
        /// Registers listtrustedapplications, again with no arguments and only Ok and NotLoggedOn
        /// as statuses. Unlike the connection list, application entries in the sample have no scope
        /// field. Instead, each has an id with a localmachine or currentuser prefix, the same form
        /// the update and delete application commands take as their id.
        /// </summary>
        private void AddListTrustedApplications(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)MethodID.ListTrustedApplications, new HelpInfoEntry
            {
                command = "listtrustedapplications",
                description = "lists the trusted applications.",
                returns = new int[] { (int)HelpInfoStatuses.Ok, (int)HelpInfoStatuses.NotLoggedOn },
                output = new string[] { 
                    "{",
                    "  \"Result\": \"ok\",",
                    "  \"applications\": [",
                    "    {",
                    "      \"id\": \"localmachine:0\"",
                    "      \"server\": \"123.123.123.123\"",
                    "      \"application\": \"Notepad.exe\"",
                    "      \"arguments\": \"--fullscreen\"",
                    "      \"access\": \"Allowed\"",
                    "    }", 
                    "    {", 
                    "      \"id\": \"currentuser:0\"",
                    "      \"server\": \"321.321.321.321\"",
                    "      \"application\": \"Paint.exe\"",
                    "      \"arguments\": \"--windowed\"",
                    "      \"access\": \"Denied\"",
                    "    }",
                    "  ]",
                    "}" },
                examples = new string[] { "" }, category = cat
            });
        }

        /// <summary>
        /// Registers addtrustedapplication. server and application are required, while arguments,
        /// access and localmachine are optional. access defaults to allow and the scope to the
        /// current user. In the usage line, the -fullscreen after -arguments is the value of that
        /// argument, not a separate flag, since argsmeaning defines no such flag.
        /// </summary>
        private void AddAddTrustedApplication(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // The sample reply returns the new entry's id, and its localmachine prefix matches the
            // -localmachine flag used in the example. ObjectCannotBeCreated is listed here as it
            // is for addtrustedconnection.
            dctHelp.Add((int)MethodID.AddTrustedApplication, new HelpInfoEntry
            {
                command = "addtrustedapplication",
                description = "adds a trusted application.",
                arguments = "-server 1.2.3.4 -application Notepad.exe -arguments -fullscreen -access allow -localmachine",
                argsmeaning =
                    new HelpArgEntry[]
                    {
                        new HelpArgEntry(){ name = "server", mandatory = true, description = "Specify the server name being added."},
						new HelpArgEntry(){ name = "application", mandatory = true, description = "Specify the application name being added."},
						new HelpArgEntry(){ name = "arguments", mandatory = false, description = "Specify the arguments for the application being added."},
                        new HelpArgEntry(){ name = "access", mandatory = false, description = "Specify whether to allow or deny access. If parameter is not present, allow."},
                        new HelpArgEntry(){ name = "localmachine", mandatory = false, description = "Specify on which scope to write. If parameter is not present, write in current user."}
                    },
                returns = new int[]
                {
                    (int)HelpInfoStatuses.Ok, (int)HelpInfoStatuses.BadUIError, (int)HelpInfoStatuses.InvalidData, (int)HelpInfoStatuses.ObjectCannotBeCreated,
                    (int)HelpInfoStatuses.NotAllowedError, (int)HelpInfoStatuses.NotLoggedOn
                },
                examples = new string[] { "-server 1.2.3.4 -application Notepad.exe -arguments -fullscreen -access allow -localmachine" },
                output = new string[] { "{", " \"Result\": \"ok\"", " \"id\": \"localmachine:0\"", "}" }, category = cat
            });
        }

        /// <summary>
        /// Registers updatetrustedapplication. Only id is required and it selects the entry to
        /// change. The optional server, application, arguments and access supply new values. There
        /// is no localmachine flag: the id, as in localmachine:1, already names the scope in its
        /// prefix.
        /// </summary>
        private void AddUpdateTrustedApplication(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)MethodID.UpdateTrustedApplication, new HelpInfoEntry
            {
                command = "updatetrustedapplication",
                description = "updates a the access of a trusted application.",
                arguments = "-id localmachine:1 -server 1.2.3.4 -application Notepad.exe -arguments -fullscreen -access allow",
                argsmeaning =
                    new HelpArgEntry[]
                    {
                        new HelpArgEntry(){ name = "id", mandatory = true, description = "Specify the ID of the trusted application being updated."},
                        new HelpArgEntry(){ name = "server", mandatory = false, description = "Specify the new server name being updated."},
                        new HelpArgEntry(){ name = "application", mandatory = false, description = "Specify the new application name being updated."},
                        new HelpArgEntry(){ name = "arguments", mandatory = false, description = "Specify the arguments for the application being updated."},
                        new HelpArgEntry(){ name = "access", mandatory = false, description = "Specify whether to allow or deny access."}
                    },
                returns = new int[] { (int)HelpInfoStatuses.Ok, (int)HelpInfoStatuses.BadUIError, (int)HelpInfoStatuses.InvalidData, (int)HelpInfoStatuses.NotAllowedError, (int)HelpInfoStatuses.NotLoggedOn },
                examples = new string[] { "-id localmachine:1 -server 1.2.3.4 -application Notepad.exe -arguments -fullscreen -access allow" },
                output = new string[] { "{", " \"Result\": \"ok\"", "}" }, category = cat
            });
        }

        /// <summary>
        /// Registers deletetrustedapplication by id, using * as the delete-all value and noprompt
        /// to skip the confirmation in that case. It mirrors deletetrustedconnection but is keyed
        /// by id instead of server and has no scope flag.
        /// </summary>
        private void AddDeleteTrustedApplication(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)MethodID.DeleteTrustedApplication, new HelpInfoEntry
            {
                command = "deletetrustedapplication",
                description = "deletes a trusted application.",
                arguments = "-id currentuser:1 [-noprompt]",
                argsmeaning =
                new HelpArgEntry[]
                    {
                        new HelpArgEntry(){ name = "id", mandatory = true, description = "Specify the ID of the trusted application being deleted. Specify the \"*\" symbol to delete all trusted applications."},
                        new HelpArgEntry(){ name = "noprompt", mandatory = false, description = "Specify when deleting all trusted applications to suppress the confirmation prompt."}
                    },
                returns = new int[] { (int)HelpInfoStatuses.Ok, (int)HelpInfoStatuses.BadUIError, (int)HelpInfoStatuses.InvalidData, (int)HelpInfoStatuses.NotAllowedError, (int)HelpInfoStatuses.NotLoggedOn },
                examples = new string[] { "-id currentuser:1" },
                output = new string[] { "{", " \"Result\": \"ok\"", "}" }, category = cat
            });
        }
    }
}
