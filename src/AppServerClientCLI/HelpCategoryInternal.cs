/*
 * Fills a caller-owned dictionary, keyed by command ID, with help text for the commands the CLI
 * handles itself rather than sending to the backend. The constructor first builds one HelpCategory
 * that lists the eleven IDs and is flagged internalcmds. It then calls one private adder per
 * command, and each adder adds a HelpInfoEntry that points back at that category. Dictionary.Add
 * throws on a key that is already present, so each ID may be registered only once in any
 * dictionary that several categories share. Every entry here sets returnsnotneeded and nooutput,
 * so none carries result codes or sample output.
 */
using System.Collections.Generic;

namespace AppServerClientCLI
{
    /// <summary>
    /// Help category for the CLI's own commands; it stores its HelpCategory in the inherited
    /// category field and gives nothing back except through dctHelp.
    /// </summary>
    public class HelpCategoryInternal : HelpCategoryBase
    {
        /// <summary>
        /// The dictionary must already exist, because every adder calls Add on it. Building the
        /// category twice with the same dictionary throws on the first key, since the quit entry
        /// would be added again.
        /// </summary>
        internal HelpCategoryInternal(ref Dictionary<int, HelpInfoEntry> dctHelp)
        {
            // The category is assigned before any adder runs because every entry copies it into
            // its category field. If this were moved after the calls, the entries would hold
            // whatever value the field had before. The eleven IDs here match the eleven adders
            // below one for one.
            category = new HelpCategory
            {
                name = "Internal",
                commands = new int[] { (int)COMMANDIDS.INTERNAL_QUIT,
                                       (int)COMMANDIDS.INTERNAL_CLS,
                                       (int)COMMANDIDS.INTERNAL_LOOP,
                                       (int)COMMANDIDS.INTERNAL_SLEEP,
                                       (int)COMMANDIDS.INTERNAL_DEBUGPAUSE,
                                       (int)COMMANDIDS.INTERNAL_USEAUTOIDON,
                                       (int)COMMANDIDS.INTERNAL_USEAUTOIDOFF,
                                       (int)COMMANDIDS.INTERNAL_USEAUTOSTARTCLIENTON,
                                       (int)COMMANDIDS.INTERNAL_USEAUTOSTARTCLIENTOFF,
                                       (int)COMMANDIDS.INTERNAL_STATE,
                                       (int)COMMANDIDS.INTERNAL_COMMENT },
                internalcmds = true
            };

            // The calls run in a different order from the commands array; lookups go by key, so
            // that order only decides which entry throws first if an ID is already in the
            // dictionary.
            AddInternalQuit(ref dctHelp, ref category);
            AddInternalCls(ref dctHelp, ref category);
            AddInternalLoop(ref dctHelp, ref category);
            AddInternalSleep(ref dctHelp, ref category);
            AddDebugPause(ref dctHelp, ref category);
            AddInternalState(ref dctHelp, ref category);
            AddInternalUseAutoIdOn(ref dctHelp, ref category);
            AddInternalUseAutoIdOff(ref dctHelp, ref category);
            AddInternalUseAutoStartClientOn(ref dctHelp, ref category);
            AddInternalUseAutoStartClientOff(ref dctHelp, ref category);
            AddComment(ref dctHelp, ref category);
        }

