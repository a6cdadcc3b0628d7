/*
 * Gives names to the command and status numbers used with the client's RAS connection methods.
 * Each MethodID member is the int value of the ConsoleCommands member with the matching uppercase
 * name, so a value can be cast between the two enums without a lookup. HelpInfoStatuses sets its
 * numbers explicitly instead.
 */
using AppServerClientCLI;

namespace Citrix.AppServer.ClientConnector
{
    // The RAS connection methods of the client, by their command IDs.
    public enum MethodID
    {
        /// <summary>
        /// These initializers are compile-time constants, so the numbers are fixed when this code
        /// is built. A change to a ConsoleCommands value only reaches MethodID after a rebuild.
        /// </summary>
        LogonRas = (int)ConsoleCommands.LOGONRAS,
        LogoffRas = (int)ConsoleCommands.LOGOFFRAS,
        LogoffAllRas = (int)ConsoleCommands.LOGOFFALLRAS,
        LogoffRasSession = (int)ConsoleCommands.LOGOFFRASSESSION,
        StartRasObj = (int)ConsoleCommands.STARTRASOBJ,
        SaveFavorites = (int)ConsoleCommands.SAVEFAVORITES,
        DisconnectRas = (int)ConsoleCommands.DISCONNECTRAS,
        DisconnectAllRas = (int)ConsoleCommands.DISCONNECTALLRAS,
        GetLoggedRasInfo = (int)ConsoleCommands.GETLOGGEDRASINFO,
        GetRasPolicyInfo = (int)ConsoleCommands.GETRASPOLICYINFO,
        GetPublicIPInfo = (int)ConsoleCommands.GETPUBLICIPINFO,
        ClearPublicIPInfo = (int)ConsoleCommands.CLEARPUBLICIPINFO,
        GetLastDevicePostureState = (int)ConsoleCommands.GETLASTDEVICEPOSTURESTATE,
        ListTrustedConnections = (int)ConsoleCommands.LISTTRUSTEDCONNECTIONS,
        AddTrustedConnection = (int)ConsoleCommands.ADDTRUSTEDCONNECTION,
        UpdateTrustedConnectionAccess = (int)ConsoleCommands.UPDATETRUSTEDCONNECTIONACCESS,
        DeleteTrustedConnection = (int)ConsoleCommands.DELETETRUSTEDCONNECTION,
        ListTrustedApplications = (int)ConsoleCommands.LISTTRUSTEDAPPLICATIONS,
        AddTrustedApplication = (int)ConsoleCommands.ADDTRUSTEDAPPLICATION,
        UpdateTrustedApplication = (int)ConsoleCommands.UPDATETRUSTEDAPPLICATION,
        DeleteTrustedApplication = (int)ConsoleCommands.DELETETRUSTEDAPPLICATION
    }

    // Return codes of the RAS connection methods, each a key of HelpCategoryBase.m_dctErrorCodesMeaning.
    public enum HelpInfoStatuses
    {
        Ok = 0,
        /// <summary>
        /// No member has the value 1. Casting 1 to this enum gives an unnamed value whose ToString
        /// is "1".
        /// </summary>
        BadUIError = 2,
        InvalidData = 3,
        NotFoundError = 4,
        ObjectCannotBeCreated = 5,
        PermissionError = 6,
        NotLoggedOn = 7,
        NotAllowedError = 8,
        UiAllowed = 9,
        ObjectBusy = 10
    }
}
