// Stand-in for the MoPub ads plug-in: an ad service, not rebuilt. It only keeps whether the banner is shown.
public static class MoPubAds
{
    public static bool bannerShown;

    public static void hideBanner()
    {
        bannerShown = false;
    }
}
