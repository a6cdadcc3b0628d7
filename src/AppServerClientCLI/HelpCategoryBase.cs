/*
 * Holds what the help category classes share: a table that turns numeric result codes into
 * readable messages, and one static slot for the category being built. The help entries list
 * result codes in their returns arrays, and every code used in those arrays is a key in this
 * table. Each category constructor stores its HelpCategory in the static slot before it registers
 * its commands.
 */
using System.Collections.Generic;

namespace AppServerClientCLI
{
    public class HelpCategoryBase
    {
        /// <summary>
        /// Keys are not contiguous (0–10, 20–27, 51, 101–103), so a code such as 11 is absent:
        /// TryGetValue returns false for it and the indexer throws KeyNotFoundException. A repeated
        /// key in this static initializer would throw ArgumentException when the type is first
        /// used. The field is public and not readonly, so entries can be added or replaced at run
        /// time.
        /// </summary>
        public static Dictionary<int, string > m_dctErrorCodesMeaning = new Dictionary<int, string>
        { 
            {                                                                                      0 , "Command was successful"                                                      },
            {                                                                                      1 , "An invalid command was sent"                                                 },
            {                                                                                      2 , "Communication with the client backend failed, ensure that the client is running" },
            {                                                                                      3 , "Some arguments are missing or invalid"                                       },
            {                                                                                      4 , "Invalid connection, object or session ID"                                    },
            {                                                                                      5 , "New connection cannot be added since the server and friendly name are already used"},
            {                                                                                      6 , "Logged on user does not have permission to perform the action"               },
            {                                                                                      7 , "Command failed due to invalid state, refer to the command for further information"      },
            {                                                                                      8 , "Action is not allowed at the current time"                                   },
            {                                                                                      9 , "The UI window was canceled by the user"                                      },
            {                                                                                      10, "The action cannot be completed as the client is busy with another operation" },
            {                                                                                      20, "UI element needs to be enabled"                                              },
            {                                                                                      21, "UI element needs to be disabled"                                             },
            {                                                                                      22, "CLI process is running at a higher process privilege"                                                 },
            {                                                                                      23, "UI element needs to be removed"                                              },
            {                                                                                      24, "File is not valid"                                                           },
            {                                                                                      25, "State is enabled"                                                            },
            {                                                                                      26, "State is disabled"                                                           },
            {                                                                                      27, "Client process needs to be running at a higher process privilege"                           },
            {                                                                                      51, "Command is not yet implemented"                                              },
            {                                                                                      101, "System problem"                                                              },
            {                                                                                      102, "The CLI and client versions are not compatible"                             },
            {                                                                                      103, "Time out occurred"                                                          }
        };

        /// <summary>
        /// Static fields are not duplicated per subclass, so HelpCategoryClient,
        /// HelpCategoryClientLog and HelpCategoryConnections all write this one field. After
        /// several constructors run, it holds the category of the last one; before any has run it
        /// is null.
        /// </summary>
        public static HelpCategory category = null;
    }
}
