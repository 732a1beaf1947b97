/*
 * Sends a bug report and calls back with a success flag and an error message; the progress
 * callback is optional and defaults to null.
 */
using SRF.Service;

namespace SRDebugger.Services {
    public delegate void BugReportCompleteCallback(bool didSucceed, string errorMessage);
    public delegate void BugReportProgressCallback(float progress);

    public interface IBugReportService {
        void SendBugReport(BugReport report, BugReportCompleteCallback completeHandler, BugReportProgressCallback progressCallback = null);
    }
}
