/*
 * Top bar for the level-failed screen. On Start it broadcasts the player's current level and XP so
 * listeners can refresh their displays. Its button handlers open the settings popup or the store
 * popup.
 */
using UnityEngine;
using UnityEngine.UI;
using TorneVik.Client.Events;

public class LevelFailedTopBar : MonoBehaviour
{
	[SerializeField]
	private MapLivesPanel livesPanel;

	private void Start() 
	{
		UpdatePlayerLevelData();
	}

	private void UpdatePlayerLevelData()
	{
		// The event is raised only when both managers exist and XP data is ready; otherwise Start
		// has no effect.
		if (SingletonGameObject<GameManager>.Exists && SingletonGameObject<PlayerPersistenceManager>.Exists &&
		    SingletonGameObject<GameManager>.Instance.XPDataManager != null && SingletonGameObject<GameManager>.Instance.XPDataManager.DataReady)
		{
			PlayerLevelData  playerLevelData = SingletonGameObject<PlayerPersistenceManager>.Instance.PlayerLevelData;
			long xpRequiredToReachNextLevel = SingletonGameObject<GameManager>.Instance.XPDataManager.GetXPRequiredToReachNextLevel(playerLevelData.Level);

			PlayerLevelDataChangedEvent playerLevelChanged = new PlayerLevelDataChangedEvent
			{
				TriggeredBy = PlayerLevelDataChangedEvent.TriggerType.MainMenu,
				Level = playerLevelData.Level,
				Xp = playerLevelData.XP,
				MaxLevel = SingletonGameObject<GameManager>.Instance.XPDataManager.GetMaxLevel(),
				XpRequiredToReachNextLevel = xpRequiredToReachNextLevel
			};
			
			Events.Instance.Raise(playerLevelChanged);
		}
	}

    public void OnShowSettings()
    {
        // The popup opens with a scrim created for it, and Init is called on the returned
        // controller.
        SettingsPopupController controller = SingletonGameObject<UIManager>.Instance.OpenPopup<SettingsPopupController>(
           null,
           UIManager.ScrimOption.CreateAndAddToScrim,
           true
       );

        controller.Init();
    }

    public void OnShowStore()
    {
        StorePopupController controller = SingletonGameObject<UIManager>.Instance.OpenPopup<StorePopupController>(
            null,
            UIManager.ScrimOption.CreateAndAddToScrim,
            true
        );

        // The store is opened with a fixed context string.
        controller.Init("lowfunds_outofmoves");
    }
}
