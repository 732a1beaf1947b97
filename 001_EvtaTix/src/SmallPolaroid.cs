using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A buildable's photo on the journal's trophy page: the built photo once owned, else the unbuilt
/// one. Tapping it asks the trophy tab to open the buildable's polaroid.
/// </summary>
public class SmallPolaroid : MonoBehaviour
{
    private const string CompleteSuffix = "_COMPLETE";

    [SerializeField] private Image _photo;
    [SerializeField] private Text _name;
    [SerializeField] private Button _button;

    public int MarkerId { get; private set; }
    public string BuildableItemName { get; private set; }
    public string BuildableDisplayName { get; private set; }

    private void Awake()
    {
        _button.onClick.AddListener(OnClicked);
    }

    public void Set(int markerId, string buildableItemName, string buildableDisplayName)
    {
        MarkerId = markerId;
        BuildableItemName = buildableItemName;
        BuildableDisplayName = buildableDisplayName;
        _name.text = buildableDisplayName;
        bool owned = !string.IsNullOrEmpty(buildableItemName) && SingletonGameObject<PlayerPersistenceManager>.Instance.DoesPlayerOwnBuildable(buildableItemName);
        _photo.sprite = ContentManager.Instance.GetSprite(owned ? buildableItemName + CompleteSuffix : buildableItemName);
    }

    private void OnClicked()
    {
        TrophyTab trophyTab = GetComponentInParent<TrophyTab>();
        if (trophyTab != null)
        {
            trophyTab.OnClick(this);
        }
    }
}
