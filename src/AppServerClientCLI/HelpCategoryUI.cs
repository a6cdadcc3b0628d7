/*
 * Builds the help text for two UI commands, one that opens windows and one that checks whether an
 * action is available, and files them under a category named UI. The constructor stores the
 * category before calling the two Add methods, and each method writes one entry keyed by its
 * ConsoleCommands value into the caller's dictionary. The notes in each entry list the accepted
 * -type values and which of them also need -id.
 */
using System;
using System.Collections.Generic;

namespace AppServerClientCLI
{
    //All UI commands
    public class HelpCategoryUI : HelpCategoryBase
    {
        /// <summary>
        /// The dictionary arrives by ref and is filled in place. A duplicate key from an earlier
        /// registration makes Dictionary.Add throw here.
        /// </summary>
        internal HelpCategoryUI(ref Dictionary<int, HelpInfoEntry> dctHelp)
        {
            //create Command Category Object
            HelpCategory cat = new HelpCategory();
            cat.name = "UI";
            // Keep this list and the Add calls below in step: both cover SHOWWND and ISCANACTION.
            cat.commands = new int[] { (int)ConsoleCommands.SHOWWND, (int)ConsoleCommands.ISCANACTION };
            category = cat;

            // Runs after category is assigned, because the category is copied into each entry.
            AddShowWnd(ref dctHelp, ref category);
            AddIsCanAction(ref dctHelp, ref category);
        }

        #region some very simple methods
        /// <summary>
        /// Registers showwnd. -type is mandatory, and -id matters only for the types the notes mark
        /// with it, such as connection-properties and change-password. The notes also limit -synch:
        /// sessions-information and help are always asynchronous, while query and close are always
        /// synchronous whatever the flag says. -window names the parent handle for any UI.
        /// </summary>
        private void AddShowWnd(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // The returns list seven codes, including several failure codes for getting resources,
            // creating objects and querying information.
            dctHelp.Add((int)ConsoleCommands.SHOWWND, new HelpInfoEntry
            {
                command = "showwnd",
                description = "brings up the UI window.",
                arguments = "-type type [-id ras:3] [-synch] [-window 12345]",
                argsmeaning = new HelpArgEntry[] { new HelpArgEntry { name = "type", mandatory = true, description = "Specify which type of window to show. See notes for further information." },
                                                new HelpArgEntry { name = "id", mandatory = false, description = "Specify what connection ID to use if the type requires it." },
                                                new HelpArgEntry { name = "synch", mandatory = false, description = "Determine if the command returns once it is complete. See notes for further information." },
                                                new HelpArgEntry { name = "window", mandatory = false, description = "Specify the window handle that will be used as the parent to any UI required." }
                                                },
                returns = new int[] { (int)ReturnCode.Success,
                                      (int)ReturnCode.InvalidArguments,
                                      (int)ReturnCode.FailedGettingResource,
                                      (int)ReturnCode.FailedCreatingObject,
                                      (int)ReturnCode.FailedQueryingInformation,
                                      (int)ReturnCode.FailedGettingInformation,
                    (int)ReturnCode.FailedCallingService
                                 },
                notes = new string[]
                {
                    "The following types are available. Note that those that require the ID to be passed:",
                    "   about - Shows the About window",
                    "   options - Shows the Settings window",
                    "   sessions-information - Show the Sessions Information window",
                    "   connection-properties -id ras:61 - Shows the Connection Proprties window",
                    "   change-password -id ras:61 - Shows the Change password widmow",
                    "   import-settings - Shows the Import Settings window",
                    "   export-settings - Shows the Export Settings window",
                    "   help - Opens Parallels client Help",
                    "   custommenu - Opens any custom action if configured",
                    "   query - Retrieved information about pop-up windows opened" ,
                    "   close - Closes any pop-up window opened",
                    "-synch When used, the command will wait for the user to close the window.",
                    "   sessions-information and help are always asynch.",
                    "   query and close are always synch."
                },
                examples = new string[]
                {
                    "-type about",
                    "-type connection-properties -id ras:61"
                },
                output = new string[]
                {
                    "{",
                    "  \"Result\": \"ok\"",
                    "}"
                },
                category = cat
            }
            );
        }

        /// <summary>
        /// Registers iscanaction. -type is mandatory, and the notes mark which action types also
        /// need -id and for which connection kind, for example logonras needs a ras ID and
        /// connectrdp an rdp ID.
        /// </summary>
        private void AddIsCanAction(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // The returns list has no Success code. The answer is given as Enable, Disable or
            // NotAvailable, as the sample Result value Enable shows.
            dctHelp.Add((int)ConsoleCommands.ISCANACTION, new HelpInfoEntry
            {
                command = "iscanaction",
                description = "checks whether an action command is available.",
                arguments = "-type type [-id ras:3]",
                argsmeaning = new HelpArgEntry[] { new HelpArgEntry { name = "type", mandatory = true, description = "Specify the action to check." },
                                                    new HelpArgEntry { name = "id", mandatory = false, description = "Specify the connection for which the action is to be checked. This depends on the type. See Notes for further information." }
                                                 },
                returns = new int[] {   (int)ReturnCode.Enable,
                                        (int)ReturnCode.Disable,
                                        (int)ReturnCode.NotAvailable,
                                        (int)ReturnCode.InvalidArguments,
                                        (int)ReturnCode.FailedGettingResource,
                                        (int)ReturnCode.FailedCreatingObject,
                                        (int)ReturnCode.FailedCommandProcessing,
                                        (int)ReturnCode.FailedCallingService
                                     },
                notes = new string[]
                {
                    "The following are the types available. Note that some require the ID to be passed:",
                    " import-settings",
                    " export-settings",
                    " change-password -id ras:61 (ras connections only)",
                    " disconnectallras",
                    " disconnectallrdp",
                    " logoffallras",
                    " logoffras -id ras:61 (ras connections only)",
                    " logonras -id ras:61 (ras connections only)",
                    " disconnectras -id ras:61 (ras connections only)",
                    " connectrdp -id rdp:22 (rdp connections only)",
                    " disconnectrdp -id rdp:22 (rdp connections only)",
                    " addconnection",
                    " addrasconnection",
                    " addrdpconnection",
                    " deleteconnection -id rdp:22 (ras & rdp connections)",
                    " setsmartsizing -id rdp:22 (rdp connections only)",
                    " createshortcutsfavorites -id ras:61 (ras connections only)",
                    " connectionproperties",
                    " options"
                },
                examples = new string[]
                {
                    "-type import-settings",
                    "-type change-password -id ras:61"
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
        #endregion
    }
}
