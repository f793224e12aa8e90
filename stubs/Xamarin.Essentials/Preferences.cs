// Stand-in for the phone's preferences store behind Xamarin.Essentials: one XML file per shared name,
// in the folder named by PREFERENCES_DIR, written at once on Set and Remove.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        /// <summary>
        /// Values live in XML files rather than the platform's own preferences store. When
        /// PREFERENCES_DIR is unset, the files go under LocalApplicationData in
        /// Xamarin.Essentials/Preferences instead.
        /// </summary>
        private static string Folder => Environment.GetEnvironmentVariable("PREFERENCES_DIR")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Xamarin.Essentials", "Preferences");

        public static string Get(string Key, string DefaultValue, string SharedName) => Get<string>(Key, DefaultValue, SharedName);

        public static int Get(string Key, int DefaultValue, string SharedName) => Get<int>(Key, DefaultValue, SharedName);

        public static double Get(string Key, double DefaultValue, string SharedName) => Get<double>(Key, DefaultValue, SharedName);

        public static bool Get(string Key, bool DefaultValue, string SharedName) => Get<bool>(Key, DefaultValue, SharedName);

        public static void Set(string Key, string Value, string SharedName) => Set<string>(Key, Value, SharedName);

        public static void Set(string Key, int Value, string SharedName) => Set<int>(Key, Value, SharedName);

        public static void Set(string Key, double Value, string SharedName) => Set<double>(Key, Value, SharedName);

        public static void Set(string Key, bool Value, string SharedName) => Set<bool>(Key, Value, SharedName);

        public static void Remove(string Key, string SharedName)
        {
            Dictionary<string, string> Values = Load(SharedName);
            if (Values.Remove(Key))
                Save(Values, SharedName);
        }

        private static T Get<T>(string Key, T DefaultValue, string SharedName)
        {
            // An absent key gives back the default.
            return Load(SharedName).TryGetValue(Key, out string Text) ? (T)Convert.ChangeType(Text, typeof(T), CultureInfo.InvariantCulture) : DefaultValue;
        }

        private static void Set<T>(string Key, T Value, string SharedName)
        {
            Dictionary<string, string> Values = Load(SharedName);
            Values[Key] = Convert.ToString(Value, CultureInfo.InvariantCulture);
            Save(Values, SharedName);
        }

        private static Dictionary<string, string> Load(string SharedName)
        {
            string Filename = Path.Combine(Folder, SharedName + ".xml");
            if (!File.Exists(Filename))
                return new Dictionary<string, string>();
            return XDocument.Load(Filename).Root.Elements("Item").ToDictionary(Item => (string)Item.Attribute("Key"), Item => Item.Value);
        }

        private static void Save(Dictionary<string, string> Values, string SharedName)
        {
            Directory.CreateDirectory(Folder);
            new XDocument(new XElement("Preferences", Values.Select(Pair => new XElement("Item", new XAttribute("Key", Pair.Key), Pair.Value))))
                .Save(Path.Combine(Folder, SharedName + ".xml"));
        }
    }
}
