/*
 * Callback contract that receives in-app purchases for custom handling.
 */
namespace GoogleMobileAds.Api {
public interface ICustomInAppPurchaseProcessor {
void ProcessInAppPurchase(ICustomInAppPurchase purchase); }
}
