/*
 * Writes protobuf-net messages to whole files and reads them back.
 */
using System;
using System.IO;
using ProtoBuf;
using UnityEngine;

public static class ProtobufHelper
{
    /// <summary>
    /// Saving lets any exception reach the caller, unlike loading.
    /// </summary>
    public static void SerializeToFile<T>(string path, T obj)
    {
        using (FileStream file = File.Create(path))
        {
            Serializer.Serialize(file, obj);
        }
    }

    /// <summary>
    /// Null when the file cannot be read or decoded.
    /// </summary>
    public static T DeSerializeProto<T>(string path) where T : class
    {
        try
        {
            using (FileStream file = File.OpenRead(path))
            {
                return Serializer.Deserialize<T>(file);
            }
        }
        catch (Exception e)
        {
            // Every exception, a missing file included, is only logged with the path, so callers
            // have to check for null.
            Debug.Log("DeSerializeProto " + path + ": " + e.Message);
            return null;
        }
    }
}
