/*
 * A completed purchase result: its product ID plus a call to finish it.
 */
namespace GoogleMobileAds.Api {
public interface IInAppPurchaseResult {
string ProductId { get; }
void FinishPurchase(); }
}
