/*
 * Adds help entries for the two notification commands to the shared ID-keyed dictionary, both
 * under one Notifications category. Unlike the internal category, internalcmds is never set here.
 * Each entry lists the result values it can report, taken from enumBackendResult plus the
 * NOTIFICATIONS_STOPNOTIFICATIONS ID cast to int. Each also gives sample JSON output, one string
 * per line.
 */
using System.Collections.Generic;
using System.Linq;

namespace AppServerClientCLI
{
    public class HelpCategoryNotifications : HelpCategoryBase
    {
        /// <summary>
        /// Like the other categories, this throws from Add if either notification ID is already in
        /// dctHelp.
        /// </summary>
        internal HelpCategoryNotifications(ref Dictionary<int, HelpInfoEntry> dctHelp)
        {
            category = new HelpCategory
            {
                name = "Notifications",
                commands = new int[] { (int)COMMANDIDS.NOTIFICATIONS_STARTNOTIFICATIONS,
                                       (int)COMMANDIDS.NOTIFICATIONS_STOPNOTIFICATIONS }
            };

            // The category must be assigned before these calls, because each entry stores it.
            AddStartNotifications(ref dctHelp, ref category);
            AddStopNotifications(ref dctHelp, ref category);
        }

        /// <summary>
        /// The only argument, nowait, is optional. The notes tie Ctrl+C to stopping notifications
        /// and exiting. In output, each array element is one line of the sample JSON, and doubled
        /// escapes make the appicon value show single backslashes in the printed path.
        /// </summary>
        private void AddStartNotifications(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)COMMANDIDS.NOTIFICATIONS_STARTNOTIFICATIONS, new HelpInfoEntry
            {
                command = "startnotifications",
                description = "registers the CLI application as a receiver of notifications from the backend.",
                arguments = "[-nowait]",
                argsmeaning = new HelpArgEntry[]
                {
                    new HelpArgEntry { name = "nowait", mandatory = false, description = "Will automatically stop the notification. Use it if you need the output data only" },
                },
                returns = new int[] { (int)enumBackendResult.OK,
                                      (int)enumBackendResult.InvalidParameterValueErr,
                                      (int)enumBackendResult.XmlValueOutOfRangeErr,
                                      (int)enumBackendResult.PermissionDenied,
                                      (int)COMMANDIDS.NOTIFICATIONS_STOPNOTIFICATIONS },
                notes = new string[] { "Pressing Ctrl+C will stop the notifications and close the application." },
                examples = new string[1] { "" },
                output = new string[] {
                    "{",
                    "  \"Result\": \"ok\",",
                    "  \"language\": 1,",
                    "  \"viewmode\": 1,",
                    "  \"appearance\": 0,",
                    "  \"onclosekeepapprunning\": 1,",
                    "  \"hideonlaunch\": 0,",
                    "  \"custommenu\": \"Open URL\",",
                    "  \"appicon\": \"C:\\\\Program Files\\\\Elratix\\\\Client\\\\Branding\\\\Brand.ico\",",
                    "  \"apptitle\": \"Elratix Client\"",
                    "}" },
                category = cat
            });
        }

        /// <summary>
        /// There is no arguments field, so the command takes none. Its returns list is the start
        /// list minus PermissionDenied, and its sample output holds only the Result field.
        /// </summary>
        private void AddStopNotifications(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add((int)COMMANDIDS.NOTIFICATIONS_STOPNOTIFICATIONS, new HelpInfoEntry
            {
                command = "stopnotifications",
                description = "unregisters the CLI application as a receiver of notifications from the backend.",
                returns = new int[] { (int)enumBackendResult.OK,
                                      (int)enumBackendResult.InvalidParameterValueErr,
                                      (int)enumBackendResult.XmlValueOutOfRangeErr,
                                      (int)COMMANDIDS.NOTIFICATIONS_STOPNOTIFICATIONS },
                notes = new string[] { "This command will always fail, except when it is called automactically when pressing Ctrl+C after running the startnotifications command." },
                examples = new string[1] { "" },
                output = new string[] {
                    "{",
                    " \"Result\": \"ok\"",
                    "}" },
                category = cat
            });
        }
    }
}
