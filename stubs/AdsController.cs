// Stand-in for the ad service, which is not rebuilt. A video can be shown unless a test's own call sets
// isConnected off; "showing" it calls onVideoFinished at once. Full-screen ads are only counted.
using System;

public class AdsController
{
    private static AdsController _instance;
    public Action onVideoFinished;
    public bool isConnected = true;
    public int largeBanners;

    public static AdsController Instance()
    {
        return _instance ?? (_instance = new AdsController());
    }

    public bool TryToShowVideoBanner()
    {
        if (!isConnected)
            return false;
        onVideoFinished();
        return true;
    }

    public void TryToShowLargeBanner()
    {
        largeBanners++;
    }
}
