/*
 * An optional-update prompt whose back button acts as cancel. Cancelling with no current region
 * first loads the default region's map if one is available, then runs the base cancel.
 */
using UnityEngine;
using UnityEngine.UI;
using EvtaTix;
using EvtaTix.Constants;


public class RecommendedUpdatePopupController : ClientUpdatePopupController
{
	protected override void HandleBackSoftButton ()
	{
		OnCancel();
	}

	public override void OnCancel()
	{
		if(SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion == null)
		{
			SingletonGameObject<GameSceneManager>.Instance.LoadMapSceneIfAvailable(Constants.DefaultRegionId);
		}
		base.OnCancel();
	}
}
