/*
 * Scrolls two equal-width image tiles left. Each tile jumps to the right of the other once it has
 * fully passed its anchor, so the pair forms an endless strip. When a weighted sprite pool is
 * configured, each recycled tile gets a sprite picked at random by weight. Speed is the configured
 * speed times a multiplier that other components set.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;

public class ScrollingBackground : MonoBehaviour
{
    [System.Serializable]
    private class TileSpritePool
    {
        [System.Serializable]
        public class TileConfig
        {
            public Sprite TileSprite;
            public int Weight;
        }

        [SerializeField]
        private List<TileConfig> _tilePool;

        private int _totalWeight;

        private System.Random _rand;

        public bool IsValid { get { return _tilePool != null && _tilePool.Count > 0; } }

        public void Init()
        {
            // The generator is seeded from the clock only on the first Init; later calls reuse it.
            _rand = _rand ?? new System.Random((int)System.DateTime.Now.Ticks);
            // Sorting by weight does not change the pick odds, only the order in which the tiles
            // are scanned.
            _tilePool.Sort((TileConfig lhs, TileConfig rhs) =>
            {
                return lhs.Weight.CompareTo(rhs.Weight);
            });
            
            foreach (var tile in _tilePool)
            {
                _totalWeight += tile.Weight;
            }
        }

        public Sprite GetSprite()
        {
            // Weighted pick: with weights 1 and 3 (total 4), a draw of 0 gives the first sprite
            // and draws 1 to 3 give the second. If the weights sum to zero, Next returns 0, no
            // tile matches and null is returned.
            int randomWeight = _rand.Next(0, _totalWeight);
            int currentWeight = 0;

            foreach (var tile in _tilePool)
            {
                currentWeight += tile.Weight;
                if (randomWeight < currentWeight)
                {
                    return tile.TileSprite;
                }
            }
            return null;
        }
    }

    [SerializeField]
    private Image _tile0;
    [SerializeField]
    private Image _tile1;

    [SerializeField]
    private float _speed = 1;

    [SerializeField]
    private TileSpritePool _tilePool;

    private float _tileWidth;
    private float _speedMultiplier = 1;

    public float Speed { get { return _speed * _speedMultiplier; } }
    
    public float SpeedMultiplier {
        get {
            return _speedMultiplier;
        }
        set {
            _speedMultiplier = value;
        }
    }

	// Use this for initialization
	void Start()
    {
        if(_tilePool.IsValid)
        {
            _tilePool.Init();
        }

        // The tile width comes from tile 0, and tile 1 is placed flush to its right.
        _tileWidth = _tile0.rectTransform.rect.width;
        _tile1.rectTransform.anchoredPosition = _tile0.rectTransform.anchoredPosition + Vector2.right * _tileWidth;
    }
	
	// Update is called once per frame
	void Update()
    {
        // Movement is scaled by frame time, so the scroll speed is in units per second regardless
        // of frame rate.
        _tile0.rectTransform.position = _tile0.rectTransform.position + Vector3.left * Time.deltaTime * _speed * _speedMultiplier;
        _tile1.rectTransform.position = _tile1.rectTransform.position + Vector3.left * Time.deltaTime * _speed * _speedMultiplier;

        UpdateTile(_tile0, _tile1);
        UpdateTile(_tile1, _tile0);
    }

    private void UpdateTile(Image tile, Image nextTile)
    {
        // A tile is recycled once its right edge is at or left of its anchor (x + width <= 0). It
        // is then placed flush to the right of the other tile.
        if(tile.rectTransform.anchoredPosition.x + _tileWidth <= -Mathf.Epsilon)
        {
            tile.rectTransform.anchoredPosition = nextTile.rectTransform.anchoredPosition + Vector2.right * _tileWidth;

            if (_tilePool.IsValid)
            {
                var sprite = _tilePool.GetSprite();
                // The sprite is only reassigned when the pick differs from the current one.
                if (tile.sprite == null ||
                    tile.sprite != sprite)
                {
                    tile.sprite = sprite;
                }
            }
        }
    }
}
