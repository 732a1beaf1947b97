/*
 * Timings for one profiled frame: frame, other, render and update times, held as doubles.
 */
namespace SRDebugger.Services
{
    public struct ProfilerFrame
	{
		public double FrameTime;
		public double OtherTime;
		public double RenderTime;
		public double UpdateTime;
	}
}
