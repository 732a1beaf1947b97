/*
 * Fetches the sprite named by SpriteID from ContentManager at Start; the Image is cached in Awake,
 * so a SpriteID set before Start takes effect.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class RuntimeLoadedImage : MonoBehaviour {

    public string SpriteID { get => _spriteID; set => _spriteID = value; }

    [SerializeField] private string _spriteID;

    private Image _thisSprite;

    private void Awake() {
        _thisSprite = GetComponent<Image>();
    }

    void Start() {
        _thisSprite.sprite = ContentManager.Instance.GetSprite(_spriteID);
    }

}
