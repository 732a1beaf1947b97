/*
 * Edits which board variations a level allows, stored as bits of the level profile's
 * BoardVariationBitmask. Adding ORs in the value named by the dropdown, and deleting clears a
 * value that is set. After each change the table is redrawn with one entry per enum value whose
 * bits are in the mask, and each entry carries DeleteVariations as its delete callback.
 */
using System;
using EvtaTix.Enumerations;
using EvtaTix.Match.Core;
using UnityEngine;
using UnityEngine.UI;

namespace EvtaTix.LevelEditor {
    public class BoardVariationSetting : MonoBehaviour {
        [SerializeField]
        private Dropdown _boardVariationDropdown;
        [SerializeField]
        private GameObject _tableEntryPrefab;
        [SerializeField]
        private Transform _table;

        private LevelProfile _levelProfile;

        void OnEnable () {
            _levelProfile = LevelManager.Instance.AllLevelInfos;
            DrawAllVariations();
        }

        public void AddVariations () {
            string boardVariation = _boardVariationDropdown.options[_boardVariationDropdown.value].text;
            // The dropdown text must be a BoardVariations name, because Enum.Parse throws on any
            // other text.
            uint key = (uint)Enum.Parse(typeof(BoardVariations), boardVariation);
            // Because this is an OR, re-adding a variation that is already present leaves the mask
            // unchanged; for example, 5 | 4 stays 5.
            _levelProfile.BoardVariationBitmask |= key;
            DrawAllVariations();
        }

        private void DeleteVariations (string name) {
            uint key = (uint)Enum.Parse(typeof(BoardVariations), name);
            // The XOR runs only when the value overlaps the mask, so for a single-bit value it
            // clears that bit (6 ^ 4 gives 2). If there is no overlap, nothing changes and nothing
            // is redrawn.
            if ((_levelProfile.BoardVariationBitmask & key) != 0) {
                _levelProfile.BoardVariationBitmask ^= key;
                DrawAllVariations();
            }
        }

        private void DrawAllVariations () {
            foreach (Transform child in _table) {
                Destroy(child.gameObject);
            }
            foreach (BoardVariations variation in Enum.GetValues(typeof(BoardVariations))) {
                // A value with no bits, such as 0, never produces an entry.
                if ((_levelProfile.BoardVariationBitmask & (uint)variation) != 0) {
                    GameObject entry = Instantiate(_tableEntryPrefab);
                    entry.GetComponent<TableEntry>().Init(variation.ToString(), DeleteVariations);
                    entry.transform.SetParent(_table);
                }
            }
        }
    }
}
