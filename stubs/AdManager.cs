// Stand-in for the ad SDK: no ads are shown, the call is only logged.
using UnityEngine;

namespace IxdanoSDK
{
    public class AdManager
    {
        public static void PermanentlyDisableAds()
        {
            Debug.Log("Ads are disabled for good.");
        }
    }
}
