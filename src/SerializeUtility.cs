/*
 * Turns an object into a Base64 string of its BinaryFormatter bytes and back. Deserialize needs a
 * string made by Serialize for a compatible T, or the cast fails.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public static class SerializeUtility
{
    public static string Serialize<T>(T obj)
    {
        var bf = new BinaryFormatter();
        var ms = new MemoryStream();

        bf.Serialize(ms, obj);

        return Convert.ToBase64String(ms.ToArray());
    }

    public static T Deserialize<T>(string str)
    {
        var bf = new BinaryFormatter();
        var ms = new MemoryStream(Convert.FromBase64String(str));

        return (T)bf.Deserialize(ms);
    }
}
