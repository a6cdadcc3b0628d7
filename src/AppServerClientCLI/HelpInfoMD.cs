/*
 * Writes the CLI documentation as Markdown files into a folder: index.md first, then one page for
 * each documented command, named after it. The class makes itself HelpInfo's writer and lets
 * HelpInfo's Dump methods pick the content, while the methods here format each piece into one
 * shared StringBuilder. Save writes that buffer to a file and empties it, so each page starts
 * clean.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace AppServerClientCLI
{
    // The documentation in Markdown: index.md and one page per documented command.
    internal class HelpInfoMD : IHelpWriter
    {
        private readonly HelpInfo _helpinfo;
        /// <summary>
        /// Collects the text of the page being built. Every Write method appends here, and only
        /// Save clears it.
        /// </summary>
        private readonly StringBuilder _buffer = new StringBuilder();

        public HelpInfoMD(HelpInfo helpInfo)
        {
            _helpinfo = helpInfo;
        }

        /// <summary>
        /// Returns false as soon as any step throws, for example on a missing folder or a locked
        /// file. The message goes to the console, and pages already written stay on disk.
        /// </summary>
        public bool SaveAllInfoToFolder(string folder)
        {
            try
            {
                // This must be set before any Dump call so that the shared HelpInfo formats
                // through this writer.
                _helpinfo._writer = this;
                _buffer.AppendLine("# AppServerClientCLI").AppendLine();
                _helpinfo.DumpInfoIntroduction();
                _helpinfo.DumpInfoExternalCommands(false, "*");
                _helpinfo.DumpInfoInternalCommands(false, "*");
                // The buffer now holds the title, the introduction and both command lists; saving
                // it also empties it before the first command page.
                Save(folder, "index");

                foreach (var item in _helpinfo.m_dctHelp)
                {
                    HelpInfoEntry entry = item.Value;
                    // Undocumented commands get no page of their own.
                    if (entry.undocumented)
                        continue;

                    // Each page opens with a link back to index.md and a level-one heading with
                    // the command name.
                    _buffer.AppendLine("[Index](index.md)").AppendLine().AppendLine("# " + entry.command).AppendLine();
                    WriteLine(entry.command + ": " + entry.description);
                    _helpinfo.DumpInfoAlternateNames(item.Key, ref entry);
                    WriteLine("");
                    WriteLine("Category: " + entry.category.name);
                    _helpinfo.DumpInfoCmdArguments(item.Key, ref entry);
                    _helpinfo.DumpInfoCmdOutput(item.Key, ref entry);
                    _helpinfo.DumpInfoCmdReturns(item.Key, ref entry);
                    _helpinfo.DumpInfoCmdNotes(item.Key, ref entry);
                    _helpinfo.DumpInfoCmdExamples(item.Key, ref entry);
                    _helpinfo.DumpInfoCmdSeeAlso(item.Key, ref entry);
                    // The file name is the command plus .md, which is the target of every
                    // [name](name.md) link built here.
                    Save(folder, entry.command);
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return false;
            }
            return true;
        }

        private void Save(string folder, string name)
        {
            // Overwrites any existing file of the same name.
            File.WriteAllText(Path.Combine(folder, name + ".md"), _buffer.ToString());
            _buffer.Clear();
        }

        // <link>command</link> in the help texts becomes a link to the command's page.
        private static string Links(string text)
        {
            // The lazy .*? turns each pair into its own link: "see <link>help</link> or
            // <link>version</link>" becomes "see [help](help.md) or [version](version.md)". Null
            // text gives an empty string.
            return Regex.Replace(text ?? "", "<link>(.*?)</link>", "[$1]($1.md)");
        }

        public void WriteTitle(string title)
        {
            _buffer.AppendLine().AppendLine("## " + title).AppendLine();
        }

        public void WriteSubTitle(string title)
        {
            _buffer.AppendLine().AppendLine("### " + title.Trim()).AppendLine();
        }

        public void WriteLine(string line)
        {
            // Two trailing spaces force a Markdown line break. An empty line stays empty so that
            // it ends the paragraph instead.
            _buffer.AppendLine(line.Length == 0 ? "" : Links(line) + "  ");
        }

        public void WriteErrorLine(string line)
        {
            _buffer.AppendLine("**" + line.Trim() + "**  ");
        }

        public void WriteArgument(string line)
        {
            // The argument goes in a fenced code block so that Markdown shows it exactly as typed.
            _buffer.AppendLine().AppendLine("```").AppendLine(line).AppendLine("```");
        }

        public void WriteArgInfo(string name, string optMand, string description)
        {
            _buffer.AppendLine($"- `{name}` ({optMand}): {Links(description)}");
        }

        public void WriteOutput(string line)
        {
            // Four leading spaces make Markdown show the line as preformatted code.
            _buffer.AppendLine("    " + line);
        }

        public void WriteCommandDescription(int index, string command, string description)
        {
            _buffer.AppendLine($"{index}. [{command}]({command}.md) - {description}");
        }

        public void WriteSeeAlso(string command)
        {
            _buffer.AppendLine($"- [{command}]({command}.md)");
        }

        public void WriteBeginTable(string[] headers)
        {
            WriteRow(headers);
            // The separator row has one ---| per column, so three headers give |---|---|---|.
            _buffer.Append('|').AppendLine(string.Concat(Enumerable.Repeat("---|", headers.Length)));
        }

        public void WriteRow(string[] values)
        {
            // Links runs on the joined row, so <link> tags in any cell become links.
            _buffer.AppendLine("| " + Links(string.Join(" | ", values)) + " |");
        }

        public void WriteEndTable()
        {
            _buffer.AppendLine();
        }

        public string GetError(string text)
        {
            return "**" + text + "**";
        }

        public string GetCellSeparator(bool list)
        {
            // A Markdown table row must stay on one line, so a break inside a cell is HTML <br>,
            // whether or not the cell holds a list.
            return "<br>";
        }

        public string FormatCellTitle(string title, bool list)
        {
            return "**" + title + "**";
        }

        public string GetBulletListStart()
        {
            return "";
        }

        public string GetBulletItem(string item, bool last)
        {
            // Items are joined by <br>, with none after the last: items a and b give a<br>b. The
            // list start and end add nothing.
            return last ? item : item + "<br>";
        }

        public string GetBulletListEnd()
        {
            return "";
        }
    }
}
