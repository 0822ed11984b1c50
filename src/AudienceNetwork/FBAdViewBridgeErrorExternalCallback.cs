
/*
 * Internal callback shape that passes an integer id with an error string.
 */
namespace AudienceNetwork
{
  internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);
}
