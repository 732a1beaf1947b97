/// <summary>
/// The benchmark_mode resource: its JSON turns benchmarking on. Mode names the profile in the
/// benchmark reports.
/// </summary>
public class BenchmarkConfig
{
    public string Mode;
}
