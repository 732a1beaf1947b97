using FluffyUnderware.DevTools.Extensions;
using UnityEngine;

namespace FluffyUnderware.DevTools
{
    /// <summary>
    /// Defines how a member should be parsed by the AttributeScanner
    /// </summary>
    public interface IDTGroupParsingAttribute
    {
        /// <summary>
        /// Gets the path this attribute/member belongs to
        /// </summary>
        string Path { get; }
    }
}
