// Stand-in for FairyGUI's UIPackage: a package is read from a text asset in an AssetBundle and
// makes the components it lists, with their named children; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    /// <summary>
    /// A package description is a bundle asset named "*_fui.txt": the first line is
    /// "package &lt;Name&gt;", each further line a component name followed by its children as
    /// "name:Kind" (Kind is Component, ProgressBar, RichTextField; anything else a plain GObject).
    /// </summary>
    public class UIPackage
    {
        static Dictionary<string, UIPackage> sPackages = new Dictionary<string, UIPackage>();

        public string name;
        Dictionary<string, string[]> _components = new Dictionary<string, string[]>();

        public static UIPackage AddPackage(AssetBundle bundle)
        {
            UIPackage pkg = null;
            foreach (string asset in bundle.GetAllAssetNames())
            {
                if (!asset.EndsWith("_fui.txt", StringComparison.OrdinalIgnoreCase))
                    continue;
                pkg = new UIPackage();
                foreach (string line in bundle.LoadAsset<TextAsset>(asset).text.Split('\n'))
                {
                    string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length == 0)
                        continue;
                    if (words[0] == "package")
                        pkg.name = words[1];
                    else
                        pkg._components[words[0]] = words[1..];
                }
                if (!sPackages.ContainsKey(pkg.name))
                    sPackages[pkg.name] = pkg;
                pkg = sPackages[pkg.name];
            }
            return pkg;
        }

        /// <summary>
        /// A new component with its listed children; null when the package was never added or
        /// holds no such component.
        /// </summary>
        public static GObject CreateObject(string pkgName, string resName)
        {
            if (!sPackages.TryGetValue(pkgName, out UIPackage pkg) || !pkg._components.TryGetValue(resName, out string[] children))
                return null;
            GComponent com = new GComponent();
            com.name = resName;
            foreach (string child in children)
            {
                string[] nameKind = child.Split(':');
                GObject obj;
                switch (nameKind[1])
                {
                    case "Component": obj = new GComponent(); break;
                    case "ProgressBar": obj = new GProgressBar(); break;
                    case "RichTextField": obj = new GRichTextField(); break;
                    default: obj = new GObject(); break;
                }
                obj.name = nameKind[0];
                com.AddChild(obj);
            }
            return com;
        }
    }
}
