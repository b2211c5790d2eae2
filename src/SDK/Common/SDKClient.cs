/*
 * SDK client contract: start with an app id, plus a test call.
 */
using UnityEngine;
namespace SDK.Common
{
    internal interface SDKClient
    {
        void startSDK(string app_id);
        void showTest(string str);
    }
}
