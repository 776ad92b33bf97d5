/*
 * Converts JSON arrays to and from C# arrays by passing them through a one-field wrapper object
 * that Unity's JsonUtility can handle.
 */
using System;
using UnityEngine;

/// <summary>
/// Json文件解析
/// </summary>
public class JsonHelper  {

    public static T[] getJsonArray<T>(string json)
    {
        string newJson = "{ \"array\": " + json + "}";
        Wrapper<T> wrapper = JsonUtility.FromJson<Wrapper<T>>(newJson);
        return wrapper.array;
    }

    public static string arrayToJson<T>(T[] array)
    {
        Wrapper<T> wrapper = new Wrapper<T>();
        wrapper.array = array;
        return JsonUtility.ToJson(wrapper);
    }

    [Serializable]
    private class Wrapper<T>
    {
        /// <summary>
        /// Must stay named array to match the key that getJsonArray wraps around its input.
        /// </summary>
        public T[] array;
    }

 
}
