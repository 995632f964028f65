/*
 * Saves and loads objects as files in the persistent data folder with DataContractSerializer, and
 * loads JSON, textures and prefabs from Resources.
 */
using System.IO;
using System.Runtime.Serialization;
using UnityEngine;
using SimpleJSON;

public static class DataFile
{
    public static void SaveClass<T>(string name, T obj)
    {
        // File.Create replaces any earlier file of the same name.
        using (FileStream stream = File.Create(Path.Combine(Application.persistentDataPath, name)))
        {
            new DataContractSerializer(typeof(T)).WriteObject(stream, obj);
        }
    }

    // throws when the file is missing
    public static T LoadClass<T>(string name)
    {
        using (FileStream stream = File.OpenRead(Path.Combine(Application.persistentDataPath, name)))
        {
            return (T)new DataContractSerializer(typeof(T)).ReadObject(stream);
        }
    }

    public static JSONNode LoadResJSon(string path)
    {
        // Resources.Load gives null for a missing asset, so a bad path throws here.
        return JSON.Parse(Resources.Load<TextAsset>(path).text);
    }

    public static Texture LoadResTexture(string path)
    {
        return Resources.Load<Texture>(path);
    }

    public static GameObject LoadResObj(string path)
    {
        return Resources.Load<GameObject>(path);
    }
}
