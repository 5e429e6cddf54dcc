/*
 * Kinds of native ad; only custom templates are defined.
 */
namespace GoogleMobileAds.Api {
public enum NativeAdType {
CustomTemplate }
}
