// Stand-in for Unity Ads (UnityEngine.Monetization), an ad service, not rebuilt: every placement is
// ready once initialised, and showing it plays a one-second ad on host time, then reports `result`:
// Finished, unless a test sets Skipped or Failed.
namespace UnityEngine.Monetization
{
    public enum ShowResult { Failed, Skipped, Finished }
    public delegate void ShowAdFinishCallback(ShowResult finishState);

    public class PlacementContent { public string placementId; }

    public class ShowAdPlacementContent : PlacementContent
    {
        public static ShowResult result = ShowResult.Finished;

        public void Show(ShowAdFinishCallback callback)
        {
            Debug.Log("ad playing: " + placementId);
            Host.After(1, () => callback(result));
        }
    }

    public static class Monetization
    {
        static bool initialized;
        public static void Initialize(string gameId, bool testMode) => initialized = true;
        public static bool IsReady(string placementId) => initialized;
        public static PlacementContent GetPlacementContent(string placementId) => new ShowAdPlacementContent { placementId = placementId };
    }
}
