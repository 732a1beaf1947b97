using System;

/// <summary>
/// One measured stretch of play (start-up, a level, a transition) as BenchmarkSystem records and
/// reports it.
/// </summary>
public class BenchmarkModule
{
    public string ID;
    public bool Timing;
    public DateTime StartTime;
    public DateTime EndTime;
    public string ElapsedTime;

    public uint StartingMemory;
    public uint StartingMemoryHeap;
    public uint StartingMonoMemory;
    public uint StartingMonoMemoryHeap;
    public uint FinalMemory;
    public uint FinalMemoryHeap;
    public uint FinalMonoMemory;
    public uint FinalMonoMemoryHeap;
    public uint MemoryPeak;
    public uint MemoryHeapPeak;
    public uint MonoPeak;
    public uint MonoHeapPeak;

    public float MinimumFPS;
    public float MaximumFPS;
    public float AverageFPS;
    public int DrawCallsGeoPeak;
    public int DrawCallsSpritePeak;
    public int DrawCallsImagePeak;
}
