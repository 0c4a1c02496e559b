/// <summary>
/// None: nothing to download. NeedUpdate: the server's version needs a new app. NeedHotUpdate:
/// newer resources to download (and the state a failed download stays in).
/// </summary>
public enum DownloaderStatus
{
    None,
    NeedUpdate,
    NeedHotUpdate,
}
