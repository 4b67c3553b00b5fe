// Stand-in for Unity's Resources folder and prefabs. A prefab is a view: a text file
// Resources/<path>.txt with one node a line, "path: Component Component(key=value,...)", where the
// path is under the root ("." for the root). For an Animation the keys are clip names and the values
// their lengths in seconds; for other components they set public fields (a Vector2 as "x y"), and
// RectTransform(sizeDelta=600 40) sets the node's own RectTransform; the word "inactive" makes the
// node start inactive. Sprites and sounds are
// placeholder files of that path, loaded by name only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        internal static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        /// <summary>
        /// Each call reads the file again and returns a new object, whereas Unity returns the same
        /// loaded asset for the same path.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(Root, path);
            string dir = Path.GetDirectoryName(file);
            // Any extension matches and the alphabetically first file wins whatever T is, whereas
            // Unity's Load also filters by the asset's type.
            string found = Directory.Exists(dir)
                ? Directory.GetFiles(dir, Path.GetFileName(file) + ".*").OrderBy(f => f).FirstOrDefault()
                : null;
            if (found == null) return null;
            string assetName = Path.GetFileName(path);
            if (typeof(T) == typeof(GameObject))
            {
                GameObject prefab = new GameObject(assetName, true, false);
                prefab.view = new View(assetName, File.ReadAllLines(found));
                return prefab as T;
            }
            if (typeof(T) == typeof(TextAsset)) return new TextAsset { name = assetName, text = File.ReadAllText(found) } as T;
            T asset = (T)Activator.CreateInstance(typeof(T));
            asset.name = assetName;
            return asset;
        }
    }

    internal class View
    {
        private readonly string _name;
        private readonly string[] _lines;
        private static readonly Dictionary<string, Type> _types = new Dictionary<string, Type>();

        public View(string name, string[] lines) { _name = name; _lines = lines; }

        public static GameObject Build(View view)
        {
            GameObject root = new GameObject(view._name, true);
            root.view = view;
            foreach (string raw in view._lines)
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                int colon = line.IndexOf(':');
                string path = colon < 0 ? line : line.Substring(0, colon).Trim();
                Transform node = path == "." ? root.transform : Node(root.transform, path);
                if (colon >= 0) AddComponents(node.gameObject, line.Substring(colon + 1));
            }
            return root;
        }

        private static Transform Node(Transform root, string path)
        {
            Transform cur = root;
            foreach (string step in path.Split('/'))
            {
                Transform next = cur.Find(step);
                if (next == null)
                {
                    next = new GameObject(step, true).transform;
                    next.SetParent(cur);
                }
                cur = next;
            }
            return cur;
        }

        private static void AddComponents(GameObject go, string spec)
        {
            int i = 0;
            while (i < spec.Length)
            {
                if (char.IsWhiteSpace(spec[i])) { i++; continue; }
                int start = i;
                while (i < spec.Length && !char.IsWhiteSpace(spec[i]) && spec[i] != '(') i++;
                string typeName = spec.Substring(start, i - start);
                if (typeName == "inactive")
                {
                    go.SetActive(false);
                    continue;
                }
                string args = null;
                if (i < spec.Length && spec[i] == '(')
                {
                    int close = spec.IndexOf(')', i);
                    args = spec.Substring(i + 1, close - i - 1);
                    i = close + 1;
                }
                Type type = FindType(typeName);
                Component c = type == typeof(RectTransform) ? go.transform : go.AddComponent(type);
                if (args == null) continue;
                foreach (string pair in args.Split(',', StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] kv = pair.Split('=', 2);
                    string key = kv[0].Trim(), value = kv[1].Trim();
                    if (c is Animation anim)
                    {
                        anim.clips[key] = new AnimationClip { name = key, length = float.Parse(value, System.Globalization.CultureInfo.InvariantCulture) };
                        continue;
                    }
                    var field = c.GetType().GetField(key);
                    if (field != null) field.SetValue(c, Parse(value, field.FieldType));
                    else
                    {
                        var prop = c.GetType().GetProperty(key);
                        prop.SetValue(c, Parse(value, prop.PropertyType));
                    }
                }
            }
        }

        /// <summary>A value as the field's type; a Vector2 is written "x y".</summary>
        private static object Parse(string value, Type type)
        {
            var culture = System.Globalization.CultureInfo.InvariantCulture;
            if (type == typeof(Vector2))
            {
                string[] xy = value.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                return new Vector2(float.Parse(xy[0], culture), float.Parse(xy[1], culture));
            }
            return Convert.ChangeType(value, type, culture);
        }

        private static Type FindType(string name)
        {
            Type type;
            if (!_types.TryGetValue(name, out type))
            {
                type = AppDomain.CurrentDomain.GetAssemblies()
                    .SelectMany(a => a.GetTypes())
                    .First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
                _types[name] = type;
            }
            return type;
        }
    }
}
