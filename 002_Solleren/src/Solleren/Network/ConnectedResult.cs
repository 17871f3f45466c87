namespace Solleren.Network {
  /// <summary>
  /// Success is the zero value, so an unset ConnectedResult reads as Success.
  /// </summary>
  public enum ConnectedResult {
    Success,
    TimeOut,
    Failure,
    /// <summary>A connect that did not get through, as NetworkTask names it.</summary>
    Canceled = Failure,
    /// <summary>The same as TimeOut, as NetworkTask names it.</summary>
    Timeout = TimeOut,
  }
}
