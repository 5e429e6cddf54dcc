/*
 * Stores per-platform leaderboard and ad identifiers, store URLs and a coin amount as
 * inspector-editable fields on a component.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class Store : MonoBehaviour {

	public string IOSLeaderboard1;
	public string IOSLeaderboard2;
	public string IOSLeaderboard3;
	public string AndroidLeaderboard1;
	public string AndroidLeaderboard2;
	public string AndroidLeaderboard3;
	public string GoogleAdsIOS;
	public string GoogleAdsAndroid;
	public string IOSURL;
	public string AndroidURL;
	public float CoinAmount;
	
	void OnEnable()
	{
	
	}
	
	void Update()
	{
	
	}
	
}
