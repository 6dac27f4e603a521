// Stand-in for Unity Ads (UnityEngine.Monetization): no ad service is reached; placements are ready
// after Initialize, and showing one prints its name.
namespace UnityEngine.Monetization
{
    public class PlacementContent
    {
        protected readonly string placementId;

        public PlacementContent(string placementId) => this.placementId = placementId;
    }

    public class ShowAdPlacementContent : PlacementContent
    {
        public ShowAdPlacementContent(string placementId) : base(placementId) { }

        public void Show() => System.Console.WriteLine("ad: " + placementId);
    }

    public static class Monetization
    {
        static bool initialized;

        public static void Initialize(string gameId, bool testMode) => initialized = true;
        public static bool IsReady(string placementId) => initialized;
        public static PlacementContent GetPlacementContent(string placementId) => initialized ? new ShowAdPlacementContent(placementId) : null;
    }
}
