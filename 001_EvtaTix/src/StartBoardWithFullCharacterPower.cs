using EvtaTix.Match.Core;

/// <summary>
/// Simply gives the player a full power bar, but in a way that won't degrade the Perk Rank Power tracking metric.
/// Designed to be used after a bonus round.
/// </summary>
public class StartBoardWithFullCharacterPower : SequenceItem
{
    protected override void Enable()
    {
		// The flag has to be set before SetupPower so the power bar is built already full.
		SingletonGameObject<BoardManager>.Instance.BoardHUD.InitWithPowerReady = true;
		SingletonGameObject<BoardManager>.Instance.BoardHUD.SetupPower();

		StopSequenceItem();
    }

    protected override void Disable()
    {
    }
}
