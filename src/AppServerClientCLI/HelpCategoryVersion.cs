/*
 * Registers help text for three version-related console commands in a shared dictionary keyed by
 * command id, and files them under one category. The constructor first sets the category on the
 * base class, then each Add method inserts one entry that points back to that category. The
 * category must therefore be set before the Add calls. Each entry stores its sample JSON output as
 * an array of lines.
 */
using System;
using System.Collections.Generic;

namespace AppServerClientCLI
{
    public class HelpCategoryVersion : HelpCategoryBase
    {
        internal HelpCategoryVersion(ref Dictionary<int, HelpInfoEntry> dctHelp)
        {
            // The category is assigned through the base type name, so it is shared state. Its
            // commands array lists the same ids that the three Add calls use as dictionary keys,
            // which keeps the category listing and the entries in step.
            HelpCategoryBase.category = new HelpCategory() { name = "Version", commands = new int[] { (int)ConsoleCommands.VERSION, (int)ConsoleCommands.CLIENTVERSION, (int)ConsoleCommands.CHECKFORUPDATE } };
            // Dictionary.Add throws ArgumentException when a key already exists, so running this
            // constructor twice against the same dictionary fails at this first entry.
            AddVersion(ref dctHelp, ref category);
            AddClientVersion(ref dctHelp, ref category);
            AddCheckForUpdate(ref dctHelp, ref category);
        }

        /// <summary>
        /// The output array holds sample JSON with one string per line, and cat links the entry to
        /// the shared category object.
        /// </summary>
        private void AddVersion(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)ConsoleCommands.VERSION, new HelpInfoEntry()
            {
                command = "version",
                description = "provides version information for the CLI interface.",
                returns = new int[] { 0, 2, 101 },
                examples = new string[] { "" },
                output = new string[] {
                    "{",
                    "  \"Result\": \"ok\",",
                    "  \"version\": \"3\",",
                    "  \"build\": \"22.0.0 (build 28000)\",",
                    "  \"InternalCommands\": \"19\",",
                    "  \"ExternalCommands\": \"80\",",
                    "  \"TotalCommands\": \"99\"",
                    "}"
                },
                category = cat
            });
        }

        private void AddClientVersion(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)ConsoleCommands.CLIENTVERSION, new HelpInfoEntry()
            {
                command = "clientversion",
                description = "provides version information for Fabrikam Client.",
                returns = new int[] { 0, 2, 101 },
                examples = new string[] { "" },
                output = new string[] {
                    "{",
                    "  \"Result\": \"ok\",",
                    "  \"product\": \"Fabrikam Client\",",
                    "  \"version\": \"22.00 (build 65492)\",",
                    "  \"componentversion\": \"10.0.22621 (111), (S)1.2.5105, (A)1.2.3213\",",
                    "  \"securitypatchlevel\": 1",
                    "}"
                },
                category = cat
            });
        }

        private void AddCheckForUpdate(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // This text is concatenated into a quoted JSON value in the sample output below, so it
            // must contain no double quotes if the sample is to stay valid JSON.
            string sClientIsUpdatedMessage = "A new version of Fabrikam Client is now available. The new version takes full advantage of Fabrikam Remote Application Server, new features, security and stability improvements. Explore the latest updates at https://kb.fabrikam.example/en/131037#section6";

            // The returns codes and empty example match the other two entries, so all three
            // commands show the same return list.
            dctHelp.Add((int)ConsoleCommands.CHECKFORUPDATE, new HelpInfoEntry()
            {
                command = "checkforupdate",
                description = "checks whether a new version of Fabrikam Client is available (also checks the AVD client).",
                examples = new string[] { "" },
                returns =  new int[] { 0, 2, 101 },
                output = new string[] {
                    "{",
                    "  \"Result\": \"ok\",",
                    "  \"client\": {",
                    "    \"version\": \"21.2.27186\",",    //Version of most recent client
                    "    \"message\": \"" + sClientIsUpdatedMessage + "\",",
                    "    \"setupurl\": \"https://download.fabrikam.example/ras/v21/21.2.0.27186/RASClient-x64-21.2.27186.msi\"",    //URL of most recent client
                    "  },",
                    "  \"clientavd\": {",
                    "   \"cached\": true",
                    "  }",
                    "}"
                },
                category = cat
            });
        }
    }
}
