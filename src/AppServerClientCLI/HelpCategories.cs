/*
 * Builds the help catalogue for three groups of CLI commands: RDP connections, recording and
 * sessions. Each class's constructor puts a new HelpCategory into the shared static
 * HelpCategoryBase.category, names it and lists its command ids. It then calls one private Add
 * method per command, and each Add method inserts a filled-in HelpInfoEntry into the caller's
 * dictionary under the integer value of its Commands enum member. That static field is overwritten
 * by every constructor, so an entry is linked to whichever category is in it when its Add method
 * runs. Keys must be unique across all categories, because Dictionary.Add throws on a key that is
 * already present.
 */
using System.Collections.Generic;
using System.Linq;

namespace AppServerClientCLI
{
    // about connections
    public class HelpCategoryRdpConnections : HelpCategoryBase
    {
        /// <summary>
        /// Replaces the shared static category with one named RDP-Connections and registers five
        /// commands. Each id in the commands array below is paired with a dictionary entry added by
        /// one of the Add calls, under the same enum member. Constructing this class twice against
        /// the same dictionary throws, because the second run of Add finds each key already
        /// present.
        /// </summary>
        internal HelpCategoryRdpConnections(ref Dictionary<int, HelpInfoEntry> dctHelp) : base()
        {
            // A new instance is created rather than editing the field in place, so the category
            // built by an earlier constructor keeps its own name and command list.
            HelpCategoryBase.category = new HelpCategory();
            HelpCategoryBase.category.name = "RDP-Connections";
            
            // The ids are the integer values of the Commands enum, which are the same keys the Add
            // methods use in the dictionary, so every id in this list can be looked up there.
            HelpCategoryBase.category.commands = new int[] { 
                (int)HelpInfoEntry.Commands.connectrdpobj,
                (int)HelpInfoEntry.Commands.disconnectrdpobj, 
                (int)HelpInfoEntry.Commands.disconnectallrdp,
                (int)HelpInfoEntry.Commands.getsmartsizing,
                (int)HelpInfoEntry.Commands.setsmartsizing
            };
            // These calls run in a different order from the commands array above; the dictionary
            // is keyed by command id, so lookups by key do not depend on this order.
            this.AddDisconnectRdpObj(ref dctHelp, ref HelpCategoryBase.category);
            this.AddConnectRdpObj(ref dctHelp, ref HelpCategoryBase.category);
            this.AddDisconnectAllRdp(ref dctHelp, ref HelpCategoryBase.category);
            this.AddGetSmartSizing(ref dctHelp, ref HelpCategoryBase.category);
            this.AddSetSmartSizing(ref dctHelp, ref HelpCategoryBase.category);
        }

        /// <summary>
        /// Registers connectrdpobj. The command text comes from the enum member's ToString, so the
        /// help shows the member's name exactly, and renaming the member renames the documented
        /// command. Each output string is one line of sample JSON. The comma after the Result line
        /// is written inside the string because an id line follows it, while the one-field outputs
        /// of the other entries leave it off. The returned id uses the session: form that the
        /// Sessions commands take in their examples.
        /// </summary>
        private void AddConnectRdpObj(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // Dictionary.Add throws ArgumentException if this key is already in dctHelp, so each
            // command can be registered only once per dictionary.
            dctHelp.Add(
               (int)HelpInfoEntry.Commands.connectrdpobj,
               new HelpInfoEntry
               {
                   command = HelpInfoEntry.Commands.connectrdpobj.ToString(),
                   description = "starts an RDP connection.",
                   arguments = "-id rdp:5",
                   argsmeaning = new HelpArgEntry[]{
                       new HelpArgEntry{name = "id", mandatory = true, description = "Specify the RDP connection ID to use."}
                  },
                   returns = new int[] { 
                       (int)HelpInfoEntry.ReturnCodes.ok,
                       (int)HelpInfoEntry.ReturnCodes.ParameterIdentifierNotFound,
                       (int)HelpInfoEntry.ReturnCodes.MandatoryParameterNotFound,
                       (int)HelpInfoEntry.ReturnCodes.ParameterValueOutsideRange,
                       (int)HelpInfoEntry.ReturnCodes.ConnectionProfileNotFound,
                       (int)HelpInfoEntry.ReturnCodes.UnknownError
                    },
                   examples = new string[]{"-id rdp:5"},
                   output = new string[] { 
                        "{",
                        "  \"Result\": \"ok\",",
                        "  \"id\": \"session:20382726\"",
                        "}"
                   },
                   category = cat
               }
           );

        }

