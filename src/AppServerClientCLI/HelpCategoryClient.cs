/*
 * Builds the help category for starting, stopping and restarting the client. It adds one
 * HelpInfoEntry per command to a caller-supplied dictionary keyed by the command's ConsoleCommands
 * value. The constructor creates the HelpCategory, publishes it in the inherited static category
 * field, then calls the three Add methods in turn. Each Add method receives that field by
 * reference and stamps it into its entry, so every entry points back to the same category.
 */
using System.Collections.Generic;

namespace AppServerClientCLI
{
    public class HelpCategoryClient : HelpCategoryBase
    {
        internal HelpCategoryClient(ref Dictionary<int, HelpInfoEntry> dctHelp)
        {
            HelpCategory cat = new HelpCategory();
            cat.name = "Client";
            
            // Sets the category's own command list and its order; each value listed here is also
            // added as a dictionary key below.
            cat.commands = new int[]
            {
                (int)ConsoleCommands.STARTCLIENT,
                (int)ConsoleCommands.STOPCLIENT,
                (int)ConsoleCommands.RESTARTCLIENT,
            };

            // Must come before the Add calls: they take category by reference, so assigning it
            // afterwards would stamp the previous category, or null, into each entry.
            category = cat;

            AddStartClient(ref dctHelp, ref category);
            AddStopClient(ref dctHelp, ref category);
            AddRestartClient(ref dctHelp, ref category);
        }

        private void AddStartClient(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // Dictionary.Add throws ArgumentException if STARTCLIENT is already a key, so running
            // this constructor twice against the same dictionary fails here.
            dctHelp.Add((int)ConsoleCommands.STARTCLIENT, new HelpInfoEntry
            {
                command = "startclient",
                description = "starts Contoso Client.",
                arguments = "[-elevated] [-minimized] [-forceclassicui | -forcemodernui] [-noaddprompt]",
                argsmeaning = new HelpArgEntry[] {
                    new HelpArgEntry{ name = "elevated", mandatory = false, description = "When set, the RAS Client application is started with elevated privileges." },
                    new HelpArgEntry{ name = "minimized", mandatory = false, description = "When set, the RAS Client application starts with its window minimized." },
                    new HelpArgEntry{ name = "forceclassicui", mandatory = false, description = "When set, the RAS Client application starts with classic user interface if allowed." },
                    new HelpArgEntry{ name = "forcemodernui", mandatory = false, description = "When set, the RAS Client application starts with modern user interface if allowed." },
                    new HelpArgEntry{ name = "noaddprompt", mandatory = false, description = "When set, if there are no connections, the prompt to add a connection in the classic ui is suppressed." }
                },
                returns = new int[] { 0, 101 },
                examples= new string[] { "-elevated ", "-elevated -forceclassicui", "-elevated -forceclassicui -noaddprompt" },
                output=new string[] { "{", " \"Result\": \"ok\"", "}" },
                category = cat
            });

        }

        private void AddStopClient(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // stopclient takes no arguments, so arguments and argsmeaning stay unset and the
            // single empty example stands for a call with no arguments. Code 2 in returns means
            // the client backend could not be reached.
            dctHelp.Add((int)ConsoleCommands.STOPCLIENT, new HelpInfoEntry
            {
                command = "stopclient",
                description = "closes Contoso Client.",
                returns = new int[] { 0, 2, 101 },
                examples = new string[] { "" },
                output = new string[] { "{", " \"Result\": \"ok\"", "}" },
                category = cat
            });
        }

        private void AddRestartClient(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // Repeats the startclient options except -noaddprompt; the note explains that
            // suppression happens automatically here instead. The sample output adds a pid member
            // next to Result.
            dctHelp.Add((int)ConsoleCommands.RESTARTCLIENT, new HelpInfoEntry
            {
                command = "restartclient",
                description = "closes and restarts an active instance of Contoso Client.",
                arguments = "[-elevated] [-minimized] [-forceclassicui | -forcemodernui]",
                argsmeaning = new HelpArgEntry[] {
                    new HelpArgEntry{ name = "elevated", mandatory = false, description = "When set, the RAS Client application is started with elevated privileges." },
                    new HelpArgEntry{ name = "minimized", mandatory = false, description = "When set, the RAS Client application starts with its window minimized." },
                    new HelpArgEntry{ name = "forceclassicui", mandatory = false, description = "When set, the RAS Client application starts with classic user interface if allowed." },
                    new HelpArgEntry{ name = "forcemodernui", mandatory = false, description = "When set, the RAS Client application starts with modern user interface if allowed." }
                },
                returns = new int[] { 0, 2, 101 },
                examples = new string[] { "-elevated", "-elevated -forceclassicui" },
                output = new string[] { "{", " \"Result\": \"ok\",", " \"pid\": 48096", "}" },
                notes = new string[] { "If there are no connections, the prompt to add a connection in the classic ui is automatically suppressed." },
                category = cat
            });
        }

    }
}
