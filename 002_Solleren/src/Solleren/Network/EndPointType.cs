/*
 * Labels the kind of endpoint: client devices first, then server roles, then TypeEnd.
 */
namespace Solleren.Network {
  public enum EndPointType {
    Unknown,

    Client_Dummy,
    Client_Android,
    Client_iPhone,
    Client_iPad,
    Client_Windows,

    Server_Login,
    Server_Game,
    Server_Database,
    Server_Account,

    TypeEnd,
  }
}