        /// <summary>
        /// Registers disconnectrdpobj with the same argument, example and return-code set as
        /// connectrdpobj; only the description and the one-field sample output differ. The id
        /// argument is mandatory and is written in the rdp: form, as in -id rdp:5.
        /// </summary>
        private void AddDisconnectRdpObj(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add(
               (int)HelpInfoEntry.Commands.disconnectrdpobj,
               new HelpInfoEntry
               {
                   command = HelpInfoEntry.Commands.disconnectrdpobj.ToString(),
                   description = "stops an RDP connection.",
                   arguments = "-id rdp:5",
                   argsmeaning = new HelpArgEntry[]{
                       new HelpArgEntry{name = "id", mandatory = true, description = "Specify the RDP connection ID to use."}
                  },
                   returns = new int[] { 
                       (int)HelpInfoEntry.ReturnCodes.ok,
                       (int)HelpInfoEntry.ReturnCodes.ParameterIdentifierNotFound,
                       (int)HelpInfoEntry.ReturnCodes.MandatoryParameterNotFound,
                       (int)HelpInfoEntry.ReturnCodes.ParameterValueOutsideRange,
                       (int)HelpInfoEntry.ReturnCodes.ConnectionProfileNotFound,
                       (int)HelpInfoEntry.ReturnCodes.UnknownError
                    },
                   examples = new string[]{"-id rdp:5"},
                   output = new string[] { 
                        "{",
                        "  \"Result\": \"ok\"",
                        "}"
                   },
                   category = cat
               }
           );

        }

        /// <summary>
        /// Registers disconnectallrdp, whose only argument, waitifbusy, is optional and is shown in
        /// brackets in the usage line. Its return list differs from the single-connection commands.
        /// It has no MandatoryParameterNotFound, ParameterValueOutsideRange or
        /// ConnectionProfileNotFound entries, but adds ConnectionProfileBusy, the state that the
        /// waitifbusy seconds value is described as waiting out.
        /// </summary>
        private void AddDisconnectAllRdp(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add(
               (int)HelpInfoEntry.Commands.disconnectallrdp,
               new HelpInfoEntry
               {
                   command = HelpInfoEntry.Commands.disconnectallrdp.ToString(),
                   description = "disconnects from all RDP connection.",
                   arguments = "[-waitifbusy 10]",
                   argsmeaning = new HelpArgEntry[]{
                       new HelpArgEntry{
                            // mandatory = false is what the brackets around -waitifbusy 10 in the
                            // usage line express, so the two need to be kept in step when either
                            // is edited.
                            name = "waitifbusy", 
                            mandatory = false, 
                            description = "Wait for a specific time in seconds if the state is busy."
                        }
                   },
                   returns = new int[] { 
                       (int)HelpInfoEntry.ReturnCodes.ok,
                       (int)HelpInfoEntry.ReturnCodes.ParameterIdentifierNotFound,
                       (int)HelpInfoEntry.ReturnCodes.ConnectionProfileBusy,
                       (int)HelpInfoEntry.ReturnCodes.UnknownError
                    },
                   examples = new string[]{""},
                   output = new string[] { 
                        "{",
                        "  \"Result\": \"ok\"",
                        "}"
                   },
                   category = cat
               }
           );

        }

        /// <summary>
        /// Registers getsmartsizing. Unlike the connect and disconnect entries it sets notes, which
        /// limit its use to RDP connections whose session is running. The sample output reports
        /// smartsizing as a number, 2 in the sample, next to Result.
        /// </summary>
        private void AddGetSmartSizing(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // notes is an optional field; the connect and disconnect entries above leave it unset,
            // and this entry and setsmartsizing are the only ones in this category that fill it.
            dctHelp.Add(
               (int)HelpInfoEntry.Commands.getsmartsizing,
               new HelpInfoEntry
               {
                   command = HelpInfoEntry.Commands.getsmartsizing.ToString(),
                   description = "retrieves smart-sizing runtime settings for an RDP connection session.",
                   arguments = "-id rdp:5",
                   argsmeaning = new HelpArgEntry[]{
                       new HelpArgEntry{name = "id", mandatory = true, description = "Specify the RDP connection ID to use."}
                  },
                   returns = new int[] { 
                       (int)HelpInfoEntry.ReturnCodes.ok,
                       (int)HelpInfoEntry.ReturnCodes.ParameterIdentifierNotFound,
                       (int)HelpInfoEntry.ReturnCodes.MandatoryParameterNotFound,
                       (int)HelpInfoEntry.ReturnCodes.ParameterValueOutsideRange,
                       (int)HelpInfoEntry.ReturnCodes.ConnectionProfileNotFound,
                       (int)HelpInfoEntry.ReturnCodes.UnknownError
                    },
                   notes = new string[]{ "Can be used with RDP connections only, and the session must be running."},
                   examples = new string[]{"-id rdp:5"},
                   output = new string[] { 
                        "{",
                        "  \"Result\": \"ok\",",
                        "  \"smartsizing\": 2",
                        "}"
                   },
                   category = cat
               }
           );
        }

