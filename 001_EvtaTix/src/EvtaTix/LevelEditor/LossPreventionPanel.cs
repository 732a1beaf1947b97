using System.Collections.Generic;
using EvtaTix.Match.Core;
using UnityEngine;
using UnityEngine.UI;

namespace EvtaTix.LevelEditor
{
    public class LossPreventionPanel : MonoBehaviour
    {
        private SingleLevelProfile _profile;

        private LevelObjective _baseObjective;

        // Color Weight Inputs
        [SerializeField] private InputField _redWeightInput;
        [SerializeField] private InputField _blueWeightInput;
        [SerializeField] private InputField _yellowWeightInput;
        [SerializeField] private InputField _greenWeightInput;
        [SerializeField] private InputField _orangeWeightInput;
        [SerializeField] private InputField _purpleWeightInput;

        [SerializeField] private Text _baseRedWeight;
        [SerializeField] private Text _baseBlueWeight;
        [SerializeField] private Text _baseYellowWeight;
        [SerializeField] private Text _baseGreenWeight;
        [SerializeField] private Text _baseOrangeWeight;
        [SerializeField] private Text _basePurpleWeight;

        private float _redWeight;
        private float _blueWeight;
        private float _yellowWeight;
        private float _greenWeight;
        private float _orangeWeight;
        private float _purpleWeight;

        [SerializeField] private GameObject _contentPanel;

        // Different objective modes
        [SerializeField] private GameObject _genericObjectiveContent;
        [SerializeField] private GameObject _genericObjectiveParent;
        [SerializeField] private GameObject _collectionObjectives;
        [SerializeField] private GameObject _clearObjectives;
        [SerializeField] private GameObject _findObjectives;
        [SerializeField] private GameObject _objectiveScrollingObjectives;
        [SerializeField] private GameObject _collectibleFollowingObjectives;

        // Objective Scrolling 
        [SerializeField] private GameObject _lossPreventionGenericScrollingPanelPrefab; // Prefab for each object we create
        [SerializeField] private GameObject _lossPreventionGenericObjective; // Prefab for each generic object we create

        [SerializeField] private Transform _genericObjectivesContent; // The content area takes all of the generic objectives
        [SerializeField] private Transform _genericScrollingObjectivesContent;  // Content area takes all of the nodes


