/*
 * Service that exposes the Unity Camera used by the debugger.
 */
using SRF.Service;
using UnityEngine;

namespace SRDebugger.Services {
    public interface IDebugCameraService {
        Camera Camera {
            get;
        }
    }
}
