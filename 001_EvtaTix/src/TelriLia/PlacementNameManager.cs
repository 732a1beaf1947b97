/*
 * Keeps one lazily created shared set of placement names: a request name and a show name for each
 * ad type, with the rewarded type called Incentivized here. The names stay null until assigned,
 * while NonePlacementName always returns the constant "none".
 */
namespace TelriLia
{
    /// <summary>
    /// Placement name manager.
    /// </summary>
    public class PlacementNameManager
    {
        #region Private/Const
        /// <summary>
        /// Returned by NonePlacementName. It cannot be changed, so every caller gets the same
        /// string.
        /// </summary>
        private const string NONE_PLACEMENT_NAME = "none";
        #endregion


        private static PlacementNameManager _instance;

        private PlacementNameManager()
        {

        }


        public string BannerRequestPlacementName
        {
            get;
            set;
        }

        public string InterstitialRequestPlacementName
        {
            get;
            set;
        }

        public string IncentivizedRequestPlacementName
        {
            get;
            set;
        }

        public string OfferwallRequestPlacementName
        {
            get;
            set;
        }

        public string BannerShowPlacementName
        {
            get;
            set;
        }

        public string InterstitialShowPlacementName
        {
            get;
            set;
        }

        public string OfferwallShowPlacementName
        {
            get;
            set;
        }

        public string IncentivizedShowPlacementName
        {
            get;
            set;
        }

        /// <summary>
        /// The first read creates the instance. The private constructor makes this the only way to
        /// get one, so every caller reads and writes the same eight names.
        /// </summary>
        public static PlacementNameManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new PlacementNameManager();
                }
                return _instance;
            }
        }

        public string NonePlacementName
        {
            get { return NONE_PLACEMENT_NAME; }
        }

    }
}
