/*
 * Registers the help entries for the help command itself and for the three documentation
 * generators. The constructor stores a four-command category in the inherited field, then adds one
 * entry per command to the shared dictionary under its ConsoleCommands key. Adding an id that is
 * already present makes Dictionary.Add throw. All four entries set returnsnotneeded and nooutput
 * rather than returns or output lists.
 */
using System.Collections.Generic;

namespace AppServerClientCLI;

/// <summary>
/// The category name "Help" is stored here. The Diagnostics category's name is what this command's
/// examples pass to -category.
/// </summary>
public class HelpCategoryHelp : HelpCategoryBase
{
    /// <summary>
    /// As in the other categories, this constructor only adds to the dictionary and never reads
    /// from it.
    /// </summary>
    internal HelpCategoryHelp(ref Dictionary<int, HelpInfoEntry> dctHelp)
    {
        // The commands list and the adder calls below name the same four ids in the same order.
        category = new HelpCategory
        {
            name = "Help",
            commands = [
                (int)ConsoleCommands.HELP,
                (int)ConsoleCommands.GENERATEHELPTXT,
                (int)ConsoleCommands.GENERATEHELPHTML,
                (int)ConsoleCommands.GENERATEHELPMD
            ]
        };

        // Each adder receives the category just assigned, so all four entries share it.
        AddHelp(ref dctHelp, ref category);
        AddGenerateHelpTxt(ref dctHelp, ref category);
        AddGenerateHelpHtml(ref dctHelp, ref category);
        AddGenerateHelpMD(ref dctHelp, ref category);
    }

    /// <summary>
    /// This is the only entry in this document that sets alternatecmds, which holds other spellings
    /// of the same command with dash and slash prefixes. All four argument records are optional,
    /// which matches the brackets around every part of the usage string.
    /// </summary>
    private void AddHelp(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
    {
        // Two of the examples, "-category Diagnostics" and "-category Diagnostics -full", depend
        // on the Diagnostics category keeping that exact name.
        dctHelp.Add((int)ConsoleCommands.HELP, new HelpInfoEntry
        {
            command = "help",
            alternatecmds = ["-help", "/help", "-?", "/?"],
            description = "provides information on the existing commands.",
            arguments = "[command] [-full]/[-listcategories]/[-category name [-full]]",
            argsmeaning = [
                new HelpArgEntry
                {
                    // command is a bare word in the usage string with no dash, unlike the other
                    // three arguments, but it is still stored by name here.
                    name = "command",
                    mandatory = false,
                    description = "Show information about a command."
                },
                new HelpArgEntry
                {
                    name = "listcategories",
                    mandatory = false,
                    description = "List all available command categories."
                },
                new HelpArgEntry
                {
                    name = "category",
                    mandatory = false,
                    description = "List commands from the specified categories."
                },
                new HelpArgEntry
                {
                    name = "full",
                    mandatory = false,
                    description = "Show detailed information on all commands or commands from the specified category."
                }
            ],
            returnsnotneeded = true,
            nooutput = true,
            examples = [
                "",
                "listconnections",
                "-full",
                "-listcategories",
                "-category Diagnostics",
                "-category Diagnostics -full"
            ],
            category = cat
        });
    }

    /// <summary>
    /// This has one optional positional argument, filename. The examples show the command without
    /// it and with a file name.
    /// </summary>
    private void AddGenerateHelpTxt(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
    {
        dctHelp.Add((int)ConsoleCommands.GENERATEHELPTXT, new HelpInfoEntry
        {
            command = "generatehelptxt",
            description = "generates documentation about the CLI interface in the plain text format.",
            arguments = "[filename]",
            argsmeaning = [
                new HelpArgEntry
                {
                    name = "filename",
                    mandatory = false,
                    description = "Specify the name of the file for saving the information. If no file is specified, you will be prompted for one."
                }
            ],
            examples = ["", "helpinfo.txt"],
            returnsnotneeded = true,
            nooutput = true,
            category = cat
        });
    }

    /// <summary>
    /// This mirrors generatehelptxt but takes a folder instead of a file name.
    /// </summary>
    private void AddGenerateHelpHtml(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
    {
        dctHelp.Add((int)ConsoleCommands.GENERATEHELPHTML, new HelpInfoEntry
        {
            command = "generatehelphtml",
            description = "generates documentation about the CLI interface in the HTML format.",
            arguments = "[folder]",
            argsmeaning = [
                new HelpArgEntry
                {
                    name = "folder",
                    mandatory = false,
                    description = "Specify the folder where for saving the information. If no folder is specified, you will be prompted for one."
                }
            ],
            examples = ["", "c:\\contoso\\cli\\help"],
            returnsnotneeded = true,
            nooutput = true,
            category = cat
        });
    }

    /// <summary>
    /// This is the same as generatehelphtml apart from its command name and description: one
    /// optional folder argument, with the same two examples.
    /// </summary>
    private void AddGenerateHelpMD(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
    {
        dctHelp.Add((int)ConsoleCommands.GENERATEHELPMD, new HelpInfoEntry
        {
            command = "generatehelpmd",
            description = "generates documentation about the CLI interface in the Markdown format.",
            arguments = "[folder]",
            argsmeaning = [
                new HelpArgEntry
                {
                    name = "folder",
                    mandatory = false,
                    description = "Specify the folder where for saving the information. If no folder is specified, you will be prompted for one."
                }
            ],
            examples = ["", "c:\\contoso\\cli\\help"],
            returnsnotneeded = true,
            nooutput = true,
            category = cat
        });
    }
}
