/*
 * Options service that scans an object and exposes the collected option definitions.
 */
using System.Collections.Generic;

using SRDebugger.Internal;

using SRF.Service;

namespace SRDebugger.Services
{
    public interface IOptionsService
    {
        ICollection<OptionDefinition> Options { get; }

        void Scan(object obj);
    }
}
