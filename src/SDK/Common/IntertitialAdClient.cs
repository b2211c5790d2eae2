/*
 * Operations of an interstitial ad client: set a listener, load, load and show, show, plus a test
 * call.
 */
using UnityEngine;
namespace SDK.Common
{
    internal interface IntertitialAdClient
    {
        void setAdListener();
        void loadAds(string param);
        void loadAndShowAds(string param);
        void showAds(string param);
        void showTest(string str);
    }
}