        /// <summary>
        /// Registers setsmartsizing with two mandatory arguments, id and type. The usage line lists
        /// the accepted type values separated by slashes (disabled, scaletofit, resize), and the
        /// single example picks disabled. Its notes match those of getsmartsizing.
        /// </summary>
        private void AddSetSmartSizing(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // The accepted type names appear only in the arguments string; the type HelpArgEntry
            // describes the argument without listing them, so a new sizing type has to be added to
            // that string.
            dctHelp.Add(
               (int)HelpInfoEntry.Commands.setsmartsizing,
               new HelpInfoEntry
               {
                   command = HelpInfoEntry.Commands.setsmartsizing.ToString(),
                   description = "changes smart-sizing runtime settings for an RDP connection session.",
                   arguments = "-id rdp:5 -type disabled/scaletofit/resize",
                   argsmeaning = new HelpArgEntry[]{
                       new HelpArgEntry{name = "id", mandatory = true, description = "Specify the RDP connection ID to use."},
                       new HelpArgEntry{name = "type", mandatory = true, description = "Determine which type of sizing will be used."}
                  },
                   returns = new int[] { 
                       (int)HelpInfoEntry.ReturnCodes.ok,
                       (int)HelpInfoEntry.ReturnCodes.ParameterIdentifierNotFound,
                       (int)HelpInfoEntry.ReturnCodes.MandatoryParameterNotFound,
                       (int)HelpInfoEntry.ReturnCodes.ParameterValueOutsideRange,
                       (int)HelpInfoEntry.ReturnCodes.ConnectionProfileNotFound,
                       (int)HelpInfoEntry.ReturnCodes.UnknownError
                    },
                   notes = new string[]{ "Can be used with RDP connections only, and the session must be running."},
                   examples = new string[]{ "-id rdp:5 -type disabled" },
                   output = new string[] { 
                        "{",
                        "  \"Result\": \"ok\"",
                        "}"
                   },
                   category = cat
               }
           ); 
        }
    }
    // about recording macros with the CLI
    public class HelpCategoryRecord : HelpCategoryBase
    {
        /// <summary>
        /// Replaces the shared static category with one named Record and lists the recording and
        /// debug-playback commands, then adds their entries through the Add calls below.
        /// </summary>
        internal HelpCategoryRecord(ref Dictionary<int, HelpInfoEntry> dctHelp) : base()
        {
            HelpCategoryBase.category = new HelpCategory();
            HelpCategoryBase.category.name = "Record";
            
            HelpCategoryBase.category.commands = new int[] { 
                (int)HelpInfoEntry.Commands.recordon, 
                (int)HelpInfoEntry.Commands.recordoff,
                (int)HelpInfoEntry.Commands.recordclear,
                (int)HelpInfoEntry.Commands.recordsave,
                (int)HelpInfoEntry.Commands.recordload,
                (int)HelpInfoEntry.Commands.recordplay,
                (int)HelpInfoEntry.Commands.recorddebugon,
                (int)HelpInfoEntry.Commands.recorddebugoff,
                (int)HelpInfoEntry.Commands.debugpause
            };
            // internalcmds is set to true only here among the three constructors in this file; the
            // RDP-Connections and Sessions constructors do not set it.
            HelpCategoryBase.category.internalcmds = true;

            // Each call adds one entry tagged with the Record category. These entries set
            // returnsnotneeded and nooutput to true and leave the returns and output arrays unset,
            // unlike the connection and session entries.
            this.AddRecordOn(ref dctHelp, ref HelpCategoryBase.category);
            this.AddRecordOff(ref dctHelp, ref HelpCategoryBase.category);
            this.AddRecordClear(ref dctHelp, ref HelpCategoryBase.category);
            this.AddRecordSave(ref dctHelp, ref HelpCategoryBase.category);
            this.AddRecordLoad(ref dctHelp, ref HelpCategoryBase.category);
            this.AddRecordPlay(ref dctHelp, ref HelpCategoryBase.category);
            this.AddRecordDebugOn(ref dctHelp, ref HelpCategoryBase.category);
            this.AddRecordDebugOff(ref dctHelp, ref HelpCategoryBase.category);
        }

        /// <summary>
        /// Registers recordon. It has no arguments or argsmeaning, and its return and output
        /// sections are replaced by the two flags. The description says commands entered while the
        /// mode is on are kept in memory for playback or saving.
        /// </summary>
        private void AddRecordOn(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add(
                (int)HelpInfoEntry.Commands.recordon,
                new HelpInfoEntry
                {
                    command = HelpInfoEntry.Commands.recordon.ToString(),
                    description = "enables the record mode. When enabled, all entered commands are saved in the memory and can be played back or saved.",
                    examples = new string[] { "" },
                    returnsnotneeded = true,
                    nooutput = true,
                    category = cat
                }
            );
        }

        /// <summary>
        /// Registers recordoff, the counterpart of recordon, with the same shape: no arguments, and
        /// flags in place of return codes and output.
        /// </summary>
        private void AddRecordOff(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add(
                (int)HelpInfoEntry.Commands.recordoff,
                new HelpInfoEntry
                {
                    command = HelpInfoEntry.Commands.recordoff.ToString(),
                    description = "disables the record mode.",
                    examples = new string[] { "" },
                    returnsnotneeded = true,
                    nooutput = true,
                    category = cat
                }
            );
        }

