/// <summary>
/// Holds one build-date constant, NA; being const, it compiles into callers.
/// </summary>
public static class JenkinsInjection {
    public const string BuildDate = "NA";
}
