using System;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A tutorial message about a quest's requirement with a Go button: Go moves the map's camera to the
/// marker that meets the requirement and closes the message, then the sequence goes on.
/// </summary>
public class GoToQuestRequirementController : PopupControllerFTUE
{
    [SerializeField] private Localize _message;
    [SerializeField] private Button _goButton;

    private int _markerId;
    private Action _onDone;

    public void Setup(int markerId, string localizedTerm, Action onDone)
    {
        _markerId = markerId;
        _onDone = onDone;
        _message.SetTerm(localizedTerm);
        _goButton.onClick.AddListener(OnGo);
    }

    private void OnGo()
    {
        _goButton.onClick.RemoveListener(OnGo);
        SingletonGameObject<MapController>.Instance.MoveCameraToMarkerId(_markerId);
        ClosePopup(_onDone);
    }
}
