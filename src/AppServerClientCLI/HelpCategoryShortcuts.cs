/*
 * Builds the help text for three shortcut commands and files it under a category named Shortcuts.
 * The constructor creates the category with the command IDs and stores it in category. It then
 * calls three private methods, each adding one HelpInfoEntry, keyed by a ConsoleCommands value, to
 * the caller's dictionary. Because Dictionary.Add is used, registering an ID that the dictionary
 * already holds throws.
 */
using System;
using System.Collections.Generic;

namespace AppServerClientCLI
{
    //All shortcut commands
    public class HelpCategoryShortcuts : HelpCategoryBase
    {
        /// <summary>
        /// The category must be stored before the Add calls, since each call passes category on and
        /// it is copied into the new entry.
        /// </summary>
        internal HelpCategoryShortcuts(ref Dictionary<int, HelpInfoEntry> dctHelp)
        {
            //create Command Category Object
            HelpCategory cat = new HelpCategory();
            cat.name = "Shortcuts";
            // The array order differs from the order of the calls below. Both cover the same three
            // IDs, and a new shortcut command needs to be added to both.
            cat.commands = new int[] { (int)ConsoleCommands.CREATESHORTCUT, (int)ConsoleCommands.DELETESHORTCUTALL, (int)ConsoleCommands.CREATESHORTCUTFAV };
            category = cat;

            AddHelpCreateShortcut(ref dctHelp, ref category);
            AddHelpCreateFavoritesShortcuts(ref dctHelp, ref category);
            AddHelpDeleteAllShortcuts(ref dctHelp, ref category);
        }

       
        #region some very simple methods
        /// <summary>
        /// Registers createshortcut. -id is mandatory and may name a connection (rdp:21) or a
        /// published item (ras:3:24). With -remember, the notes say the shortcut follows the
        /// server's instruction and can be removed automatically later.
        /// </summary>
        private void AddHelpCreateShortcut(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)ConsoleCommands.CREATESHORTCUT, new HelpInfoEntry
            {
                command = "createshortcut",
                description = "creates a shortcut for an RDP connection or a published desktop or application.",
                arguments = "-id ras:3:24 [-remember]",
                argsmeaning = new HelpArgEntry[] { new HelpArgEntry { name = "id", mandatory = true, description = "Specify the connection or published app/desktop ID to use." },
                                                    new HelpArgEntry { name = "remember", mandatory = false, description = "Create a shortcut as instructed by server. See notes for further information." }
                                                 },
                returns = new int[] { (int)ReturnCode.Success,
                                      (int)ReturnCode.InvalidArguments,
                                      (int)ReturnCode.FailedToDeleteShortcut,
                                       (int)ReturnCode.FailedResourcesRetrieve,
                                      (int)ReturnCode.FailedCallingService
                                       },
                notes = new string[]
                {
                    "When remember is set, the shortcut is created as instructed by the server.",
                    "This means that the shortcut can be removed automatically when the option is disabled.",
                    "The Modern UI should not set this argument."
                },
                examples = new string[]
                {
                    "-id ras:3:24",
                    "-id rdp:21"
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
        /// Keyed by CREATESHORTCUTFAV but documented as createfavoritesshortcuts. It needs a RAS
        /// connection ID and lists the same five return codes as createshortcut.
        /// </summary>
        private void AddHelpCreateFavoritesShortcuts(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)ConsoleCommands.CREATESHORTCUTFAV, new HelpInfoEntry
            {
                command = "createfavoritesshortcuts",
                description = "creates shortcuts for all applications added to Favorites in a RAS connection.",
                arguments = "-id ras:3",
                argsmeaning = new HelpArgEntry[] { new HelpArgEntry { name = "id", mandatory = true, description = "Specify the RAS connection ID to use." } },
                returns = new int[] { (int)ReturnCode.Success,
                                      (int)ReturnCode.InvalidArguments,
                                      (int)ReturnCode.FailedToDeleteShortcut,
                                       (int)ReturnCode.FailedResourcesRetrieve,
                                      (int)ReturnCode.FailedCallingService
                                       },
                examples = new string[]
                {
                    "-id ras:3"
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
        /// Keyed by DELETESHORTCUTALL with the command word deleteallshortcuts. It takes no
        /// arguments and documents only the three common return codes.
        /// </summary>
        private void AddHelpDeleteAllShortcuts(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)ConsoleCommands.DELETESHORTCUTALL, new HelpInfoEntry
            {
                command = "deleteallshortcuts",
                description = "deletes all shortcuts on the desktop.",
                returns = new int[] { (int)ReturnCode.Success,
                                      (int)ReturnCode.InvalidArguments,
                                      (int)ReturnCode.FailedCallingService },
                examples = new string[]
                {
                    ""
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
        #endregion
    }
}
