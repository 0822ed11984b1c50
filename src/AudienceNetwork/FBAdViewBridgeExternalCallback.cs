
/*
 * Internal callback shape that passes only an integer id.
 */
namespace AudienceNetwork
{
  internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);
}