        public void Refresh()
        {
            _profile = LevelManager.Instance.CurrentLevelInfo;
            _baseObjective =
                LevelManager.Instance.CurrentLevelInfo.LevelBoards[LevelEditorManager.Instance.CurrentBoardIdx]
                    .BoardObjectives;
            // Every objective panel is hidden first; only the ones matching the level's game modes
            // are switched back on below.
            foreach (Transform child in _contentPanel.transform)
            {
                child.gameObject.SetActive(false);
            }

            if (_profile.LossPreventionColorWeights != null) // If we have already assigned our colors, assign them from our level
            {
                // The stored array order is blue, red, yellow, orange, green, purple, which is not
                // the order of the input fields; keep every read and write on the same indices.
                _blueWeight = _profile.LossPreventionColorWeights[0];
                _redWeight = _profile.LossPreventionColorWeights[1];
                _yellowWeight = _profile.LossPreventionColorWeights[2];
                _orangeWeight = _profile.LossPreventionColorWeights[3];
                _greenWeight = _profile.LossPreventionColorWeights[4];
                _purpleWeight = _profile.LossPreventionColorWeights[5];
            }
            else  // if we haven't assigned our colors, assign them to default 
            {
                // A fresh array of six zeros is stored on the profile here, so AssignWeights can
                // write into it without a null check once Refresh has run.
                _profile.LossPreventionColorWeights = new float[6];
                _blueWeight = _redWeight = _yellowWeight = _orangeWeight = _greenWeight = _purpleWeight = 0;
            }

            // Sets weights to LOSS PREVENTION weights for this level
            _redWeightInput.text = _redWeight.ToString();
            _blueWeightInput.text = _blueWeight.ToString();
            _yellowWeightInput.text = _yellowWeight.ToString();
            _greenWeightInput.text = _greenWeight.ToString();
            _orangeWeightInput.text = _orangeWeight.ToString();
            _purpleWeightInput.text = _purpleWeight.ToString();

            // The base weights use the same index order as the loss prevention array: blue, red,
            // yellow, orange, green, purple.
            float[] weights = _profile.LevelBoards[LevelEditorManager.Instance.CurrentBoardIdx].ColorWeights; // Gets the values for our actual buttons and assigns them to _base weights
            _baseBlueWeight.text = weights[0].ToString();
            _baseRedWeight.text = weights[1].ToString();
            _baseYellowWeight.text = weights[2].ToString();
            _baseOrangeWeight.text = weights[3].ToString();
            _baseGreenWeight.text = weights[4].ToString();
            _basePurpleWeight.text = weights[5].ToString();

            // Assign proper objectives as active based on level's gametypes
            foreach (GameMode gameModes in new[] { _profile.GameType })
            {
                switch (gameModes)
                {
                    case GameMode.None:
                      break;
                    case GameMode.Generic:
                        if(LevelManager.Instance.CurrentLevelInfo.BoardType == GameBoardType.ScrollingBoard)
                        {
                            InitScrolling();
                        }
                        else
                        {
                            InitGeneric();
                        }
                        break;
                    case GameMode.FindBehindBoard:
                        if(LevelManager.Instance.CurrentLevelInfo.BoardType == GameBoardType.ScrollingBoard)
                        {
                            InitScrolling();
                        }
                        else
                        {
                            InitFindBehind();
                        }
                        
                        break;
                    case GameMode.Collection:
                        if(LevelManager.Instance.CurrentLevelInfo.BoardType != GameBoardType.ScrollingBoard)
                        {
                            InitCollectible();
                        }
                        else
                        {
                            InitCollectibleFollowing();
                        }
                        
                        break;
                    case GameMode.ClearBehindBoard:
                        _clearObjectives.SetActive(true);
                        break;

                    default:
                        break;
                }

            }
        }

        public void AssignWeights()
        {
            // A value that does not parse or is negative resets the field to 0 but leaves the
            // stored weight as it was. The out parameter still overwrites the cached field, with 0
            // when the parse fails.
            if (float.TryParse(_blueWeightInput.text, out _blueWeight) && _blueWeight >= 0)
            {
                _profile.LossPreventionColorWeights[0] = _blueWeight;
            }
            else
            {
                _blueWeightInput.text = 0.ToString();
            }

            if (float.TryParse(_redWeightInput.text, out _redWeight) && _redWeight >= 0)
            {
                _profile.LossPreventionColorWeights[1] = _redWeight;
            }
            else
            {
                _redWeightInput.text = 0.ToString();
            }

            if (float.TryParse(_yellowWeightInput.text, out _yellowWeight) && _yellowWeight >= 0)
            {
                _profile.LossPreventionColorWeights[2] = _yellowWeight;
            }
            else
            {
                _yellowWeightInput.text = 0.ToString();
            }

            if (float.TryParse(_orangeWeightInput.text, out _orangeWeight) && _orangeWeight >= 0)
            {
                _profile.LossPreventionColorWeights[3] = _orangeWeight;
            }
            else
            {
                _orangeWeightInput.text = 0.ToString();
            }

            if (float.TryParse(_greenWeightInput.text, out _greenWeight) && _greenWeight >= 0)
            {
                _profile.LossPreventionColorWeights[4] = _greenWeight;
            }
            else
            {
                _greenWeightInput.text = 0.ToString();
            }

            if (float.TryParse(_purpleWeightInput.text, out _purpleWeight) && _purpleWeight >= 0)
            {
                _profile.LossPreventionColorWeights[5] = _purpleWeight;
            }
            else
            {
                _purpleWeightInput.text = 0.ToString();
            }
        }

