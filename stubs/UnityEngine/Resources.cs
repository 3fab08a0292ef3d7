// Stand-in for the Unity engine's Resources and TextAsset: loads from the Resources folder beside the program.
// A text file loads as a TextAsset; a GameObject loads from a placeholder prefab, a text file of lines
//     inactive                                   (the prefab is saved inactive)
//     component SpriteRenderer                   (a component, by simple class name)
//     child Foreground SpriteRenderer UISprite   (a child object with those components)
// (blank lines and '#' comments are skipped). Prefab assets are not live: Find does not see them, their scripts never run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        /// <summary>
        /// Reads Resources/path.* once per path and type; null when there is no such file.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = systemTypeInstance.Name + ":" + path;
            if (!cache.TryGetValue(key, out Object asset))
            {
                string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
                string folder = Path.GetDirectoryName(full);
                string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(full) + ".*").FirstOrDefault() : null;
                if (file != null)
                    asset = systemTypeInstance == typeof(GameObject) ? LoadPrefab(Path.GetFileName(full), file) : new TextAsset { name = Path.GetFileName(full), text = File.ReadAllText(file) };
                cache[key] = asset;
            }
            return asset;
        }

        static GameObject LoadPrefab(string name, string file)
        {
            GameObject prefab = new GameObject(name, false);
            foreach (string line in File.ReadAllLines(file))
            {
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0 || words[0].StartsWith("#"))
                    continue;
                if (words[0] == "inactive")
                    prefab.SetActive(false);
                else if (words[0] == "component")
                    prefab.AddComponent(ComponentType(words[1]));
                else if (words[0] == "child")
                {
                    GameObject child = new GameObject(words[1], false);
                    child.transform.SetParent(prefab.transform);
                    foreach (string component in words.Skip(2))
                        child.AddComponent(ComponentType(component));
                }
            }
            return prefab;
        }

        static Type ComponentType(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                .First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
        }
    }
}
