/*
 * Registers the help entries for the logging, audit, monitoring and client-report commands. The
 * constructor first stores a category record in the inherited category field, holding a name and a
 * list of command ids. It then calls one private adder per command. Each adder inserts one
 * HelpInfoEntry into the caller's dictionary, keyed by that command's ConsoleCommands value cast
 * to int, and copies the category into the entry. The category must be assigned before any adder
 * runs, because every entry takes it from there. The entries hold only text and flags; no command
 * is executed here.
 */
using System.Collections.Generic;

namespace AppServerClientCLI;

/// <summary>
/// Building a second instance against the same dictionary fails on its first adder, because
/// Dictionary.Add throws ArgumentException when a key is already present. The same happens if any
/// other category registers one of these command ids.
/// </summary>
public class HelpCategoryDiagnostics : HelpCategoryBase
{
    /// <summary>
    /// The dictionary is shared with the other help-category constructors. This constructor only
    /// adds keys and never reads or removes them. If one adder throws, the entries added before it
    /// stay in the dictionary and the later ones are never added.
    /// </summary>
    internal HelpCategoryDiagnostics(ref Dictionary<int, HelpInfoEntry> dctHelp)
    {
        // The commands array and the adder calls below cover the same thirteen ids in the same
        // order, so a command added to one side also needs the other. The name "Diagnostics" is
        // the value the help command's examples pass to -category.
        category = new HelpCategory
        {
            name = "Diagnostics",
            commands = [
                (int)ConsoleCommands.ENABLELOG,
                (int)ConsoleCommands.DISABLELOG,
                (int)ConsoleCommands.GETLOGSTATE,
                (int)ConsoleCommands.CLEARLOG,
                (int)ConsoleCommands.VIEWLOG,
                (int)ConsoleCommands.UNIVERSALPRINTINGMONITOR,
                (int)ConsoleCommands.URLREDIRMONITOR,
                (int)ConsoleCommands.CLIENTREPORT,
                (int)ConsoleCommands.ENABLEAUDIT,
                (int)ConsoleCommands.DISABLEAUDIT,
                (int)ConsoleCommands.GETAUDITSTATE,
                (int)ConsoleCommands.GETAUDIT,
                (int)ConsoleCommands.CLEARAUDIT
            ]
        };

        // Each adder gets the category assigned just above, so all thirteen entries carry the same
        // category value. The calls run in the same order as the commands array.
        AddEnableLog(ref dctHelp, ref category);
        AddDisableLog(ref dctHelp, ref category);
        AddGetLogState(ref dctHelp, ref category);
        AddClearLog(ref dctHelp, ref category);
        AddViewLog(ref dctHelp, ref category);
        AddUnivPrnMonitor(ref dctHelp, ref category);
        AddUrlRedirMonitor(ref dctHelp, ref category);
        AddClientReport(ref dctHelp, ref category);
        // The audit adders are called in list order: enable, disable, get state, get, clear. This
        // differs from the order in which their methods are declared further down.
        AddEnableAudit(ref dctHelp, ref category);
        AddDisableAudit(ref dctHelp, ref category);
        AddGetAuditState(ref dctHelp, ref category);
        AddGetAudit(ref dctHelp, ref category);
        AddClearAudit(ref dctHelp, ref category);
    }

