// Stand-in for the Heyzap ad SDK, not its code: there is no ad service, an interstitial is only
// logged.
namespace Heyzap {
    using UnityEngine;

    public static class HZInterstitialAd {
        public static void Show() {
            Debug.Log("Interstitial ad shown");
        }
    }
}
