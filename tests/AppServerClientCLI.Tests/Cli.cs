/*
 * Runs the CLI executable under Mono as a child process with HOME set to a throwaway folder,
 * writes text to its standard input and returns its exit code and standard output. Run and RunJson
 * are built on RunWithInput. ClientFixture runs startclient when it is created and stopclient
 * before that folder is deleted. The assembly attribute turns off parallel runs, so test classes
 * run one after another instead of starting CLI processes at the same time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AppServerClientCLI.Tests
{
    // Runs AppServerClientCLI.exe under Mono as a user does, with its own home folder (registry, log) per test class.
    public class Cli : IDisposable
    {
        /// <summary>
        /// A new GUID for each instance keeps the folders of different fixtures apart; format N
        /// drops the hyphens.
        /// </summary>
        public readonly string Home = Path.Combine(Path.GetTempPath(), "cli-tests-" + Guid.NewGuid().ToString("N"));

        public Cli()
        {
            Directory.CreateDirectory(Home);
        }

        public (int Code, string Output) RunWithInput(string input, params string[] args)
        {
            // The arguments are joined into one command line and each goes through Quote, so an
            // empty argument or one with a space stays a single argument.
            ProcessStartInfo info = new ProcessStartInfo("mono", string.Join(" ", new[] { "AppServerClientCLI.exe" }.Concat(args).Select(Quote)))
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            // The child's data goes to this fixture's folder, and removing XDG_DATA_HOME stops a
            // value inherited from the test runner from pointing it somewhere else.
            info.EnvironmentVariables["HOME"] = Home;
            info.EnvironmentVariables.Remove("XDG_DATA_HOME");
            using (Process process = Process.Start(info))
            {
                // The input is written and standard input is closed before any output is read, so
                // a process that reads standard input sees end of input instead of waiting for
                // more.
                process.StandardInput.Write(input);
                process.StandardInput.Close();
                // Output is read to the end before WaitForExit, so a full output pipe cannot stall
                // the child.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return (process.ExitCode, output);
            }
        }

        public (int Code, string Output) Run(params string[] args)
        {
            return RunWithInput("", args);
        }

        public (int Code, JObject Json) RunJson(params string[] args)
        {
            var (code, output) = Run(args);
            return (code, JObject.Parse(output));
        }

        private static string Quote(string arg)
        {
            // An argument is wrapped in double quotes only if it is empty or contains a space: ""
            // stays an empty argument and "hello log" stays one argument.
            return arg.Length == 0 || arg.Contains(' ') ? "\"" + arg + "\"" : arg;
        }

        public virtual void Dispose()
        {
            // The delete is recursive, so everything the CLI wrote under the home folder is
            // removed with it.
            Directory.Delete(Home, true);
        }
    }

    // The CLI with the client stand-in started by startclient, stopped when the tests are done.
    public class ClientFixture : Cli
    {
        public ClientFixture()
        {
            // If startclient does not exit with 0, the fixture fails to build and every test in
            // the class fails.
            Assert.Equal(0, Run("startclient").Code);
        }

        public override void Dispose()
        {
            // The exit code of stopclient is ignored, and the folder is deleted afterwards either
            // way.
            Run("stopclient");
            base.Dispose();
        }
    }
}
