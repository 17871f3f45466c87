namespace Solleren.Debug.Loggers {
  /// <summary>
  /// The one shared logger: passes each message to its target unless its priority is the one
  /// filtered out. Initialize changes the target and keeps the filter.
  /// </summary>
  public class Logger {
    public enum Priority {
      Notice,
      Warning,
      Error
    }

    private static readonly Logger instance = new Logger();

    private ILogTarget target;
    private bool hasFilter;
    private Priority filter;

    public static Logger Instance {
      get { return instance; }
    }

    public void Initialize(ILogTarget logTarget) {
      target = logTarget;
    }

    public void SetFilter(Priority priority) {
      filter = priority;
      hasFilter = true;
    }

    public void UnsetFilter(Priority priority) {
      if (hasFilter && filter == priority) {
        hasFilter = false;
      }
    }

    public void Notice(string msg) {
      if (IsPassed(Priority.Notice)) {
        target.Notice(msg);
      }
    }

    public void Warning(string msg) {
      if (IsPassed(Priority.Warning)) {
        target.Warning(msg);
      }
    }

    public void Error(string msg) {
      if (IsPassed(Priority.Error)) {
        target.Error(msg);
      }
    }

    private bool IsPassed(Priority priority) {
      return target != null && !(hasFilter && filter == priority);
    }
  }
}
