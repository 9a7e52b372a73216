/*
 * Supplies the Android implementations of the banner, interstitial and rewarded video client
 * interfaces from GoogleMobileAds.Common; every call builds a new client object.
 */
using GoogleMobileAds.Android;
using GoogleMobileAds.Common;

namespace GoogleMobileAds
{
    internal class GoogleMobileAdsClientFactory
    {
        public GoogleMobileAdsClientFactory()
        {
        }

        internal static IBannerClient BuildBannerClient()
        {
            return new BannerClient();
        }

        internal static IInterstitialClient BuildInterstitialClient()
        {
            return new InterstitialClient();
        }

        internal static IRewardBasedVideoAdClient BuildRewardBasedVideoAdClient()
        {
            return new RewardBasedVideoAdClient();
        }
    }
}
