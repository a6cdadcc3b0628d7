/*
 * Turns a command's argument tokens into the fields of AppServerApi request objects, through one
 * Get...Args method per request. Each of these methods collects the names of absent or invalid
 * mandatory options in a local list. When that list is non-empty, FormMissingArgsJson writes a
 * missing-arguments return code and a JSON list of the names into retData, and the method returns
 * false. Valued options are found by GetArgString, which matches "-name value" pairs
 * case-insensitively and can fill -id from AppSettings.autoid. Boolean options depend on
 * AppSettings.bRestServer: a bare flag in the console client, a "true"/"1" value in the REST
 * server.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace AppServerClientCLI
{
    using AppServerClient;
    /// <summary>
    /// Only static methods; the only state they use is the AppSettings fields they read, plus the
    /// bAutoid flag that GetUpdateTrustedApplicationArgs clears.
    /// </summary>
    public class ArgsParser
    {

        /// ///////////////////////////////////////////////////////////////////////////////////////
        /// Retrieve arguments
        /// 
        public static bool GetListConnectionsArgs(ref string[] args, ref AppServerApiListConnections cmdData, ref AppServerApiReturn retData)
        {
            // Both options are optional here. -type is still checked against rdp and ras when
            // given, and -matchname stays empty when absent.
            List<string> missingArgs = new List<string>();

            ValidateType(ref args, out cmdData.type, missingArgs, false);
            GetArgString(ref args, "matchname", out cmdData.matchname);
            
            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }
            return true;
        }

        /// <summary>
        /// In the REST server the type and the credentials are mandatory. In the console client
        /// they are all optional, and an absent one stays an empty string. An absent or non-numeric
        /// -mode or -port becomes 0 in both modes.
        /// </summary>
        public static bool GetAddConnectionArgs(ref string[] args, ref AppServerApiAddConnection cmdData, ref AppServerApiReturn retData)
        {
            List<string> missingArgs = new List<string>();
            if (AppSettings.bRestServer)
            {
                ValidateType(ref args, out cmdData.type, missingArgs, true);
                GetArgString(ref args, "server", out cmdData.server, missingArgs);
                GetArgString(ref args, "username", out cmdData.username, missingArgs);
                GetArgString(ref args, "password", out cmdData.password, missingArgs);
            }
            else // console version
            {
                ValidateType(ref args, out cmdData.type, missingArgs, false);
                GetArgString(ref args, "server", out cmdData.server);
                GetArgString(ref args, "username", out cmdData.username);
                GetArgString(ref args, "password", out cmdData.password);
            }
            GetArgString(ref args, "alias", out cmdData.alias);
            GetArgInt(ref args, "mode", out cmdData.connectionmode);
            GetArgInt(ref args, "port", out cmdData.port);

            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }
            return true;
        }
        /// <summary>
        /// -id, -username and -password are mandatory, and autoid can supply -id. -hwid is optional
        /// and is read only after the mandatory check passes.
        /// </summary>
        public static bool GetUpdateConnectionArgs(ref string[] args, ref AppServerApiUpdateConnection cmdData, ref AppServerApiReturn retData)
        {
            List<string> missingArgs = new List<string>();
            GetArgString(ref args, "id", out cmdData.id, missingArgs);
            GetArgString(ref args, "username", out cmdData.username, missingArgs);
            GetArgString(ref args, "password", out cmdData.password, missingArgs);
            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }
            GetArgString(ref args, "hwid", out cmdData.hwid);
            return true;

        }
        /// <summary>
        /// Never fails: an absent or non-numeric -waitifbusy leaves 0.
        /// </summary>
        public static bool GetWaitIfBusyArg(ref string[] args, out int waitifbusy)
        {
            //waitifbusy default value is 0
            GetArgInt(ref args, "waitifbusy", out waitifbusy); // 0 = default, do not wait
            return true;
        }
        public static bool GetLogonRasArgs(ref string[] args, ref AppServerApiLogonRas cmdData, ref AppServerApiReturn retData)
        {
            // Only -id is mandatory. Absent flags become 0 and an absent -otp becomes an empty
            // string.
            List<string> missingArgs = new List<string>();
            GetArgString(ref args, "id", out cmdData.id, missingArgs);
            GetArgBool(ref args, "silent", out cmdData.silent);
            GetArgString(ref args, "otp", out cmdData.otp);
            GetArgBool(ref args, "addpubinfo", out cmdData.addpubinfo);

            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }
            return true;
        }
        public static bool GetShowWndArgs(ref string[] args, ref AppServerApiShowWnd cmdData, ref AppServerApiReturn retData)
        {
            List<string> missingArgs = new List<string>();

            // The value is lowercased before the dictionary lookup. An absent or unknown -type is
            // reported missing and leaves type at 0.
            GetArgIntFromStringDictionary(ref args, "type", out cmdData.type, ShowWndDefinitions.m_dctCommandTypes, missingArgs, 0);

            // -synch is read only in the console client.
            if (!AppSettings.bRestServer)
            {
                GetArgBool(ref args, "synch", out cmdData.synch);
            }

            // Only switching or closing a window needs a target -id.
            if (cmdData.type == (int)showwndtype.switchwnd || cmdData.type == (int)showwndtype.closewnd)
            {
                GetArgString(ref args, "id", out cmdData.id, missingArgs);
            }
            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }
            return true;

        }
        public static bool GetStartRasObjArgs(ref string[] args, ref AppServerApiStartRasObj cmdData, ref AppServerApiReturn retData)
        {   
            // -id is mandatory. Absent flags, and a missing or non-numeric -dismisserrortime,
            // become 0.
            List<string> missingArgs = new List<string>();
            GetArgString(ref args, "id", out cmdData.id, missingArgs);
            GetArgBool(ref args, "nomutex", out cmdData.nomutex);
            GetArgInt(ref args, "dismisserrortime", out cmdData.dismisserrortime);
            GetArgBool(ref args, "returnpath", out cmdData.returnpath);
            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }
            return true;

        }
        public static bool GetSaveFavoritesArgs(ref string[] args, ref AppServerApiSaveFavorites cmdData, ref AppServerApiReturn retData)
        {
            // -id and -favorites are mandatory; -synch is an optional flag.
            List<string> missingArgs = new List<string>();
            GetArgString(ref args, "id", out cmdData.id, missingArgs);
            GetArgString(ref args, "favorites", out cmdData.favorites, missingArgs);
            GetArgBool(ref args, "synch", out cmdData.synch);
            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }

            return true;
        }

        public static bool GetCreateShortcutArgs(ref string[] args, ref AppServerApiCreateShortcut cmdData, ref AppServerApiReturn retData)
        {
            // -id is mandatory; -remember is optional.
            List<string> missingArgs = new List<string>();
            GetArgString(ref args, "id", out cmdData.id, missingArgs);
            GetArgBool(ref args, "remember", out cmdData.remember);
            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }

            return true;
        }
        
        public static bool GetIsCanActionArgs(ref string[] args, ref AppServerApiTypeId cmdData, ref AppServerApiReturn retData)
        {
            List<string> missingArgs = new List<string>();

            GetArgIntFromStringDictionary(ref args, "type", out cmdData.type, IsCanActionDefinitions.m_dctCommandTypes, missingArgs, 0);
            // The negated chain is true when type is reboot, impersonate, copypaste, upload,
            // download, print, shortcut or trustedlaunch, and the OR adds printvisualizer. Only
            // those types require -id; any other type reads no id. For example, -type print asks
            // for an id, while a type outside that list does not.
            if (!(cmdData.type != (int)iscantype.reboot
                && cmdData.type != (int)iscantype.impersonate
                && cmdData.type != (int)iscantype.copypaste
                && cmdData.type != (int)iscantype.upload
                && cmdData.type != (int)iscantype.download
                && cmdData.type != (int)iscantype.print
                && cmdData.type != (int)iscantype.shortcut
                && cmdData.type != (int)iscantype.trustedlaunch)
                || cmdData.type == (int)iscantype.printvisualizer
                )
            {
                GetArgString(ref args, "id", out cmdData.id, missingArgs);
            }

            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }
            return true;
        }

        public static bool GetSetSmartSizingArgs(ref string[] args, ref AppServerApiTypeId cmdData, ref AppServerApiReturn retData)
        {
            List<string> missingArgs = new List<string>();

            // Both the type name and -id are mandatory.
            GetArgIntFromStringDictionary(ref args, "type", out cmdData.type, SetSmartSizingDefinitions.m_dctCommandTypes, missingArgs, 0);
            GetArgString(ref args, "id", out cmdData.id, missingArgs);

            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }
            return true;
        }

        public static bool GetSettingsDataCmdArgs(ref string[] args, ref AppServerApiSettingsData cmdData, ref AppServerApiReturn retData, bool bMandatorySettings)
        {
            List<string> missingArgs = new List<string>();

            GetArgString(ref args, "id", out cmdData.id);
            // -id is always optional. -settings is reported missing only when bMandatorySettings
            // is true, because a null list suppresses the report.
            GetArgString(ref args, "settings", out cmdData.settings, bMandatorySettings == true ? missingArgs : null);

            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The input text goes into cmdData.input for every type: from -keys for keyboard, and from
        /// -events for mouse and text. Only keyboard needs -id, and only mouse reads -relative. Any
        /// other type reads just -wait and -delay, which default to 0.
        /// </summary>
        public static bool GetSendInputArgs(ref string[] args, internalinputtype type, ref AppServerApiSendInputInternal cmdData, ref AppServerApiReturn retData)
        {
            List<string> missingArgs = new List<string>();

            GetArgInt(ref args, "wait", out cmdData.wait);
            GetArgInt(ref args, "delay", out cmdData.delay);

            switch (type)
            {
            case internalinputtype.keyboard:
                GetArgString(ref args, "id", out cmdData.id, missingArgs);
                GetArgString(ref args, "keys", out cmdData.input, missingArgs);
                break;
            case internalinputtype.mouse:
                GetArgString(ref args, "events", out cmdData.input, missingArgs);
                GetArgBool(ref args, "relative", out cmdData.relative);
                break;
            case internalinputtype.text:
                GetArgString(ref args, "events", out cmdData.input, missingArgs);
                break;
            }

            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }
            return true;

        }

        public static bool GetSettingsInfoArgs(ref string[] args, ref AppServerApiSettingsInfo cmdData, ref AppServerApiReturn retData)
        {
            List<string> missingArgs = new List<string>();

            // -file is mandatory; -exportpwds is an optional flag.
            GetArgString(ref args, "file", out cmdData.file, missingArgs);
            GetArgBool(ref args, "exportpwds", out cmdData.exportpwds);

            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }
            return true;

        }

        public static bool GetSetSharedDeviceArgs(ref string[] args, ref AppServerApiSetSharedDevice cmdData, ref AppServerApiReturn retData)
        {
            List<string> missingArgs = new List<string>();

            GetArgBool(ref args, "usecredentials", out cmdData.usecredentials);
            GetArgString(ref args, "server", out cmdData.server, missingArgs);
            GetArgString(ref args, "alias", out cmdData.alias);
            GetArgInt(ref args, "mode", out cmdData.connectionmode);
            GetArgString(ref args, "theme", out cmdData.theme);
            GetArgInt(ref args, "port", out cmdData.port);
            GetArgString(ref args, "backup", out cmdData.backup);
            // Without -usecredentials, an optional numeric -authtype is read. With it, -username
            // and -password become mandatory instead.
            if (cmdData.usecredentials == 0)
            {
                GetArgInt(ref args, "authtype", out cmdData.authtype);
            }
            else
            {
                GetArgString(ref args, "username", out cmdData.username, missingArgs);
                GetArgString(ref args, "password", out cmdData.password, missingArgs);
            }
            GetArgString(ref args, "albserver", out cmdData.albserver);
            GetArgInt(ref args, "albport", out cmdData.albport);

            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }
            return true;

        }
        public static bool GetLoggedRasInfoArgs(ref string[] args, ref AppServerApiLoggedRasInfo cmdData, ref AppServerApiReturn retData)
        {
            List<string> missingArgs = new List<string>();
            // -id is mandatory, and autoid may supply it; -addpubinfo is optional.
            GetArgString(ref args, "id", out cmdData.id, missingArgs);
            GetArgBool(ref args, "addpubinfo", out cmdData.addpubinfo);

            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }
            return true;
        }
        public static bool GetStartPVADObjArgs(ref string[] args, ref AppServerApiStartPvadObj cmdData, ref AppServerApiReturn retData)
        {
            List<string> missingArgs = new List<string>();

            GetArgString(ref args, "server", out cmdData.server, missingArgs);
            // GetArgInt returns false both when -port is absent and when it is not a number, so
            // either case gets 3389.
            if (!GetArgInt(ref args, "port", out cmdData.port))
            {
                cmdData.port = 3389; // Default port.
            }
            GetArgString(ref args, "username", out cmdData.username, missingArgs);
            GetArgString(ref args, "password", out cmdData.password, missingArgs);
            GetArgBool(ref args, "application", out cmdData.application);
            // Only a remote application launch needs -target.
            if (cmdData.application > 0) // Want remote app.
            {
                GetArgString(ref args, "target", out cmdData.target, missingArgs);
            }

            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }
            return true;
        }
        public static bool GetTrackEventArgs(ref string[] args, ref AppServerApiTrackEvent cmdData, ref AppServerApiReturn retData)
        {
            List<string> missingArgs = new List<string>();

            // -id is optional here, but -name and -info are mandatory.
            GetArgString(ref args, "id", out cmdData.id);
            GetArgString(ref args, "name", out cmdData.name, missingArgs);
            GetArgString(ref args, "info", out cmdData.info, missingArgs);
            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }
            return true;

        }
        public static bool GetSendLauncherInfoArgs(ref string[] args, ref AppServerApiLauncherInfo cmdData, ref AppServerApiReturn retData)
        {
            List<string> missingArgs = new List<string>();
            // All three launcher options are mandatory.
            GetArgString(ref args, "itemssorting", out cmdData.itemssorting, missingArgs);
            GetArgString(ref args, "itemsview", out cmdData.itemsview, missingArgs);
            GetArgString(ref args, "tabselected", out cmdData.tabselected, missingArgs);

            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }
            return true;

        }
        public static bool GetFileTransferArgs(ref string[] args, ref AppServerApiFileTransfer cmdData, ref AppServerApiReturn retData)
        {
            List<string> missingArgs = new List<string>();

            // Only -id is mandatory. The file paths may stay empty and the flags 0.
            GetArgString(ref args, "id", out cmdData.id, missingArgs);
            GetArgString(ref args, "localfile", out cmdData.localfile);
            GetArgString(ref args, "remotefile", out cmdData.remotefile);
            GetArgBool(ref args, "autoclosewnd", out cmdData.autoclosewnd);
            GetArgBool(ref args, "waitforcomplete", out cmdData.waitforcomplete);
            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }
            return true;
        }
        public static bool GetEnableSSOArgs(ref string[] args, ref AppServerApiEnableSSO cmdData, ref AppServerApiReturn retData)
        {
            List<string> missingArgs = new List<string>();

            // Always succeeds; each absent flag is 0.
            GetArgBool(ref args, "disable", out cmdData.disable);
            GetArgBool(ref args, "reboot", out cmdData.reboot);
            GetArgBool(ref args, "failelevation", out cmdData.failelevation);

            return true;
        }
        public static bool GetJobMonitorArgs(ref string[] args, ref AppServerApiJobMonitor cmdData, ref AppServerApiReturn retData)
        {
            List<string> missingArgs = new List<string>();

            // -cmd must name an entry of JobMonitor.m_dctCommands; otherwise it is reported
            // missing and cmd stays 0.
            GetArgIntFromStringDictionary(ref args, "cmd", out cmdData.cmd, JobMonitor.m_dctCommands, missingArgs, 0);
            GetArgBool(ref args, "clear", out cmdData.clear);

            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }
            return true;
        }

        public static bool GetIdCmdArgs(ref string[] args, ref string ID, ref AppServerApiReturn retData)
        {
            List<string> missingArgs = new List<string>();
            // autoid may supply the id when -id is absent.
            GetArgString(ref args, "id", out ID, missingArgs);
            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }
            return true;

        }
        public static bool GetClientLogMsgArgs(ref string[] args, ref AppServerApiLoggingInfo cmdData, ref AppServerApiReturn retData)
        {
            List<string> missingArgs = new List<string>();
            GetArgString(ref args, "msg", out cmdData.message, missingArgs);
            // Because the list is null, an absent or unknown -level never fails the command; the
            // level simply falls back to Information.
            GetArgIntFromStringDictionary(ref args, "level", out cmdData.flags, LogLevel.m_dctLogLevelTypes, null, (int)Control.LogLevel.Information);
            GetArgInt(ref args, "code", out cmdData.logcode);
            GetArgInt(ref args, "lasterror", out cmdData.lasterror);
            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }
            return true;
        }          
        public static bool GetLocalAppStartResultArgs(ref string[] args, ref AppServerApiLocalAppStartResult cmdData, ref AppServerApiReturn retData)
        {
            List<string> missingArgs = new List<string>();
            GetArgString(ref args, "id", out cmdData.id, missingArgs);
            // Here -1, not the usual 0, marks a value that is absent or non-numeric.
            GetArgInt(ref args, "lasterrortarget", out cmdData.lasterrortarget, null, -1);
            GetArgInt(ref args, "lasterrorurl", out cmdData.lasterrorurl, null, -1);
            // could be two cmd parameters
            if ((cmdData.lasterrortarget == -1) && (cmdData.lasterrorurl == -1))
            {
                // At least one of the two codes is needed, and when both are absent only
                // lasterrortarget is named. For example, -lasterrorurl 5 alone passes, with
                // lasterrortarget left at -1. An explicit -1 counts as absent.
                missingArgs.Add("lasterrortarget");
            }
            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }
            return true;
        }

        public static bool GetRestartClientArgs(ref string[] args, ref AppServerApiRestartClient cmdData, ref AppServerApiReturn retData)
        {
            // Always succeeds; each absent flag leaves 0.
            GetArgBool(ref args, "elevated", out cmdData.elevated);
            GetArgBool(ref args, "minimized", out cmdData.minimized);
            GetArgBool(ref args, "forceclassicui", out cmdData.forceclassicui);
            GetArgBool(ref args, "forcemodernui", out cmdData.forcemodernui);
            return true;
        }

        ///  /////////////////////////////////////////////////////////////////
        /// 
        /// 
        /// Args
        /// 

        public static bool GetArgBool(ref string[] args, string name, out int value, List<string> missingArgs = null)
        {
            // A present value other than "true" or "1", such as "false", falls through to the end.
            // There it yields 0 and, if a list was passed, reports the name missing.
            if (AppSettings.bRestServer == true)
            {
                // in REST server, value is defined as a string, "true" or "false"
                string sValue = null;
                if (GetArgString(ref args, name, out sValue, missingArgs))
                {
                    if (sValue.Equals("true", StringComparison.OrdinalIgnoreCase) ||
                        sValue.Equals("1", StringComparison.OrdinalIgnoreCase))
                    {
                        value = 1;
                        return true;
                    }
                }
            }
            else
            {
                // in console client "name" is just a flag, just presence of value 'True'
                string argName = "-" + name;
                // In the console the flag may be the last token, because no value follows it.
                for (int i = 1; i < args.Length; ++i)
                {
                    if (string.Compare(args[i], argName, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        value = 1;
                        return true;
                    }
                }
            }

            if (missingArgs != null)
            {
                missingArgs.Add(name);
            }
            value = 0;
            return false;
        }

        /// <summary>
        /// Wraps the out overload and copies a found value into jObjCmd under the same name;
        /// JObject.Add throws if that property already exists. Nothing is added when the option is
        /// absent.
        /// </summary>
        public static bool GetArgString(ref string[] args, string name, ref JObject jObjCmd, List<string> missingArgs = null, bool lowercase = false)
        {
            string value;
            if (GetArgString(ref args, name, out value, missingArgs, lowercase))
            {
                jObjCmd.Add(name, value);
                return true;
            }
            return false;
        }

        public static bool GetArgString(ref string[] args, string name, out string value, List<string> missingArgs = null, bool lowercase = false)
        {
            value = "";
            string argName = "-" + name;
            // Starting at 1 means args[0] is never taken as an option. Stopping one short of the
            // end is needed because the value is the next token, so a trailing -name with no value
            // counts as absent. The first match wins: "cmd -id a -id b" yields "a".
            for (int i = 1; i + 1 < args.Length; ++i)
            {
                if (string.Compare(args[i], argName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    value = args[i + 1];
                    if (lowercase)
                    {
                        value = value.ToLower();
                    }
                    return true;
                }
            }

            // we haven't listed out all the commands that actually have -id mandatory
            // for some of them (such as logon -setasdefault), we do not want to fill -id from autoid causing error
            // so now we'll just check that the autoid-requested command was used.
            if (name == "id" && AppSettings.IsValidAutoId())
            {
                // The fallback prints a console notice and returns true, so it also satisfies a
                // mandatory -id.
                Console.WriteLine($"Using autoid {AppSettings.autoid}");
                value = AppSettings.autoid;
                return true;
            }

            // When the option is absent, value stays an empty string, never null.
            if (missingArgs != null)
            {
                missingArgs.Add(name);
            }
            return false;
        }

        /// <summary>
        /// Splits on commas and trims each piece, lowercasing when asked: "A, b ,C" gives A, b and
        /// C. Empty pieces are kept, so "a,,b" yields three entries. An absent option gives null.
        /// </summary>
        public static bool GetArgStringArray(ref string[] args, string name, out string[] value, List<string> missingArgs = null, bool lowercase = false)

        {
            string strValue = "";
            if (!GetArgString(ref args, name, out strValue, missingArgs))
            {
                value = null;
                return false;
            }

            value = strValue.Split(',');
            for (int i = 0; i < value.Length; ++i)
            {
                value[i] = value[i].Trim();
                if (lowercase)
                {
                    value[i] = value[i].ToLower();
                }
            }

            return true;
        }
        /// <summary>
        /// Adds the parsed integer to jObjCmd only when the option is present and numeric.
        /// </summary>
        public static bool GetArgInt(ref string[] args, string name, ref JObject jObjCmd, List<string> missingArgs = null, int defaultvalue = 0)
        {
            int value;
            if (GetArgInt(ref args, name, out value, missingArgs, defaultvalue))
            {
                jObjCmd.Add(name, value);
                return true;
            }
            return false;
        }


        public static bool GetArgInt(ref string[] args, string name, out int value, List<string> missingArgs = null, int defaultvalue = 0)
        {
            // value keeps defaultvalue on both kinds of failure, because Convert.ToInt32 throws
            // before any assignment.
            value = defaultvalue;
            string strValue = "";
            if (!GetArgString(ref args, name, out strValue, missingArgs))
            {
                return false;
            }
            try
            {
                // Non-numeric or out-of-range text, such as "abc" or "99999999999", throws here;
                // the name is then reported missing when a list is given.
                value = System.Convert.ToInt32(strValue);
                return true;
            }
            catch
            {
                if (missingArgs != null)
                {
                    missingArgs.Add(name);
                }
                return false;
            }
        }

        public static bool GetArgIntFromStringDictionary(ref string[] args, string name, out int value, Dictionary<string, int> dictionary, List<string> missingArgs = null, int nDefaultValue = 0)
        {
            value = nDefaultValue;
            string strValue = "";
            if (!GetArgString(ref args, name, out strValue, missingArgs, true))
            {
                return false;
            }
            // The lookup uses the lowercased text, so "Print" finds a key stored as "print". On a
            // miss TryGetValue sets value to 0, which is why it is reset to nDefaultValue below.
            if (dictionary.TryGetValue(strValue, out value))
            {
                return true;
            }
            value = nDefaultValue;
            if (missingArgs != null)
            {
                missingArgs.Add(name);
            }
            return false;
        }

        public static void ValidateType(ref string[] args, out string type, List<string> missingArgs, bool bMandatory)
        {
            // type is lowercased. When absent it stays empty and is reported only if bMandatory is
            // true. A present value other than rdp or ras is reported even when the option is
            // optional.
            if (GetArgString(ref args, "type", out type, bMandatory == true ? missingArgs : null, true))
            {
                if (missingArgs != null && type != "rdp" && type != "ras")
                {
                    missingArgs.Add("type");
                }
            }
        }
        public static void FormMissingArgsJson(string[] missingArgs, ref AppServerApiReturn retData)
        {
            // The message is the indented JSON text of an object whose Args array lists the names,
            // such as id and password.
            retData.ReturnCode = (int)retcode.errorMissingArgs;

            JToken arr = JArray.FromObject(missingArgs);
            JObject obj = new JObject();
            obj.Add("Args", arr);

            retData.Message = obj.ToString();
        }
        public static void ValidateAccess(ref string[] args, out string access, List<string> missingArgs, bool bMandatory)
        {
            // Same rule as ValidateType, applied to -access: the value is lowercased, only allow
            // or deny is accepted when present, and absence is reported only if bMandatory is
            // true.
            if (GetArgString(ref args, "access", out access, bMandatory == true ? missingArgs : null, true))
            {
                if (missingArgs != null && access != "allow" && access != "deny")
                {
                    missingArgs.Add("access");
                }
            }
        }

        public static bool GetAddTrustedConnectionArgs(ref string[] args, ref AppServerApiTrustedConnection cmdData, ref AppServerApiReturn retData)
        {
            List<string> missingArgs = new List<string>();

            GetArgString(ref args, "server", out cmdData.server, missingArgs);
            // -server is mandatory. -access is optional when adding, but must be allow or deny
            // when given.
            ValidateAccess(ref args, out cmdData.access, missingArgs, false);
            GetArgBool(ref args, "localmachine", out cmdData.localmachine);

            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }
            return true;
        }

        public static bool GetUpdateTrustedConnectionArgs(ref string[] args, ref AppServerApiTrustedConnection cmdData, ref AppServerApiReturn retData)
        {
            List<string> missingArgs = new List<string>();

            GetArgString(ref args, "server", out cmdData.server, missingArgs);
            // When updating, -access is mandatory.
            ValidateAccess(ref args, out cmdData.access, missingArgs, true);
            GetArgBool(ref args, "localmachine", out cmdData.localmachine);

            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }
            return true;
        }

        public static bool GetDeleteTrustedConnectionArgs(ref string[] args, ref AppServerApiTrustedConnection cmdData, ref AppServerApiReturn retData)
        {
            List<string> missingArgs = new List<string>();

            // Deleting needs only -server.
            GetArgString(ref args, "server", out cmdData.server, missingArgs);
            GetArgBool(ref args, "localmachine", out cmdData.localmachine);

            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }
            return true;
        }

        public static bool GetTrustedApplicationArgs(ref string[] args, ref AppServerApiTrustedApplication cmdData, ref AppServerApiReturn retData)
        {
            List<string> missingArgs = new List<string>();

            // -server and -application are mandatory; -arguments is optional.
            GetArgString(ref args, "server", out cmdData.server, missingArgs);
            GetArgString(ref args, "application", out cmdData.application, missingArgs);
            GetArgString(ref args, "arguments", out cmdData.arguments);
            ValidateAccess(ref args, out cmdData.access, missingArgs, false);
            GetArgBool(ref args, "localmachine", out cmdData.localmachine);

            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }
            return true;
        }

        public static bool GetUpdateTrustedApplicationArgs(ref string[] args, ref AppServerApiTrustedApplication cmdData, ref AppServerApiReturn retData)
        {
            List<string> missingArgs = new List<string>();

            AppSettings.bAutoid = false; // Autoid is not allowed, autoid could accidentally override trusted application that automatically launches Window images.

            // With bAutoid cleared, IsValidAutoId fails, so -id must be given explicitly. The
            // static flag is not restored here, so later parsing in the same process also skips
            // autoid.
            GetArgString(ref args, "id", out cmdData.id, missingArgs);
            // The remaining fields are optional, and absent ones stay empty strings.
            GetArgString(ref args, "server", out cmdData.server);
            GetArgString(ref args, "application", out cmdData.application);
            GetArgString(ref args, "arguments", out cmdData.arguments);
            ValidateAccess(ref args, out cmdData.access, missingArgs, false);

            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }

            return true;
        }

        public static bool GetDeleteTrustedApplicationArgs(ref string[] args, ref AppServerApiTrustedApplication cmdData, ref AppServerApiReturn retData)
        {
            List<string> missingArgs = new List<string>();

            // autoid can supply -id unless an earlier call has cleared bAutoid.
            GetArgString(ref args, "id", out cmdData.id, missingArgs);

            if (missingArgs.Count > 0)
            {
                FormMissingArgsJson(missingArgs.ToArray(), ref retData);
                return false;
            }
            return true;
        }
    }
}
