/*
 * Checks the CLI with no client started by this class: help text, generated help files, version
 * counts and argument checks. It also calls CmdDefinitions and HelpInfo from the AppServerClient
 * assembly directly. Most tests run the executable through a shared Cli fixture and match the exit
 * code and output text. Many expectations are exact strings or counts, so adding a command or
 * editing any command's documentation changes them. The last two tests read the command tables to
 * check alias resolution, and that the number of non-alias commands equals both the number of
 * distinct ids and the number of help entries.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using AppServerClient;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AppServerClientCLI.Tests
{
    /// <summary>
    /// All help, version and argument checks share one Cli fixture and one home folder.
    /// </summary>
    public class HelpTests : IClassFixture<Cli>
    {
        private readonly Cli cli;

        public HelpTests(Cli cli)
        {
            this.cli = cli;
        }

        [Fact]
        public void HelpListsTheExternalAndInternalCommandsNumbered()
        {
            var (code, output) = cli.Run("help");

            Assert.Equal(0, code);
            Assert.Contains("AppServerClientCLI [command] [arguments]", output);
            // Numbering restarts at 1 for each table: version heads the external list, and quit
            // heads the internal one.
            Assert.Matches(@"Command descriptions\s+=+\s+1\. version ", output);
            Assert.Matches(@"Internal command descriptions\s+=+\s+1\. quit ", output);
            Assert.Contains("19. recorddebugoff", output);
            // startpvadobj must not appear anywhere in the help listing.
            Assert.DoesNotContain("startpvadobj", output);
        }

        [Fact]
        public void HelpOfACommandShowsItsDocumentation()
        {
            var (code, output) = cli.Run("help", "listconnections");

            Assert.Equal(0, code);
            Assert.Contains("listconnections: provides information on existing connections.", output);
            Assert.Contains("Category: Connections", output);
            Assert.Contains("AppServerClientCLI listconnections [-type ras/rdp] [-matchname name]", output);
            Assert.Contains("ClientNotRunning - Communication with the client backend failed", output);
            Assert.Contains("See also:", output);
        }

        [Fact]
        public void HelpOfAnAliasShowsItsCommand()
        {
            // -? is an alias of help, so asking for help on it shows help's own page, with its
            // alternative names and no WARNING line.
            var (code, output) = cli.Run("help", "-?");

            Assert.Equal(0, code);
            Assert.StartsWith("help: provides information on the existing commands.", output);
            Assert.Contains("Alternative names:", output);
            Assert.DoesNotContain("WARNING", output);
        }

        [Fact]
        public void AnAliasTypedAsTheCommandRunsHelp()
        {
            // Typing the alias /help as the command runs help itself.
            var (code, output) = cli.Run("/help");

            Assert.Equal(0, code);
            Assert.Contains("Command descriptions", output);
        }

        [Fact]
        public void FullHelpDocumentsEveryCommandWithoutSelfCheckErrors()
        {
            var (code, output) = cli.Run("help", "-full");

            Assert.Equal(0, code);
            // These phrases mark self-check messages in the full help; every line that contains
            // any of them is collected and trimmed.
            string[] checks = { "is not documented", "WARNING!!! Help information is not correct", "Undocumented", "Unknown command",
                                "see also not found", "Description is missing", "Output data is not present", "are not documented" };
            string[] errors = output.Split('\n').Where(line => checks.Any(line.Contains)).Select(line => line.Trim()).ToArray();
            // Exactly two such lines are allowed, both about the fullscreen argument, so any new
            // self-check message fails the test.
            Assert.Equal(new[] { "Argument 'fullscreen' is not documented", "Argument 'fullscreen' is not documented" }, errors);
            Assert.Contains("recorddebugoff: switches off record debug mode.", output);
            Assert.Contains("urlredirmonitor: manages monitoring of URL redirection jobs.", output);
        }

        [Fact]
        public void ListCategoriesLeavesOutTheUndocumented()
        {
            var (code, output) = cli.Run("help", "-listcategories");

            Assert.Equal(0, code);
            Assert.Contains("16. Notifications", output);
            // Categories are numbered, and the Undocumented category is left out of the list.
            Assert.DoesNotContain("Undocumented", output);
        }

        [Fact]
        public void CategoryHelpListsOnlyItsCommands()
        {
            var (code, output) = cli.Run("help", "-category", "Diagnostics");

            Assert.Equal(0, code);
            Assert.Contains("1. enablelog", output);
            Assert.Contains("13. clearaudit", output);
            // Numbering is per category: under Diagnostics, enablelog is 1 and clearaudit is 13.
            Assert.DoesNotContain("listconnections", output);
        }

        [Fact]
        public void FullHelpOfAnInternalCategoryShowsItsInternalCommands()
        {
            var (code, output) = cli.Run("help", "-category", "Record", "-full");

            Assert.Equal(0, code);
            Assert.Contains("recordsave: saves records to a file.", output);
            Assert.Contains("AppServerClientCLI recordsave [filename]", output);
            // The Record category with -full shows full entries for its own commands but not for
            // commands of other categories, such as quit.
            Assert.DoesNotContain("quit: closes the CLI.", output);
        }

        [Fact]
        public void HelpOfAnUnknownCommandSaysItIsInvalid()
        {
            var (code, output) = cli.Run("help", "nosuchcmd");

            // An unknown command gives exit code 1 and a single line of output.
            Assert.Equal(1, code);
            Assert.Equal("\"nosuchcmd\" is an invalid command", output.Trim());
        }

        [Fact]
        public void SettingsHelpWithoutClientHasNoSettingsTables()
        {
            var (code, output) = cli.Run("help", "getsettings");

            Assert.Equal(0, code);
            // Without a running client the settings tables cannot be fetched, and the page says
            // Information not available.
            Assert.Contains("Information not available", output);
        }

        [Fact]
        public void GenerateHelpTxtWritesTheWholeDocumentation()
        {
            string file = Path.Combine(cli.Home, "out.txt");

            // Here the file name is given as an argument; the next test types it on standard input
            // instead.
            var (code, output) = cli.Run("generatehelptxt", file);

            Assert.Equal(0, code);
            string text = File.ReadAllText(file);
            Assert.Contains("Internal command descriptions", text);
            Assert.Contains("deleteallshortcuts: deletes all shortcuts on the desktop.", text);
            Assert.Contains("rem: anything following rem or // is treated as a comment.", text);
        }

        [Fact]
        public void GenerateHelpTxtAsksForTheFileName()
        {
            string file = Path.Combine(cli.Home, "asked.txt");

            // Without an argument the command prompts File name: and reads the answer from
            // standard input.
            var (code, output) = cli.RunWithInput(file + "\n", "generatehelptxt");

            Assert.Equal(0, code);
            Assert.StartsWith("File name: ", output);
            Assert.True(File.Exists(file));
        }

        [Fact]
        public void GenerateHelpHtmlWritesAnIndexAndAPagePerCommand()
        {
            string folder = Path.Combine(cli.Home, "html");

            var (code, output) = cli.Run("generatehelphtml", folder);

            Assert.Equal(0, code);
            string index = File.ReadAllText(Path.Combine(folder, "index.html"));
            // Index links are counted with the pattern name.html. The folder holds one file more
            // than the link count, and the extra one is index.html.
            Assert.Equal(88 + 19, Regex.Matches(index, "<a href=\"\\w+\\.html\">").Count);
            Assert.Equal(88 + 19 + 1, Directory.GetFiles(folder).Length);
            string page = File.ReadAllText(Path.Combine(folder, "setsmartsizing.html"));
            Assert.Contains("<h1>setsmartsizing</h1>", page);
            Assert.Contains("Category: RDP-Connections", page);
            Assert.Contains("<li><b>type</b> (mandatory): Determine which type of sizing will be used.</li>", page);
            Assert.Contains("InvalidId - Invalid connection, object or session ID", page);
            Assert.Contains("Can be used with RDP connections only", page);
            Assert.Contains("AppServerClientCLI setsmartsizing -id rdp:5 -type disabled", page);
            Assert.Contains("<a href=\"getsmartsizing.html\">getsmartsizing</a>", page);
            Assert.DoesNotContain("%", page);

            // A folder named version.html takes up the path of a page, so writing that page fails;
            // the command answers exit code 101 and names the file.
            Directory.CreateDirectory(Path.Combine(cli.Home, "blocked", "version.html"));
            (code, output) = cli.Run("generatehelphtml", Path.Combine(cli.Home, "blocked"));
            Assert.Equal(101, code);
            Assert.Contains("version.html", output);
        }

        [Fact]
        public void GenerateHelpMdWritesAnIndexAndAPagePerCommand()
        {
            string folder = Path.Combine(cli.Home, "md");

            var (code, output) = cli.Run("generatehelpmd", folder);

            Assert.Equal(0, code);
            string index = File.ReadAllText(Path.Combine(folder, "index.md"));
            Assert.Contains("1. [version](version.md) - provides version information for the CLI interface.", index);
            // The Markdown output has the same file count as the HTML output.
            Assert.Equal(88 + 19 + 1, Directory.GetFiles(folder).Length);
            string page = File.ReadAllText(Path.Combine(folder, "setshareddevice.md"));
            Assert.Contains("# setshareddevice", page);
            // The two spaces after visit are part of the expected text.
            Assert.Contains("For more information about specific arguments please visit  [settingsinfo](settingsinfo.md).", page);
            Assert.Contains("- [clearshareddevice](clearshareddevice.md)", page);
        }

        [Fact]
        public void VersionCountsTheCommandTables()
        {
            var (code, output) = cli.Run("version");

            Assert.Equal(0, code);
            JObject version = JObject.Parse(output);
            // Property order is checked: Result, version and build come first, followed by the two
            // command counts.
            Assert.Equal(new[] { "Result", "version", "build", "InternalCommands", "ExternalCommands" }, version.Properties().Take(5).Select(p => p.Name));
            Assert.Equal("ok", (string)version["Result"]);
            Assert.Equal("19", (string)version["InternalCommands"]);
            Assert.Equal("94", (string)version["ExternalCommands"]);
            // TotalCommands 113 is InternalCommands 19 plus ExternalCommands 94. The counts are
            // strings, and per-category counts use keys such as ExternalCommands.RAS-Connections.
            Assert.Equal("113", (string)version["TotalCommands"]);
            Assert.Equal("21", (string)version["ExternalCommands.RAS-Connections"]);
        }

        [Fact]
        public void AClientCommandWithoutClientAnswersCode2()
        {
            var (code, output) = cli.Run("listconnections");

            Assert.Equal(2, code);
            // Exit code 2 comes with Result ClientNotRunning.
            Assert.Equal("ClientNotRunning", (string)JObject.Parse(output)["Result"]);
        }

        [Fact]
        public void AMissingArgumentIsNamedAndNothingIsSent()
        {
            var (code, output) = cli.Run("updateconnection", "-id", "ras:1");

            Assert.Equal(3, code);
            // Even without a client the command answers exit code 3 and lists username and
            // password in Args. Comparing the reformatted strings checks the property order and
            // the array contents exactly.
            Assert.Equal(JObject.Parse("{ 'Result': 'MissingOrInvalidArgs', 'Args': [ 'username', 'password' ] }").ToString(), JObject.Parse(output).ToString());
        }

        [Fact]
        public void TheShellRunsCommandsUntilQuit()
        {
            // The shell stops at quit, so the second version never runs and TotalCommands appears
            // only once.
            var (code, output) = cli.RunWithInput("help\nversion\nquit\nversion\n");

            Assert.Equal(0, code);
            Assert.Contains("Internal command descriptions", output);
            Assert.Single(Regex.Matches(output, "\"TotalCommands\""));
        }

        [Fact]
        public void AnAliasResolvesToItsCommand()
        {
            bool isAlias = false;
            // GetActualCommand maps an alias to its command and sets isAlias. For getaudit,
            // isAlias comes in true from the previous call, so the method must set it back to
            // false for a name that is not an alias.
            Assert.Equal("help", CmdDefinitions.GetActualCommand("/?", ref isAlias));
            Assert.True(isAlias);
            Assert.Equal("rem", CmdDefinitions.GetActualCommand("//", ref isAlias));
            Assert.True(isAlias);
            Assert.Equal("getaudit", CmdDefinitions.GetActualCommand("getaudit", ref isAlias));
            Assert.False(isAlias);
        }

        [Fact]
        public void NoCommandIdIsUsedTwice()
        {
            // Pairs every name in both tables with its id: an external entry keeps its id in Item1
            // of the value, and an internal entry's value is the id itself.
            var names = CmdDefinitions.m_dctCLICommands.Select(c => (c.Key, Id: c.Value.Item1))
                .Concat(CmdDefinitions.m_dctCLIInternalCommands.Select(c => (c.Key, Id: c.Value)));
            // Aliases are dropped because they share an id with their command; the names that
            // remain must all have different ids.
            var commands = names.Where(c => { bool isAlias = false; CmdDefinitions.GetActualCommand(c.Key, ref isAlias); return !isAlias; }).ToArray();

            Assert.Equal(commands.Length, commands.Select(c => c.Id).Distinct().Count());
            // That same count must equal the number of help entries that HelpInfo builds.
            Assert.Equal(commands.Length, new HelpInfo().m_dctHelp.Count);
        }
    }
}
