using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One region on the journal's map: its art ("MAP_R" plus its id, "_LOCKED" while the region is
/// above the highest unlocked one) and its name.
/// </summary>
public class MinimapRegionComponent : ComponentController
{
    [SerializeField] private Image _image;
    [SerializeField] private Text _name;

    public void Init(int regionId)
    {
        RegionDataManager regions = SingletonGameObject<GameManager>.Instance.RegionDataManager;
        string spriteName = "MAP_R" + regionId;
        if (regions.GetHighestUnlockedRegionId() < regionId)
        {
            spriteName += "_LOCKED";
        }

        _image.sprite = ContentManager.Instance.GetSprite(spriteName);
        _name.text = ScriptLocalization.Get(regions.GetDataById(regionId).Name);
    }
}
