/// <summary>
/// Counts the interstitial events of this run.
/// </summary>
public static class YoyoImageCache
{
    public static int yoyoCounter;
}
