/*
 * Fixed screen anchors where an ad view can be placed.
 */
namespace GoogleMobileAds.Api {
public enum AdPosition {
Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }
}
