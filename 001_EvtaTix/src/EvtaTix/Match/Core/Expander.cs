using System.Collections.Generic;
using System.Linq;

using UnityEngine;

namespace EvtaTix.Match.Core
{
    public class Expander : BehindBoardBaseObject
    {
        /// <summary>
        /// Static, so every Expander shares one list, and destroying any single instance clears it
        /// for all.
        /// </summary>
        private static List<GameObject> _vfxList;

        public override void Init(Board board, BehindBoardPieceInfo info)
        {
            base.Init(board, info);

            GameObject sprite = GetRandomExpanderSprite();

            Instantiate(sprite, transform, false);
        }

        /// <summary>
        /// Initialises vfxList with the amount of vfx objects in the pooling manager dictionary
        /// </summary>
        private void InitialiseSpritesList()
        {
            if (_vfxList == null || _vfxList.Count < 1)
            {
                const string vfxPrefabKeyRoot = "Expander_";

                var vfxIndex = 1; //NOTE: this is not 0 based because our prefabs are named 1 to N

                _vfxList = new List<GameObject>();

                // Keys are probed from "Expander_1" upward and the scan stops at the first missing
                // number, so a gap hides every later prefab.
                while (SingletonGameObject<PoolingManager>.Instance.ContainsObject(vfxPrefabKeyRoot + vfxIndex))
                {
                    _vfxList.Add(SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(vfxPrefabKeyRoot + vfxIndex).MyObject);
                    vfxIndex++;
                }
            }
        }

        /// <summary>
        /// Returns a random sprite GameObject
        /// </summary>
        private GameObject GetRandomExpanderSprite()
        {
            InitialiseSpritesList();

            // An empty list gives Range(0,0) = 0 and indexing then throws, so at least
            // "Expander_1" must exist.
            int rand = UnityEngine.Random.Range(0, _vfxList.Count);

            return _vfxList[rand];
        }

        /// <summary>
        /// Expanders ignore matches and are never cleared this way.
        /// </summary>
        public override void Matched(float visualDelay = 0f)
        {
            // Do nothing
        }

        private void OnDestroy()
        {
            _vfxList = null;
        }
    }
}
