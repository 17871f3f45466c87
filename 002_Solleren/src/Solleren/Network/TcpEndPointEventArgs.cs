using System;

namespace Solleren.Network {
  /// <summary>
  /// Raised by TcpEndPoint.Think when a connect attempt ends.
  /// </summary>
  public class ConnectedEventArgs : EventArgs {
    public ConnectedResult result;
  }

  /// <summary>
  /// errorcode is 0 for an orderly close, else the socket error code.
  /// </summary>
  public class DisconnectedEventArgs : EventArgs {
    public int errorcode;
  }

  /// <summary>
  /// One received message: the packed protocol, ID first, without the length prefix.
  /// </summary>
  public class BinaryReceivedEventArgs : EventArgs {
    public byte[] binary;
  }

  public class ExceptionEventArgs : EventArgs {
    public Exception exception;
  }
}
