/*
 * Lists every pre-level booster type as a table row that shows whether the chosen list holds it.
 * Pressing a row toggles that type in the list. Init picks the list, either the editor's test-play
 * boosters or the level's PrelevelBoosters. ToggleBooster then edits the list Init took and
 * redraws the whole table.
 */
using System;
using System.Collections.Generic;
using EvtaTix.Match.Core;
using UnityEngine;
using Object = UnityEngine.Object;

namespace EvtaTix.LevelEditor
{
    /// <summary>
    /// Switches each pre-level booster on or off: in the level's PrelevelBoosters, or, for a test play,
    /// in the boosters the board applies when it starts (LevelEditorManager.AppliedPreLevelBooster).
    /// </summary>
    public class PrelevelBoosterSetting : MonoBehaviour
    {
        /// <summary>
        /// Each row gets both texts together with its current state, and TableEntry picks which one
        /// to show.
        /// </summary>
        private static readonly List<string> ButtonTexts = new List<string> { "Remove", "Add" };

        [SerializeField] private GameObject _tableEntryPrefab = default;

        [SerializeField] private Transform _table = default;

        private List<BoosterType> _boosters;

        public void Init(bool forTestPlay)
        {
            _boosters = forTestPlay
                ? SingletonGameObject<LevelEditorManager>.Instance.AppliedPreLevelBooster
                : SingletonGameObject<LevelManager>.Instance.AllLevelInfos.PrelevelBoosters;
            DrawAllBoosters();
        }

        private void ToggleBooster(string name)
        {
            // The row hands back the name it was given by booster.ToString(), so Enum.Parse turns
            // it into the same value.
            var booster = (BoosterType)Enum.Parse(typeof(BoosterType), name);
            // A false result from Remove means the type was absent, so it is added. If the list
            // holds a type twice, one press removes only one copy.
            if (!_boosters.Remove(booster))
            {
                _boosters.Add(booster);
            }

            DrawAllBoosters();
        }

        private void DrawAllBoosters()
        {
            // Destroy takes effect at the end of the frame, so for that frame the old rows sit in
            // the table beside the new ones.
            foreach (Transform child in _table)
            {
                Object.Destroy(child.gameObject);
            }

            foreach (BoosterType booster in Enum.GetValues(typeof(BoosterType)))
            {
                // Only types BoosterUtils marks as pre-level get a row.
                if (!BoosterUtils.IsBoosterTypePreLevel(booster))
                {
                    continue;
                }

                var newEntry = Instantiate(_tableEntryPrefab);
                newEntry.GetComponent<TableEntry>().Init(booster.ToString(), ToggleBooster, ButtonTexts, _boosters.Contains(booster));
                newEntry.transform.SetParent(_table);
            }
        }
    }
}