        /// <summary>
        /// Registers recordclear, which takes no arguments. It is described as clearing the
        /// commands that record mode has kept in memory.
        /// </summary>
        private void AddRecordClear(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add(
                (int)HelpInfoEntry.Commands.recordclear,
                new HelpInfoEntry
                {
                    command = HelpInfoEntry.Commands.recordclear.ToString(),
                    description = "clears the recorded commands.",
                    examples = new string[] { "" },
                    returnsnotneeded = true,
                    nooutput = true,
                    category = cat
                }
            );
        }

        /// <summary>
        /// Registers recordsave with one optional filename argument. The argument is a bare
        /// bracketed name with no leading dash, unlike the -name value pairs of the connection and
        /// session commands. The second example, recordfile.txt, shows that form. The description
        /// says the user is prompted for a name when none is given.
        /// </summary>
        private void AddRecordSave(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add(
                (int)HelpInfoEntry.Commands.recordsave,
                new HelpInfoEntry
                {
                    command = HelpInfoEntry.Commands.recordsave.ToString(),
                    description = "saves records to a file. If no filename is passed, you will be prompted for one.",
                    arguments = "[filename]",
                    argsmeaning = new HelpArgEntry[]{
                        new HelpArgEntry{name = "filename", mandatory = false, description = "Specify the filename where to save the records."}
                    },
                    examples = new string[] { "", "recordfile.txt" },
                    returnsnotneeded = true,
                    nooutput = true,
                    category = cat
                }
            );
        }

        /// <summary>
        /// Registers recordload, which mirrors recordsave: the same optional positional filename
        /// and the same two examples. Only the description and the argument text say the file is
        /// read from rather than written to.
        /// </summary>
        private void AddRecordLoad(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add(
                (int)HelpInfoEntry.Commands.recordload,
                new HelpInfoEntry
                {
                    command = HelpInfoEntry.Commands.recordload.ToString(),
                    description = "loads records from a file. If no filename is passed, you will be prompted for one.",
                    arguments = "[filename]",
                    argsmeaning = new HelpArgEntry[]{
                        new HelpArgEntry{name = "filename", mandatory = false, description = "Specify the filename to load records from."}
                    },
                    examples = new string[] { "", "recordfile.txt" },
                    returnsnotneeded = true,
                    nooutput = true,
                    category = cat
                }
            );
        }

        /// <summary>
        /// Registers recordplay. The optional filename names a file whose commands are loaded
        /// before playback, so the example recordfile.txt loads that file and then replays it,
        /// while the empty example replays what is already in memory.
        /// </summary>
        private void AddRecordPlay(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add(
                (int)HelpInfoEntry.Commands.recordplay,
                new HelpInfoEntry
                {
                    command = HelpInfoEntry.Commands.recordplay.ToString(),
                    description = "replays the recorded commands. Optionally, you can load commands from a file before they are played.",
                    arguments = "[filename]",
                    argsmeaning = new HelpArgEntry[]{
                        new HelpArgEntry{name = "filename", mandatory = false, description = "Specify the filename where to replay the records from."}
                    },
                    examples = new string[] { "", "recordfile.txt" },
                    returnsnotneeded = true,
                    nooutput = true,
                    category = cat
                }
            );
        }

        /// <summary>
        /// Registers recorddebugon. Its description ties it to playback: each replayed command
        /// waits for a key press, and sleep and debugpause commands are skipped while the mode is
        /// on.
        /// </summary>
        private void AddRecordDebugOn(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add(
                (int)HelpInfoEntry.Commands.recorddebugon,
                new HelpInfoEntry
                {
                    command = HelpInfoEntry.Commands.recorddebugon.ToString(),
                    description = "enables the record debug mode. When enabled, on the playback of the recorded commands the user is asked to press a key after each command. sleep and debugpause are automatically skipped.",
                    examples = new string[] { "" },
                    returnsnotneeded = true,
                    nooutput = true,
                    category = cat
                }
            );
        }

        /// <summary>
        /// Registers recorddebugoff, which turns off the mode that recorddebugon enables. It has
        /// the same flag-only shape as the other Record entries.
        /// </summary>
        private void AddRecordDebugOff(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add(
                (int)HelpInfoEntry.Commands.recorddebugoff,
                new HelpInfoEntry
                {
                    command = HelpInfoEntry.Commands.recorddebugoff.ToString(),
                    description = "switches off record debug mode.",
                    examples = new string[] { "" },
                    returnsnotneeded = true,
                    nooutput = true,
                    category = cat
                }
            );
        }
    }

