using System;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Solleren.Network.Protocols;

namespace Solleren.Network {
  /// <summary>
  /// TCP client end point. Connecting and receiving run on worker threads; their results are
  /// queued and the events are raised from Think, which the owner calls every frame on the main
  /// thread. On the wire every message is one frame: its length as a little-endian int32, then
  /// the packed protocol (WriteFrame/ReadFrame, used by both sides).
  /// </summary>
  public class TcpEndPoint {
    public event EventHandler<ConnectedEventArgs> Connected;
    public event EventHandler<BinaryReceivedEventArgs> BinaryReceived;
    public event EventHandler<ExceptionEventArgs> Excepted;
    public event EventHandler<DisconnectedEventArgs> Disconnected;

    /// <summary>
    /// One connect attempt and its socket; once closed, nothing it does raises events any more.
    /// </summary>
    private class Connection {
      public TcpClient client = new TcpClient();
      public NetworkStream stream;
      public CancellationTokenSource cancel = new CancellationTokenSource();
      public volatile bool bClosed;

      /// <summary>
      /// Marks the connection closed and closes the socket; true only for the first caller.
      /// </summary>
      public bool Close() {
        lock (this) {
          if (bClosed) return false;
          bClosed = true;
        }
        cancel.Cancel();
        client.Close();
        return true;
      }
    }

    private readonly ConcurrentQueue<Action> m_Events = new ConcurrentQueue<Action>();
    private Connection m_Connection;

    /// <summary>
    /// Starts connecting to host:port; Connected follows with Success, TimeOut when timeoutMs
    /// passes first (0 or less waits without limit), or Failure. A connection already open is
    /// closed first without an event.
    /// </summary>
    public void StartConnect(string host, ushort port, int timeoutMs) {
      Close(false);
      Connection conn = new Connection();
      m_Connection = conn;
      Task.Run(() => Run(conn, host, port, timeoutMs));
    }

    /// <summary>
    /// Closes the connection. An open one raises Disconnected (errorcode 0), one still
    /// connecting raises Connected with Failure, at the next Think.
    /// </summary>
    public void CloseConnect() {
      Close(true);
    }

    /// <summary>
    /// Raises the queued events on the calling thread.
    /// </summary>
    public void Think() {
      Action raise;
      while (m_Events.TryDequeue(out raise)) raise();
    }

    /// <summary>
    /// Packs the protocol with its ID and sends it as one frame.
    /// </summary>
    public NetworkError SendProtocol(ProtocolBase protocol) {
      Connection conn = m_Connection;
      if (conn == null || conn.stream == null || conn.bClosed) return NetworkError.InvalidStatus;
      protocol.Pack();
      try {
        WriteFrame(conn.stream, protocol.Data);
      } catch (Exception e) {
        Lost(conn, e);
        return NetworkError.SocketError;
      }
      return NetworkError.Success;
    }

    /// <summary>
    /// Writes one frame: the body's length as a little-endian int32, then the body.
    /// </summary>
    public static void WriteFrame(Stream stream, byte[] body) {
      byte[] frame = new byte[4 + body.Length];
      BinaryPrimitives.WriteInt32LittleEndian(frame, body.Length);
      body.CopyTo(frame, 4);
      stream.Write(frame, 0, frame.Length);
      stream.Flush();
    }

    /// <summary>
    /// Reads one frame and returns its body, or null when the stream ends before a frame starts.
    /// A stream that ends inside a frame throws EndOfStreamException.
    /// </summary>
    public static byte[] ReadFrame(Stream stream) {
      byte[] header = new byte[4];
      int nRead = stream.Read(header, 0, 4);
      if (nRead == 0) return null;
      stream.ReadExactly(header, nRead, 4 - nRead);
      byte[] body = new byte[BinaryPrimitives.ReadInt32LittleEndian(header)];
      stream.ReadExactly(body, 0, body.Length);
      return body;
    }

    private void Close(bool bRaise) {
      Connection conn = m_Connection;
      if (conn == null || !conn.Close() || !bRaise) return;
      if (conn.stream != null) RaiseDisconnected(0);
      else RaiseConnected(ConnectedResult.Failure);
    }

    private async Task Run(Connection conn, string host, ushort port, int timeoutMs) {
      if (timeoutMs > 0) conn.cancel.CancelAfter(timeoutMs);
      try {
        await conn.client.ConnectAsync(host, port, conn.cancel.Token);
        conn.client.NoDelay = true;
        conn.stream = conn.client.GetStream();
      } catch (Exception e) {
        if (!conn.Close()) return;
        RaiseConnected(e is OperationCanceledException ? ConnectedResult.TimeOut : ConnectedResult.Failure);
        return;
      }
      if (conn.bClosed) return;
      RaiseConnected(ConnectedResult.Success);
      try {
        byte[] body;
        while ((body = ReadFrame(conn.stream)) != null) {
          if (conn.bClosed) return;
          byte[] binary = body;
          m_Events.Enqueue(() => { if (BinaryReceived != null) BinaryReceived(this, new BinaryReceivedEventArgs { binary = binary }); });
        }
        if (conn.Close()) RaiseDisconnected(0);
      } catch (Exception e) {
        Lost(conn, e);
      }
    }

    /// <summary>
    /// A socket fault: Excepted, then Disconnected with the socket error code.
    /// </summary>
    private void Lost(Connection conn, Exception e) {
      if (!conn.Close()) return;
      SocketException se = (e as SocketException) ?? (e.InnerException as SocketException);
      m_Events.Enqueue(() => { if (Excepted != null) Excepted(this, new ExceptionEventArgs { exception = e }); });
      RaiseDisconnected(se != null ? (int)se.SocketErrorCode : (int)SocketError.SocketError);
    }

    private void RaiseConnected(ConnectedResult result) {
      m_Events.Enqueue(() => { if (Connected != null) Connected(this, new ConnectedEventArgs { result = result }); });
    }

    private void RaiseDisconnected(int errorcode) {
      m_Events.Enqueue(() => { if (Disconnected != null) Disconnected(this, new DisconnectedEventArgs { errorcode = errorcode }); });
    }
  }
}
