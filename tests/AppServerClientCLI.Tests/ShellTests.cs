/*
 * Drives the CLI through one shared Cli fixture, either running a single command with arguments or
 * feeding a scripted session on standard input. Each test then checks the exit code, the output
 * text or the parsed JSON. The tests cover the command log, the audit counters, shell-only
 * commands (loop, sleep, rem, debugpause, state) and recording with playback. Tests that switch
 * the log or audit on also clear and switch it off again.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AppServerClientCLI.Tests
{
    // The commands that run in the CLI itself: log, audit, the shell's internal commands and record.
    public class ShellTests : IClassFixture<Cli>
    {
        /// <summary>
        /// xUnit hands this same instance to every test in the class.
        /// </summary>
        private readonly Cli cli;

        public ShellTests(Cli cli)
        {
            this.cli = cli;
        }

        /// <summary>
        /// Escaping makes quotes in the text match literally, and non-overlapping occurrences are
        /// counted.
        /// </summary>
        private static int Count(string output, string text)
        {
            return Regex.Matches(output, Regex.Escape(text)).Count;
        }

        [Fact]
        public void TheLogKeepsEachCommandRunWhileItIsOn()
        {
            Assert.Equal("Logs are enabled", cli.Run("enablelog").Output.Trim());
            var (code, json) = cli.RunJson("getlogstate");
            // The state shows both as the exit code and as the JSON Result.
            Assert.Equal(25, code);
            Assert.Equal("Enabled", (string)json["Result"]);
            cli.Run("listconnections", "-type", "ras");
            // Each log entry holds a timestamp, the command line as typed and its outcome after
            // "=>".
            Assert.Matches(@"\d{4}-\d\d-\d\d \d\d:\d\d:\d\d listconnections -type ras => ClientNotRunning", cli.Run("viewlog").Output);

            cli.Run("clearlog");
            Assert.DoesNotContain("listconnections", cli.Run("viewlog").Output);
            Assert.Equal("Logs are disabled", cli.Run("disablelog").Output.Trim());
            Assert.Equal(26, cli.RunJson("getlogstate").Code);
            cli.Run("version");
            Assert.DoesNotContain("version", cli.Run("viewlog").Output);
        }

        [Fact]
        public void TheAuditCountsCommandsButNotAliases()
        {
            Assert.Equal(0, cli.Run("clearaudit").Code);
            Assert.Equal("Audit is enabled", cli.Run("enableaudit").Output.Trim());
            cli.Run("help");
            cli.Run("-?");
            cli.Run("version");
            cli.RunWithInput("version\nquit\n");

            // Shell-internal and record commands, and this getaudit call itself, are excluded, so
            // only the commands run above are counted.
            var (code, audit) = cli.RunJson("getaudit", "-excludecategories", "internal,record", "-excludecommands", "getaudit");
            Assert.Equal(0, code);
            Assert.Equal("Result", audit.Properties().First().Name);
            // help counts once even though -? also ran, so the alias adds nothing. version counts
            // twice: once from arguments and once from the shell.
            Assert.Equal(1, (int)audit["help"]);
            Assert.Equal(2, (int)audit["version"]);
            Assert.Equal(0, (int)audit["listconnections"]);
            Assert.Null(audit["quit"]);
            Assert.Null(audit["getaudit"]);
            Assert.Null(audit["-?"]);
            Assert.Null(audit["startpvadobj"]);
            // quit is reported only when the internal category is not excluded.
            Assert.Equal(1, (int)cli.RunJson("getaudit").Json["quit"]);

            cli.Run("clearaudit");
            Assert.Equal(0, (int)cli.RunJson("getaudit").Json["version"]);
            Assert.Equal("Audit is disabled", cli.Run("disableaudit").Output.Trim());
            Assert.Equal(26, cli.RunJson("getauditstate").Code);
        }

        [Fact]
        public void LoopRunsTheNextCommandNTimes()
        {
            // loop 3 repeats the next version three times and the second version runs once. loop
            // with no count and loop many apply to no extra runs, so the last version runs once,
            // which makes 5.
            var (code, output) = cli.RunWithInput("loop 3\nversion\nversion\nloop\nloop many\nversion\nquit\n");

            Assert.Equal(0, code);
            Assert.Equal(5, Count(output, "\"TotalCommands\""));
            Assert.Contains("\"iterations\"", output);
        }

        [Fact]
        public void CommentsAndSleepRunInTheShell()
        {
            // The trailing // text after version is ignored, so version is the only command that
            // prints its result.
            var (code, output) = cli.RunWithInput("sleep 1\nrem a comment\n// another\nversion // VK_UP\nsleep\nstate\nquit\n");

            Assert.Equal(0, code);
            Assert.DoesNotContain("invalid command", output);
            Assert.Equal(1, Count(output, "\"TotalCommands\""));
            Assert.Contains("\"seconds\"", output);
            Assert.Contains("Auto ID: off", output);
            Assert.Contains("Record: off (0 commands)", output);
        }

        [Fact]
        public void InternalCommandsAreOnlyForTheShell()
        {
            var (code, output) = cli.Run("sleep", "1");

            Assert.Equal(1, code);
            Assert.Equal("\"sleep\" is an internal command: it can only be used in the command shell", output.Trim());
        }

        [Fact]
        public void DebugPauseWaitsForAKey()
        {
            // The line after debugpause is taken as the key press, so version never runs.
            var (code, output) = cli.RunWithInput("debugpause\nversion\nquit\n");

            Assert.Contains("Press any key to continue...", output);
            Assert.DoesNotContain("TotalCommands", output);
        }

        [Fact]
        public void RecordsAreSavedLoadedAndPlayed()
        {
            string file = Path.Combine(cli.Home, "records.txt");

            // recordsave with no argument prompts for a file name, which is read from the next
            // line. help comes after recordoff, so it is not saved.
            var (code, output) = cli.RunWithInput($"recordon\nversion\nrem one\nrecordoff\nhelp -listcategories\nrecordsave\n{file}\nrecordclear\nrecordload {file}\nrecordplay\nquit\n");

            Assert.Equal(0, code);
            Assert.Equal(new[] { "version", "rem one" }, File.ReadAllLines(file));
            Assert.Contains("File name: ", output);
            Assert.Contains("> version", output);
            // version runs once live and once on playback.
            Assert.Equal(2, Count(output, "\"TotalCommands\""));
        }

        [Fact]
        public void RecordDebugPlaybackSkipsSleepAndWaitsAfterEachCommand()
        {
            string file = Path.Combine(cli.Home, "debug.txt");
            File.WriteAllLines(file, new[] { "sleep 600", "version", "debugpause" });

            // The empty line answers the one pause after version. The file's sleep and debugpause
            // are skipped in debug playback.
            var (code, output) = cli.RunWithInput($"recorddebugon\nrecordplay {file}\n\nquit\n");

            Assert.Equal(0, code);
            Assert.DoesNotContain("> sleep", output);
            Assert.DoesNotContain("> debugpause", output);
            Assert.Equal(1, Count(output, "Press any key to continue..."));
            Assert.Equal(1, Count(output, "\"TotalCommands\""));
        }
    }
}