        /// <summary>
        /// Brings the loss prevention objectives in line with the base objectives: keys missing
        /// from the base are removed, and new base keys are added with a target of 1. Existing
        /// targets are kept.
        /// </summary>
        private void FlushAndUpdateObjectives()
        {
            // Called from all objective assigning functions to make sure the LP objectives versions of the numbers we are using contain the same objectives as our original LEVELS OBJECTIVES
            if (_profile.LossPreventionObjectives == null)
            {
                _profile.LossPreventionObjectives = new LevelObjective();
            }

            // An empty dictionary is treated like a missing one and is seeded with 1 for every
            // base objective.
            if (_profile.LossPreventionObjectives.Objectives == null || _profile.LossPreventionObjectives.Objectives.Count == 0)
            {
                _profile.LossPreventionObjectives.Objectives = new Dictionary<string, int>();

                foreach (KeyValuePair<string, int> objective in _baseObjective.Objectives)
                { 
                    _profile.LossPreventionObjectives.Objectives.Add(objective.Key, 1);
                }
            }
            else
            {
                // Keys are collected first and removed afterwards, because removing from a
                // Dictionary while enumerating it throws.
                List<string> objectivesToRemove = new List<string>();
                foreach (KeyValuePair<string, int> objective in _profile.LossPreventionObjectives.Objectives)
                {
                    if (!_baseObjective.Objectives.ContainsKey(objective.Key))  // If the objective doesn't exist in the baseobjective
                    {
                        objectivesToRemove.Add(objective.Key);  // Remove it if we find a reference on the bases that doesn't exist on the losspreventions
                    }
                }

                foreach (string obj in objectivesToRemove)
                {
                    // Remove all the objectives that we found did not exist in the original LEVELS objective from LP
                    _profile.LossPreventionObjectives.Objectives.Remove(obj);
                }

                foreach (KeyValuePair<string, int> objective in _baseObjective.Objectives)
                {
                    if (!_profile.LossPreventionObjectives.Objectives.ContainsKey(objective.Key))
                    {
                        _profile.LossPreventionObjectives.Objectives.Add(objective.Key, 1);
                    }
                }
            }
        }

        public void InitGeneric()
        {
            // Old rows are destroyed before new ones are made, so repeated refreshes do not pile
            // up duplicates. Destroy takes effect at the end of the frame.
            foreach (Transform child in _genericObjectivesContent)
            {
                Destroy(child.gameObject);
            }

            _genericObjectiveParent.SetActive(true);

            FlushAndUpdateObjectives();

            foreach (KeyValuePair<string, int> objective in _profile.LossPreventionObjectives.Objectives)
            {
                GameObject go = Instantiate(_lossPreventionGenericObjective, _genericObjectivesContent);
                // The final -1 marks an objective that belongs to no scrolling node.
                go.GetComponent<LossPreventionGenericObjective>().PassValues(this, objective.Value, _baseObjective.Objectives[objective.Key], objective.Key, -1);
            }
        }

        public void InitCollectible()
        {
            _collectionObjectives.SetActive(true);

            FlushAndUpdateObjectives();

            foreach (KeyValuePair<string, int> objective in _profile.LossPreventionObjectives.Objectives)
            {
                // The same component receives PassValues once for each objective, so with several
                // objectives only the last call's values are left showing.
                _collectionObjectives.GetComponent<LossPreventionCollection>().PassValues(this,
                    objective.Key,
                    objective.Value,
                    _profile.LossPreventionObjectives.CollectibleMaxAllowedOnBoard,
                    _profile.LossPreventionObjectives.CollectibleInitalCount,
                    _baseObjective.Objectives[objective.Key],
                    _baseObjective.CollectibleMaxAllowedOnBoard,
                    _baseObjective.CollectibleInitalCount);
            }
        }

