// Stand-in for the Unity engine, which no registry serves and which is not rebuilt here: only the
// members that TimesManager, the example and the tests call. PlayerPrefs keeps its ints in a plain
// file in the working directory, so that launches add up from one run to the next.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        // Runs a message such as Start by name, private or not, as the engine does.
        public void SendMessage(string methodName)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
        }
    }

    public class GameObject
    {
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";

        private static readonly Dictionary<string, int> values = File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static int GetInt(string key) => values.GetValueOrDefault(key);

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteKey(string key)
        {
            values.Remove(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }

        // Unity saves on quit; the host calls this then.
        public static void Save()
        {
            File.WriteAllLines(FileName, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public static class RemoteSettings
    {
        private static readonly Dictionary<string, bool> values = new Dictionary<string, bool>();

        // What the remote dashboard would send; the host hands it in.
        public static void SetBool(string key, bool value)
        {
            values[key] = value;
        }

        public static bool GetBool(string key) => values.GetValueOrDefault(key);
    }
}
