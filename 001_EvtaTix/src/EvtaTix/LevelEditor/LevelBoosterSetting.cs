/*
 * Edits the list of boosters allowed for the LevelProfile that holds all difficulties, shown as a
 * table with one removable row per booster. Boosters travel as their enum names: the dropdown
 * label is parsed into a BoosterType to add one, and a row's text is parsed back to remove it.
 */
using System;
using EvtaTix.Match.Core;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace EvtaTix.LevelEditor
{
    public class LevelBoosterSetting : MonoBehaviour
    {
        [SerializeField] private Dropdown _boosterDropdown = default;

        [SerializeField] private GameObject _tableEntryPrefab = default;

        [SerializeField] private Transform _table = default;

        private LevelProfile _currentLevel;

        private void OnEnable()
        {
            _currentLevel = SingletonGameObject<LevelManager>.Instance.AllLevelInfos;
            DrawAllBoosters();
        }

        public void AddBoosters()
        {
            // Allows at most five boosters; further adds are ignored and nothing is redrawn.
            if (_currentLevel.AllowedBoosters.Count >= 5)
            {
                return;
            }

            var booster = _boosterDropdown.options[_boosterDropdown.value].text;
            // Enum.Parse throws if a dropdown label is not exactly a BoosterType name. Adding a
            // booster that is already present changes nothing but still redraws.
            var boosterType = (BoosterType)Enum.Parse(typeof(BoosterType), booster);

            if (!_currentLevel.AllowedBoosters.Contains(boosterType))
            {
                _currentLevel.AllowedBoosters.Add(boosterType);
            }

            DrawAllBoosters();
        }

        private void DeleteBoosters(string name)
        {
            var key = (BoosterType)Enum.Parse(typeof(BoosterType), name);

            if (_currentLevel.AllowedBoosters.Contains(key))
            {
                _currentLevel.AllowedBoosters.Remove(key);
                DrawAllBoosters();
            }
        }

        private void DrawAllBoosters()
        {
            foreach (Transform child in _table)
            {
                Object.Destroy(child.gameObject);
            }

            foreach (var prelevelBoosterType in _currentLevel.AllowedBoosters)
            {
                var newEntry = Instantiate(_tableEntryPrefab);
                newEntry.GetComponent<TableEntry>().Init(prelevelBoosterType.ToString(), DeleteBoosters);
                newEntry.transform.SetParent(_table);
            }
        }
    }
}