        /// <summary>
        /// Writes from this panel set the target, the initial count and the max on board to one
        /// value; see AssignLpCollectibleFollowing.
        /// </summary>
        public void InitCollectibleFollowing()
        {
            // Special collection version where we are instructed to collect things based on another objective. 
            // Collectibles are always spawned at max allowed amount and must always be collected from the initial count.
            _collectibleFollowingObjectives.SetActive(true);
            FlushAndUpdateObjectives();

            foreach (KeyValuePair<string, int> objective in _profile.LossPreventionObjectives.Objectives)
            {
                _collectibleFollowingObjectives.GetComponent<LossPreventionCollectibleFollowing>().PassValues(this,
                objective.Key,
                objective.Value,
                _baseObjective.Objectives[objective.Key]);
            }
        }

        public void InitFindBehind()
        {
            _findObjectives.SetActive(true);
            FlushAndUpdateObjectives();
            foreach (KeyValuePair<string, int> objective in _profile.LossPreventionObjectives.Objectives)
            {
                _findObjectives.GetComponent<LossPreventionFindBehind>().PassValues(this,
                    objective.Key,
                    objective.Value,
                    _baseObjective.Objectives[objective.Key]);
            }
        }

        public void InitScrolling()
        {
            // So, we need to flush out our LossPreventions Objective nodes to ensure that when we init them, we know
            // * if we've already made one
            // * if we need to update one
            // * if we need to remove some objectives from one

            // First, we get a reference to the actual node list from our level info.  
            List<ObjectiveScrollingNode> nodes = LevelManager.Instance.CurrentLevelInfo.ScrollingPath.ObjectivePaths;

            // if we have not STARTED it yet.
            if (_profile.LossPreventionGenericScrollingObjectives == null || _profile.LossPreventionGenericScrollingObjectives.Count == 0)
            {
                _profile.LossPreventionGenericScrollingObjectives = new List<Dictionary<string, int>>();
                // Create a new empty one with the same length as the amount of nodes that are in the actual node list
                for (int i = 0; i < nodes.Count; i++)
                {
                    // Add a new dictionary to reference for the subindex that is our node number
                    _profile.LossPreventionGenericScrollingObjectives.Add(new Dictionary<string, int>());
                    foreach (KeyValuePair<string, int> keyValuePair in nodes[i].Objective.Objectives)
                    {
                        // Add every objective that EXISTS on this node to assign for loss prevention to LP holder
                        _profile.LossPreventionGenericScrollingObjectives[i].Add(keyValuePair.Key, 1);
                    }
                }
            }
            else if (_profile.LossPreventionGenericScrollingObjectives.Count > 0)
            {
                // We have initalized it, we need ot see if we have to manipulate it or not
                // Match the holder count to the node count before checking keys
                while (_profile.LossPreventionGenericScrollingObjectives.Count > nodes.Count)
                {
                    _profile.LossPreventionGenericScrollingObjectives.RemoveAt(_profile.LossPreventionGenericScrollingObjectives.Count - 1);
                }
                while (_profile.LossPreventionGenericScrollingObjectives.Count < nodes.Count)
                {
                    _profile.LossPreventionGenericScrollingObjectives.Add(new Dictionary<string, int>());
                }
                for (int i = 0; i < _profile.LossPreventionGenericScrollingObjectives.Count; i++)
                {
                    // The loop runs over a copy so that keys can be removed from the live
                    // dictionary during it.
                    foreach (KeyValuePair<string, int> keyValuePair in new List<KeyValuePair<string, int>>(_profile.LossPreventionGenericScrollingObjectives[i]))
                    {
                        // Loop through each objective in our LP and check it against the matching node of the level.
                        // We want to loop through all the existing LP levels, and see which nodes we have in our level, remove any keys that may not exist anymore
                        if (!nodes[i].Objective.Objectives.ContainsKey(keyValuePair.Key))
                        {
                            _profile.LossPreventionGenericScrollingObjectives[i].Remove(keyValuePair.Key);
                        }
                    }


                    foreach (KeyValuePair<string, int> keyValuePair in nodes[i].Objective.Objectives)
                    {
                        // Loop through all objectives that may exist on our node to check against LP stuff.
                        // If LP does not contain the key, add it so we can make our LP holder.
                        // If node 1 has fruit, candy and cake, but LP holder only contains cake, we need to make a new holder for fruit and candy too that LP holds
                        if (!_profile.LossPreventionGenericScrollingObjectives[i].ContainsKey(keyValuePair.Key))
                        {
                            _profile.LossPreventionGenericScrollingObjectives[i].Add(keyValuePair.Key, 1);
                        }
                    }
                }
            }

            // Our loss prevention nodes is now instantiated and makes sure that its keys match with our existing nodes keys, 
            // So we can move forward with instantiating the LP panels

            foreach (Transform VARIABLE in _genericScrollingObjectivesContent)
            {
                // First, we want to destroy every single child so the panels are rebuilt from scratch
                Destroy(VARIABLE.gameObject);
            }

            for (int i = 0; i < _profile.LossPreventionGenericScrollingObjectives.Count; i++)
            {
                // Loop through each node
                // Instantiate our UI and parent it to our transform (which is what we just destroyed for refreshing)
                GameObject go = Instantiate(_lossPreventionGenericScrollingPanelPrefab, _genericScrollingObjectivesContent);

                // Set the text of the zone to be "Node 2" or what ever holder node we are currently working on
                go.transform.GetChild(0).GetComponent<Text>().text = "Node " + i;

                // in our node panel, loop through the node holder we have here and call their pass values function to be assigned with the correct values
                foreach (KeyValuePair<string, int> objectives in _profile.LossPreventionGenericScrollingObjectives[i])
                {
                    GameObject goGeneric = Instantiate(_lossPreventionGenericObjective, go.transform);  // Instantiate our generic items under the perespective node parent
                    // Passing i as the node number sends edits to the per-node overload of
                    // AssignObjective rather than the flat objective list.
                    goGeneric.GetComponent<LossPreventionGenericObjective>().PassValues(this, objectives.Value, nodes[i].Objective.Objectives[objectives.Key], objectives.Key, i);
                }
            }

            _objectiveScrollingObjectives.SetActive(true);
        }

