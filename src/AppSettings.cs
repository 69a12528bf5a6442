/*
 * Stores settings in two ways within isolated storage: single objects by key in the application
 * settings dictionary, and byte lists as raw files under a Settings directory in the user's store.
 * Each object Load returns the stored value or the caller's default. The byte-list Load reads back
 * the whole file or builds a default list. The byte-list Save creates the directory if needed and
 * replaces the file.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;

namespace Kernel
{
    public static class AppSettings
    {
        private static readonly string _settingsDirectoryName = "Settings";
        
        /// <summary>
        /// The value comes back as a plain object, so callers must cast it to the type that was
        /// saved; RateApp, for example, casts to int and bool.
        /// </summary>
        public static object Load(string name, object defaultValue)
        {
            if (IsolatedStorageSettings.ApplicationSettings.Contains(name))
            {
                return IsolatedStorageSettings.ApplicationSettings[name];
            }

            return defaultValue;
        }

        public static void Save(string name, object value)
        {
            if(IsolatedStorageSettings.ApplicationSettings.Contains(name))
                IsolatedStorageSettings.ApplicationSettings[name] = value;
            else
                IsolatedStorageSettings.ApplicationSettings.Add(name, value);
        }

        /// <summary>
        /// For a name of "level" this gives "Settings\level"; the name is used as given, with no
        /// checks.
        /// </summary>
        static string GetFileName(string name)
        {
            return string.Format(@"{0}\{1}", _settingsDirectoryName, name);
        }

        /// <summary>
        /// When the file exists, count is ignored and the list has one entry per stored byte.
        /// Otherwise it holds count copies of defaultValue: count 3 with default 0 gives [0, 0, 0],
        /// and count 0 or less gives an empty list.
        /// </summary>
        public static List<byte> Load(string name, int count, byte defaultValue)
        {
            var isoStore = IsolatedStorageFile.GetUserStoreForApplication();
            var result = new List<byte>();
            var fileName = GetFileName(name);
            if (isoStore.FileExists(fileName))
            {
                using (var stream = new IsolatedStorageFileStream(fileName, FileMode.Open, isoStore))
                {
                    var settings = new byte[stream.Length];
                    stream.Read(settings, 0, (int)stream.Length);
                    foreach (var value in settings)
                    {
                        result.Add(value);
                    }
                }
            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    result.Add(defaultValue);
                }
            }
            return result;
        }

        public static void Save(string name, List<byte> values)
        {
            var isoStore = IsolatedStorageFile.GetUserStoreForApplication();

            // The directory must exist before a file can be created inside it.
            if (!isoStore.DirectoryExists(_settingsDirectoryName))
            {
                isoStore.CreateDirectory(_settingsDirectoryName);
            }

            // FileMode.Create truncates any existing file, so a shorter list leaves no old bytes
            // behind.
            using (var stream = new IsolatedStorageFileStream(GetFileName(name), FileMode.Create, isoStore))
            {
                    stream.Write(values.ToArray(), 0, values.Count);
            }
        }
    }
}
