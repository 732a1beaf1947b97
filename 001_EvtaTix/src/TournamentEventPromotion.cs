/*
 * Shows the current tournament event as a promotion: it is active only while PlayerEventsManager
 * has an event that hasn't expired, its button label is the localized event id, and pressing it
 * fetches that event's leaderboard.
 */
using Pantheon;
using EvtaTix.GameModes;
using UnityEngine;
using UnityEngine.UI;

public class TournamentEventPromotion : TimedEventPromotion<TournamentEvent>
{
  [Header("Tournament Event:")]
  [SerializeField] private Text _buttonText;

  [SerializeField] private Button _button;

  public override void InitEvent(TournamentEvent playerEvent)
  {
    base.InitEvent(playerEvent);

    _buttonText.text = LocalizationManager.GetString(playerEvent.Id);
  }

  public void OnButtonPressed()
  {
    PlayerEventsManager.Instance.FetchTournamentEventLeaderboard(_playerEvent, null);
  }

  public override void InitPromo(bool force = false, bool active = false)
  {
    var promo = PlayerEventsManager.Instance.CurrentTournamentEvent;

    if (promo == null || promo.Expired)
    {
      PromoActive = false;
    }
    else
    {
      InitEvent(promo);
      PromoActive = true;
    }

    // Runs in both branches, with default arguments.
    base.InitPromo();
  }
}
