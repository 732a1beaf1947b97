/*
 * Short-lived popup for reaching a new idle location. Init writes the location as "index/count" (3
 * and 10 give "3/10"), shows the location sprite when content has one, and starts a coroutine that
 * closes the popup after _timeToKeepOnScreen seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class IdleNewRealmController : PopupController
{
    [SerializeField]
    private Text _locationText = null;

    [SerializeField]
    private Image _realmIconText = null;

    [SerializeField]
    private float _timeToKeepOnScreen = 1f;

    public override InteractableUIElement Init()
    {
        var idleModeManager = GameManager.Instance.IdleModeManager;

        _locationText.text = string.Format("{0}/{1}", idleModeManager.IdleChest.LocationIndex, idleModeManager.IdleChest.LocationCount);

        if (ContentManager.Instance.ContainsItemId(idleModeManager.IdleChest.LocationId))
        {
            var itemData = ContentManager.Instance.GetItem(idleModeManager.IdleChest.LocationId);
            _realmIconText.sprite = itemData.ItemSprite;
        }

        StartCoroutine(DelayedCloseCoroutine(_timeToKeepOnScreen));

        return base.Init();
    }

    private IEnumerator DelayedCloseCoroutine(float timeToKeepOnScreen)
    {
        // The coroutine runs on this component, so if the popup is destroyed first, the timer
        // stops with it and the delayed close never runs.
        yield return new WaitForSeconds(timeToKeepOnScreen);

        ClosePopup();
    }
}
