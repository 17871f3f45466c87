/*
 * Receives log messages at three severities: notice, warning and error.
 */
namespace Solleren.Debug.Loggers {
  public interface ILogTarget {
    void Notice(string msg);
    void Warning(string msg);
    void Error(string msg);
  }
}
