/*
 * Result codes for network operations, where Success is zero, the default value.
 */
namespace Solleren.Network {
  public enum NetworkError {
    Success,
    InvalidArguments,
    InvalidStatus,
    APIExcepted,
    Overflow,
    NotFound,
    SocketError,
  }
}
