// Stand-in for the Google Mobile Ads client interfaces and their Android clients (no members are called).
namespace GoogleMobileAds.Common
{
	public interface IBannerClient
	{
	}

	public interface IInterstitialClient
	{
	}

	public interface IRewardBasedVideoAdClient
	{
	}
}

namespace GoogleMobileAds.Android
{
	using GoogleMobileAds.Common;

	public class BannerClient : IBannerClient
	{
	}

	public class InterstitialClient : IInterstitialClient
	{
	}

	public class RewardBasedVideoAdClient : IRewardBasedVideoAdClient
	{
	}
}
