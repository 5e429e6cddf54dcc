/*
 * A purchase that exposes its product ID and a way to record how it resolved.
 */
namespace GoogleMobileAds.Api {
public interface ICustomInAppPurchase {
string ProductId { get; }
void RecordResolution(PurchaseResolutionType resolution); }
}
