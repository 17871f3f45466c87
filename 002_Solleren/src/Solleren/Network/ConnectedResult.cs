namespace Solleren.Network {
  /// <summary>
  /// Success is the zero value, so an unset ConnectedResult reads as Success.
  /// </summary>
  public enum ConnectedResult {
    Success,
    TimeOut,
    Failure,
  }
}