        /// <summary>
        /// Only keys that FlushAndUpdateObjectives has already made are expected; the indexer adds
        /// any new key without checking.
        /// </summary>
        public void AssignObjective(string objectiveName, int amount)
        {
            // Assign our inputs based on the objectives they are sent.
            _profile.LossPreventionObjectives.Objectives[objectiveName] = amount;
        }

        public void AssignObjective(int nodeNumber, string objectiveName, int amount)
        {
            _profile.LossPreventionGenericScrollingObjectives[nodeNumber][objectiveName] = amount;
        }

        public void AssignLpCollectibleTarget(string objectiveName, int targetAmount)
        {
            _profile.LossPreventionObjectives.Objectives[objectiveName] = targetAmount;
        }

        public void AssignLpCollectibleInitial(int initialAmount)
        {
            _profile.LossPreventionObjectives.CollectibleInitalCount = initialAmount;
        }

        public void AssignLpCollectibleMax(int maxAmount)
        {
            _profile.LossPreventionObjectives.CollectibleMaxAllowedOnBoard = maxAmount;
        }

        /// <summary>
        /// In following mode one value drives the target, the initial count and the max on board,
        /// so collectibles start at the max and must all be collected. For example, 5 sets all
        /// three to 5.
        /// </summary>
        public void AssignLpCollectibleFollowing(string objectiveName, int amount)
        {
            _profile.LossPreventionObjectives.Objectives[objectiveName] = amount;

            _profile.LossPreventionObjectives.CollectibleInitalCount = amount;
            _profile.LossPreventionObjectives.CollectibleMaxAllowedOnBoard = amount;
        }

        public void AssignLpFindBehind(string objectiveName, int amount)
        {
            _profile.LossPreventionObjectives.Objectives[objectiveName] = amount;
        }
    }
}
