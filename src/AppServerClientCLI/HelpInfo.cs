/*
 * Builds the command-line help and renders it as console text, a text file or, through helper
 * classes, HTML or Markdown folders. The constructor runs one category constructor after another;
 * each receives the shared id-to-entry dictionary and the matching category is recorded in an
 * array. Rendering walks the command tables in AppServerClient.CmdDefinitions, looks each id up in
 * that dictionary and writes through the current IHelpWriter. Gaps in the help data, such as a
 * missing description, argument, example, return code or see-also list, become error lines in the
 * output. For the settings commands a live settings request supplies the tables, worded from two
 * static dictionaries at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using static AppServerClient.ErrorCodes;

namespace AppServerClientCLI
{
    /// <summary>
    /// Holds the help entries, the category list and the writer that the Dump methods share. Every
    /// Dump method writes through _writer, so a public entry point has to set it before any of them
    /// runs.
    /// </summary>
    public class HelpInfo
    {
        /// <summary>
        /// Current output target. It is replaced by ShowOnScreen, ListCategories,
        /// ShowCategoryHelpOnScreen and SaveToTxtFile, and it stays set after they return.
        /// GetUnknownString is the only member here that checks it for null.
        /// </summary>
        internal IHelpWriter _writer = null;
        /// <summary>
        /// Help id to entry, filled by the category constructors. Rendering looks up the ids from
        /// the CmdDefinitions tables here; an id with no entry is reported as "is not documented".
        /// </summary>
        public Dictionary<int, HelpInfoEntry> m_dctHelp = new Dictionary<int, HelpInfoEntry>();
        /// <summary>
        /// One slot per category constructor call below, seventeen in all, in construction order.
        /// That order decides which category GetCommandCategory returns first and how
        /// DumpCategories numbers them.
        /// </summary>
        private HelpCategory[] allcategories = new HelpCategory[17];

        public HelpInfo()
        {
            // The index only advances, so slot k holds the k-th category built. Adding a category
            // means adding both a constructor call and a slot to the array size.
            int iCategory = 0;
            // Each pair of lines relies on the static HelpCategoryBase.category holding the right
            // category immediately after the constructor, so a pair must not be split or
            // reordered.
            new HelpCategoryVersion(ref m_dctHelp);
            allcategories[iCategory++] = HelpCategoryBase.category;
            new HelpCategoryHelp(ref m_dctHelp);
            allcategories[iCategory++] = HelpCategoryBase.category;
            new HelpCategoryConnections(ref m_dctHelp);
            allcategories[iCategory++] = HelpCategoryBase.category;
            new HelpCategoryRasConnections(ref m_dctHelp);
            allcategories[iCategory++] = HelpCategoryBase.category;
            new HelpCategoryRdpConnections(ref m_dctHelp);
            allcategories[iCategory++] = HelpCategoryBase.category;
            new HelpCategoryShortcuts(ref m_dctHelp);
            allcategories[iCategory++] = HelpCategoryBase.category;
            new HelpCategoryUI(ref m_dctHelp);
            allcategories[iCategory++] = HelpCategoryBase.category;
            new HelpCategorySessions(ref m_dctHelp);
            allcategories[iCategory++] = HelpCategoryBase.category;
            new HelpCategoryClient(ref m_dctHelp);
            allcategories[iCategory++] = HelpCategoryBase.category;
            new HelpCategoryClientLog(ref m_dctHelp);
            allcategories[iCategory++] = HelpCategoryBase.category;
            new HelpCategorySettings(ref m_dctHelp);
            allcategories[iCategory++] = HelpCategoryBase.category;
            new HelpCategoryExportImport(ref m_dctHelp);
            allcategories[iCategory++] = HelpCategoryBase.category;
            new HelpCategoryDiagnostics(ref m_dctHelp);
            allcategories[iCategory++] = HelpCategoryBase.category;
            new HelpCategoryInternal(ref m_dctHelp);
            allcategories[iCategory++] = HelpCategoryBase.category;
            new HelpCategoryRecord(ref m_dctHelp);
            allcategories[iCategory++] = HelpCategoryBase.category;
            new HelpCategoryNotifications(ref m_dctHelp);
            allcategories[iCategory++] = HelpCategoryBase.category;
            new HelpCategoryUndocumented(ref m_dctHelp);
            allcategories[iCategory++] = HelpCategoryBase.category;

            // Cross-links these three categories so that each one's see-also section also lists
            // the commands of the other two.
            LinkCategories(new[] { HelpCategoryClient.category, HelpCategoryClientLog.category, HelpCategoryConnections.category });
        }

        /// <summary>
        /// For each category, builds refcategory from every other member of the list, matched by
        /// name. With A, B and C passed, A gets [B, C], B gets [A, C] and C gets [A, B]. Any
        /// earlier refcategory is replaced.
        /// </summary>
        public void LinkCategories(HelpCategory[] categories)
        {
            foreach(HelpCategory itCat in categories)
            {
                int iRef = 0;
                // Sized for all members but the category itself. This assumes the category appears
                // exactly once in the list and that no other member shares its name.
                itCat.refcategory = new HelpCategory[categories.Count() - 1];
                foreach (HelpCategory item in categories)
                {
                    // Comparison is by name, not by reference, so a second object with the same
                    // name is also left out.
                    if (item.name != itCat.name)
                    {
                        itCat.refcategory[iRef] = item;
                        ++iRef;
                    }
                }
            }
        }

        /// <summary>
        /// Counts the help entries per category name and returns them as JSON-style key/value
        /// fragments. Undocumented entries are counted too, since only a null category is skipped.
        /// </summary>
        public string GetVersionInfo()
        {
            Dictionary<string, int> dctCategoryCount = new Dictionary<string, int>();

            foreach (var entry in m_dctHelp)
            {
                int count = 0;
                // Entries without a category are left out of the count, and the empty branch keeps
                // them out of the dictionary as well.
                if (entry.Value.category == null)
                {
                }
                else if (dctCategoryCount.TryGetValue(entry.Value.category.name, out count))
                {
                    ++count;
                    dctCategoryCount[entry.Value.category.name] = count;
                }
                else
                {
                    dctCategoryCount.Add(entry.Value.category.name, 1);
                }
            }

            string versioninfo = "";
            // With three "Client" entries and two "Help" entries this yields
            // "ExternalCommands.Client" : "3","ExternalCommands.Help" : "2", with a comma after
            // every pair, the last one included.
            foreach (var cat in dctCategoryCount)
            {
                versioninfo += $"\"ExternalCommands.{cat.Key}\" : \"{cat.Value}\",";
            }

            return versioninfo;
        }

        /// <summary>
        /// Writes the complete help (summary lists, then full per-command sections) to a text file.
        /// It returns false only when the file writer fails to initialise, and then nothing is
        /// written.
        /// </summary>
        public bool SaveToTxtFile(string file)
        {
            var writer = new FileTxtHelpWriter(file);
            
            if (writer.Init() == false)
                return false;

            // The writer must be assigned before DumpAllInfo, because every Dump method writes
            // through _writer.
            _writer = writer;
            DumpAllInfo();

            // Uninit runs after the full dump. _writer still refers to this file writer
            // afterwards.
            writer.Uninit();

            return true;
        }

        /// <summary>
        /// Hands the whole help off to an HTML or a Markdown generator that receives this instance.
        /// Any other format value returns false without writing anything.
        /// </summary>
        public bool SaveAllInfoToFolder(string folder, AppServerClient.helpfolderformat format)
        {
            switch(format)
            {
                case AppServerClient.helpfolderformat.HTML:
                    var info = new HelpInfoHtml(this);
                    return info.SaveAllInfoToFolder(folder);
                case AppServerClient.helpfolderformat.MD:
                    var infoMd = new HelpInfoMD(this);
                    return infoMd.SaveAllInfoToFolder(folder);
            }
            return false;
        }

        /// <summary>
        /// helpcmd acts as a selector: -1 means an unknown command name, 0 asks for the summary, -2
        /// asks for everything, and any other value is a help id looked up in m_dctHelp.
        /// </summary>
        public void ShowOnScreen(string cmd, int helpcmd)
        {
            _writer = new TxtHelpWriter();

            // Each handler returns true when it dealt with the request, so the checks run in this
            // order and the first match wins. The sentinels are tested before the dictionary
            // lookup.
            if (DumpInfoInvalid(cmd, helpcmd))
                return;

            if (DumpInfoSummary(cmd, helpcmd))
                return;

            if (DumpInfoAll(cmd, helpcmd))
                return;

            if (DumpInfoCmd(cmd, helpcmd))
                return;

            // Reached only when helpcmd is not a sentinel and has no entry in m_dctHelp.
            _writer.WriteErrorLine("Documentation for command '" + cmd + "'  is not available");
        }

        /// <summary>
        /// Full dump used by SaveToTxtFile: the summary lists for external and internal commands
        /// come first, then the detailed sections, in the same order.
        /// </summary>
        void DumpAllInfo()
        {
            DumpInfoIntroduction();
            DumpInfoExternalCommands(false, "*");
            DumpInfoInternalCommands(false, "*");
            DumpInfoExternalCommands(true, "*");
            DumpInfoInternalCommands(true, "*");
            DumpInfoConclusion();
        }

        /// <summary>
        /// Handles the -1 selector by naming the rejected text as an invalid command.
        /// </summary>
        bool DumpInfoInvalid(string cmd, int helpcmd)
        {
            if (helpcmd == -1)
            {
                _writer.WriteLine("\"" + cmd + "\" is an invalid command");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Handles the 0 selector: introduction plus the numbered one-line lists, without
        /// per-command detail.
        /// </summary>
        bool DumpInfoSummary(string cmd, int helpcmd)
        {
            if (helpcmd != 0)
                return false;

            DumpInfoIntroduction();
            DumpInfoExternalCommands(false, "*");
            DumpInfoInternalCommands(false, "*");
            DumpInfoConclusion();
            return true;
        }

        /// <summary>
        /// Handles the -2 selector. It writes the same sequence as DumpAllInfo, but to whatever
        /// writer is current.
        /// </summary>
        bool DumpInfoAll(string cmd, int helpcmd)
        {
            if (helpcmd != -2)
                return false;

            DumpInfoIntroduction();
            DumpInfoExternalCommands(false, "*");
            DumpInfoInternalCommands(false, "*");
            DumpInfoExternalCommands(true, "*");
            DumpInfoInternalCommands(true, "*");
            DumpInfoConclusion();
            return true;
        }

        /// <summary>
        /// Fixed usage text shown at the top of the summary and the full dumps.
        /// </summary>
        public void DumpInfoIntroduction()
        {
            _writer.WriteArgument("AppServerClientCLI [command] [arguments]");
            _writer.WriteLine("");
            _writer.WriteLine("If no command is passed, the application you will enter the command shell which allows multiple inputs using the same process.");
            _writer.WriteLine("In this mode you can use additional internal commands.");
            _writer.WriteLine("");
            _writer.WriteLine("For additional help on each command, type \"AppServerClientCLI help command\".");
            _writer.WriteLine("");
            _writer.WriteSubTitle(" Example:");
            _writer.WriteLine("  AppServerClientCLI help listconnections");
            _writer.WriteLine("");
        }

        /// <summary>
        /// Lists the commands from m_dctCLICommands. When bFull is false each command gets a
        /// numbered one-liner; otherwise each gets a title and its full section from DumpInfoCmd.
        /// category is passed through to HelpInfoEntry.IsCategory, and every caller here other than
        /// ShowCategoryHelpOnScreen passes "*".
        /// </summary>
        public void DumpInfoExternalCommands(bool bFull = false, string category="*")
        {
            // Id of the last command written. Several names can map to the same id, and
            // consecutive ones are written only once.
            int iLast = 0;

            // The section title appears only in summary mode; in full mode each command writes its
            // own title.
            if (!bFull)
            {
                _writer.WriteTitle($"Command descriptions");
            }

            HelpInfoEntry entry;
            int cmdx = 1;
            // Each value is a tuple whose Item1 is the help id used as the key into m_dctHelp.
            foreach (var cmd in AppServerClient.CmdDefinitions.m_dctCLICommands)
            {
                if (m_dctHelp.TryGetValue(cmd.Value.Item1, out entry))
                {
                    // Undocumented entries are skipped before iLast is updated, so they never
                    // suppress a following name.
                    if (entry.undocumented)
                        continue;
                    // Only the first name of a run of names sharing one id is written. A repeated
                    // id that is not adjacent to its earlier occurrence is written again.
                    if ((cmd.Value.Item1 != iLast) && entry.IsCategory(category))
                    {
                        if (bFull)
                        {
                            _writer.WriteTitle(cmd.Key);
                            // The entry's own command name is passed, not the table key, so
                            // DumpInfoCmd's name check compares the entry against itself.
                            DumpInfoCmd(entry.command, cmd.Value.Item1);
                        }
                        else
                        {
                            _writer.WriteCommandDescription(cmdx++, entry.command, entry.description);
                            // The first table key for an id is expected to equal the entry's
                            // command name; a mismatch is written as a warning under the
                            // one-liner.
                            if (cmd.Key != entry.command)
                            {
                                _writer.WriteErrorLine("WARNING!!! Help information is not correct");
                            }
                        }
                        iLast = cmd.Value.Item1;
                    }
                }
                else
                {
                    // A table command with no help entry is reported by its table key.
                    _writer.WriteLine("");
                    _writer.WriteErrorLine("'" + cmd.Key + "': is not documented");
                }
            }

            _writer.WriteLine("");
        }

        /// <summary>
        /// Same walk as DumpInfoExternalCommands over m_dctCLIInternalCommands, whose values are
        /// the help ids themselves. Here the title is written in full mode as well.
        /// </summary>
        public void DumpInfoInternalCommands(bool bFull = false, string category = "*")
        {
            int iLast = 0;

            _writer.WriteTitle($"Internal command descriptions");

            HelpInfoEntry entry;
            int cmdx = 1;
            foreach (var cmd in AppServerClient.CmdDefinitions.m_dctCLIInternalCommands)
            {
                if (m_dctHelp.TryGetValue(cmd.Value, out entry))
                {
                    // The undocumented test sits inside the same condition here, with the same
                    // effect: iLast changes only when a command is actually written.
                    if ((cmd.Value != iLast) && !entry.undocumented && entry.IsCategory(category))
                    {
                        if (bFull)
                        {
                            _writer.WriteTitle(cmd.Key);
                            DumpInfoCmd(entry.command, cmd.Value);
                        }
                        else
                        {
                            _writer.WriteCommandDescription(cmdx++, entry.command, entry.description);
                            if (cmd.Key != entry.command)
                            {
                                _writer.WriteErrorLine("WARNING!!! Help information is not correct");
                            }
                        }
                        iLast = cmd.Value;
                    }
                }
                else
                {
                    _writer.WriteLine("");
                    _writer.WriteErrorLine("'" + cmd.Key + "': is not documented");
                }
            }

            _writer.WriteLine("");
        }

        void DumpInfoConclusion()
        {
            _writer.WriteLine("");
        }

        /// <summary>
        /// Writes the complete section for one help id, in a fixed order: description, alternative
        /// names, category, arguments, output, return codes, notes, examples and see-also. It
        /// returns false only when the id has no entry.
        /// </summary>
        bool DumpInfoCmd(string cmd, int helpcmd)
        {
            if (m_dctHelp.TryGetValue(helpcmd, out HelpInfoEntry entry))
            {
                // An undocumented entry is shown to the user as an invalid command and counts as
                // handled, so ShowOnScreen adds no "not available" line.
                if (entry.undocumented)
                {
                    _writer.WriteLine("\"" + cmd + "\" is an invalid command");
                    return true;
                }

                // cmd is the name the user typed or the table key. When it differs from the
                // entry's command name a warning is written, but the section is still shown.
                if (entry.command != cmd)
                {
                    _writer.WriteErrorLine("WARNING!!! Help information is not correct");
                }

                DumpInfoCmdDescription(helpcmd, ref entry);
                DumpInfoAlternateNames(helpcmd, ref entry);
                // DumpInfoCmdCategory reads entry.category.name, so every documented entry must
                // carry a category.
                DumpInfoCmdCategory(ref entry);
                DumpInfoCmdArguments(helpcmd, ref entry);
                DumpInfoCmdOutput(helpcmd, ref entry);
                DumpInfoCmdReturns(helpcmd, ref entry);
                DumpInfoCmdNotes(helpcmd, ref entry);
                DumpInfoCmdExamples(helpcmd, ref entry);
                DumpInfoCmdSeeAlso(helpcmd, ref entry);
                return true;
            }
            return false;
        }

        private void DumpInfoCmdCategory(ref HelpInfoEntry entry)
        {
            _writer.WriteLine("");
            _writer.WriteLine("Category: " + entry.category.name);
        }

        /// <summary>
        /// Writes "command: description". An empty description is still written and is then flagged
        /// with an error line.
        /// </summary>
        private void DumpInfoCmdDescription(int helpcmd, ref HelpInfoEntry entry)
        {
            _writer.WriteLine(entry.command + ": " + entry.description);

            if (string.IsNullOrEmpty(entry.description))
            {
                _writer.WriteErrorLine("Description is missing");
            }
        }

        /// <summary>
        /// Written only when alternatecmds is set; each name goes on its own indented line.
        /// </summary>
        public void DumpInfoAlternateNames(int helpcmd, ref HelpInfoEntry entry)
        {
            if (entry.alternatecmds != null)
            {
                _writer.WriteSubTitle("Alternative names:");
                foreach (string name in entry.alternatecmds)
                {
                    _writer.WriteLine("  " + name);
                }
            }
        }

        /// <summary>
        /// Checks that every argument name found in the usage string has a matching HelpArgEntry
        /// and writes an error line for each one that does not. Ids below 1000 use a dash pattern,
        /// all others a bracket-or-space pattern.
        /// </summary>
        private void VerifyArgsList(in int cmd, in string arguments, in HelpArgEntry[] argsmeaning)
        {
            // Dash pattern: "-id 5 [-name x]" matches "-id " and "-name ". Bracket pattern: "arg1
            // [arg2]" matches only "[arg2]", since a name needs a space or '[' before it.
            string expression = cmd < 1000 ? @"-[^ \]]*(?: |\]|\z)" : @"[ \[][^ \[\]]*[ \]]";
            MatchCollection matches = Regex.Matches(arguments, expression);
            for (int i = 0; i < matches.Count; ++i)
            {
                // Strips the delimiters around a match: "-name " becomes "name" and "[arg2]"
                // becomes "arg2". The trims run in sequence, so an outer '[' is removed before the
                // ' ' and the '-'.
                string str = matches[i].Value.TrimStart('[').TrimStart(' ').TrimStart('-').TrimEnd(' ').TrimEnd(']');

                bool found = false;
                // When argsmeaning is null, every name found is reported as undocumented.
                if (argsmeaning != null)
                {
                    foreach (HelpArgEntry entry in argsmeaning)
                    {
                        if (entry.name == str)
                        {
                            found = true;
                            break;
                        }
                    }
                }
                if (!found)
                {
                    _writer.WriteErrorLine("  Argument '" + str + "' is not documented");
                }
            }
        }

        /// <summary>
        /// Runs only when the entry has a usage string. It writes the usage line, checks it against
        /// argsmeaning, then lists each documented argument.
        /// </summary>
        public void DumpInfoCmdArguments(int helpcmd, ref HelpInfoEntry entry)
        {
            if (!string.IsNullOrEmpty(entry.arguments))
            {
                _writer.WriteArgument("AppServerClientCLI " + entry.command + " " + entry.arguments);

                // The check runs before the argument list, so any "not documented" errors appear
                // directly under the usage line.
                VerifyArgsList(in helpcmd, in entry.arguments, in entry.argsmeaning);

                if (entry.argsmeaning != null)
                {
                    _writer.WriteSubTitle("Arguments");
                    foreach (HelpArgEntry arg in entry.argsmeaning)
                    {
                        string optMand = arg.mandatory ? "mandatory" : "optional";
                        // An argument without a description is written only as an error line;
                        // WriteArgInfo is skipped for it.
                        if (string.IsNullOrEmpty(arg.description))
                        {
                            _writer.WriteErrorLine($"  '{arg.name} ({optMand})' has no description");
                            continue;
                        }
                        _writer.WriteArgInfo(arg.name, optMand, arg.description);
                    }
                }
            }
        }

        private void ValidateOutputData(ref HelpInfoEntry entry)
        {
        }

        /// <summary>
        /// Entries flagged nooutput produce nothing. Otherwise at least one output sample is
        /// required, and each sample string is handed to the writer's WriteOutput.
        /// </summary>
        public void DumpInfoCmdOutput(int helpcmd, ref HelpInfoEntry entry)
        {
            if (entry.nooutput)
                return;

            // Null and empty arrays are treated alike, as missing output.
            if (entry.output == null || entry.output.Length == 0)
            {
                _writer.WriteErrorLine(entry.command + " - Output data is not present\n");
                return;
            }
            ValidateOutputData(ref entry);
            _writer.WriteSubTitle("Output");
            foreach (string json in entry.output)
            {
                _writer.WriteOutput(json);
            }
        }

        /// <summary>
        /// Lists each return code by its name from m_dctErrorCodes and its meaning from
        /// HelpCategoryBase.m_dctErrorCodesMeaning. A code with no name is reported as
        /// undocumented.
        /// </summary>
        public void DumpInfoCmdReturns(int helpcmd, ref HelpInfoEntry entry)
        {
            if (entry.returns != null)
            {
                _writer.WriteSubTitle("Return codes:");
                foreach (int ret in entry.returns)
                {
                    if (m_dctErrorCodes.TryGetValue(ret, out string value))
                    {
                        // When no meaning is found the out value is null, and the concatenation
                        // below then leaves the part after " - " empty.
                        HelpCategoryBase.m_dctErrorCodesMeaning.TryGetValue(ret, out string meaning);
                        _writer.WriteLine("  " + value + " - " + meaning);
                    }
                    else
                    {
                        _writer.WriteErrorLine($"  '({ret})' Undocumented");
                    }
                }
            }
            else if (entry.returnsnotneeded == false)
            {
                // Missing return codes count as an error only when the entry does not set
                // returnsnotneeded.
                _writer.WriteErrorLine("  'Return codes' are not documented");
            }
        }

        /// <summary>
        /// Writes the entry's notes. For the notification and settings commands it then appends
        /// generated lists that do not come from the entry.
        /// </summary>
        public void DumpInfoCmdNotes(int helpcmd, ref HelpInfoEntry entry)
        {
            if (entry.notes != null)
            {
                _writer.WriteSubTitle("Notes:");
                foreach (string note in entry.notes)
                {
                    _writer.WriteLine("  " + note);
                }
            }

            // The notification command lists every key/value pair of
            // CmdDefinitions.m_dctNotifications as "(key).value".
            if (helpcmd == (int)ConsoleCommands.STARTNOTIFICATIONS)
            {
                _writer.WriteSubTitle("Possible notifications:");
                foreach (var entryNotif in AppServerClient.CmdDefinitions.m_dctNotifications)
                {
                    _writer.WriteLine($" ({entryNotif.Key}).{entryNotif.Value}");
                }
            }
            else if (helpcmd == (int)ConsoleCommands.GETSETTINGS || helpcmd == (int)ConsoleCommands.SETSETTINGS)
            {
                // For the settings commands the help sends a real SETTINGS_GET request for all
                // settings ("*") through Program.connector, so this section depends on that
                // connector being available and answering.
                AppServerClient.AppServerApiReturn result = new AppServerClient.AppServerApiReturn();
                AppServerClient.AppServerApiSettingsData data = new AppServerClient.AppServerApiSettingsData();
                data.settings = "*";
                Program.connector.rawSendCommand((int)AppServerClient.CmdDefinitions.COMMAND.SETTINGS_GET, data, ref result);
                // Any return code other than CLIENT_OK replaces the tables with a single
                // "Information not available" line.
                if (result.ReturnCode != (int)AppServerClient.APPSERVERCLIENT_RETURN.CLIENT_OK)
                {
                    _writer.WriteLine("Information not available");
                }
                else if (!string.IsNullOrEmpty(result.JsonData))
                {
                    // The reply is parsed once; the "global" and "connection" objects below are
                    // taken from it and rendered separately.
                    JObject jObj = Program.GetJsonOutput(result);

                    var child = jObj.SelectToken("global");
                    if (child != null)
                    {
                        _writer.WriteLine("");
                        _writer.WriteSubTitle("  Global settings:");
                        // Eight columns. Their order must match the offsets EnumChildren uses when
                        // useconntype is false.
                        _writer.WriteBeginTable(["Name", "Type", "Read", "Write", "Minimum", "Maximum", "Possible Values", "Description"]);
                        EnumChildren(child, false);
                        _writer.WriteEndTable();
                    }
                    
                    child = jObj.SelectToken("connection");
                    if (child != null)
                    {
                        _writer.WriteLine("");
                        _writer.WriteSubTitle("  Connection settings:");
                        // Nine columns: the extra "Connection" column sits at index 2 and moves
                        // every column after it one to the right, matching EnumChildren with
                        // useconntype true.
                        _writer.WriteBeginTable(["Name", "Type", "Connection", "Read", "Write", "Minimum", "Maximum", "Possible Values", "Description"]);
                        EnumChildren(child, true);
                        _writer.WriteEndTable();
                    }
                }
            }
        }

        /// <summary>
        /// The unknown marker comes from the writer's error formatting when a writer is set, and is
        /// the plain text "&lt;Unknown&gt;" otherwise.
        /// </summary>
        private string GetUnknownString()
        {
            if (_writer != null)
                return _writer.GetError("Unknown");
            return "<Unknown>";
        }

        /// <summary>
        /// Maps the conntype value of a connection setting: "1" gives ras, "2" gives rdp, "3" gives
        /// ras/rdp. Anything else, an empty string from a missing field included, gives the unknown
        /// marker.
        /// </summary>
        private string GetConnectionType(string value) 
        { 
            if (value == "1") return "ras";
            if (value == "2") return "rdp";
            if (value == "3") return "ras/rdp";
            return GetUnknownString();
        }

        /// <summary>
        /// Looks a setting name up in m_dctHelpSettingsDescription and falls back to the unknown
        /// marker. Text is returned as stored, &lt;link&gt; markers included.
        /// </summary>
        public string GetDescription(string childName)
        {
            string? find;
            if (!m_dctHelpSettingsDescription.TryGetValue(childName, out find))
            {
                find = GetUnknownString();
            }
            return find;
        }

        /// <summary>
        /// Turns a read or write access value into a table cell: Allow, DenyPolicy and DenyShared
        /// give "yes", DenyAlways gives "no", and any other value, null included, gives the literal
        /// "unknown".
        /// </summary>
        private string GetAccessInfo(string access)
        {
            if (access == "Allow" || access == "DenyPolicy" || access == "DenyShared")
                return "yes";
            if (access == "DenyAlways")
                return "no";
            return "unknown";
        }

        /// <summary>
        /// Writes one table row per property of parent, which must be an object whose children are
        /// JProperty. Each row is filled by column offset, and the offsets depend on whether the
        /// connection-type column is present.
        /// </summary>
        private void EnumChildren(JToken? parent, bool useconntype)
        {
            // Without the conntype column, read sits at index 2 and the description at 7, giving
            // an 8-cell row. With it every offset moves up by one, giving 9 cells to match the
            // table headers.
            int offsetAccess = useconntype ? 3 : 2;
            int offsetWrite = useconntype ? 4 : 3;
            int offsetMinimum = useconntype ? 5 : 4;
            int offsetMaximum = useconntype ? 6 : 5;
            int offsetPossibleValues = useconntype ? 7 : 6;
            int offsetDescription = useconntype ? 8 : 7;

            foreach(var child in parent.Children())
            {
                // A fresh row per setting. Cells that no branch sets stay null, which happens for
                // min, max and possible values on guid and bool settings.
                string[] values = new string[offsetDescription + 1];
                string name = ((JProperty)child).Name;

                // A setting with no "type" gets only the "not defined" marker in the type cell and
                // a description; every other cell stays null.
                var typeChild = parent.SelectToken(name + ".type");
                if (typeChild != null)
                {
                    values[0] = name;

                    string type = (string)parent[name]["type"];
                    values[1] = type;

                    // Access values are read directly from the setting object; a missing read or
                    // write field arrives as null and becomes "unknown".
                    values[offsetAccess] = GetAccessInfo((string)parent[name]["read"]);
                    values[offsetWrite] = GetAccessInfo((string)parent[name]["write"]);

                    if (useconntype)
                    {
                        // Filled only for connection settings. Column 2 is otherwise taken by the
                        // read access cell.
                        values[2] = GetConnectionType(GetEntry(parent, name, "conntype"));
                    }

                    // The type decides which extra cells are filled. An unrecognised type keeps
                    // its name and gets an error marker appended.
                    switch (type)
                    {
                        case "guid":
                        case "bool":
                            // nothing to do
                            break;
                        case "int":
                            {
                                values[offsetMinimum] = GetEntry(parent, name, "min");
                                values[offsetMaximum] = GetEntry(parent, name, "max");
                                // Possible values come from "enum" (or the enumras/enumrdp pair).
                                // Only when that is empty does the "oob" value take its place,
                                // shown with its description.
                                values[offsetPossibleValues] = GetEnumEntry(parent, name);
                                if (string.IsNullOrEmpty(values[offsetPossibleValues]))
                                {
                                    values[offsetPossibleValues] = GetEntry(parent, name, "oob");
                                }
                            }
                            break;
                        // String settings show min and max, read through GetEntry like the int
                        // case, but never possible values.
                        case "string":
                            {
                                values[offsetMinimum] = GetEntry(parent, name, "min");
                                values[offsetMaximum] = GetEntry(parent, name, "max");
                            }
                            break;
                        default:
                            values[1] += _writer.GetError("(Unknown)");
                            break;
                    }
                }
                else
                {
                    // values[1] is still null here, so the cell holds only the marker text.
                    values[1] += _writer.GetError("not defined");
                }
                // Every row gets a description, including rows without a type. An optional format
                // note is appended to the description text.
                values[offsetDescription] = GetDescription(name) + GetFormatEntry(parent, name);
                _writer.WriteRow(values);
            }
        }

        /// <summary>
        /// Returns the setting's "format" value prefixed by two cell separators and a "Format: "
        /// title, and ending with a period. When there is no format it returns the empty value from
        /// GetEntry, so the description stays unchanged.
        /// </summary>
        private string GetFormatEntry(JToken? jObj, string childname)
        {
            string format = GetEntry(jObj, childname, "format");
            if (!string.IsNullOrEmpty(format))
            {
                return $"{_writer.GetCellSeparator(false)}{_writer.GetCellSeparator(false)}{_writer.FormatCellTitle("Format: ", false)}{format}.";
            }
            return format;
        }

        /// <summary>
        /// Prefers a single "enum" list. Otherwise both "enumras" and "enumrdp" are combined, each
        /// under its own title. If only one of the pair exists the result is empty, and
        /// EnumChildren then falls back to "oob".
        /// </summary>
        private string GetEnumEntry(JToken? jObj, string childname)
        {
            string entry = GetEntry(jObj, childname, "enum");
            if (!string.IsNullOrEmpty(entry))
                return entry;

            string entryRas = GetEntry(jObj, childname, "enumras");
            string entryRdp = GetEntry(jObj, childname, "enumrdp");
            if (!string.IsNullOrEmpty(entryRas) && !string.IsNullOrEmpty(entryRdp))
            {
                entry = $"{_writer.FormatCellTitle("Ras:", true)}{entryRas}{_writer.GetCellSeparator(true)}{_writer.GetCellSeparator(true)} {_writer.FormatCellTitle("Rdp:", true)}{entryRdp}";
            }
            return entry;
        }

        /// <summary>
        /// Reads childname.entry from the JSON. Integer and string values are returned as text, and
        /// arrays become a bullet list via GetEnumFor. Other JSON types and missing fields give an
        /// empty string.
        /// </summary>
        private string GetEntry(JToken? jObj, string childname, string entry)
        {
            string output = "";
            var tokenEnumValues = jObj.SelectToken(childname + "." + entry);
            if (tokenEnumValues != null)
            {
                if (tokenEnumValues.Type == JTokenType.Integer || tokenEnumValues.Type == JTokenType.String)
                {
                    output = (string)jObj[childname][entry];
                    // An "oob" value is shown with its meaning. For example, loglevel with oob 3
                    // looks up "loglevel:3" and returns "3 = Standard".
                    if (entry == "oob")
                    {
                        output = GetValueWithDescription(childname, output);
                    }
                }
                // Tested separately from the branch above, but a token has only one type, so at
                // most one of them sets the output.
                if (tokenEnumValues.Type == JTokenType.Array)
                {
                    output = GetEnumFor(jObj, childname, tokenEnumValues, entry);
                }
            }

            return output;
        }

        /// <summary>
        /// Builds a bullet list from a JSON array, one item per element, each as "value = meaning".
        /// For appearance with [0,1,2] the items read "0 = System", "1 = Light" and "2 = Dark", and
        /// the third is flagged as last.
        /// </summary>
        private string GetEnumFor(JToken? jObj, string childname, JToken enumValues, string entry)
        {
            string output = "";

            int iEnum = 0;

            output = _writer.GetBulletListStart();

            // The array's final element, compared against each child so the writer can close the
            // list differently on its last item.
            var last = enumValues.Last();

            foreach (JToken token in enumValues.Children())
            {
                // Reads each element again by index through jObj, so the value and token refer to
                // the same position. Elements are cast to int.
                int val = (int)jObj[childname][entry][iEnum];
                
                output += _writer.GetBulletItem(GetValueWithDescription(childname, val), (token == last));

                ++iEnum;
            }

            output += _writer.GetBulletListEnd();

            return output;
        }

        /// <summary>
        /// Builds "value = meaning" from the key "childname:value" in m_dctHelpSettingsEntries.
        /// colordepth with 3 gives "3 = True colors (24 bit)"; a value with no key, such as
        /// language 4, gets the unknown marker instead of a meaning.
        /// </summary>
        public string GetValueWithDescription(string childname, object value)
        {
            // value is formatted through string interpolation, so an int and its string form both
            // produce the same key.
            string key = $"{childname}:{value}";
            string? desc;

            if (!m_dctHelpSettingsEntries.TryGetValue(key, out desc))
            {
                desc = $"{value} = {GetUnknownString()}";
            }
            else
            {
                desc = $"{value} = {desc}";
            }
            return desc;
        }
        /// <summary>
        /// Each example is written as a full command line, prefixed with the program name and the
        /// command.
        /// </summary>
        public void DumpInfoCmdExamples(int helpcmd, ref HelpInfoEntry entry)
        {
            if (entry.examples != null)
            {
                _writer.WriteSubTitle("Examples:");
                foreach (string ex in entry.examples)
                {
                    _writer.WriteLine("  AppServerClientCLI " + entry.command + " " + ex);
                }
            }
            else
            {
                // A missing examples array is reported as an error, as are missing return codes
                // and see-also lists.
                _writer.WriteErrorLine("  'Examples' are not documented");
            }
        }

        /// <summary>
        /// Builds the see-also list from the commands of the entry's category, or from
        /// overrideseealso when set, then adds the commands of every linked category from
        /// LinkCategories. A null list is an error except for the help command itself.
        /// </summary>
        public void DumpInfoCmdSeeAlso(int helpcmd, ref HelpInfoEntry entry)
        {
            // Reads entry.category.commands, so like DumpInfoCmdCategory this requires a category
            // on every documented entry.
            int[] seealso = entry.category.commands;
            if (entry.overrideseealso != null)
            {
                seealso = entry.overrideseealso;
            }
            if (seealso != null)
            {
                bool found = false;
                _writer.WriteSubTitle("See also:");

                // found is shared by reference across the own list and the linked lists, so once
                // the command shows up in one list the later calls stop reporting it missing.
                DumpInfoCmdSeeAlso(helpcmd, ref seealso, ref found);

                // Linked categories are added even when overrideseealso replaced the category's
                // own list.
                if (entry.category.refcategory != null)
                {
                    foreach (HelpCategory cat in entry.category.refcategory)
                    {
                        seealso = cat.commands;
                        DumpInfoCmdSeeAlso(helpcmd, ref seealso, ref found);
                    }
                }
            }
            else if (helpcmd != (int)ConsoleCommands.HELP)
            {
                _writer.WriteErrorLine("  'See Also' are not documented");
            }
        }

        /// <summary>
        /// Writes every id in the list except the current command. An id with no help entry is
        /// reported as an unknown command.
        /// </summary>
        public void DumpInfoCmdSeeAlso(int helpcmd, ref int[] seealso, ref bool found)
        {
            foreach (int sa in seealso)
            {
                // The current command is expected to appear in the list; it is skipped in the
                // output but marks found.
                if (sa == helpcmd)
                    found = true;
                else
                {
                    if (m_dctHelp.TryGetValue(sa, out HelpInfoEntry entrysa))
                    {
                        _writer.WriteSeeAlso(entrysa.command);
                    }
                    else
                    {
                        _writer.WriteErrorLine($"  '({sa})' Unknown command");
                    }
                }
            }
            // Checked after each list, so with linked categories this error can appear once per
            // list until the command has appeared in one of them.
            if (!found)
            {
                _writer.WriteErrorLine("see also not found");
            }
        }

        /// <summary>
        /// Adds an entry flagged undocumented: the listings skip it and DumpInfoCmd reports it as
        /// invalid. Dictionary.Add throws on a key that is already present, so each id can be
        /// registered once.
        /// </summary>
        public static void AddUndocumentedCmd(ref Dictionary<int, HelpInfoEntry> dctHelp, ref HelpCategory cat, int key, string command)
        {
            dctHelp.Add(key, new HelpInfoEntry() { command = command, undocumented = true, category = cat });
        }

        /// <summary>
        /// Linear search in construction order; the first category whose commands contain the id
        /// wins. Returns null when no category lists it.
        /// </summary>
        public string GetCommandCategory(ref int Key)
        {
            foreach (HelpCategory cat in allcategories)
            {
                foreach (int cmdKey in cat.commands)
                {
                    if (cmdKey == Key)
                    {
                        return cat.name;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Writes a numbered list of category names, leaving out "Undocumented" in any letter case.
        /// Numbers stay consecutive because count advances only for names that are written.
        /// </summary>
        public void DumpCategories()
        {
            int count = 1;
            foreach (HelpCategory cat in allcategories)
            {
                if (String.Compare(cat.name, "Undocumented", StringComparison.OrdinalIgnoreCase) != 0)
                {
                    // A null name is written as an empty string rather than passed on as null.
                    _writer.WriteCommandDescription(count++, cat.name ?? "", "");
                }
            }
        }

        /// <summary>
        /// Sets a console text writer first, since DumpCategories uses _writer without setting it.
        /// </summary>
        public void ListCategories()
        {
            _writer = new TxtHelpWriter();
            DumpCategories();
        }

        /// <summary>
        /// Finds the category by name, ignoring case, and shows its commands. The category's
        /// internalcmds flag decides whether the internal or the external command table is walked.
        /// An unknown name writes a single line and stops.
        /// </summary>
        public void ShowCategoryHelpOnScreen(string category, bool bFull)
        {
            _writer = new TxtHelpWriter();

            bool bInternal = false;
            bool bFound = false;

            foreach (HelpCategory item in allcategories)
            {
                // The first category with a matching name is used; its internalcmds flag is the
                // only value taken from it.
                if (string.Equals(item.name, category, StringComparison.OrdinalIgnoreCase))
                {
                    bFound = true;
                    bInternal = item.internalcmds;
                    break;
                }
            }

            if (!bFound)
            {
                _writer.WriteLine("\"" + category + "\" is an invalid category");
                return;
            }

            if (bInternal)
            {
                // The text the user typed, not item.name, is passed on, so its matching against
                // entries is decided by IsCategory.
                DumpInfoInternalCommands(bFull, category);
            }
            else
            {
                DumpInfoExternalCommands(bFull, category);
            }
        }

        /// <summary>
        /// Value meanings for settings, keyed "settingname:value" as built by
        /// GetValueWithDescription. Values with no key here are shown with the unknown marker, and
        /// the gaps in some sequences show up that way.
        /// </summary>
        public static Dictionary<string, string> m_dctHelpSettingsEntries = new Dictionary<string, string>()
        {
            { "appearance:0","System"},
            { "appearance:1","Light"},
            { "appearance:2","Dark"},
            { "banner:0","Splash window"},
            { "banner:1","Taskbar toast window"},
            { "banner:2","None"},
            { "oncloseallsessions:0","Do nothing"},
            { "oncloseallsessions:1","Lock the workstation"},
            { "oncloseallsessions:2","Sign out from the workstation"},
            { "loglevel:3","Standard"},
            { "loglevel:4","Extended"},
            { "loglevel:5","Verbose"},
            { "language:0","Default"},
            { "language:1","English"},
            { "language:2","German"},
            { "language:3","Japanese"},
            { "language:5","French"},
            { "language:6","Spanish"},
            { "language:7","Italian"},
            { "language:8","Portuguese"},
            { "language:9","Chinese Simplified"},
            { "language:10","Chinese Traditional"},
            { "language:11","Korean"},
            { "language:12","Dutch"},
            { "mode:0","Gateway mode"},
            { "mode:1","Direct mode"},
            { "mode:2","Gateway SSL mode"},
            { "mode:3","Direct SSL mode"},
            { "mode:4","Standard RDP"},
            { "authtype:0","Credentials"},
            { "authtype:1","Single Sign-On"},
            { "authtype:2","Smart card"},
            { "authtype:3","Web"},
            { "authtype:4","Web+Credentials"},
            { "colordepth:0","256 colors"},
            { "colordepth:1","High colors (15 bit)"},
            { "colordepth:2","High colors (16 bit)"},
            { "colordepth:3","True colors (24 bit)"},
            { "colordepth:4","Highest quality (32 bit)"},
            { "displayconfiguration:0","Primary"},
            { "displayconfiguration:1","All"},
            { "displayconfiguration:2","Selected"},
            { "fullscreenconnbar:0","Do not show"},
            { "fullscreenconnbar:1","Show pinned"},
            { "fullscreenconnbar:2","Show unpinned"},
            { "audiolocation:0","Bring to this computer"},
            { "audiolocation:1","Do not play"},
            { "audiolocation:2","Leave at remote computer"},
            { "audioquality:0","Adjust dymanically based on available bandwidth"},
            { "audioquality:1","Always use medium audio quality"},
            { "audioquality:2","Always use uncompressed audio quality"},
            { "keyboard:0","On the local computer"},
            { "keyboard:1","On the remote computer"},
            { "keyboard:2","In fullscreen mode only"},
            { "smartsizing:0","Disabled"},
            { "smartsizing:1","Scale (fit to window)"},
            { "smartsizing:2","Resize (update resolution)"},
            { "clipboard:0","Disabled"},
            { "clipboard:1","Client to server only"},
            { "clipboard:2","Server to client only"},
            { "clipboard:3","Bidirectional"},
            { "drivecachemode:0","Disable"},
            { "drivecachemode:1","Enable"},
            { "drivecachemode:2","Fast mode"},
            { "pentouchinput:0","Disabled"},
            { "pentouchinput:1","Enabled"},
            { "pentouchinput:2","Unset"},
            { "networktype:0","Modem (56Kbps)"},
            { "networktype:1","Low speed broadband (256 Kbps - 2 Mbps)"},
            { "networktype:2","Satellite (2 Mbps - 16 Mbps with high latency)"},
            { "networktype:3","High speed broadband (2 Mbps - 16 Mbps)"},
            { "networktype:4","WAN (10 Mbps or higher with high latency)"},
            { "networktype:5","LAN (10 Mbps or higher)"},
            { "networktype:6","Detect connection quality automatically"},
            { "proxytype:0","Socks4"},
            { "proxytype:1","Socks4A"},
            { "proxytype:2","Socks5"},
            { "proxytype:3","HTTP 1.1"},
            { "scannertechnology:0","None"},
            { "scannertechnology:1","WIA"},
            { "scannertechnology:2","TWAIN"},
            { "scannertechnology:3","WIA and TWAIN"},
            { "serverauthmode:0","Connect"},
            { "serverauthmode:1","Do not connect"},
            { "serverauthmode:2","Warn"},
            { "prelaunchmode:0","Off"},
            { "prelaunchmode:1","Basic"},
            { "prelaunchmode:2","Machine learning"},
            { "printertechnology:0","None"},
            { "printertechnology:1","WIA"},
            { "printertechnology:2","TWAIN"},
            { "printertechnology:3","WIA and TWAIN"},
            { "redirectprinter:0","All"},
            { "redirectprinter:1","Default"},
            { "redirectprinter:2","Specific"},
            { "redirectprinter:3","None"},
            { "printingdataformat:0","Print Portable Document Format (PDF)"},
            { "printingdataformat:1","Enhanced Meta File (EMF)"},
            { "printingdataformat:2","Bitmap (BMP)"},
            { "printingdataformat:4","Print PDF with an external application"},
            { "printingdataformat:5","View PDF with an external application"},
            { "printingdataformat:6","View PDF with an external application"},
            { "clientprinterpref:0","Use server preferences for all printers"},
            { "clientprinterpref:1","Use client preferences for all printers"},
            { "clientprinterpref:2","Use client preferences for the specific printers"},
            { "scannerredirect:0","All"},
            { "scannerredirect:1","Specific"},
            { "scannerredirect:2","None"},
            { "browsermode:0","Internal"},
            { "browsermode:1","External"},
            { "logduration:0","Never"},
            { "avdclienttype:0","Azure Virtual Desktop client"},
            { "avdclienttype:1","Windows App (verified version)"}
        };

        /// <summary>
        /// One-line descriptions keyed by setting name, read by GetDescription for the last table
        /// column. The &lt;link&gt;name&lt;/link&gt; markers are kept in the returned text; this
        /// class does not convert them.
        /// </summary>
        public static Dictionary<string, string> m_dctHelpSettingsDescription = new Dictionary<string, string>()
        {
            { "modernui", "Enable or disable the Modern interface."},
            { "appearance", "Change the color theme used by the application."},
            { "banner", "Select what user interface to use while a connection is being established."},
            { "autorefresh", "Whether connections are automatically refreshed."},
            { "autorefreshtime", "Specifies the time in minutes for the automatic refresh."},
            { "oncloseallsessions", "Specifies what happens when all user sessions are closed."},
            { "loglevel", "Specifies the log level."},
            { "logduration", "Specifies the time in milliseconds after which the logs will return to the Standard level."},
            { "trustedconnectionsautodeny", "Specifies whether untrusted connections are automatically denied."},
            { "trustedapplicationsautodeny", "Specifies whether untrusted applications are automatically denied."},
            { "checkforupdate", "Whether Fernwood Client checks for available updates on startup."},
            { "avdclienttype", "Specifies using \"Azure Virtual Desktop client\" or \"Windows App\" when connecting to Azure Virtual Desktop resources."},
            { "ssoforcethirdparty", "Enable or disable force wrap of the third-party SSO component."},
            { "ssowrapproviderguid", "Specify the GUID of the third-party SSO component. If ssoforcethirdparty is 0, guid can be reset to an empty string. See also <link>listavailablessoproviders</link>."},
            { "ssowrapprovidername", "The name of the third-party SSO component. This setting is read only. See also <link>listavailablessoproviders</link>."},
            { "language", "Specify the UI language. You must restart Fernwood Client for the changes to take effect."},
            { "hidelauncher", "When enabled, the launcher will be minimized to the system tray after an application is launched."},
            { "launchonstartup", "When enabled, the launcher will be launched automatically on Windows startup."},
            { "redirectfxusbredir", "Enables the RemoteFX USB redirection feature on Windows. Note that the computer must be restarted for the changes to take effect."},
            { "showconnectionstree", "When enabled, if an application is closed it continue to run in the background."},
            { "keepapprunning", " When enabled, Fernwood Client will be shown in the System Tray when you click on the Close button or press Escape."},
            { "sslnowarn", "When enabled, connections over SSL with a non-verified certificate will not display a warning message."},
            { "autoaddras", "When enabled, a new connection is added to Fernwood Client when an item is started from a connection that is not yet listed."},
            { "donotpromptautoaddras", "Enable this option to disable prompt messages when adding auto connections."},
            { "refreshconnectiononapplaunch", "Enable this option to automatically refresh the connection when launching applications from web or shortcut items."},
            { "clearcookiesonexit", "When a user signs in, a Fernwood RAS logon cookie is kept on the Fernwood Client side. This allows the user to re-connect to Fernwood RAS without re-authenticating. When this option is enabled, cookies are deleted when the user closes Fernwood Client."},
            { "autocloseerrormsgs", "When enabled, all session disconnect error messages are automatically dismissed after 15 seconds."},
            { "swapmousebuttons", "When enabled, mouse buttons will be swapped on the remote computer."},
            { "dpiaware", "When enabled, this option forces a published application to be DPI-aware depending on the Fernwood Client's DPI settings."},
            { "turnoffudponclient", "When enabled, RDP sessions will not use the UDP protocol."},
            { "autoinstallfonts", "When enabled, server-configured fonts are automatically installed."},
            { "rawprinting", "When enabled, Universal Printing will convert non-distributable fonts into images."},
            { "usefontsimageswhereneeded", "When enabled, server-configured fonts are automatically installed."},
            { "cacheprintersinfo", "Deprecated - Enable caching of printer hardware information to speed up Universal Printing."},
            { "refreshprintersinfoevery30days", "Deprecated - When enabled, printer hardware information is refereshed every 30 days."},
            { "dynamicprinterredir", "When enabled, if any printer configuration which matches the redirection rules is updated, the changes are reflected on the remote virtual printer. This includes adding and removing printers."},
            { "cacheembeddedfonts", "Enable caching of embedded fonts locally to speed up Universal Printing process."},
            { "server", "Specify the server name or IP address. To connect to a specific RAS Theme, specify its name after the server name or IP address separated by a slash."},
            { "port", "Specify the port on which the server listens for incoming connections."},
            { "alias", "Specify the friendly name to use for this connection."},
            { "mode", "Specify the connection mode to use."},
            { "backup", "Specify the secondary connections. Every connection requires a server name or IP address, a port and a connection mode."},
            { "publicipsvcurl", "Specify the service URL set to retrieve the public IP."},
            { "authtype", "Specify the authentication type to use."},
            { "autologin", "When enabled, Fernwood Client will connect to this connection on startup automatically."},
            { "username", "Specify the username to use, preferebly in the UPN format. If <link>authtype</link> is set to \"Web + Credentials\", you cannot set the username."},
            { "domain", "If you did not specify the full username, you can specify the domain name."},
            { "password", "Specify the password to use. This setting can only be set using <link>setsettings</link>."},
            { "savepassword", "When enabled, the password will be remembered."},
            { "colordepth", "Specify the color depth to use."},
            { "useprimarymonitor", "When enabled, display a published resource on the primary monitor only. Other monitors connected to the computer will not be used."},
            { "usedynamicresizeapps", "Enable this option if you want published resources to use the display settings of the local desktop."},
            { "taskbarpreview", "Enable this option to display a preview of an application window when hovering over its taskbar icon."},
            { "displayconfiguration", "Choose which monitors will be used to display published resources. If \"Selected\" is used, you need to set a value for selected display."},
            { "selecteddisplay", "Choose one or several displays manually. See also <link>listavailabledisplays</link>."},
            { "smartsizing", "Choose a smart sizing option."},
            { "fullscreenconnbar", "Choose how the connection bar should be displayed in full screen mode by default: pinned, unpinned, or hidden."},
            { "desktopembed", "Enable this option to open a remote desktop inside the Fernwood Client window (launcher). This feature is only available in the Classic user interface only."},
            { "spandesktops", "Enable this option to span published desktops across all connected monitors."},
            { "audiolocation", "Choose where to playback remote audio."},
            { "audioquality", "Choose the audio quality when redirecting to the local computer."},
            { "enablerecording", "Enable this option to be able to record audio on the remote computer."},
            { "keyboard", "Choose when to apply Windows key combinations."},
            { "clipboard", "Choose the clipboard redirection mode."},
            { "diskdrives", "Enables disk drives redirection."},
            { "redirectreadonlydrives", "When set via policies, will redirect all drives in read-only mode."},
            { "drivesused", "Choose which drives to redirect."},
            { "redirdynamicdrives", "Enable this option to redirect disk drives that you will connect to your local computer later."},
            { "drivecachemode", "Enabling this option will make file browsing and navigation on the redirected drives much faster."},
            { "videocapturingdevices", "Enable this to redirect video capture devices."},
            { "redirdynamiccameras", "Enable this option to redirect video capture devices that you will connect to your local computer later."},
            { "camerasused", "Specifies which video capture devices to redirect from a user device to the remote session. See also <link>listavailablecameras</link>."},
            { "otherdevices", "Enable this option to redirect other devices that are connected to your local computer."},
            { "devicesused", "Specifies which other devices to redirect from a user device to the remote session. See also <link>listavailabledevices</link>."},
            { "redirdynamicdevices", "Enable this option to redirect other devices that you will connect to your local computer later."},
            { "showpreviousdevices", "Enable this to show devices that were previously connected in the user interface."},
            { "serialports", "Enable this option to redirect serial ports."},
            { "smartcards", "Enable this option to redirect smart cards."},
            { "webauthn", "Enable this option to redirect webauthn."},
            { "location", "Enable this option to redirect location."},
            { "pentouchinput", "Enables this option to redirect pen and touch input to the remote session."},
            { "multimediaforavd", "Enable this to accelerate video content played in a browser on a remote Azure Virtual Desktop host."},
            { "networktype", "Choose the network type used to optimize the performance of the connection with the remote server."},
            { "desktopbackground", "Enable this so that the remote session could use desktop backgrounds."},
            { "fontsmoothing", "Enable this option to make text smoother and easier to read."},
            { "menuandwindowanimation", "Enable this option to animate the movement of windows, menus, and lists."},
            { "desktopcomposition", "Enable this option to allow desktop composition. With desktop composition, individual windows are no longer drawn directly to the screen. Instead, their drawing is redirected to video memory, which is then rendered into a desktop image and presented on the display."},
            { "showcontentwhiledragging", "Enable this option to show the contents of the window while users move or resize the windows on their desktops."},
            { "themes", "Enable this option to set Windows themes in the remote session."},
            { "bitmapcaching", "Enable this option to improve performance by minimizing the amount of display information that is passed over a connection."},
            { "optimizewindowsplacement", "Enable this option to impriove user exoerience while moving or resizing a remote application window."},
            { "compression", "Enable this option to have a more efficient connection."},
            { "useproxy", "Enable this option to use a proxy server."},
            { "proxytype", "Choose the proxy server type."},
            { "proxyhost", "Specify the proxy host domain name or IP address. If useproxy is 0, proxyhost can be reset to an empty string."},
            { "proxyport", "Specify the proxy port."},
            { "useproxyauth", "Enable this option if the proxy server requires authentication."},
            { "uselogoncredforproxy", "Enable this option if the credenitals required are the same as those of the current connection."},
            { "proxyusername", "Specify the proxy username. If useproxyauth is 0, proxyusername can be reset to an empty string."},
            { "proxypassword", "Specify the proxy password. This setting can only be set using <link>setsettings</link>."},
            { "serverauthmode", "Specify what action to take if the server authentication fails."},
            { "nla", "Use this option to enable network level authentication, which will require Fernwood Client to authenticate before connecting to the server."},
            { "redirectpos", "Enable this option to redirect Point of Service (POS) devices such as bar code scanners or magnetic readers that are attached to the local computer to be used in the remote connection."},
            { "screenshotprotection", "Enable this option to not allow sessions' windows to be captured in a screen shot or screen recordings."},
            { "prewindows2000", "Enable this option to use legacy (pre-Windows 2000) login format."},
            { "connectiontimeout", "Specify the amount of time during which Fernwood Client will try to connect to Fernwood RAS until the connection is aborted. While the connection is being established, the connection banner will be shown if configured."},
            { "connectionbannertimeout", "Specifies the time period in seconds after which the connection banner will be displayed."},
            { "showdesktoptimeout", "Specify the the time period to wait for a published application to be launched. If the application is not launched within this time, the server’s desktop will be shown."},
            { "reconnection", "Enable reconnection if a connection is dropped."},
            { "retries", "Specifies the number of retires to reconnect."},
            { "reconnectionbannertimeout", "Specifies the time period in seconds after which the connection banner will be displayed when reconnected."},
            { "prelaunchmode", "Specifies session prelaunch mode. This will make a remote application appear to start faster."},
            { "uselocalproxy", "Enable this option to specify IP address 127.0.0.1 to bind the local RDP proxy."},
            { "computername", "Specifies the name that your computer will use during a remote desktop session."},
            { "printertechnology", "Select the technology to use when redirecting printers to a remote computer."},
            { "redirectprinter", "Select the printers to be redirected by RAS Universal Printing. If \"Specific\" is used, select the actual printers by using the printerlist setting."},
            { "printerlist", "Specify the specific printers to be redirected by RAS Universal Printing. If redirect printers is NOT 'Specific only', printerlist can be reset to an empty string."},
            { "printingdataformat", "Specify which data format is to be used."},
            { "clientprinterpref", "Specify how to use the printer preferences. If \"Use client preferences for the specifc printers\" is used, choose the spefic printers by using printerlistpref setting."},
            { "printerlistpref", "Select which printers will use a local printer preferences dialog when you click \"Print\". If client specific printers is NOT 'Specific only', printerlistpref can be reset to an empty string."},
            { "defaultprinter", "Specify the default printer in the remote session."},
            { "matchname", "Enable this option when the remote printer must match the custom printer speficied in the defaultprinter setting."},
            { "forcetime", "Specify the time in milliseconds after the connection is established in which if the default printer is changed, the set printer is reset back to default."},
            { "updatedefprinter", "Enable this to change the remote default printer automatically when the local default printer is changed. Please note that the new printer must be already redirected."},
            { "scannertechnology", "Select the technology to use when redirecting scanners to a remote computer."},
            { "scannerredirect", "Select the scanners to be redirected by RAS Universal Scanning. If \"Specific\" is used select the actual scanners by using the \"scannerswia\" and \"scannerstwain\"settings. See also <link>listavailablescanners</link>."},
            { "scannerswia", "Specify the specific scanners that use the WIA technology to be redirected by RAS Universal Scanning. If scanner redirect is NOT 'Specific Only' and scannertechnology is NOT 1 or 3. scannerswia can be reset to an empty string. See also <link>listavailablescanners</link>."},
            { "scannerstwain", "Specify the specific scanners that use the TWAIN technology to be redirected by RAS Universal Scanning. If scanner redirect is NOT 'Specific Only' and scannertechnology is NOT 2 or 3. scannerstwain can be reset to an empty string. See also <link>listavailablescanners</link>."},
            { "mfarememberlastused", "Enable this to remember the last MFA authentication method used which will then used by default."},
            { "mfalastused", "The last MFA action used. This setting is read only."},
            { "browsermode", "Speficy which browser to open for web authentication. This can be the internal browser built into Fernwood Client or any external browser installed on the computer."},
            { "extbrowserpath", "Specify which external brower path to use. See also <link>listavailablebrowsers</link>."},
            { "incognitomode", "Enable this to use incognito mode in the external browser."},
            { "openbrowsetologout", "Enable this option to open a SAML sign out dialog in the built-in browser."},
            { "useclientcolors", "Enable this option to use Fernwood Client system colors instead of those specified on the remote desktop."},
            { "useclientsettings", "Enable this option to use Fernwood Client system settings instead of those specified on the terminal server."},
            { "createshortcuts", "Enable this option to create the shortcuts as instructed by the administrator configuration. Shortcuts can be created on Fernwood Client's desktop and the Start menu."},
            { "registerfileext", "Enable this option to associate file extensions as instructed by the administrator which will automatically use the remote application."},
            { "redirecturl", "Enable this option to use the local browser when opening HTTP links in a remote session."},
            { "redirectmail", "Enable this option to use the local mail client when opening the links starting with \"mailto:\" in a remote session."},
            { "alwaysaskforcreds", "Enable this option to be prompted to enter their credentials when starting remote sessions."},
            { "allowservertosendcmds", "Enable this option to allow commands being received from the server to be executed by Fernwood Client."},
            { "confirmservercmds", "Enable this option to have user confirmation before commands are executed from the server."},
            { "disablerdpudp", "Enable this option to disable UDP transport when connecting through a gateway."},
            { "printers", "Enable this to redirect printer in a standard RDP connection."},
            { "startonconnection", "Enable this to start an application in a standard RDP connection."},
            { "programpath", "Specify the applicaiton target path when using startonconnection setting. If startonconnection is 0, programpath can be reset to an empty string."},
            { "startfolder", "Specify the applicaiton start folder when using startonconnection setting."},
            { "consoleconnect", "Enable this option to start the standard RDP connection with admin rights to perform tasks on a remote computer that require elevated privileges."},
            { "desktopsize", "Specify the desktop size to use."},
            { "telemetry", "Enable this option to participate in the Customer Experience Program."},
        };
    }
}
