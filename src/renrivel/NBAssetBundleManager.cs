using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace renrivel
{
    /// <summary>
    /// Opens the asset bundles, one folder each under the streaming assets, and loads assets by
    /// bundle and name. A missing bundle or asset gives null.
    /// </summary>
    public class NBAssetBundleManager
    {
        private static NBAssetBundleManager instance;

        private readonly Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();

        public static NBAssetBundleManager GetSingleton()
        {
            if (instance == null)
            {
                instance = new NBAssetBundleManager();
            }
            return instance;
        }

        public void PreprocessData()
        {
            foreach (string folder in Directory.GetDirectories(Application.streamingAssetsPath))
            {
                bundles[Path.GetFileName(folder)] = AssetBundle.LoadFromFile(folder);
            }
        }

        /// <summary>
        /// The first part of the path names the bundle: "Data/GameConfig", "UIAudios/merge".
        /// </summary>
        public T LoadAsset<T>(string path) where T : Object
        {
            int slash = path.IndexOf('/');
            return slash < 0 ? null : LoadAsset<T>(path.Substring(0, slash), path.Substring(slash + 1));
        }

        public T LoadAsset<T>(string bundle, string name) where T : Object
        {
            AssetBundle assets;
            return bundle != null && bundles.TryGetValue(bundle, out assets) ? assets.LoadAsset<T>(name) : null;
        }
    }
}
