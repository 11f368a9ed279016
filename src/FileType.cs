/// <summary>
///     File type to load
/// </summary>
public enum FileType
{
    /// <summary>
    /// Chosen per request. Logout replies use TEXT and the profile picture uses TEXTURE.
    /// </summary>
    TEXT,
    ASSET_BUNDLE,
    TEXTURE,
    AUDIO,
    BYTE
}
