// Stand-in for the ad SDK's entry (not its code): no ad service here, it only logs what it would do.
using UnityEngine;
namespace SDK.Api
{
    public class SDKControl : SDK.Common.SDKClient
    {
        public void startSDK(string app_id)
        {
            Debug.Log("SDK started " + app_id);
        }
        public void showTest(string str)
        {
            Debug.Log(str);
        }
    }
}
