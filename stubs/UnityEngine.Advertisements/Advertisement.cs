// Stand-in for Unity Ads (not Unity's code): no ad service here, it only logs what it would do.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;
        public static bool isSupported { get { return true; } }

        public static void Initialize(string gameId)
        {
            initialized = true;
            Debug.Log("ads initialized " + gameId);
        }
        public static bool IsReady() { return initialized; }
        public static void Show() { Debug.Log("ad shown"); }
    }
}
