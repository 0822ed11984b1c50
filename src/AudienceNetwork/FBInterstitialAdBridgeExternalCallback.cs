
/*
 * Internal interstitial callback shape that passes only an integer id.
 */
namespace AudienceNetwork
{
  internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);
}
