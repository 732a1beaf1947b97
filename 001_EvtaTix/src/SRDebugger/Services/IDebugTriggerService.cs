/*
 * Debug trigger service with a settable enabled state and a pin-alignment position.
 */
using SRF.Service;

namespace SRDebugger.Services {
    public interface IDebugTriggerService {
        bool IsEnabled {
            get;
            set;
        }

        PinAlignment Position {
            get;
            set;
        }
    }
}
