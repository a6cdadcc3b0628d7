/*
 * Renders help output behind one interface: TxtHelpWriter prints each call as a line of plain
 * text, and HtmlHelpWriter appends markup to a buffer that HelpInfoHtml reads back one block at a
 * time. The Write methods produce output at once. The Get and Format methods only return
 * fragments, which the caller joins into the values it later writes. FileTxtHelpWriter shares the
 * protected output field with its base class, so text goes to the file only between a successful
 * Init and Uninit, and to the console at any other time.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace AppServerClientCLI
{
    // What HelpInfo writes the documentation through.
    internal interface IHelpWriter
    {
        void WriteTitle(string title);
        void WriteSubTitle(string title);
        void WriteLine(string line);
        void WriteErrorLine(string line);
        void WriteArgument(string line);
        void WriteArgInfo(string name, string optMand, string description);
        void WriteOutput(string line);
        void WriteCommandDescription(int index, string command, string description);
        void WriteSeeAlso(string command);
        void WriteBeginTable(string[] headers);
        void WriteRow(string[] values);
        void WriteEndTable();
        /// <summary>
        /// These methods write nothing. They return fragments for the caller to combine into the
        /// strings it passes to WriteRow or WriteLine.
        /// </summary>
        string GetError(string text);
        string GetCellSeparator(bool list);
        string FormatCellTitle(string title, bool list);
        string GetBulletListStart();
        string GetBulletItem(string item, bool last);
        string GetBulletListEnd();
    }

    // Plain text on the console.
    internal class TxtHelpWriter : IHelpWriter
    {
        /// <summary>
        /// Null means the console. FileTxtHelpWriter sets this field in Init and sets it back to
        /// null in Uninit, and every write reaches it through WriteLine's fallback.
        /// </summary>
        protected TextWriter _out = null;

        public void WriteTitle(string title)
        {
            WriteLine("");
            WriteLine(title);
            // The underline is as long as the title, so "Help" gets "====".
            WriteLine(new string('=', title.Length));
        }

        public void WriteSubTitle(string title)
        {
            WriteLine("");
            WriteLine(title);
        }

        /// <summary>
        /// Every other Write method of this class goes through here, so this is the one place where
        /// the target is chosen.
        /// </summary>
        public void WriteLine(string line)
        {
            (_out ?? Console.Out).WriteLine(line);
        }

        /// <summary>
        /// Errors get no special treatment in text: they go to the same stream as every other line.
        /// </summary>
        public void WriteErrorLine(string line)
        {
            WriteLine(line);
        }

        public void WriteArgument(string line)
        {
            WriteLine(line);
        }

        public void WriteArgInfo(string name, string optMand, string description)
        {
            WriteLine($"  {name} ({optMand}): {description}");
        }

        public void WriteOutput(string line)
        {
            WriteLine("  " + line);
        }

        public void WriteCommandDescription(int index, string command, string description)
        {
            // The index is right-aligned in four columns and the command is padded to 30. TrimEnd
            // drops the padding when the description is empty: index 7 with "help" and "" gives "
            // 7. help". A command longer than 30 characters is not cut; it pushes the description
            // to the right.
            WriteLine($"{index,4}. {command,-30} {description}".TrimEnd());
        }

        public void WriteSeeAlso(string command)
        {
            WriteLine("  " + command);
        }

        public void WriteBeginTable(string[] headers)
        {
            // The headers are written as an ordinary row with no rule under them, and
            // WriteEndTable writes nothing, so a table here is just indented lines joined with " |
            // ".
            WriteRow(headers);
        }

        public void WriteRow(string[] values)
        {
            WriteLine("  " + string.Join(" | ", values));
        }

        public void WriteEndTable()
        {
        }

        public string GetError(string text)
        {
            // An error in text output is marked only by angle brackets, e.g. "<missing>".
            return $"<{text}>";
        }

        public string GetCellSeparator(bool list)
        {
            return " ";
        }

        public string FormatCellTitle(string title, bool list)
        {
            return title;
        }

        public string GetBulletListStart()
        {
            return "";
        }

        public string GetBulletItem(string item, bool last)
        {
            // With an empty start and end, a list renders inline: items "a", "b" and "c" give "a,
            // b, c", because the item flagged last gets no separator.
            return last ? item : item + ", ";
        }

        public string GetBulletListEnd()
        {
            return "";
        }
    }

    // Plain text in a file: Init opens it, Uninit closes it.
    internal class FileTxtHelpWriter : TxtHelpWriter
    {
        private readonly string _file;

        public FileTxtHelpWriter(string file)
        {
            _file = file;
        }

        public bool Init()
        {
            try
            {
                // false overwrites any existing file. If opening fails, the message is printed and
                // _out is not assigned, so later writes keep going to where they went before.
                _out = new StreamWriter(_file, false);
                return true;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return false;
            }
        }

        public void Uninit()
        {
            // This needs a successful Init first, because _out is dereferenced directly. Close
            // flushes the file, and setting _out to null sends output back to the console.
            _out.Close();
            _out = null;
        }
    }

    // HTML for HelpInfoHtml: a buffer that it clears and reads per block, with the tags of the template's style section.
    internal class HtmlHelpWriter : IHelpWriter
    {
        /// <summary>
        /// Text accumulates here across writes until Clear. _block is read by one GetBuffer call
        /// and then consumed.
        /// </summary>
        private readonly StringBuilder _buffer = new StringBuilder();
        private string[] _block = null;

        public void Clear()
        {
            _buffer.Clear();
        }

        // The lines of the template's block, where %CONTENT% stands for what is written.
        public void SetBlockInfo(string[] block)
        {
            _block = block;
        }

        // What was written, inside the block set before; a block with nothing written is left out.
        public string GetBuffer()
        {
            string content = _buffer.ToString();
            string[] block = _block;
            // The block is reset here, so it wraps only one GetBuffer result. A later call made
            // without SetBlockInfo returns the raw content.
            _block = null;
            if (block == null)
                return content;
            // The block's lines are joined with newlines and the content goes in place of
            // %CONTENT%. For example, ["<div>", "%CONTENT%", "</div>"] with content "x" gives the
            // three lines "<div>", "x" and "</div>".
            return content.Length == 0 ? "" : string.Join(Environment.NewLine, block).Replace("%CONTENT%", content);
        }

        private void Write(string style, string html)
        {
            // Each item is wrapped in the pair of tags named after its style. For example, "title"
            // uses start_title and end_title, and the end tag closes the line.
            _buffer.Append(HelpInfoHtml.GetTagML("start_" + style)).Append(html).AppendLine(HelpInfoHtml.GetTagML("end_" + style));
        }

        private static string Text(string text)
        {
            // Encoding happens before link replacement, so Links sees the encoded form
            // &lt;link&gt; here.
            return Links(WebUtility.HtmlEncode(text));
        }

        // <link>command</link> in the help texts becomes a link to the command's page.
        private static string Links(string html)
        {
            // The pattern accepts raw or encoded angle brackets, because Text passes encoded text
            // while the command, see-also and table-row writers pass raw markup. The lazy match
            // keeps two links on one line apart: "see &lt;link&gt;help&lt;/link&gt;" becomes "see
            // <a href="help.html">help</a>". A null input gives an empty string.
            return Regex.Replace(html ?? "", "(?:<|&lt;)link(?:>|&gt;)(.*?)(?:<|&lt;)/link(?:>|&gt;)", "<a href=\"$1.html\">$1</a>");
        }

        public void WriteTitle(string title)
        {
            Write("title", Text(title));
        }

        public void WriteSubTitle(string title)
        {
            Write("subtitle", Text(title));
        }

        public void WriteLine(string line)
        {
            Write("line", Text(line));
        }

        public void WriteErrorLine(string line)
        {
            Write("error", Text(line));
        }

        public void WriteArgument(string line)
        {
            Write("argument", Text(line));
        }

        public void WriteArgInfo(string name, string optMand, string description)
        {
            Write("arginfo", $"<b>{Text(name)}</b> ({optMand}): {Text(description)}");
        }

        public void WriteOutput(string line)
        {
            Write("output", Text(line));
        }

        public void WriteCommandDescription(int index, string command, string description)
        {
            // The command is wrapped in link markers here, so it always becomes a link to its own
            // page.
            Write("command", $"{index}. {Links("<link>" + command + "</link>")} - {Text(description)}");
        }

        public void WriteSeeAlso(string command)
        {
            Write("seealso", Links("<link>" + command + "</link>"));
        }

        public void WriteBeginTable(string[] headers)
        {
            // Header cells go in as given. Only the table's start tag comes from HelpInfoHtml.
            _buffer.Append(HelpInfoHtml.GetTagML("start_table")).AppendLine("<tr><th>" + string.Join("</th><th>", headers) + "</th></tr>");
        }

        public void WriteRow(string[] values)
        {
            // Cells only get link replacement, not encoding, so they can carry markup built from
            // GetCellSeparator, FormatCellTitle and the bullet methods.
            _buffer.AppendLine("<tr><td>" + string.Join("</td><td>", values.Select(Links)) + "</td></tr>");
        }

        public void WriteEndTable()
        {
            _buffer.AppendLine(HelpInfoHtml.GetTagML("end_table"));
        }

        public string GetError(string text)
        {
            // Unlike WriteErrorLine, this returns the tagged error for the caller to place inside
            // other text.
            return HelpInfoHtml.GetTagML("start_error") + Text(text) + HelpInfoHtml.GetTagML("end_error");
        }

        public string GetCellSeparator(bool list)
        {
            return "<br>";
        }

        public string FormatCellTitle(string title, bool list)
        {
            return "<b>" + title + "</b>";
        }

        public string GetBulletListStart()
        {
            return "<ul>";
        }

        public string GetBulletItem(string item, bool last)
        {
            // The last flag is ignored here, because list items need no separator in HTML.
            return "<li>" + item + "</li>";
        }

        public string GetBulletListEnd()
        {
            return "</ul>";
        }
    }
}
