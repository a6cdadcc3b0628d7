/*
 * Runs the client commands end to end through one ClientFixture, so every test in the class talks
 * to the same running client and the same home folder. State carries over from test to test, so
 * most tests add connections under their own server names and check whether an id is present
 * instead of comparing whole lists. Two helpers wrap addconnection and listconnections; both
 * assert a zero exit code and pull ids out of the JSON reply. The tests then check the exit code
 * and reply fields of each command.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AppServerClientCLI.Tests
{
    // The commands that the client answers, run against the client stand-in.
    public class ClientCommandTests : IClassFixture<ClientFixture>
    {
        /// <summary>
        /// xUnit shares this fixture across the whole class, so connections and settings made by
        /// one test are still there for the next.
        /// </summary>
        private readonly ClientFixture cli;

        public ClientCommandTests(ClientFixture cli)
        {
            this.cli = cli;
        }

        private string AddConnection(string type, string server)
        {
            // Username and password are fixed. The id field of the reply is the id of the new
            // connection, and later commands address the connection by it.
            var (code, json) = cli.RunJson("addconnection", "-type", type, "-server", server, "-username", "user", "-password", "pwd");
            Assert.Equal(0, code);
            return (string)json["id"];
        }

        private string[] ListedIds(params string[] args)
        {
            var (code, json) = cli.RunJson(new[] { "listconnections" }.Concat(args).ToArray());
            Assert.Equal(0, code);
            // Returns the id of each entry in the connections array, in the order of the reply.
            return json["connections"].Select(c => (string)c["id"]).ToArray();
        }

        [Fact]
        public void ConnectionsAreAddedListedUpdatedAndDeleted()
        {
            // The type filter is checked both ways: the ras id is listed under -type ras, and the
            // rdp id is not.
            string ras = AddConnection("ras", "rasserver");
            string rdp = AddConnection("rdp", "rdpserver");
            Assert.StartsWith("ras:", ras);
            Assert.Contains(ras, ListedIds("-type", "ras"));
            Assert.DoesNotContain(rdp, ListedIds("-type", "ras"));

            // Duplicating after the update shows that the copy takes the updated username, other.
            Assert.Equal(0, cli.RunJson("updateconnection", "-id", ras, "-username", "other", "-password", "pwd2").Code);
            var (code, copy) = cli.RunJson("duplicateconnection", "-id", ras);
            Assert.Equal(0, code);
            Assert.Equal("other", (string)copy["username"]);

            Assert.Equal(0, cli.RunJson("deleteconnection", "-id", ras).Code);
            Assert.DoesNotContain(ras, ListedIds());
            // The id * with -noprompt deletes every connection, including the rdp one and any left
            // by other tests, so the list must end up empty.
            Assert.Equal(0, cli.RunJson("deleteconnection", "-id", "*", "-noprompt").Code);
            Assert.Empty(ListedIds());
        }

        [Fact]
        public void AnUnknownIdAnswers4()
        {
            var (code, json) = cli.RunJson("deleteconnection", "-id", "ras:999");

            // Exit code 4 comes with Result InvalidId in the JSON body.
            Assert.Equal(4, code);
            Assert.Equal("InvalidId", (string)json["Result"]);
        }

        [Fact]
        public void TheSharedDeviceIsSetAndCleared()
        {
            // Mode 3 is sent, but getshareddevice is expected to report shareddevicemode 1; the
            // test pins that value exactly as the client answers it.
            Assert.Equal(0, cli.RunJson("setshareddevice", "-server", "shared", "-mode", "3", "-usecredentials", "-username", "u", "-password", "p").Code);
            var (code, json) = cli.RunJson("getshareddevice");
            Assert.Equal(1, (int)json["shareddevicemode"]);
            Assert.Equal("shared", (string)json["server"]);

            // Clearing sets shareddevicemode back to 0.
            Assert.Equal(0, cli.RunJson("clearshareddevice").Code);
            Assert.Equal(0, (int)cli.RunJson("getshareddevice").Json["shareddevicemode"]);
        }

        [Fact]
        public void RasConnectionsLogOnStartObjectsAndLogOff()
        {
            string ras = AddConnection("ras", "ras2");
            // Before logonras, getloggedrasinfo answers exit code 7; startrasobj answers the same
            // code after logoffras at the end of the test.
            Assert.Equal(7, cli.RunJson("getloggedrasinfo", "-id", ras).Code);

            Assert.Equal(0, cli.RunJson("logonras", "-id", ras, "-silent").Code);
            // Favorites are stored as the string given and read back unchanged, here 2,5.
            Assert.Equal(0, cli.RunJson("savefavorites", "-id", ras, "-favorites", "2,5").Code);
            Assert.Equal("2,5", (string)cli.RunJson("getloggedrasinfo", "-id", ras).Json["favorites"]);
            // An object id is the connection id with an object number appended, as in ras:N:34.
            // The id in the reply names the session that logoffrassession then ends.
            var (code, started) = cli.RunJson("startrasobj", "-id", ras + ":34");
            Assert.Equal(0, code);
            Assert.Equal(0, cli.RunJson("logoffrassession", "-id", (string)started["id"]).Code);
            // getraspolicyinfo takes a policy name as its id, not a connection id.
            Assert.Equal(0, cli.RunJson("getraspolicyinfo", "-id", "appearance").Code);

            Assert.Equal(0, cli.RunJson("logoffras", "-id", ras).Code);
            Assert.Equal(7, cli.RunJson("startrasobj", "-id", ras + ":34").Code);
        }

        [Fact]
        public void TrustedConnectionsAndApplicationsAreListedOnceAdded()
        {
            Assert.Equal(0, cli.RunJson("addtrustedconnection", "-server", "1.2.3.4", "-access", "deny", "-localmachine").Code);
            JToken trusted = cli.RunJson("listtrustedconnections").Json["connections"].Single(c => (string)c["server"] == "1.2.3.4");
            Assert.Equal("Denied", (string)trusted["access"]);
            Assert.Equal("LocalMachine", (string)trusted["scope"]);
            Assert.Equal(0, cli.RunJson("deletetrustedconnection", "-server", "1.2.3.4", "-localmachine").Code);
            // This expects an empty list, which holds only while no other test in this fixture
            // leaves a trusted connection behind.
            Assert.Empty(cli.RunJson("listtrustedconnections").Json["connections"]);

            // A trusted application is addressed by the id that the add returns, while a trusted
            // connection is addressed by its server.
            string id = (string)cli.RunJson("addtrustedapplication", "-server", "s", "-application", "Notepad.exe").Json["id"];
            Assert.Equal(0, cli.RunJson("updatetrustedapplication", "-id", id, "-access", "deny").Code);
            JToken application = cli.RunJson("listtrustedapplications").Json["applications"].Single(a => (string)a["id"] == id);
            Assert.Equal("Denied", (string)application["access"]);
        }

        [Fact]
        public void RdpSmartSizingIsSetByItsTypeName()
        {
            string rdp = AddConnection("rdp", "rdp3");

            // The sizing type is given by name, and scaletofit reads back as smartsizing 1.
            Assert.Equal(0, cli.RunJson("setsmartsizing", "-id", rdp, "-type", "scaletofit").Code);
            Assert.Equal(1, (int)cli.RunJson("getsmartsizing", "-id", rdp).Json["smartsizing"]);

            // An unknown type name gives exit code 3, and Args names only the type argument.
            var (code, json) = cli.RunJson("setsmartsizing", "-id", rdp, "-type", "huge");
            Assert.Equal(3, code);
            Assert.Equal("type", (string)json["Args"].Single());
        }

        [Fact]
        public void SessionsTakeInputAndFilesAndDisconnect()
        {
            string rdp = AddConnection("rdp", "rdp4");
            // connectrdpobj answers with a session id, and every session command below uses it.
            string session = (string)cli.RunJson("connectrdpobj", "-id", rdp).Json["id"];

            Assert.Equal(0, cli.RunJson("sendkeys", "-id", session, "-keys", "abc<enter>").Code);
            // sendkeyboardevents takes no session id. Everything after // is treated as a comment,
            // so VK_UP is not passed as an argument.
            Assert.Equal(0, cli.RunJson("sendkeyboardevents", "-events", "38,72,1.", "-delay", "10", "//", "VK_UP").Code);
            Assert.Contains(session, cli.RunJson("getsessionsinfo").Json["sessions"].Select(s => (string)s["id"]));
            // The upload is started and reported as InProgress; the command does not wait for it
            // to finish.
            Assert.Equal("InProgress", (string)cli.RunJson("uploadfile", "-id", session, "-localfile", "a.txt").Json["ftresult"]);

            Assert.Equal(0, cli.RunJson("disconnectsession", "-id", session).Code);
            // After the disconnect the session id is no longer valid, so downloadfile answers exit
            // code 4.
            Assert.Equal(4, cli.RunJson("downloadfile", "-id", session).Code);
        }

        [Fact]
        public void ShortcutsAndUIAnswerForTheirTypes()
        {
            string ras = AddConnection("ras", "ras5");

            // A shortcut is made for an object id, ras:N:24, not for the connection alone.
            Assert.Equal(0, cli.RunJson("createshortcut", "-id", ras + ":24").Code);
            Assert.Equal(0, cli.RunJson("showwnd", "-type", "about").Code);
            var (code, json) = cli.RunJson("iscanaction", "-type", "import-settings");
            // iscanaction succeeds with exit code 20 and Result Enable instead of 0; isssoenabled
            // further down answers 20 as well.
            Assert.Equal(20, code);
            Assert.Equal("Enable", (string)json["Result"]);
        }

        [Fact]
        public void SettingsAreSetThenReadBack()
        {
            // One call sorts its entries three ways: appearance=2 is set, loglevel=9 is a known
            // name whose value is rejected, and nosuch is an unknown name. Each name lands in its
            // own list under global.
            var (code, json) = cli.RunJson("setsettings", "-settings", "appearance=2,loglevel=9,nosuch=1");
            Assert.Equal(0, code);
            Assert.Equal(new[] { "appearance" }, json["global"]["set"].Values<string>());
            Assert.Equal(new[] { "loglevel" }, json["global"]["notvalidvalues"].Values<string>());
            Assert.Equal(new[] { "nosuch" }, json["global"]["invalidentries"].Values<string>());
            Assert.Equal(2, (int)cli.RunJson("getsettings", "-settings", "appearance").Json["global"]["appearance"]);

            string rdp = AddConnection("rdp", "rdp6");
            // With -id the setting belongs to the connection and reads back under connection
            // instead of global.
            Assert.Equal(0, cli.RunJson("setsettings", "-id", rdp, "-settings", "computername=PC1").Code);
            Assert.Equal("PC1", (string)cli.RunJson("getsettings", "-id", rdp).Json["connection"]["computername"]);
            // settingsinfo describes a setting, and appearance is reported with type int.
            Assert.Equal("int", (string)cli.RunJson("settingsinfo", "-settings", "appearance").Json["global"]["appearance"]["type"]);

            Assert.Equal(0, cli.RunJson("enablesso").Code);
            Assert.Equal(20, cli.RunJson("isssoenabled").Code);
        }

        [Fact]
        public void SettingsHelpShowsTheClientsSettingsTables()
        {
            // With a client running, help for setsettings includes the settings tables fetched
            // from the client; HelpTests checks the opposite case, where no client is running.
            var (code, output) = cli.Run("help", "setsettings");

            Assert.Equal(0, code);
            Assert.Contains("Global settings:", output);
            // Rows are pipe-separated and matched as exact substrings, empty columns included, so
            // any change to column spacing or text fails the test.
            Assert.Contains("appearance | int | yes | yes |  |  | 0 = System, 1 = Light, 2 = Dark | Change the color theme used by the application.", output);
            Assert.Contains("Connection settings:", output);
            Assert.Contains("mode | int | ras/rdp | yes | yes |  |  | Ras:0 = Gateway mode", output);
        }

        [Fact]
        public void ExportedSettingsAreImportedBack()
        {
            string ras = AddConnection("ras", "exported");
            // The export file is kept inside the fixture's home folder, so it is deleted along
            // with it.
            string file = Path.Combine(cli.Home, "settings.dat");

            Assert.Equal(0, cli.RunJson("exportsettings", "-file", file).Code);
            Assert.True(File.Exists(file));
            // factoryreset drops the connection, and importing the file brings the same id back.
            Assert.Equal(0, cli.RunJson("factoryreset").Code);
            Assert.DoesNotContain(ras, ListedIds());

            Assert.Equal(0, cli.RunJson("importsettings", "-file", file).Code);
            Assert.Contains(ras, ListedIds());
            // Importing a file that does not exist answers exit code 24.
            Assert.Equal(24, cli.RunJson("importsettings", "-file", Path.Combine(cli.Home, "none.dat")).Code);
        }

        [Fact]
        public void ClientLogShowsTheMessagesLogged()
        {
            Assert.Equal(0, cli.RunJson("clientlogmsg", "-msg", "hello log", "-level", "warning").Code);
            // An unknown level name is still accepted; the log shows it as level 3, while warning
            // shows as level 2.
            Assert.Equal(0, cli.RunJson("clientlogmsg", "-msg", "unknown level", "-level", "verbose").Code);
            string log = (string)cli.RunJson("clientreadlog").Json["log"];
            Assert.Contains("level 2 code 0: hello log", log);
            Assert.Contains("level 3 code 0: unknown level", log);

            Assert.Equal(0, cli.RunJson("clientclearlog").Code);
            // After clientclearlog the log field is an empty string, not a missing field.
            Assert.Equal("", (string)cli.RunJson("clientreadlog").Json["log"]);
        }

        [Fact]
        public void DiagnosticsReportWhatWasTurnedOn()
        {
            Assert.Equal(0, cli.RunJson("clientversion").Code);
            Assert.Equal(0, cli.RunJson("universalprintingmonitor", "-cmd", "enable").Code);
            // clientreport shows the enable sent to universalprintingmonitor as univprnmonitor
            // true.
            Assert.True((bool)cli.RunJson("clientreport").Json["univprnmonitor"]);
            Assert.NotNull(cli.RunJson("urlredirmonitor", "-cmd", "getinfo").Json["job"]);
            // getinfo answers with a job field, while restart answers exit code 3.
            Assert.Equal(3, cli.RunJson("urlredirmonitor", "-cmd", "restart").Code);
        }

        [Fact]
        public void UndocumentedCommandsAreAnsweredWithWhatTheySent()
        {
            // trackevent answers with the name it was sent.
            var (code, json) = cli.RunJson("trackevent", "-name", "launch", "-info", "x");

            Assert.Equal(0, code);
            Assert.Equal("launch", (string)json["name"]);
            // localappstartresult with an id in object form answers exit code 3.
            Assert.Equal(3, cli.RunJson("localappstartresult", "-id", "ras:1:2").Code);
        }

        [Fact]
        public void AutoIdFillsAMissingId()
        {
            // Runs the interactive shell. With autoid on, logonras is given no -id, and the shell
            // fills in the id of the connection just added.
            var (code, output) = cli.RunWithInput("useautoidon\naddconnection -type ras -server auto -username u -password p\nlogonras\nquit\n");

            Assert.Equal(0, code);
            // The shell prints the id it used, as in Using autoid ras:N, and no
            // MissingOrInvalidArgs error appears.
            Assert.Matches("Using autoid ras:\\d+", output);
            Assert.DoesNotContain("MissingOrInvalidArgs", output);
        }
    }
}