    // about sessions
    public class HelpCategorySessions : HelpCategoryBase
    {
        /// <summary>
        /// Replaces the shared static category with one named Sessions and registers seven
        /// commands: key input, local mouse and keyboard events, session listing and disconnect,
        /// and file transfer in both directions. Here every id in the commands array gets one Add
        /// call below, in the same order.
        /// </summary>
        internal HelpCategorySessions(ref Dictionary<int, HelpInfoEntry> dctHelp) : base()
        {
            HelpCategoryBase.category = new HelpCategory();
            HelpCategoryBase.category.name = "Sessions";

            HelpCategoryBase.category.commands = new int[] { 
                (int)HelpInfoEntry.Commands.sendkeys, 
                (int)HelpInfoEntry.Commands.sendmouseevents,
                (int)HelpInfoEntry.Commands.sendkeyboardevents,
                (int)HelpInfoEntry.Commands.getsessionsinfo,
                (int)HelpInfoEntry.Commands.disconnectsession,
                (int)HelpInfoEntry.Commands.uploadfile,
                (int)HelpInfoEntry.Commands.downloadfile
            };

            this.AddSendKeys(ref dctHelp, ref HelpCategoryBase.category);
            this.AddSendMouseEvents(ref dctHelp, ref HelpCategoryBase.category);
            this.AddSendKeyboardEvents(ref dctHelp, ref HelpCategoryBase.category);
            this.AddGetSessionsInfo(ref dctHelp, ref HelpCategoryBase.category);
            this.AddDisconnectSession(ref dctHelp, ref HelpCategoryBase.category);
            this.AddUploadFile(ref dctHelp, ref HelpCategoryBase.category);
            this.AddDownloadFile(ref dctHelp, ref HelpCategoryBase.category);
        }

