// Stand-in for BepInEx, the mod loader that hosts the plug-in in the game: the plug-in attribute, its base class and its settings file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using BepInEx.Configuration;
using UnityEngine;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        /// <summary>
        /// Name and Version are dropped here; the real attribute keeps them as properties.
        /// </summary>
        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.GUID = GUID;
        }

        public string GUID { get; }
    }

    public abstract class BaseUnityPlugin : MonoBehaviour
    {
        //The settings file is BepInEx/config/<guid>.cfg under the folder the game was started from
        protected BaseUnityPlugin()
        {
            BepInPlugin plugin = (BepInPlugin)Attribute.GetCustomAttribute(GetType(), typeof(BepInPlugin));
            Config = new ConfigFile(Path.Combine(Directory.GetCurrentDirectory(), "BepInEx", "config", plugin.GUID + ".cfg"));
        }

        public ConfigFile Config { get; }
    }
}

namespace BepInEx.Configuration
{
    public class ConfigEntry<T>
    {
        internal ConfigEntry(T value)
        {
            Value = value;
        }

        /// <summary>
        /// Read-only here; in BepInEx, Value can be set at run time and the new value is saved to
        /// the file.
        /// </summary>
        public T Value { get; }
    }

    public class ConfigFile
    {
        private readonly string path;
        private readonly Dictionary<(string section, string key), string> fileValues = new Dictionary<(string section, string key), string>();
        private readonly List<(string section, string key, string description, string value)> bound = new List<(string section, string key, string description, string value)>();

        public ConfigFile(string path)
        {
            this.path = path;
            if (!File.Exists(path)) return;
            string section = "";
            foreach (string line in File.ReadAllLines(path).Select(l => l.Trim()))
            {
                int equals = line.IndexOf('=');
                if (line.StartsWith("[") && line.EndsWith("]")) section = line.Substring(1, line.Length - 2);
                else if (!line.StartsWith("#") && equals > 0) fileValues[(section, line.Substring(0, equals).Trim())] = line.Substring(equals + 1).Trim();
            }
        }

        //The value in the file where it has one, else the default; the file is then written with every bound setting
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
        {
            T value = fileValues.TryGetValue((section, key), out string text) ? (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture) : defaultValue;
            bound.Add((section, key, description, Convert.ToString(value, CultureInfo.InvariantCulture)));
            Save();
            return new ConfigEntry<T>(value);
        }

        /// <summary>
        /// Writes only section headers, descriptions and key = value lines; BepInEx also writes a
        /// file header and type and default-value comments.
        /// </summary>
        private void Save()
        {
            List<string> lines = new List<string>();
            foreach (var section in bound.GroupBy(setting => setting.section))
            {
                lines.Add("[" + section.Key + "]");
                foreach (var setting in section) lines.AddRange(new[] { "", "## " + setting.description, setting.key + " = " + setting.value });
                lines.Add("");
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines);
        }
    }
}
