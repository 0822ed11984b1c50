
/*
 * Three placement options for an ad view: CUSTOM, TOP and BOTTOM.
 */
namespace AudienceNetwork
{
  public enum AdPosition
  {
    CUSTOM,
    TOP,
    BOTTOM
  }
}
