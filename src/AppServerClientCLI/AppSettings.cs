/*
 * Holds the CLI's shared state in static fields and stores the log switch, the audit switch and
 * per-command usage counters in the current user's registry. Init creates the records list and
 * loads both switches from the registry, which turns a switch off when its value is absent. The
 * Enable methods write their switch back to the registry, so later runs see it. AuditCommand,
 * ClearAudit and GetAuditCount all take one named global mutex, so concurrent CLI processes change
 * the counter subkey one at a time.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Threading;

namespace AppServerClientCLI
{
    public static class AppSettings
    {
        public static bool bXml = false;
        public static bool bAutoid = false;
        public static bool bAutoStartClient = false;
        public static bool bRecordDebugMode = false;

        public static bool bRecordMode = false;
        /// <summary>
        /// Stays null until Init creates it.
        /// </summary>
        public static List<string> records = null;

        // If the program is running in a loop, do not destroy interactive window
        public static bool bInLoop = false;

        // If all loopd instances should quit immediately, such as Decrypt operation failing
        public static bool bQuit = false;
        /// <summary>
        /// ArgsParser uses this as the value of a missing -id, but only while bAutoid is set and
        /// this string is non-empty (see IsValidAutoId).
        /// </summary>
        public static string autoid;

        // there must be at least one member with non-empty string, so AutoStartClient can go inside the else - under the if !bInLoop
        public static string[] argsAutoStartClient = { "" };

        /// <summary>
        /// When true, ArgsParser reads boolean options as "true"/"1" string values and makes some
        /// connection options mandatory; otherwise booleans are bare flags.
        /// </summary>
        public static bool bRestServer = false;

        /// <summary>
        /// Switches kept as 0 or 1; any value above zero counts as enabled. nAudit starts at 1, but
        /// Init overwrites it with the registry value, or with 0 when that value is absent.
        /// </summary>
        private static int nLog = 0;
        private static int nAudit = 1;


        /// <summary>
        /// Full path including the hive, as the static Registry.GetValue and SetValue helpers
        /// require.
        /// </summary>
        private const string _regkey = @"HKEY_CURRENT_USER\Software\ExampleVendor\AppServerClientCLI";
        private const string LogEntry = "Log";
        private const string AuditEntry = "Audit";

        public static void Init()
        {
            records = new List<string>();
            nLog = ReadIntValue(LogEntry, 0);
            nAudit = ReadIntValue(AuditEntry, 0);
        }

        public static int ReadIntValue(string valueName, int defaultValue)
        {

            // Registry.GetValue returns null when the key itself is missing and returns
            // defaultValue when only the value is missing.
            object regvalue = Registry.GetValue(_regkey, valueName, defaultValue);
            if (regvalue == null)
                return defaultValue;
            try
            {
                // The unboxing cast works only for a value stored as a DWORD; a string or QWORD
                // value throws here and falls back to defaultValue.
                return (int)regvalue;
            }
            catch { }
            return defaultValue;
        }

        public static void EnableLog(bool bOn)
        {
            nLog = (bOn == true ? 1 : 0);
            // Storing an int writes a DWORD, which the next Init reads back through ReadIntValue.
            Registry.SetValue(_regkey, LogEntry, nLog);
        }
        public static bool IsValidAutoId()
        {
            return (bAutoid == true) && (autoid != null) && (autoid.Length > 0);
        }

        public static bool IsLogEnabled()
        {
            return nLog > 0;
        }
        public static void EnableAudit(bool bOn)
        {
            nAudit =  (bOn == true ? 1 : 0);
            Registry.SetValue(_regkey, AuditEntry, nAudit);
        }

        public static bool IsAuditEnabled()
        {
            return nAudit > 0;
        }

        /// <summary>
        /// Relative to HKEY_CURRENT_USER: a subkey under the main settings key that holds one DWORD
        /// counter per command name.
        /// </summary>
        const string _regkeyAudit = @"Software\ExampleVendor\AppServerClientCLI\Audit";
        /// <summary>
        /// The Global prefix makes the mutex visible across sessions, so every CLI process performs
        /// its read-increment-write of a counter in turn.
        /// </summary>
        const string _mutexname = @"Global\CLI-RegistryMutex";
        public static void AuditCommand(int commandID, string commandName)
        {
            if (!IsAuditEnabled())
            {
                return;
            }
            bool isAlias = false;
            // Counters are keyed by the resolved command name, so each command has a single
            // counter; calls made through an alias are not counted at all.
            string actualCommandName = AppServerClient.CmdDefinitions.GetActualCommand(commandName, ref isAlias);
            if (isAlias)
            {
                return; // Alias <= no tracking.
            }

            using (Mutex mutex = new Mutex(false, _mutexname))
            {
                try
                {
                    mutex.WaitOne();

                    // CreateSubKey opens the subkey, or creates it on first use. A missing counter
                    // reads as 0, so the first audited call stores 1.
                    using (RegistryKey key = Registry.CurrentUser.CreateSubKey(_regkeyAudit))
                    {
                        if (key == null)
                            throw new InvalidOperationException("Failed to open or create registry key.");

                        // Read the current value of the DWORD value, handle possible null
                        int currentValue = System.Convert.ToInt32(key.GetValue(actualCommandName, 0));

                        // Increment the value
                        key.SetValue(actualCommandName, currentValue + 1, RegistryValueKind.DWord);
                    }
                }
                finally
                {
                    mutex.ReleaseMutex();
                }
            }
        }

        public static void ClearAudit()
        {
            using (Mutex mutex = new Mutex(false, _mutexname))
            {
                try
                {
                    mutex.WaitOne();

                    using (RegistryKey key = Registry.CurrentUser)
                    {
                        // With throwOnMissingSubKey set to false, clearing an audit that has no
                        // subkey does nothing.
                        key.DeleteSubKeyTree(_regkeyAudit, false);
                    }
                }
                finally
                {
                    mutex.ReleaseMutex();
                }
            }
        }

        public static int GetAuditCount(string valueName)
        {
            int val = 0;
            using (Mutex mutex = new Mutex(false, _mutexname))
            {
                try
                {
                    mutex.WaitOne();

                    // OpenSubKey returns null when nothing has been audited yet, which leaves the
                    // result at 0.
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(_regkeyAudit))
                    {
                        if (key != null)
                        {
                            // Return the int value of the key, defaulting to 0 if the key doesn't exist
                            val = System.Convert.ToInt32(key.GetValue(valueName, 0));
                        }
                    }
                }
                finally
                {
                    mutex.ReleaseMutex();
                }
            }
            return val;
        }
    }
}
