/*
 * Groups five commands under a category named Undocumented. Instead of building full help entries
 * like the other categories, it passes each ID and its command word, together with the dictionary
 * and category, to HelpInfo.AddUndocumentedCmd.
 */
using System;
using System.Collections.Generic;

namespace AppServerClientCLI
{
    //All undocumented commands
    public class HelpCategoryUndocumented : HelpCategoryBase
    {
        internal HelpCategoryUndocumented(ref Dictionary<int, HelpInfoEntry> dctHelp)
        {
            //create Command Category Object
            HelpCategory cat = new HelpCategory();
            cat.name = "Undocumented";
            // Five IDs, each matched by one AddUndocumentedCmd call below.
            cat.commands = new int[] { (int)ConsoleCommands.STARTPVADOBJ, (int)ConsoleCommands.TRACKEVENT,
                                       (int)ConsoleCommands.SENDLAUNCHERINFO, (int)ConsoleCommands.CLEARICONCACHE,
                                        (int)ConsoleCommands.LOCALAPPSTARTRESULT};
            // Assigned before the calls, which receive category by ref.
            category = cat;

            HelpInfo.AddUndocumentedCmd(ref dctHelp, ref category, (int)ConsoleCommands.STARTPVADOBJ, "startpvadobj");
            HelpInfo.AddUndocumentedCmd(ref dctHelp, ref category, (int)ConsoleCommands.TRACKEVENT, "trackevent");
            HelpInfo.AddUndocumentedCmd(ref dctHelp, ref category, (int)ConsoleCommands.SENDLAUNCHERINFO, "sendlauncherinfo");
            HelpInfo.AddUndocumentedCmd(ref dctHelp, ref category, (int)ConsoleCommands.CLEARICONCACHE, "cleariconcache");
            HelpInfo.AddUndocumentedCmd(ref dctHelp, ref category, (int)ConsoleCommands.LOCALAPPSTARTRESULT, "localappstartresult");
        }
    }
}
