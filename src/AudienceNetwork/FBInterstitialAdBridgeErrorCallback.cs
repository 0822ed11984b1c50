
/*
 * Public interstitial callback shape that carries a single error string.
 */
namespace AudienceNetwork
{
  public delegate void FBInterstitialAdBridgeErrorCallback(string error);
}
