
/*
 * Public callback shape that takes no arguments and returns nothing.
 */
namespace AudienceNetwork
{
  public delegate void FBAdViewBridgeCallback();
}
