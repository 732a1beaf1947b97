// Stand-in for SRDebugger and its SRF framework (a debug console plug-in): the types that the game's copy of
// SRDebugger's service interfaces names, declared only; the game holds no service that implements them.
namespace SRF { internal static class NamespaceHolder { } }
namespace SRF.Service { internal static class NamespaceHolder { } }
namespace SRDebugger.Internal { internal static class NamespaceHolder { } }

namespace SRDebugger
{
    /// <summary>An option the options service lists and the pinned UI pins.</summary>
    public class OptionDefinition { }

    /// <summary>A bug report the bug report service sends.</summary>
    public class BugReport { }

    /// <summary>Where the debug trigger sits on screen.</summary>
    public enum PinAlignment { }
}

namespace SRDebugger.Services
{
    /// <summary>One line of the debug console.</summary>
    public class ConsoleEntry { }
}

namespace CircularBuffer
{
    /// <summary>The profiler's frame history.</summary>
    public class CircularBuffer<T> { }
}