        /// <summary>
        /// No arguments or argsmeaning are set, and examples holds a single empty string, the
        /// pattern used by every parameterless command in this category.
        /// </summary>
        private void AddInternalQuit(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)COMMANDIDS.INTERNAL_QUIT, new HelpInfoEntry
            {
                command = "quit",
                description = "closes the CLI.",
                examples = new string[1] { "" },
                returnsnotneeded = true,
                nooutput = true,
                category = cat
            });
        }

        /// <summary>
        /// Same parameterless shape as quit: no arguments, one empty example, no returns or output.
        /// </summary>
        private void AddInternalCls(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)COMMANDIDS.INTERNAL_CLS, new HelpInfoEntry
            {
                command = "cls",
                description = "clears the CLI terminal window.",
                examples = new string[1] { "" },
                returnsnotneeded = true,
                nooutput = true,
                category = cat
            });
        }

        /// <summary>
        /// Turns on reuse of an ID returned by one command as the default argument of later
        /// commands, per the description text; the entry itself takes no arguments.
        /// </summary>
        private void AddInternalUseAutoIdOn(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)COMMANDIDS.INTERNAL_USEAUTOIDON, new HelpInfoEntry
            {
                command = "useautoidon",
                description = "enables the auto ID mode. When enabled, if the command return an ID, it can be automatically used in the next commands if an argument is not passed to them.",
                examples = new string[1] { "" },
                returnsnotneeded = true,
                nooutput = true,
                category = cat
            });
        }

        /// <summary>
        /// Counterpart of useautoidon, with the same parameterless shape.
        /// </summary>
        private void AddInternalUseAutoIdOff(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)COMMANDIDS.INTERNAL_USEAUTOIDOFF, new HelpInfoEntry
            {
                command = "useautoidoff",
                description = "disables the auto ID mode.",
                examples = new string[1] { "" },
                returnsnotneeded = true,
                nooutput = true,
                category = cat
            });
        }

        /// <summary>
        /// The only entry in this category with several arguments, all optional. The text joins
        /// forceclassicui and forcemodernui with "|" to show them as alternatives, yet argsmeaning
        /// lists them as two separate flags. The three examples each grow by one flag: -elevated,
        /// then -forceclassicui, then -noaddprompt.
        /// </summary>
        private void AddInternalUseAutoStartClientOn(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)COMMANDIDS.INTERNAL_USEAUTOSTARTCLIENTON, new HelpInfoEntry
            {
                command = "useautostartclienton",
                description = "enables the auto start client mode. When enabled, Elratix Client starts automatically if a command requires it.",
                arguments = "[-elevated] [-minimized] [-forceclassicui | -forcemodernui] [-noaddprompt]",
                argsmeaning = new HelpArgEntry[]
                {
                    new HelpArgEntry { name = "elevated", mandatory = false, description = "When set, the RAS Client application is started with elevated privileges." },
                    new HelpArgEntry { name = "minimized", mandatory = false, description = "When set, the RAS Client application starts with its window minimized." },
                    new HelpArgEntry { name = "forceclassicui", mandatory = false, description = "When set, the RAS Client application starts with classic user interface if allowed." },
                    new HelpArgEntry { name = "forcemodernui", mandatory = false, description = "When set, the RAS Client application starts with modern user interface if allowed." },
                    new HelpArgEntry { name = "noaddprompt", mandatory = false, description = "When set, if there are no connections, the prompt to add a connection in the classic ui is suppressed."},
                },
                examples = new string[3] { "-elevated ", "-elevated -forceclassicui", "-elevated -forceclassicui -noaddprompt" },
                returnsnotneeded = true,
                nooutput = true,
                category = cat
            });
        }

        /// <summary>
        /// Counterpart of useautostartclienton; it takes none of that command's flags.
        /// </summary>
        private void AddInternalUseAutoStartClientOff(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)COMMANDIDS.INTERNAL_USEAUTOSTARTCLIENTOFF, new HelpInfoEntry
            {
                command = "useautostartclientoff",
                description = "disables the auto start client mode.",
                examples = new string[1] { "" },
                returnsnotneeded = true,
                nooutput = true,
                category = cat
            });
        }

        /// <summary>
        /// Only entry here with overrideseealso. Its thirteen IDs include state itself, the four
        /// auto-mode toggles and eight DEBUGBACKEND record commands that belong to another
        /// category, so the see-also list crosses category boundaries.
        /// </summary>
        private void AddInternalState(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)COMMANDIDS.INTERNAL_STATE, new HelpInfoEntry
            {
                command = "state",
                description = "shows the auto ID mode, auto start client mode, records mode, and record debug mode states.",
                examples = new string[1] { "" },
                returnsnotneeded = true,
                nooutput = true,
                category = cat,
                overrideseealso = new int[] {
                    (int)COMMANDIDS.INTERNAL_STATE,
                    (int)COMMANDIDS.INTERNAL_USEAUTOIDON,
                    (int)COMMANDIDS.INTERNAL_USEAUTOIDOFF,
                    (int)COMMANDIDS.INTERNAL_USEAUTOSTARTCLIENTON,
                    (int)COMMANDIDS.INTERNAL_USEAUTOSTARTCLIENTOFF,
                    (int)COMMANDIDS.DEBUGBACKEND_RECORDCOMMANDSON,
                    (int)COMMANDIDS.DEBUGBACKEND_RECORDCOMMANDSOFF,
                    (int)COMMANDIDS.DEBUGBACKEND_RECORDRESULTSON,
                    (int)COMMANDIDS.DEBUGBACKEND_RECORDRESULTSOFF,
                    (int)COMMANDIDS.DEBUGBACKEND_RECORDDEBUGON,
                    (int)COMMANDIDS.DEBUGBACKEND_RECORDDEBUGOFF,
                    (int)COMMANDIDS.DEBUGBACKEND_RECORDON,
                    (int)COMMANDIDS.DEBUGBACKEND_RECORDOFF
                }
            });
        }

        /// <summary>
        /// The single mandatory argument is the repeat count, and the example "10" runs the next
        /// command ten times.
        /// </summary>
        private void AddInternalLoop(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)COMMANDIDS.INTERNAL_LOOP, new HelpInfoEntry
            {
                command = "loop",
                description = "executes the following command a number of times.",
                arguments = "iterations",
                argsmeaning = new HelpArgEntry[]
                {
                    new HelpArgEntry { name = "iterations", mandatory = true, description = "Number of times the next command will be executed."},
                },
                examples = new string[1] { "10" },
                returnsnotneeded = true,
                nooutput = true,
                category = cat
            });
        }

        /// <summary>
        /// The single mandatory argument is a count of seconds, so the example "3" waits three
        /// seconds.
        /// </summary>
        private void AddInternalSleep(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)COMMANDIDS.INTERNAL_SLEEP, new HelpInfoEntry
            {
                command = "sleep",
                description = "waits for a number of seconds.",
                arguments = "seconds",
                argsmeaning = new HelpArgEntry[]
                {
                    new HelpArgEntry { name = "seconds", mandatory = true, description = "Number of seconds to wait."},
                },
                examples = new string[1] { "3" },
                returnsnotneeded = true,
                nooutput = true,
                category = cat
            });
        }

        /// <summary>
        /// Adder and command names differ: this registers INTERNAL_DEBUGPAUSE under the command
        /// text "debugpause".
        /// </summary>
        private void AddDebugPause(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)COMMANDIDS.INTERNAL_DEBUGPAUSE, new HelpInfoEntry
            {
                command = "debugpause",
                description = "wait for user to press any key.",
                examples = new string[1] { "" },
                returnsnotneeded = true,
                nooutput = true,
                category = cat
            });
        }

        /// <summary>
        /// alternatecmds adds "//" as a second spelling, so both "rem" and "//" resolve to
        /// INTERNAL_COMMENT. The example shows free text after the keyword.
        /// </summary>
        private void AddComment(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)COMMANDIDS.INTERNAL_COMMENT, new HelpInfoEntry
            {
                command = "rem",
                alternatecmds = new string[] { "//" },
                description = "anything following rem or // is treated as a comment.",
                examples = new string[1] { "this is a comment" },
                returnsnotneeded = true,
                nooutput = true,
                category = cat
            });
        }
    }
}
