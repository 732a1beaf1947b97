/*
 * System information service that lists categories and returns the info items for each; every item
 * carries a title, a value and a private flag, and CreateReport builds nested string-keyed
 * dictionaries, with includePrivate defaulting to false.
 */
using System.Collections;
using System.Collections.Generic;

using SRF.Service;

namespace SRDebugger.Services {
    public interface ISystemInformationService {
        IEnumerable<string> GetCategories();
        IList<ISystemInfo> GetInfo(string category);

        Dictionary<string, Dictionary<string, object>> CreateReport(bool includePrivate = false);
    }

    public interface ISystemInfo {
        string Title {
            get;
        }

        object Value {
            get;
        }

        bool IsPrivate {
            get;
        }
    }
}
