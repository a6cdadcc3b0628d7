/*
 * Plain field-only classes with no behavior: AppServerApiReturn receives the client's reply, and
 * the others hold a command's arguments. AppServerConnector.rawSendCommand converts the object it
 * gets as data with JObject.FromObject, which reads public fields. Each field name here, lowercase
 * as written, therefore becomes a key of the request's "data" member, and renaming a field renames
 * its key. The reply line is read into AppServerApiReturn with JsonConvert.PopulateObject. When
 * connecting, writing or reading fails, the reply is replaced by CLIENT_NOT_RUNNING with a null
 * Message and null JsonData.
 */
namespace AppServerClient
{
    // The client's reply to a command: its return code, a message, and its JSON data.
    public class AppServerApiReturn
    {
        /// <summary>
        /// rawSendCommand also returns this value, so callers can test the int without reading
        /// retData. A reply that lacks this property leaves whatever value retData already held,
        /// because PopulateObject only sets the members present in the JSON.
        /// </summary>
        public int ReturnCode;
        public string Message;
        /// <summary>
        /// This field is typed as string, so the reply must carry the data as a JSON string or
        /// null. A JSON object in this place makes PopulateObject throw, and the catch then reports
        /// CLIENT_NOT_RUNNING.
        /// </summary>
        public string JsonData;
    }

    // The data of the commands sent to the client, filled by ArgsParser.

    public class AppServerApiListConnections
    {
        /// <summary>
        /// String fields that are left unset are null, and they are still sent as JSON null, since
        /// FromObject keeps null members by default.
        /// </summary>
        public string type;
        public string matchname;
    }

    public class AppServerApiAddConnection
    {
        public string type;
        public string server;
        public string username;
        public string password;
        public string alias;
        /// <summary>
        /// Int fields cannot be absent from the request. An unset one is sent as 0, so the client
        /// sees no difference between an omitted option and an explicit 0.
        /// </summary>
        public int connectionmode;
        public int port;
    }

    public class AppServerApiUpdateConnection
    {
        public string id;
        public string username;
        public string password;
        public string hwid;
    }

    public class AppServerApiLogonRas
    {
        public string id;
        public int silent;
        public string otp;
        public int addpubinfo;
    }

    public class AppServerApiShowWnd
    {
        public int type;
        public int synch;
        public string id;
    }

    public class AppServerApiStartRasObj
    {
        public string id;
        public int nomutex;
        public int dismisserrortime;
        public int returnpath;
    }

    public class AppServerApiSaveFavorites
    {
        public string id;
        public string favorites;
        public int synch;
    }

    public class AppServerApiCreateShortcut
    {
        public string id;
        public int remember;
    }

    public class AppServerApiTypeId
    {
        public int type;
        public string id;
    }

    public class AppServerApiSettingsData
    {
        public string id;
        public string settings;
    }

    public class AppServerApiSendInputInternal
    {
        public string id;
        public string input;
        public int wait;
        public int delay;
        public int relative;
    }

    public class AppServerApiSettingsInfo
    {
        public string file;
        public int exportpwds;
    }

    public class AppServerApiSetSharedDevice
    {
        public int usecredentials;
        public string server;
        public string alias;
        public int connectionmode;
        public string theme;
        public int port;
        public string backup;
        public int authtype;
        public string username;
        public string password;
        public string albserver;
        public int albport;
    }

    public class AppServerApiLoggedRasInfo
    {
        public string id;
        public int addpubinfo;
    }

    public class AppServerApiStartPvadObj
    {
        public string server;
        public int port;
        public string username;
        public string password;
        public int application;
        public string target;
    }

    public class AppServerApiTrackEvent
    {
        public string id;
        public string name;
        public string info;
    }

    public class AppServerApiLauncherInfo
    {
        public string itemssorting;
        public string itemsview;
        public string tabselected;
    }

    public class AppServerApiFileTransfer
    {
        public string id;
        public string localfile;
        public string remotefile;
        public int autoclosewnd;
        public int waitforcomplete;
    }

    public class AppServerApiEnableSSO
    {
        public int disable;
        public int reboot;
        public int failelevation;
    }

    public class AppServerApiJobMonitor
    {
        public int cmd;
        public int clear;
    }

    public class AppServerApiLoggingInfo
    {
        public string message;
        public int flags;
        public int logcode;
        public int lasterror;
    }

    public class AppServerApiLocalAppStartResult
    {
        public string id;
        public int lasterrortarget;
        public int lasterrorurl;
    }

    public class AppServerApiRestartClient
    {
        public int elevated;
        public int minimized;
        public int forceclassicui;
        public int forcemodernui;
    }

    public class AppServerApiTrustedConnection
    {
        public string server;
        public string access;
        public int localmachine;
    }

    /// <summary>
    /// Carries the same server, access and localmachine keys as AppServerApiTrustedConnection, so
    /// both requests send those values under identical names.
    /// </summary>
    public class AppServerApiTrustedApplication
    {
        public string id;
        public string server;
        public string application;
        public string arguments;
        public string access;
        public int localmachine;
    }
}
