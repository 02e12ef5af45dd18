// A stand-in for the Google Mobile Ads plug-in, not the plug-in: the menu only holds a field of this type.
namespace GoogleMobileAds.Api
{
	public class RewardBasedVideoAd { }
}
