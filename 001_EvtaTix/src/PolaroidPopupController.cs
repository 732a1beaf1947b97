/*
 * Shows a photo of a completed buildable with its name, and travels to it on click. If the marker
 * is in another region, its id is stored on the persistence manager and that region's map is
 * loaded. Otherwise the camera moves to the marker over 2 seconds, and the popup and social panel
 * close only if the move succeeds.
 */
using EvtaTix;
using EvtaTix.TransactionServer;
using UnityEngine;
using UnityEngine.UI;
using EvtaTix.Constants;

    public class PolaroidPopupController : PopupController
    {
        [SerializeField]
        private Image _photo = null;

        [SerializeField]
        private Text _buildableName = null;

        [SerializeField]
        private Button _travelButton = null;

        private int _buildableMarkerId;
        private int _regionId;

        /// <summary>
        /// Appended to the content key to find the completed-state sprite, so a key such as "X"
        /// loads "X_COMPLETE".
        /// </summary>
        private static readonly string COMPLETE_SUFFIX = "_COMPLETE";

        public void Init(int markerId, int regionId, string buildableName, string contentKey)
        {
            _buildableMarkerId = markerId;
            _regionId = regionId;

            _buildableName.text = buildableName;
            _photo.sprite = ContentManager.Instance.GetSprite(contentKey + COMPLETE_SUFFIX);

            Init();
        }

        public void OnClick()
        {
            if (SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.DataId != _regionId)
            {
                // The marker id is stored before the map loads, so the target marker is recorded
                // when the new region opens.
                SingletonGameObject<PlayerPersistenceManager>.Instance.MarkerId = _buildableMarkerId;
                SingletonGameObject<GameSceneManager>.Instance.LoadMapSceneIfAvailable(_regionId);
                return;
            }

            bool success = SingletonGameObject<MapController>.Instance.MoveCameraToMarkerId(_buildableMarkerId, 2f, true);

            // If the camera cannot move to the marker, the popup and social panel stay open.
            if (!success)
            {
                return;
            }

            ClosePopup();
            SingletonGameObject<SocialPanelController>.Instance.ClosePanel();
        }

        /// <summary>
        /// Ignores the passed state and always uses the polaroid enter animation. TransitionOut
        /// likewise always uses the polaroid exit.
        /// </summary>
        protected override void TransitionIn(PopupAnimationState state = PopupAnimationState.EnterPortrait)
        {
            base.TransitionIn(PopupAnimationState.PolaroidEnter);
        }

        protected override void TransitionOut(PopupAnimationState state = PopupAnimationState.ExitPortrait)
        {
            base.TransitionOut(PopupAnimationState.PolaroidExit);
        }
    }
