using SRF.Service;

namespace SRDebugger.Services {
    /// <summary>
    /// Service for recording frame-rate.
    /// </summary>
    public interface IProfilerService {
        /// <summary>
        /// Gets the average frame time.
        /// </summary>
        float AverageFrameTime {
            get;
        }

        /// <summary>
        /// Gets the last frame time.
        /// </summary>
        float LastFrameTime {
            get;
        }

        /// <summary>
        /// This is a fixed-size ring of recent frames, where the oldest entries are overwritten.
        /// </summary>
        CircularBuffer.CircularBuffer<ProfilerFrame> FrameBuffer {
            get;
        }
    }
}
