using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;

namespace Solar
{
    /// <summary>
    /// The list of stored items of one type. Preferences cannot list its own keys, so the keys are
    /// kept as one stored value, and each key's display name is stored under the key itself.
    /// </summary>
    public class Application_IO_Information_Core : Application_IO_DataStorage_Filename
    {
        public Application_IO_Information_Core(ItemType ItemCAT) : base(ItemCAT.ToString() + '_' + ItemClass.AssetList.ToString()) { }

        /// <summary>
        /// The keys, each followed by ';'.
        /// </summary>
        public string AssetList
        {
            get
            {
                return Preferences.Get(nameof(AssetList), "", LocalFilename);
            }
            set
            {
                Preferences.Set(nameof(AssetList), value, LocalFilename);
            }
        }

        /// <summary>
        /// Counts every item ever added, so each new item gets a number of its own.
        /// </summary>
        public int ItemCount
        {
            get
            {
                return Preferences.Get(nameof(ItemCount), 0, LocalFilename);
            }
            set
            {
                Preferences.Set(nameof(ItemCount), value, LocalFilename);
            }
        }

        public Dictionary<string, string> GetLocal
        {
            get
            {
                return AssetList.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToDictionary(Key => Key, Key => Preferences.Get(Key, "", LocalFilename));
            }
        }

        public void Add(string Key, string Name)
        {
            Preferences.Set(Key, Name, LocalFilename);
            AssetList += Key + ';';
        }

        public void Remove(string Key)
        {
            Preferences.Remove(Key, LocalFilename);
            AssetList = AssetList.Replace(Key + ';', "");
        }
    }
}