        /// <summary>
        /// Registers sendkeys. Its id accepts either an rdp: connection id or a session: id, as the
        /// two examples show. Special keys go inside angle brackets within the keys string, so
        /// ABC&lt;enter&gt;123&lt;enter&gt; types ABC, presses Enter, types 123 and presses Enter
        /// again. Per the notes, wait is one pause before sending and delay applies to each
        /// keystroke, both in milliseconds. For example, -keys abc -delay 200 adds 3 × 200 = 600 ms
        /// of delay.
        /// </summary>
        private void AddSendKeys(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {

            // Lines in notes that begin with a space continue the line before them, such as the
            // key list under "Can send the following keys:". The leading space needs to be kept
            // when notes are edited.
            dctHelp.Add(
               (int)HelpInfoEntry.Commands.sendkeys,
               new HelpInfoEntry
               {
                   command = HelpInfoEntry.Commands.sendkeys.ToString(),
                   description = "sends keys to an active session.",
                   arguments = "-id rdp:5 -keys \"abc<enter>123<enter>\" [-wait 5000] [-delay 200]",
                   argsmeaning = new HelpArgEntry[]{
                       new HelpArgEntry{name = "id", mandatory = true, description = "Specify the ID of the session to where the key inputs are sent."},
                       new HelpArgEntry{name = "keys", mandatory = true, description = "Input the keys which are sent to the session."},
                       new HelpArgEntry{name = "wait", mandatory = false, description = "Wait for the specified number of milliseconds before sending keys."},
                       new HelpArgEntry{name = "delay", mandatory = false, description = "Delay each keystroke with the specified number of milliseconds."}
                  },
                   returns = new int[] { 
                       (int)HelpInfoEntry.ReturnCodes.ok,
                       (int)HelpInfoEntry.ReturnCodes.ParameterIdentifierNotFound,
                       (int)HelpInfoEntry.ReturnCodes.MandatoryParameterNotFound,
                       (int)HelpInfoEntry.ReturnCodes.ParameterValueOutsideRange,
                       (int)HelpInfoEntry.ReturnCodes.ConnectionProfileNotFound,
                       (int)HelpInfoEntry.ReturnCodes.UnknownError
                    },
                   notes = new string[]{ 
                       "Can be used with RDP connections or a session from both RAS or RDP connection.",
                       "Can send the following keys:",
                       " 0-9, a-z, A-Z, f1-f24, space character, and symbol characters like !^#.",
                       "The keyboard layout of the local computer needs to match the remote session.",
                       "Can send the following special keys enclosed in <>:",
                       " ENTER, CTRL+ALT+DEL, BACKSPACE, TAB, HOME, PGUP, PGDOWN, END, LEFT, RIGHT, UP, DOWN, ESCAPE, DELETE, ALT+F4 ",
                       "Can send the CTRL+ALT to toggle the state of these keys.",
                       " Wait is the time waited, in milliseconds, before the keys are sent.",
                       " Delay is in milliseconds and is per keystroke."
                   },
                   examples = new string[]{"-id rdp:5 -keys <ctrlaltdel>", "-id session:55435 -keys ABC<enter>123<enter>"},
                   output = new string[] { 
                        "{",
                        "  \"Result\": \"ok\"",
                        "}"
                   },
                   category = cat
               }
           );
        }

        /// <summary>
        /// Registers sendmouseevents, which has no id argument because the events go to the local
        /// system. Its return list leaves out MandatoryParameterNotFound and
        /// ConnectionProfileNotFound. Events are separated by full stops, so move:400,600.leftdown.
        /// is two events: a move to screen point 400,600, then a left button press. With -delay 20
        /// the press follows 20 ms after the move. Every example also ends its list with a full
        /// stop.
        /// </summary>
        private void AddSendMouseEvents(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add(
               (int)HelpInfoEntry.Commands.sendmouseevents,
               new HelpInfoEntry
               {
                   command = HelpInfoEntry.Commands.sendmouseevents.ToString(),
                   description = "sends mouse events to the local system. This means that the mouse events will affect both local and remote applications.",
                   arguments = "-events \"move:100,100.leftdown.leftup.\" [-wait 5000] [-delay 200]",
                   argsmeaning = new HelpArgEntry[]{
                       new HelpArgEntry{name = "events", mandatory = true, description = "Mouse events which are sent to the local system. See Notes."},
                       new HelpArgEntry{name = "wait", mandatory = false, description = "Wait for the specified number of milliseconds before sending the first event."},
                       new HelpArgEntry{name = "delay", mandatory = false, description = "Delay between each additional event specified in milliseconds."}
                  },
                   returns = new int[] { 
                       (int)HelpInfoEntry.ReturnCodes.ok,
                       (int)HelpInfoEntry.ReturnCodes.ParameterIdentifierNotFound,
                       (int)HelpInfoEntry.ReturnCodes.ParameterValueOutsideRange,
                       (int)HelpInfoEntry.ReturnCodes.UnknownError
                    },
                   notes = new string[]{ 
                       "Can be used without any session running.", 
                       "Can send the following events:",
                       " leftdown, leftup, middleup, middledown, rightup, rightdown, and move:x,y.",
                       "If you send multiple events in the same command, you need to separate them by a full stop.",
                       "The move event requires the x and y coordinates relative to the screen (e.g., move:100,100)."
                   },
                   examples = new string[]{"-events move:400,600.leftdown. -delay 20", "-events move:500,600.move:500,700. -delay 20", "-events move:400,700.move:400,600.leftdown. -delay 20" },
                   output = new string[] { 
                        "{",
                        "  \"Result\": \"ok\"",
                        "}"
                   },
                   category = cat
               }
           );
        }

        /// <summary>
        /// Registers sendkeyboardevents, the keyboard counterpart of sendmouseevents, with the same
        /// wait and delay options and full-stop separated list. Each event is three comma-separated
        /// numbers in the order the notes give: vkCode, scanCode, flags. The usage value
        /// 38,72,1.38,72,129. is therefore two events with the same key and scan codes and
        /// different flags.
        /// </summary>
        private void AddSendKeyboardEvents(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // The text after // in each example is inside the string literal, so it is displayed
            // as part of the example rather than acting as a code comment.
            dctHelp.Add(
               (int)HelpInfoEntry.Commands.sendkeyboardevents,
               new HelpInfoEntry
               {
                   command = HelpInfoEntry.Commands.sendkeyboardevents.ToString(),
                   description = "sends keyboard events to the local system. This means that the keyboard events will affect both local and remote applications.",
                   arguments = "-events \"38,72,1.38,72,129.\" [-wait 5000] [-delay 200]",
                   argsmeaning = new HelpArgEntry[]{
                       new HelpArgEntry{name = "events", mandatory = true, description = "Keyboard events which are sent to the local system. See Notes."},
                       new HelpArgEntry{name = "wait", mandatory = false, description = "Wait for the specified number of milliseconds before sending the first event."},
                       new HelpArgEntry{name = "delay", mandatory = false, description = "Delay between each additional event specified in milliseconds."}
                  },
                   returns = new int[] { 
                       (int)HelpInfoEntry.ReturnCodes.ok,
                       (int)HelpInfoEntry.ReturnCodes.ParameterIdentifierNotFound,
                       (int)HelpInfoEntry.ReturnCodes.ParameterValueOutsideRange,
                       (int)HelpInfoEntry.ReturnCodes.UnknownError
                    },
                   notes = new string[]{ 
                       "Can be used without any session running.", 
                       "Every event is made up as follows vkCode,scanCode,flags",
                       "For more information look up SendInput Win32 API",
                       "If you send multiple events in the same command, you need to separate them by a full stop."
                   },
                   examples = new string[]{"-events 38,72,129. -delay 141 // VK_UP EXTENDED KEYUP", "-events 38,72,1. -delay 453 // VK_UP EXTENDED" },
                   output = new string[] { 
                        "{",
                        "  \"Result\": \"ok\"",
                        "}"
                   },
                   category = cat
               }
           );
        }

        /// <summary>
        /// Registers getsessionsinfo, which sets no arguments or argsmeaning, and whose single
        /// example is an empty string. The sample output is a sessions array with one object per
        /// session. Each object has an id in the session: form, farm and server details, quality,
        /// latency and bandwidth, size and colour depth, window and tray-icon counts, and a type of
        /// RAS or RDP. Two objects are shown, one of each type.
        /// </summary>
        private void AddGetSessionsInfo(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // Each sample session object except the last closes with "}," and the last closes with
            // "}", so adding or removing a sample session also means moving that comma to keep the
            // JSON valid.
            dctHelp.Add(
               (int)HelpInfoEntry.Commands.getsessionsinfo,
               new HelpInfoEntry
               {
                   command = HelpInfoEntry.Commands.getsessionsinfo.ToString(),
                   description = "returns the sessions information.",
                   returns = new int[] { 
                       (int)HelpInfoEntry.ReturnCodes.ok,
                       (int)HelpInfoEntry.ReturnCodes.ParameterIdentifierNotFound,
                       (int)HelpInfoEntry.ReturnCodes.ParameterValueOutsideRange,
                       (int)HelpInfoEntry.ReturnCodes.MandatoryParameterNotFound,
                       (int)HelpInfoEntry.ReturnCodes.UnknownError
                    },
                   examples = new string[]{ "" },
                   output = new string[] { 
                        "{",
                        "  \"Result\": \"ok\",",
                        "  \"sessions\": [",
                        "    {",
                        "      \"id\": \"session:17834788\",",
                        "      \"farmid\": 576,",
                        "      \"serversessionid\": 2,",
                        "      \"state\": 3,",
                        "      \"session\": \"RAS Connection 1\",",
                        "      \"server\": \"server.example\",",
                        "      \"qualitylevel\": 4,",
                        "      \"latency\": 52,",
                        "      \"bandwidth\": 8859,",
                        "      \"username\": \"username\",",
                        "      \"domain\": \"\",",
                        "      \"type\": \"RAS\",",
                        "      \"width\": 3348,",
                        "      \"height\": 2104,",
                        "      \"colordepth\": 32,",
                        "      \"windows\": 2,",
                        "      \"trayicons\": 0",
                        "    },",
                        "    {",
                        "      \"id\": \"session:14556258\",",
                        "      \"farmid\": 621,",
                        "      \"serversessionid\": 2,",
                        "      \"state\": 3,",
                        "      \"session\": \"10.82.18.95\",",
                        "      \"server\": \"10.82.18.95\",",
                        "      \"qualitylevel\": 4,",
                        "      \"latency\": 49,",
                        "      \"bandwidth\": 49217,",
                        "      \"username\": \"administrator\",",
                        "      \"domain\": \"\",",
                        "      \"type\": \"RDP\",",
                        "      \"width\": 2838,",
                        "      \"height\": 1696,",
                        "      \"colordepth\": 32,",
                        "      \"windows\": 0,",
                        "      \"trayicons\": 0",
                        "    }",
                        "  ]",
                        "}"
                   },
                    category = cat
               }
           );
        }

        /// <summary>
        /// Registers disconnectsession. It takes a session: id rather than an rdp: id, matching the
        /// description that the session may come from either a RAS or an RDP connection. Unlike
        /// disconnectrdpobj, its return list has no ConnectionProfileNotFound entry.
        /// </summary>
        private void AddDisconnectSession(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            dctHelp.Add(
               (int)HelpInfoEntry.Commands.disconnectsession,
               new HelpInfoEntry
               {
                   command = HelpInfoEntry.Commands.disconnectsession.ToString(),
                   description = "disconnects a session created from a RAS or RDP connection.",
                   arguments = "-id session:545567",
                   argsmeaning = new HelpArgEntry[]{
                       new HelpArgEntry{name = "id", mandatory = true, description = "Specify a session ID to disconnect."}
                  },
                   returns = new int[] { 
                       (int)HelpInfoEntry.ReturnCodes.ok,
                       (int)HelpInfoEntry.ReturnCodes.ParameterIdentifierNotFound,
                       (int)HelpInfoEntry.ReturnCodes.ParameterValueOutsideRange,
                       (int)HelpInfoEntry.ReturnCodes.MandatoryParameterNotFound,
                       (int)HelpInfoEntry.ReturnCodes.UnknownError
                    },
                   examples = new string[]{ "-id session:545567" },
                   output = new string[] { 
                        "{",
                        "  \"Result\": \"ok\"",
                        "}"
                   },
                   category = cat
               }
           );
        }

        /// <summary>
        /// Registers uploadfile, where only id is mandatory. If localfile or remotefile is omitted,
        /// the user is prompted for it. autoclosewnd is a bare switch, and waitforcomplete may
        /// appear alone or with a number of seconds, which the usage line writes as the nested
        /// [-waitforcomplete [20]]. The examples add one option at a time, from id alone up to
        /// -waitforcomplete 20. The note says the call returns once the transfer is started, which
        /// matches the sample ftresult of InProgress.
        /// </summary>
        private void AddUploadFile(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // The argsmeaning entries follow the same order as the options in the arguments
            // string, which keeps the usage line and the argument descriptions easy to match up.
            dctHelp.Add(
               (int)HelpInfoEntry.Commands.uploadfile,
               new HelpInfoEntry
               {
                   command = HelpInfoEntry.Commands.uploadfile.ToString(),
                   description = "upload a file to the remote session.",
                   arguments = "-id session:545567 [-localfile c:\\test\\send.txt] [-remotefile c:\\test\\receive.txt] [-autoclosewnd] [-waitforcomplete [20]]",
                   argsmeaning = new HelpArgEntry[]{
                       new HelpArgEntry{name = "id", mandatory = true, description = "Specify a session ID to use for the file transfer."},
                       new HelpArgEntry{name = "localfile", mandatory = false, description = "Specify the file to upload. If omitted, the user will be prompted to choose it."},
                       new HelpArgEntry{name = "remotefile", mandatory = false, description = "Specify the filepath where to store the uploaded file. If omitted, the user will be prompted to choose it."},
                       new HelpArgEntry{name = "autoclosewnd", mandatory = false, description = "When specified, the file transfer window will close when ready."},
                       new HelpArgEntry{name = "waitforcomplete", mandatory = false, description = "When specified with a time value in seconds, this command will return when the transfer is ready, has failed, or has timed out."}
                  },
                   returns = new int[] { 
                       (int)HelpInfoEntry.ReturnCodes.ok,
                       (int)HelpInfoEntry.ReturnCodes.ParameterIdentifierNotFound,
                       (int)HelpInfoEntry.ReturnCodes.ParameterValueOutsideRange,
                       (int)HelpInfoEntry.ReturnCodes.MandatoryParameterNotFound,
                       (int)HelpInfoEntry.ReturnCodes.UnknownError
                    },
                   examples = new string[]{ "-id session:545567", "-id session:545567 -localfile c:\\test\\send.txt",
                    "-id session:545567 -localfile c:\\test\\send.txt -remotefile c:\\test\\receive.txt",
                    "-id session:545567 -localfile c:\\test\\send.txt -remotefile c:\\test\\receive.txt -autoclosewnd",
                    "-id session:545567 -localfile c:\\test\\send.txt -remotefile c:\\test\\receive.txt -autoclosewnd -waitforcomplete",
                    "-id session:545567 -localfile c:\\test\\send.txt -remotefile c:\\test\\receive.txt -autoclosewnd -waitforcomplete 20"
                   },
                   notes = new string[]{
                       "Please note that the API returns when the file transfer is initiated and not when it is complete."
                   },
                   output = new string[] { 
                        "{",
                        "  \"Result\": \"ok\",",
                        "  \"session\": 397298,",
                        "  \"ftresult\": \"InProgress\"",
                        "}"
                   },
                   category = cat
               }
           );
        }

        /// <summary>
        /// Registers downloadfile as the mirror of uploadfile, with the same arguments, return
        /// codes, note and sample output. The roles are swapped: remotefile names the file to fetch
        /// and localfile the destination. The usage line lists remotefile before localfile to
        /// follow that direction. In these examples send.txt is the remote path and receive.txt the
        /// local one, the reverse of the upload examples.
        /// </summary>
        private void AddDownloadFile(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat)
        {
            // The localfile and remotefile descriptions are the ones swapped relative to
            // uploadfile, so a change to either command's wording usually needs the matching
            // change in the other.
            dctHelp.Add(
               (int)HelpInfoEntry.Commands.downloadfile,
               new HelpInfoEntry
               {
                   command = HelpInfoEntry.Commands.downloadfile.ToString(),
                   description = "download a file from the remote session.",
                   arguments = "-id session:545567 [-remotefile c:\\test\\receive.txt] [-localfile c:\\test\\send.txt] [-autoclosewnd] [-waitforcomplete [20]]",
                   argsmeaning = new HelpArgEntry[]{
                       new HelpArgEntry{name = "id", mandatory = true, description = "Specify a session ID to use for the file transfer."},
                       new HelpArgEntry{name = "localfile", mandatory = false, description = "Specify the file path where to store the downloaded file. If omitted the user will be prompted to choose it."},
                       new HelpArgEntry{name = "remotefile", mandatory = false, description = "Specify the file to download. If omitted the user will be prompted to choose it."},
                       new HelpArgEntry{name = "autoclosewnd", mandatory = false, description = "When specified, the file transfer window will close when ready."},
                       new HelpArgEntry{name = "waitforcomplete", mandatory = false, description = "When specified with a time value in seconds, this command will return when the transfer is ready, has failed, or has timed out."}
                  },
                   returns = new int[] { 
                       (int)HelpInfoEntry.ReturnCodes.ok,
                       (int)HelpInfoEntry.ReturnCodes.ParameterIdentifierNotFound,
                       (int)HelpInfoEntry.ReturnCodes.ParameterValueOutsideRange,
                       (int)HelpInfoEntry.ReturnCodes.MandatoryParameterNotFound,
                       (int)HelpInfoEntry.ReturnCodes.UnknownError
                    },
                   examples = new string[]{ "-id session:545567", "-id session:545567 -remotefile c:\\test\\send.txt",
                    "-id session:545567 -remotefile c:\\test\\send.txt -localfile c:\\test\\receive.txt",
                    "-id session:545567 -remotefile c:\\test\\send.txt -localfile c:\\test\\receive.txt -autoclosewnd",
                    "-id session:545567 -remotefile c:\\test\\send.txt -localfile c:\\test\\receive.txt -autoclosewnd -waitforcomplete",
                    "-id session:545567 -remotefile c:\\test\\send.txt -localfile c:\\test\\receive.txt -autoclosewnd -waitforcomplete 20"
                   },
                   notes = new string[]{ 
                       "Please note that the API returns when the file transfer is initiated and not when it is complete."
                   },
                   output = new string[] { 
                        "{",
                        "  \"Result\": \"ok\",",
                        "  \"session\": 397298,",
                        "  \"ftresult\": \"InProgress\"",
                        "}"
                   }, 
                   category = cat
               }
           );
        }
    }

}
