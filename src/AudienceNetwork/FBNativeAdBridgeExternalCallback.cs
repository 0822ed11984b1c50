
/*
 * Internal native-ad callback shape that passes only an integer id.
 */
namespace AudienceNetwork
{
  internal delegate void FBNativeAdBridgeExternalCallback(int uniqueId);
}
