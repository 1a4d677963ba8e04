// Stand-in for the Unity engine: loads assets from Resources/<path>.asset under the current directory.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Loads assets stored in the Resources folder.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// Loads the asset at Resources/<paramref name="path"/>.asset, a text file with one
        /// `fieldName: value` a line, into a new <typeparamref name="T"/>. Lines that name no
        /// [SerializeField] field of <typeparamref name="T"/> are passed over. Returns null when
        /// there is no such asset.
        /// </summary>
        public static T Load<T>(string path) where T : ScriptableObject
        {
            string file = Path.Combine(Directory.GetCurrentDirectory(), "Resources", path + ".asset");
            if (!File.Exists(file))
            {
                return null;
            }

            T asset = (T)Activator.CreateInstance(typeof(T), true);
            foreach (string line in File.ReadAllLines(file))
            {
                int colon = line.IndexOf(':');
                if (colon < 0)
                {
                    continue;
                }

                FieldInfo field = typeof(T).GetField(line.Substring(0, colon).Trim(),
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // Public fields without [SerializeField] stay unset in this stub, unlike Unity,
                // which serializes public fields as well.
                if (field != null && field.IsDefined(typeof(SerializeField)))
                {
                    string value = line.Substring(colon + 1).Trim();
                    field.SetValue(asset, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
                }
            }

            return asset;
        }
    }
}
