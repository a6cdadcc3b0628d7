/*
 * Renders HTML help pages from two template files in the executable's folder: one index page, plus
 * one page per documented command. Each template is copied line by line. A
 * %START_STYLE%…%END_STYLE% section is consumed to fill a static table of start/end tags, a
 * %START_name%…%END_…% section is replaced by the output of the matching HelpInfo dump method, and
 * %NAME% placeholders in ordinary lines are substituted. Dump output reaches the page because each
 * save first assigns a fresh HtmlHelpWriter to the HelpInfo's _writer and later reads it back with
 * GetBuffer. Failures print the exception message and return false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AppServerClient;

namespace AppServerClientCLI
{
	internal class HelpInfoHtml
	{
		// Global Attributes
		public static Dictionary<string, string> m_dctStyleTags = new();
		HelpInfo _helpinfo = null;

		// Methods

		public static string GetTagML(string keyWord)
		{
			// Lowercasing here matches the lowercased keys, so the lookup ignores case. An unknown
			// key falls back to an h3 pair: "start_x" gives "<h3>" and "end_x" gives "</h3>".
			keyWord = keyWord.ToLower();
			if (m_dctStyleTags.ContainsKey(keyWord))
			{
				return m_dctStyleTags[keyWord];
			}
			else
			{
				if (keyWord.StartsWith("start"))
					return "<h3>";
				else
					return "</h3>";
			}
		}

		// Constructor

		//------------------------------------------------------------
		public HelpInfoHtml(HelpInfo helpInfo)
		//------------------------------------------------------------
		{
			_helpinfo = helpInfo;
		}

		//------------------------------------------------------------
		public bool SaveAllInfoToFolder(string folder)
		//------------------------------------------------------------
		{
			// The index is written first, so its style section populates the shared tag table
			// before any command page is built; the first failure stops the rest.
			if (!SaveIndexInfoToFolder(folder)) return false;
			if (!SaveCmdsInfoToFolder(folder)) return false;

			return true;
		}

		//------------------------------------------------------------
		private bool SaveCmdsInfoToFolder(string folder)
		//------------------------------------------------------------
		{
			// Holds the last id written, carried across both loops, so consecutive dictionary
			// entries sharing one help id produce a single page.
			int lastCmdIndex = 0;

			try
			{
				HelpInfoEntry entry;
				string templatesPath = GetFullPath("templatecmd.html");
				string[] lines = File.ReadLines(templatesPath).ToArray();
				
				//---- Internal Commands

				foreach (var cmd in CmdDefinitions.m_dctCLIInternalCommands)
				{
					// Commands without a help entry, or marked undocumented, get no page.
					if (_helpinfo.m_dctHelp.TryGetValue(cmd.Value, out entry))
					{
						if (cmd.Value != lastCmdIndex && !entry.undocumented)
						{
							if (!SaveCmdInfoToFolder(folder, lines, entry, cmd.Value))
								return false;
							lastCmdIndex = cmd.Value;
						}
					}
				}

				//---- External Commands

				foreach (var cmd in CmdDefinitions.m_dctCLICommands)
				{
					if (_helpinfo.m_dctHelp.TryGetValue(cmd.Value.Item1, out entry))
					{
						if (cmd.Value.Item1 != lastCmdIndex && !entry.undocumented)
						{
							if (!SaveCmdInfoToFolder(folder, lines, entry, cmd.Value.Item1))
								return false;
							lastCmdIndex = cmd.Value.Item1;
						}
					}
				}
			}
			catch (Exception exc)
			{
				Console.WriteLine(exc.Message);
				return false;
			}

			return true;
		}

		//------------------------------------------------------------
		private bool SaveCmdInfoToFolder(string folder, string[] templatelines, HelpInfoEntry entry, int helpcmd)
		//------------------------------------------------------------
		{
			try
			{
				// The page name comes from the entry's command text, and an existing file is
				// overwritten.
				var filepath = Path.Combine(folder, entry.command + ".html");

				var file = new StreamWriter(filepath, false);
				var writer = new HtmlHelpWriter();
				// Dump methods write into this writer, which is how ProcessBlock collects their
				// output.
				_helpinfo._writer = writer;

				for (int li = 0; li < templatelines.Length; li++)
				{
					string line = templatelines[li];
					// Tags are scanned in the unmodified line while replacements go into lineOrig,
					// so scan positions stay valid as replacements change the length. Tags other
					// than COMMAND, DESCRIPTION and CATEGORY are left as written, e.g.
					// "<h1>%COMMAND%</h1>" becomes "<h1>ls</h1>".
					string lineOrig = line;
					int index = 0;
					string tag = "";

					// Si es un estilo, aprender los tags
					if (line.Contains("%START_STYLE"))
					{
						// This is checked before the generic "%START_" test so a style section is
						// never treated as a content block. li comes back on the %END_STYLE line,
						// and the loop increment skips it.
						ProcessStyle(templatelines, ref li);
						continue;
					}
					else
					{
						// Si es un bloque, procesar
						if (line.StartsWith("%START_"))
						{
							// li comes back on the block's end line, so the increment resumes
							// after it; the block's own lines are never copied to the file.
							ProcessBlock(ref writer, ref file, ref line, ref templatelines, ref li, helpcmd, entry);
							continue;
						}

						// Si tiene un tag, procesar los tags
						while (ExtractTag(line, ref index, ref tag))
						{
							// Reemplazar palabra puntual en la linea original
							if (tag == "COMMAND")
								lineOrig = lineOrig.Replace("%" + tag + "%", entry.command);
							else if (tag == "DESCRIPTION")
								lineOrig = lineOrig.Replace("%" + tag + "%", entry.description);
							else if (tag == "CATEGORY")
								lineOrig = lineOrig.Replace("%" + tag + "%", entry.category.name);
						}

					}

					file.WriteLine(lineOrig);

				}

				file.Close();
			}
			catch (Exception exc)
			{
				Console.WriteLine(exc.Message);
				return false;
			}

			return true;
		}

		//------------------------------------------------------------
		public bool SaveIndexInfoToFolder(string folder)
		//------------------------------------------------------------
		{
			try
			{
				string templatesPath = GetFullPath("templateindex.html");
				// Template lines are all read up front because the block and style handlers move
				// the loop index forward through the array.
				string[] lines = File.ReadLines(templatesPath).ToArray();

				var filepath = Path.Combine(folder, "index.html");

				var file = new StreamWriter(filepath, false);
				var writer = new HtmlHelpWriter();
				_helpinfo._writer = writer;

				for (int li = 0; li < lines.Length; li++)
				{
					string line = lines[li];
					int index = 0;
					string tag = "";

					// Si es un estilo, aprender los tags
					if (line.Contains("%START_STYLE%"))
					{
						ProcessStyle(lines, ref li);
						continue;
					}
					else
					{
						// Si es un bloque, procesar
						if (line.StartsWith("%START_"))
						{
							// No command id or entry is passed, so index blocks get 0 and null;
							// only the command-list blocks are meant for this page.
							ProcessBlock(ref writer, ref file, ref line, ref lines, ref li);
							continue;
						}

						// Si tiene un tag, procesar los tags
						while (ExtractTag(line, ref index, ref tag))
						{
							if (tag == "INTRO")
							{
								// Reemplazar la palabra clave del index (%INTRO%) con la introducción real
								writer.Clear();
								_helpinfo.DumpInfoIntroduction();
								line = line.Replace("%" + tag + "%", writer.GetBuffer());
							}
						}
					}

					file.WriteLine(line);

				}

				file.Close();
			}
			catch (Exception exc)
			{
				Console.WriteLine(exc.Message);
				return false;
			}

			return true;
		}

		//------------------------------------------------------------
		private void ProcessBlock(ref HtmlHelpWriter writer,  ref StreamWriter filewriter, ref string blocktype, string[] blocklines, int helpcmd = 0, HelpInfoEntry entry = null)
		//------------------------------------------------------------
		{
			// Called with the block name stripped of % signs, e.g. "%START_ARG%" gives "ARG". An
			// unrecognized name calls no dump method, so only what the writer holds after Clear is
			// written.
			writer.Clear();

			// Internal and External Commands are shown in the index.html file.
			if (blocktype == "EXTERNALCMD")
				_helpinfo.DumpInfoExternalCommands(false, "*");
			else if (blocktype == "INTERNALCMD")
				_helpinfo.DumpInfoInternalCommands(false, "*");

			else if (blocktype == "ALTNAME")
				_helpinfo.DumpInfoAlternateNames(helpcmd, ref entry);
			else if (blocktype == "ARG")
				_helpinfo.DumpInfoCmdArguments(helpcmd, ref entry);
			else if (blocktype == "OUTPUT")
				_helpinfo.DumpInfoCmdOutput(helpcmd, ref entry);
			else if (blocktype == "RETURNCODE")
				_helpinfo.DumpInfoCmdReturns(helpcmd, ref entry);
			else if (blocktype == "EX")
				_helpinfo.DumpInfoCmdExamples(helpcmd, ref entry);
			else if (blocktype == "NOTES")
				_helpinfo.DumpInfoCmdNotes(helpcmd, ref entry);
			else if (blocktype == "SEEALSO")
				_helpinfo.DumpInfoCmdSeeAlso(helpcmd, ref entry);

			// The whole dump output is written as a single WriteLine where the template block
			// stood.
			filewriter.WriteLine(writer.GetBuffer());
		}

		//------------------------------------------------------------
		private void buildTagsDictionary(string line)
		//------------------------------------------------------------
		{
			// Splits a definition like "<b>%TITLE%</b>" at the first and last %: "title" maps to
			// start "<b>" and end "</b>". A line with no % makes Substring throw, which
			// ProcessStyle's catch reports.
			int start = line.IndexOf("%") + 1;
			int end = line.LastIndexOf("%");
			string tipo = line.Substring(start, end - start); // hasta donde va la etiqueta %HTML%
			string etiquetafin = line.Substring(end + 1); // ej.: </body>
			string etiquetaini = line.Substring(0, start - 1);  // ej.: <body>

			tipo = tipo.ToLower();

			// Whichever key exists, both keys are overwritten, so a redefinition replaces the
			// pair; Add is reached only when neither key exists.
			if (m_dctStyleTags.ContainsKey("start_" + tipo))
			{
				// si la etiqueta ya estaba, actualizarla con los valores nuevos
				m_dctStyleTags["start_" + tipo] = etiquetaini;
				m_dctStyleTags["end_" + tipo] = etiquetafin;
			}
			else if (m_dctStyleTags.ContainsKey("end_" + tipo))
			{
				// si la etiqueta ya estaba, actualizarla con los valores nuevos
				m_dctStyleTags["start_" + tipo] = etiquetaini;
				m_dctStyleTags["end_" + tipo] = etiquetafin;
			}
			else
			{
				// agregar las etiquetas por primera vez
				m_dctStyleTags.Add("start_" + tipo, etiquetaini);
				m_dctStyleTags.Add("end_" + tipo, etiquetafin);
			}
		}

		//------------------------------------------------------------
		private void ProcessStyle(string[] templatelines, ref int i)
		//------------------------------------------------------------
		{
			try
			{
				List<string> block = new List<string>();
				// Collection starts after the opening line and stops on the first line starting
				// "%END_STYLE", leaving i there. Without that line, indexing runs past the array,
				// the catch fires, and i equals the length, which ends the caller's loop.
				i = i + 1;
				while (!templatelines[i].StartsWith("%END_STYLE"))
				{
					block.Add(templatelines[i]);
					i = i + 1;
				}

				bool subIni = false;
				string subStyle = null;
				foreach (string l in block)
				{
					// Lines between %START_SUBSTYLE and %END_SUBSTYLE are concatenated without
					// separators into one tag definition; lines outside a substyle are ignored.
					if (l.StartsWith("%START_SUBSTYLE"))
						subIni = true;
					else if (l.StartsWith("%END_SUBSTYLE"))
					{
						subIni = false;
						buildTagsDictionary(subStyle);
						subStyle = null;
					}
					else
					{
						if (subIni)
							subStyle = subStyle + l;
					}
				}
			}
			catch
			{
				// Any failure here abandons the remaining substyles of the section but does not
				// stop page generation.
				Console.WriteLine(":(");
			}
		}

		//------------------------------------------------------------
		private void ProcessBlock(ref HtmlHelpWriter writer, ref StreamWriter filewriter, ref string line, ref string[] templatelines, ref int index, int helpcmd = 0, HelpInfoEntry entry = null)
		//------------------------------------------------------------
		{
			// From the line, get the block name after "%START_"
			string blockname = line.Substring("%START_".Length);
			// Any line starting "%END_" closes the block, whatever name follows it.
			blockname = blockname.Replace("%", "");

			List<string> block = new List<string>();

			// If no end line exists, nothing is written and index reaches the array length, so the
			// caller's loop finishes.
			index = index + 1;
			while (index < templatelines.Length)
			{
				line = templatelines[index];
				if (line.StartsWith("%END_"))
				{
					string[] buffer_array = block.ToArray();
					// The block's raw template lines go to the writer before the dump method runs.
					writer.SetBlockInfo(buffer_array);

					ProcessBlock(ref writer, ref filewriter, ref blockname, buffer_array, helpcmd, entry);

					return;
				}
				else
				{
					block.Add(line);
				}
				index = index + 1;
			}
		}

		//------------------------------------------------------------
		private bool ExtractTag(string source, ref int index, ref string tag)
		//------------------------------------------------------------
		{
			// Pairs % signs in order, so a stray % shifts the pairing: in "50% and %COMMAND%" the
			// first tag found is " and ", and COMMAND is not found. An unmatched last % returns
			// false.
			index = source.IndexOf('%', index);
			if (index == -1) return false;

			int init = index + 1;
			index = source.IndexOf('%', index + 1);
			if (index == -1) return false;

			tag = source.Substring(init, index - init);
			// Moves past the closing %, so the next call starts after this tag.
			index = index + 1;

			return true;
		}

		//------------------------------------------------------------
		public static string GetFullPath(string file)
		//------------------------------------------------------------
		{
			// carpeta del ejecutable del CLI (bajo Mono, MainModule es el binario de mono)
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
		}
	}

}
