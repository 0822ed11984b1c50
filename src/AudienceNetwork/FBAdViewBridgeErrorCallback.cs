
/*
 * Public callback shape that carries a single error string.
 */
namespace AudienceNetwork
{
  public delegate void FBAdViewBridgeErrorCallback(string error);
}
