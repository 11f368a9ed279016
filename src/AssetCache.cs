using System.Collections.Generic;
using UnityEngine;

public class AssetCache : MonoBehaviour
{
    private static Dictionary<string, Object> _assetCache;
}
