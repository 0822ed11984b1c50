
/*
 * Three ad size options, numbered 0 to 2 in the order declared.
 */
namespace AudienceNetwork
{
  public enum AdSize
  {
    BANNER_HEIGHT_50,
    BANNER_HEIGHT_90,
    RECTANGLE_HEIGHT_250,
  }
}
