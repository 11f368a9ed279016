using System.Collections.Generic;
using UnityEngine;

public class AssetCache : MonoBehaviour
{
    private static Dictionary<string, Object> _assetCache;

    /// <summary>
    /// Each path is loaded once. A component stands for a prefab, so every call gets a new
    /// instance of it; any other asset is shared.
    /// </summary>
    public static T GetAsset<T>(string path) where T : Object
    {
        if (_assetCache == null)
        {
            _assetCache = new Dictionary<string, Object>();
        }

        if (!_assetCache.ContainsKey(path))
        {
            _assetCache.Add(path, Resources.Load<T>(path));
        }

        T asset = (T)_assetCache[path];
        if (asset is Component)
        {
            return Object.Instantiate(asset);
        }
        return asset;
    }
}
