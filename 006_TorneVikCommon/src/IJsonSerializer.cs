/*
 * Extends ISerializer with JSON string reads and writes. Deserialize takes the target type either
 * as a runtime Type or as T.
 */
using System;
using System.Collections.Generic;

namespace TorneVik.Common
{
    public interface IJsonSerializer : ISerializer
    {
        object Deserialize(string json, Type type);
        T Deserialize<T>(string json);
        string SerializeToString(object obj);
        Dictionary<string,object> DeserializeMetadata(string metadata);
    }
}
