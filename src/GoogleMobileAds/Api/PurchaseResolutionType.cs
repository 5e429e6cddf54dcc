/*
 * Outcomes a purchase can be resolved with, passed to RecordResolution.
 */
namespace GoogleMobileAds.Api {
public enum PurchaseResolutionType { Failure, Success, Cancelled, InvalidProduct }
}
