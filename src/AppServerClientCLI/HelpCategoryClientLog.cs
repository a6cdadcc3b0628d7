/*
 * Registers help for the log commands under the Client-Log category. It follows the same pattern
 * as the other categories: create the HelpCategory, publish it in the shared static field, then
 * add entries to the caller's dictionary. Of the four commands in the category list, clientlogmsg
 * gets no full entry here.
 */
using System.Collections.Generic;

namespace AppServerClientCLI
{
    public class HelpCategoryClientLog : HelpCategoryBase
    {
        internal HelpCategoryClientLog(ref Dictionary<int, HelpInfoEntry> dctHelp)
        {
            HelpCategory cat = new HelpCategory();
            cat.name = "Client-Log";
            
            cat.commands = new int[]
            {
                (int)ConsoleCommands.CLIENTLOGMSG,
                (int)ConsoleCommands.CLIENTVIEWLOG,
                (int)ConsoleCommands.CLIENTREADLOG,
                (int)ConsoleCommands.CLIENTCLEARLOG
            };

            category = cat;

            // Registered through HelpInfo.AddUndocumentedCmd with only its key and command name,
            // but it still stays in cat.commands above.
            HelpInfo.AddUndocumentedCmd(ref dctHelp, ref category, (int)ConsoleCommands.CLIENTLOGMSG, "clientlogmsg");
            // Call order (view, read, clear) differs from the commands array order; this only
            // changes the order in which keys are inserted into the dictionary.
            AddViewLog(ref dctHelp, ref category);
            AddReadLog(ref dctHelp, ref category);
            AddClearLog(ref dctHelp, ref category);
        }
        private void AddViewLog(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // Code 8 in returns is "Action is not allowed at the current time". The -window value
            // is a numeric window handle used as the parent for any UI shown.
            dctHelp.Add((int)ConsoleCommands.CLIENTVIEWLOG, new HelpInfoEntry
            {
                command = "clientviewlog",
                description = "shows Contoso Client log file.",
                arguments = "[-window 12345]",
                argsmeaning = new[]
                {
                    new HelpArgEntry{ name = "window", mandatory = false, description = "Specify the window handle that will be used as the parent to any UI required." },
                },
                returns = new[] { 0, 2, 8, 101 },
                examples = new string[] { "" },
                output = new string[] { "{", " \"Result\": \"ok\"", "}" },
                category = cat
            });
        }
        private void AddClearLog(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)ConsoleCommands.CLIENTCLEARLOG, new HelpInfoEntry
            {
                command = "clientclearlog",
                description = "clears Contoso Client log file.",
                returns = new[] { 0, 2, 8, 101 },
                examples = new string[] { "" },
                output = new string[] { "{", " \"Result\": \"ok\"", "}" },
                category = cat
            });
        }

        private void AddReadLog(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // The log text is returned in the log member of the JSON output, beside Result.
            dctHelp.Add((int)ConsoleCommands.CLIENTREADLOG, new HelpInfoEntry
            {
                command = "clientreadlog",
                description = "reads the contents of Contoso Client log file.",
                returns = new[] { 0, 2, 8, 101 },
                examples = new string[] { "" },
                output = new string[] { "{", " \"Result\": \"ok\",", " \"log\": \"log file contents\"", "}" },
                category = cat
            });
        }
    }
}
