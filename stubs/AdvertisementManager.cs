// A plain stand-in for the ad service's component, which hideAdmobAd finds on the "admanager"
// object on Android. There is no ad service here, so there is no ad to hide.
using UnityEngine;

public class AdvertisementManager : MonoBehaviour {
	public void hideAd() {
	}
}
