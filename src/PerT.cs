/*
 * Measures elapsed real time with a Stopwatch started in Awake; Time returns milliseconds and
 * TimeSec returns seconds, so 2500 ms gives 2.5.
 */
using System.Diagnostics;

public class PerT : ALRORIOSingleton<PerT>
{
    readonly Stopwatch _stopwatch = new Stopwatch();

    protected override void Awake()
    {
        base.Awake();
        _stopwatch.Start();
    }

    public float Time
    {
        get
        {
            return _stopwatch.ElapsedMilliseconds;
        }
    }

    public float TimeSec
    {
        get
        {
            return _stopwatch.ElapsedMilliseconds * 0.001f;
        }
    }
}