    /// <summary>
    /// This is a no-argument entry, so it sets neither arguments nor argsmeaning. returnsnotneeded
    /// stands in for a returns list, and output is a single sample line.
    /// </summary>
    private void AddEnableLog(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
    {
        // The key is the enum value cast to int, the same form used in the category's commands
        // array, so the two can be matched up by number.
        dctHelp.Add((int)ConsoleCommands.ENABLELOG, new HelpInfoEntry
        {
            command = "enablelog",
            description = "enables log. All commands called after this will be logged into the log file.",
            examples = [""],
            returnsnotneeded = true,
            output = ["Logs are enabled"],
            category = cat
        });
    }

    /// <summary>
    /// This mirrors enablelog field for field and differs only in its command name, description and
    /// sample line.
    /// </summary>
    private void AddDisableLog(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
    {
        dctHelp.Add((int)ConsoleCommands.DISABLELOG, new HelpInfoEntry
        {
            command = "disablelog",
            description = "disables log.",
            examples = [""],
            returnsnotneeded = true,
            output = ["Logs are disabled"],
            category = cat
        });
    }

    /// <summary>
    /// Unlike the enable and disable entries, this one sets a returns list instead of
    /// returnsnotneeded. Its output is three array elements that print as a small JSON object, one
    /// element per line.
    /// </summary>
    private void AddGetLogState(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
    {
        // getauditstate below uses the same returns values and the same three output lines, so the
        // two state queries document identical replies.
        dctHelp.Add((int)ConsoleCommands.GETLOGSTATE, new HelpInfoEntry
        {
            command = "getlogstate",
            description = "retrieve the log status.",
            examples = [""],
            returns = [25, 26],
            output = ["{", " \"Result\": \"Enabled\"", "}"],
            category = cat
        });
    }

    /// <summary>
    /// This sets nooutput instead of an output array. viewlog and clearaudit use the same pattern,
    /// and so do all four entries in the help category.
    /// </summary>
    private void AddClearLog(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
    {
        dctHelp.Add((int)ConsoleCommands.CLEARLOG, new HelpInfoEntry
        {
            command = "clearlog",
            description = "clears the log file.",
            examples = [""],
            returnsnotneeded = true,
            nooutput = true,
            category = cat
        });
    }

    /// <summary>
    /// This is identical to clearlog apart from its command name and description: no arguments,
    /// returnsnotneeded, nooutput.
    /// </summary>
    private void AddViewLog(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
    {
        dctHelp.Add((int)ConsoleCommands.VIEWLOG, new HelpInfoEntry
        {
            command = "viewlog",
            description = "shows the log file.",
            examples = [""],
            returnsnotneeded = true,
            nooutput = true,
            category = cat
        });
    }

    /// <summary>
    /// This is one of two entries in this category that declare arguments. The usage string and the
    /// argsmeaning records must agree. In "-cmd enable/disable/getinfo [-clear]", cmd has no
    /// brackets and is marked mandatory, while clear is bracketed and marked optional.
    /// </summary>
    private void AddUnivPrnMonitor(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
    {
        // Each output element prints as one line. The sample has an enable/disable part and a
        // getinfo part, separated by an empty element, and each part is introduced by a plain-text
        // caption. Quotes and backslashes are C# escapes inside the string literals.
        dctHelp.Add((int)ConsoleCommands.UNIVERSALPRINTINGMONITOR, new HelpInfoEntry
        {
            command = "universalprintingmonitor",
            description = "manages monitoring of universal printing jobs.",
            arguments = "-cmd enable/disable/getinfo [-clear]",
            argsmeaning = [
                new HelpArgEntry
                {
                    // Argument names are stored without the leading dash that the usage string and
                    // the examples use.
                    name = "cmd",
                    mandatory = true,
                    description = "Specify the monitoring command, which can be one of enable/disable/getinfo."
                },
                new HelpArgEntry
                {
                    name = "clear",
                    mandatory = false,
                    description = "Clear the jobs information after the command is executed."
                }
            ],
            returns = [0, 2, 3, 101],
            examples = [
                "-cmd enable",
                "-cmd getinfo",
                "-cmd getinfo -clear",
                "-cmd disable"
            ],
            output = [
                "When -cmd is enable or disable",
                "{",
                " \"Result\": \"ok\"",
                "}",
                "",
                "When -cmd is getinfo",
                "{",
                " \"Result\": \"ok\"",
                " \"PrintingJobs\":",
                "  [{",
                " \"Started\": \"2024-08-01 23:59:01\",",
                " \"Finished\": \"2024-08-01 23:59:59\",",
                " \"Server\":",
                "  {",
                "   \"Address\": \"\\\\rashost.example\",",
                "   \"UserName\": \"USERNAME\",",
                "   \"SessionID\": 32,",
                "   \"PrintJobID\": 78,",
                "   \"DeviceName\": \"Color Printer for USERNAME by Contoso\",",
                "   \"PrintFormat\": \"NT EMF 1.008\"",
                "  }",
                " \"DeviceName\": \"Color Printer\",",
                " \"DocumentName\": \"Laboratory Results\",",
                " \"PrintFormat\": \"EMF\",",
                " \"DevMode\":",
                "  {",
                "   \"Copies\": 1,",
                "   \"Duplex\": \"Vertical\",",
                "   \"Collate\": true,",
                "   \"Orientation\": \"Portrait\",",
                "   \"PaperSizeName\": \"A4\",",
                "   \"PaperSizeID\": 9,",
                "   \"PaperWidth\": 572,",
                "   \"PaperLength\": 508,",
                "   \"PaperTrayID\": 4,",
                "   \"PaperTrayName\": \"Manual feed\",",
                "   \"Color\": true,",
                "   \"HorizontalResolution\": 203,",
                "   \"VerticalResolution\": 203,",
                "   \"ClientSideDevMode\": true",
                "  },",
                " \"PayloadSize\": 32775,",
                " \"PageCount\": 2,",
                " \"Pages\":",
                "  [{",
                "   \"PageNumber\": 0,",
                "   \"DevMode\":",
                "    {",
                "    },",
                "   \"Fonts\":",
                "    [{",
                "     \"MD5\": \"5AEB060AC65930691A162B6C4FACE9A0\",",
                "     \"FileSize\": 12345",
                "    }],",
                "   \"CachedFonts\":",
                "    [{",
                "     \"MD5\": \"5AEB060AC65930691A162B6C4FACE9A0\"",
                "    }]",
                "  }]",
                "}"
            ],
            category = cat,
            notes = ["Universal printing is only available when using RAS connections."]
        });
    }

    /// <summary>
    /// The argument records, returns values and examples are the same as in
    /// universalprintingmonitor. Only the descriptions, the getinfo sample and the note differ.
    /// Both entries are written out as separate literals and share no definition, so an edit to the
    /// arguments of one leaves the other unchanged.
    /// </summary>
    private void AddUrlRedirMonitor(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
    {
        // Of all the entries in this category, only this one and universalprintingmonitor set
        // notes.
        dctHelp.Add((int)ConsoleCommands.URLREDIRMONITOR, new HelpInfoEntry
        {
            command = "urlredirmonitor",
            description = "manages monitoring of URL redirection jobs.",
            arguments = "-cmd enable/disable/getinfo [-clear]",
            argsmeaning = [
                new HelpArgEntry
                {
                    // As above, cmd is mandatory to match its unbracketed place in the usage
                    // string, and clear is optional to match its brackets.
                    name = "cmd",
                    mandatory = true,
                    description = "Specify the monitoring command, which can be one of enable/disable/getinfo."
                },
                new HelpArgEntry
                {
                    name = "clear",
                    mandatory = false,
                    description = "Clear the jobs information after the command is executed."
                }
            ],
            returns = [0, 2, 3, 101],
            examples = [
                "-cmd enable",
                "-cmd getinfo",
                "-cmd getinfo -clear",
                "-cmd disable"
            ],
            output = [
                "When -cmd is enable or disable",
                "{",
                " \"Result\": \"ok\"",
                "}",
                "",
                "When -cmd is getinfo",
                "{",
                "  \"Result\": \"ok\",",
                "  \"job\": [",
                "    {",
                "      \"date\": \"08/12/26\",",
                "      \"time\": \"15:58:35\",",
                "      \"verb\": \"open\",",
                "      \"file\": \"http://www.contoso.example\",",
                "      \"success\": 1",
                "    },",
                "    {",
                "      \"date\": \"08/12/26\",",
                "      \"time\": \"15:58:45\",",
                "      \"verb\": \"open\",",
                "      \"file\": \"http://www.google.com\",",
                "      \"success\": 1",
                "    }",
                "  ]",
                "}"
            ],
            category = cat,
            notes = ["URL redirection is only available when using RAS connections."]
        });
    }

    /// <summary>
    /// The command takes no arguments, so arguments and argsmeaning are left unset. It still sets
    /// returns, with three codes, and a multi-line output sample.
    /// </summary>
    private void AddClientReport(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
    {
        // The sample object nests two blocks, configsettings and backendservice. Each nested line
        // is still its own array element, with its indentation written into the string.
        dctHelp.Add((int)ConsoleCommands.CLIENTREPORT, new HelpInfoEntry
        {
            command = "clientreport",
            description = "provides diagnostics information about Contoso Client.",
            returns = [0, 2, 101],
            examples = [""],
            output = [
                "{",
                "  \"Result\": \"ok\",",
                "  \"pid\": 62896,",
                "  \"wow64\": 0,",
                "  \"threads\": 16,",
                "  \"elevated\": 1,",
                "  \"uptimeinseconds\": 15835,",
                "  \"uptime\": \"4 hours 23 minutes 55 seconds\",",
                "  \"handles\": 723,",
                "  \"gdiobjects\": 197,",
                "  \"userobjects\": 91,",
                "  \"workingsetsize\": 56792,",
                "  \"commitsize\": 38320,",
                "  \"pagefault\": 37287,",
                "  \"rasfirst\": \"ras:576\",",
                "  \"rdpfirst\": \"rdp:634\",",
                "  \"ui\": \"classic\",",
                "  \"rasestablishedlogons\": 0,",
                "  \"iconcachecount\": 96,",
                "  \"printerscachecount\": 10,",
                "  \"printfontscachecount\": 0,",
                "  \"prelaunchentries\": 3,",
                "  \"univprnmonitor\": true,",
                "  \"urlredirmonitor\": false,",
                "  \"configsettings\": {",
                "    \"headless\": false,",
                "    \"portable\": false,",
                "    \"storagetype\": \"registry\",",
                "    \"datafolder\": \"C:\\\\Users\\\\USERNAME\\\\AppData\\\\Roaming\\\\ContosoClient\",",
                "    \"versionupgrade\": \"MsiPackageURL\"",
                "  },",
                "  \"backendservice\": {",
                "    \"servicerunning\": true,",
                "    \"gwlist\": \"\",",
                "    \"farmid\": \"\",",
                "    \"tenantguid\": \"\",",
                "    \"hwid\": \"\",",
                "    \"activeaddress\": \"\"",
                "  }",
                "}"
            ],
            category = cat
        });
    }

    /// <summary>
    /// This has the same shape as enablelog: no arguments, returnsnotneeded, and a one-line output
    /// sample.
    /// </summary>
    private void AddEnableAudit(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
    {
        // The key ENABLEAUDIT appears in the commands array above, so this entry is listed under
        // the category.
        dctHelp.Add((int)ConsoleCommands.ENABLEAUDIT, new HelpInfoEntry
        {
            command = "enableaudit",
            description = "enables CLI usage audit.",
            examples = [""],
            returnsnotneeded = true,
            output = ["Audit is enabled"],
            category = cat
        });
    }

    /// <summary>
    /// This is declared ahead of disableaudit but is added after it, because the constructor's call
    /// order follows the commands array, not the declaration order.
    /// </summary>
    private void AddGetAuditState(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
    {
        // The returns and output values are the same as in getlogstate.
        dctHelp.Add((int)ConsoleCommands.GETAUDITSTATE, new HelpInfoEntry
        {
            command = "getauditstate",
            description = "retrieve the audit status.",
            examples = [""],
            returns = [25, 26],
            output = ["{", " \"Result\": \"Enabled\"", "}"],
            category = cat
        });
    }

    /// <summary>
    /// This pairs with enableaudit: the same flags, with only the command name, description and
    /// sample line changed.
    /// </summary>
    private void AddDisableAudit(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
    {
        // The key DISABLEAUDIT is the tenth id in the commands array and the tenth adder call.
        dctHelp.Add((int)ConsoleCommands.DISABLEAUDIT, new HelpInfoEntry
        {
            command = "disableaudit",
            description = "disables CLI usage audit.",
            examples = [""],
            returnsnotneeded = true,
            output = ["Audit is disabled"],
            category = cat
        });
    }

    /// <summary>
    /// Like clearlog, this sets nooutput and returnsnotneeded and has no arguments.
    /// </summary>
    private void AddClearAudit(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
    {
        // This entry is added last by the constructor, matching its last place in the commands
        // array.
        dctHelp.Add((int)ConsoleCommands.CLEARAUDIT, new HelpInfoEntry
        {
            command = "clearaudit",
            description = "clears the CLI usage audit file.",
            examples = [""],
            returnsnotneeded = true,
            nooutput = true,
            category = cat
        });
    }

    /// <summary>
    /// Both arguments are optional and take comma-separated lists. The examples show neither
    /// argument, each one alone, and both together.
    /// </summary>
    private void AddGetAudit(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
    {
        // After the Result line, each output line pairs a command name with a number.
        dctHelp.Add((int)ConsoleCommands.GETAUDIT, new HelpInfoEntry
        {
            command = "getaudit",
            description = "retrieves the CLI usage audit file.",
            arguments = "[-excludecategories internal,record] [-excludecommands listconnections,getaudit]",
            argsmeaning = [
                new HelpArgEntry
                {
                    // The usage string brackets both arguments, which matches mandatory being
                    // false on each record.
                    name = "excludecategories",
                    mandatory = false,
                    description = "All commands in the comma-separated categories specified will be excluded from the reply."
                },
                new HelpArgEntry
                {
                    name = "excludecommands",
                    mandatory = false,
                    description = "All comma-separated commands specified will be excluded from the reply."
                }
            ],
            examples = [
                "",
                "-excludecategories internal,record",
                "-excludecommands listconnections,getaudit",
                "-excludecategories help -excludecommands addconnection"
            ],
            returns = [0, 101],
            output = [
                "{",
                "  \"Result\": \"ok\",",
                "  \"help\": 0,",
                "  \"generatehelptxt\": 0,",
                "  \"generatehelphtml\": 0,",
                "  \"generatehelpmd\": 0,",
                "  \"version\": 0,",
                "  \"checkforupdate\": 0,",
                "  \"isssoenabled\": 0,",
                "  \"enablesso\": 0,",
                "  \"listconnections\": 1,",
                "  \"addconnection\": 0,",
                "  \"updateconnection\": 0,",
                "  \"deleteconnection\": 0,",
                "  \"duplicateconnection\": 0,",
                "  \"logonras\": 0,",
                "  \"logoffras\": 0,",
                "  \"disconnectras\": 0,",
                "  \"disconnectallras\": 0,",
                "  \"logoffallras\": 0,",
                "  \"logoffrassession\": 0,",
                "  \"getpublicipinfo\": 0,",
                "  \"clearpublicipinfo\": 0,",
                "  \"connectrdpobj\": 0,",
                "  \"disconnectrdpobj\": 0,",
                "  \"disconnectallrdp\": 0,",
                "  \"startrasobj\": 0,",
                "  \"showwnd\": 0,",
                "  \"savefavorites\": 0,",
                "  \"createshortcut\": 0,",
                "  \"createfavoritesshortcuts\": 0,",
                "  \"deleteallshortcuts\": 0,",
                "  \"startnotifications\": 0,",
                "  \"stopnotifications\": 0,",
                "  \"setsmartsizing\": 0,",
                "  \"getsmartsizing\": 0,",
                "  \"sendkeys\": 0,",
                "  \"sendmouseevents\": 0,",
                "  \"sendkeyboardevents\": 0,",
                "  \"getsessionsinfo\": 0,",
                "  \"disconnectsession\": 0,",
                "  \"getraspolicyinfo\": 0,",
                "  \"getsettings\": 0,",
                "  \"setsettings\": 0,",
                "  \"settingsinfo\": 0,",
                "  \"iscanaction\": 0,",
                "  \"getloggedrasinfo\": 0,",
                "  \"startclient\": 1,",
                "  \"restartclient\": 0,",
                "  \"stopclient\": 0,",
                "  \"listavailablebrowsers\": 0,",
                "  \"listavailablessoproviders\": 0,",
                "  \"listavailabledisplays\": 0,",
                "  \"listavailablecameras\": 0,",
                "  \"listavailabledevices\": 0,",
                "  \"listavailablescanners\": 0,",
                "  \"getshareddevice\": 0,",
                "  \"setshareddevice\": 0,",
                "  \"clearshareddevice\": 0,",
                "  \"exportsettings\": 0,",
                "  \"importsettings\": 0,",
                "  \"factoryreset\": 0,",
                "  \"clientviewlog\": 0,",
                "  \"clientreadlog\": 0,",
                "  \"clientclearlog\": 0,",
                "  \"clientversion\": 0,",
                "  \"enablelog\": 0,",
                "  \"disablelog\": 0,",
                "  \"clearlog\": 0,",
                "  \"viewlog\": 0,",
                "  \"getlogstate\": 0,",
                "  \"clientreport\": 1,",
                "  \"enableaudit\": 0,",
                "  \"disableaudit\": 0,",
                "  \"clearaudit\": 0,",
                "  \"getaudit\": 8,",
                "  \"getauditstate\": 0,",
                "  \"uploadfile\": 0,",
                "  \"downloadfile\": 0,",
                "  \"universalprintingmonitor\": 0,",
                "  \"urlredirmonitor\": 0,",
                "  \"quit\": 0,",
                "  \"cls\": 0,",
                "  \"useautoidon\": 0,",
                "  \"useautoidoff\": 0,",
                "  \"useautostartclienton\": 0,",
                "  \"useautostartclientoff\": 0,",
                "  \"sleep\": 0,",
                "  \"loop\": 0,",
                "  \"recordon\": 0,",
                "  \"recordoff\": 0,",
                "  \"recordclear\": 0,",
                "  \"recordplay\": 0,",
                "  \"recordsave\": 0,",
                "  \"recordload\": 0,",
                "  \"recorddebugon\": 0,",
                "  \"recorddebugoff\": 0,",
                "  \"debugpause\": 0,",
                "  \"state\": 0,",
                "  \"rem\": 0",
                "}"
            ],
            category = cat
        });
    }
}
