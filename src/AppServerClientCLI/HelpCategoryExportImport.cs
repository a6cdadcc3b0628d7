/*
 * Registers the help entries for the settings export and import commands. The constructor stores a
 * two-command category in the inherited field and then adds one keyed entry per command to the
 * shared dictionary. A key already in the dictionary makes Dictionary.Add throw.
 */
using System.Collections.Generic;

namespace AppServerClientCLI;

/// <summary>
/// This has the same structure as the other help categories: a category record, then one adder per
/// command id in its list.
/// </summary>
public class HelpCategoryExportImport : HelpCategoryBase
{
    /// <summary>
    /// The adders run in the same order as the commands array: export first, then import.
    /// </summary>
    internal HelpCategoryExportImport(ref Dictionary<int, HelpInfoEntry> dctHelp)
    {
        category = new HelpCategory
        {
            name = "Import-Export-Settings",
            commands = [(int)ConsoleCommands.EXPORTSETTINGS, (int)ConsoleCommands.IMPORTSETTINGS]
        };

        // Each entry copies the category assigned just above.
        AddExportSettings(ref dctHelp, ref category);
        AddImportSettings(ref dctHelp, ref category);
    }

    /// <summary>
    /// file is mandatory and unbracketed in the usage string, while exportpwds is bracketed and
    /// optional. The second example adds the optional flag to the first one.
    /// </summary>
    private void AddExportSettings(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
    {
        dctHelp.Add((int)ConsoleCommands.EXPORTSETTINGS, new HelpInfoEntry
        {
            command = "exportsettings",
            description = "exports the settings of Contoso Client.",
            arguments = "-file filaname [-exportpwds]",
            argsmeaning = [
                new HelpArgEntry
                {
                    // The argument name is stored without the dash that the examples put before
                    // it.
                    name = "file",
                    mandatory = true,
                    description = "Specify the file path where the exported settings will be saved."
                },
                new HelpArgEntry
                {
                    name = "exportpwds",
                    mandatory = false,
                    description = "Save connection passwords to the file."
                }
            ],
            returns = [0, 3, 2, 24, 101],
            examples = [
                "-file c:\\exports\\sample.dat",
                "-file c:\\exports\\sample.dat -exportpwds"
            ],
            output = [
                "{",
                " \"Result\": \"ok\"",
                "}"
            ],
            category = cat
        });
    }

    /// <summary>
    /// This shares its returns list and three-line output with exportsettings but takes only the
    /// mandatory file argument.
    /// </summary>
    private void AddImportSettings(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
    {
        dctHelp.Add((int)ConsoleCommands.IMPORTSETTINGS, new HelpInfoEntry
        {
            command = "importsettings",
            description = "imports previously exported settings to Contoso Client.",
            arguments = "-file filename",
            argsmeaning = [
                new HelpArgEntry
                {
                    // This is the only argsmeaning record in this entry, so its usage string has
                    // no bracketed parts.
                    name = "file",
                    mandatory = true,
                    description = "Specify the file path from where the settings are imported."
                }
            ],
            returns = [0, 3, 2, 24, 101],
            examples = ["-file c:\\exports\\sample.dat"],
            output = [
                "{",
                " \"Result\": \"ok\"",
                "}"
            ],
            category = cat
        });
    }
}
