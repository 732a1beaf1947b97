/*
 * Editor row for a collection objective with three editable numbers: target, maximum on board and
 * initial count on board. PassValues fills each input and its base-amount label and stores the
 * panel and objective. Each Assign method validates its own input and forwards it to a different
 * panel method, so the three values are sent independently.
 */
using UnityEngine;
using UnityEngine.UI;
using EvtaTix.Match.Core;

namespace EvtaTix.LevelEditor
{
	public class LossPreventionCollection : MonoBehaviour
	{
		private LossPreventionPanel _lpPanel;
		private string _objective;
        [SerializeField]
        private InputField _collectibleTargetInput;
        [SerializeField]
        private InputField _maxOnBoardInput;
        [SerializeField]
        private InputField _initialCountOnBoardInput;
        [SerializeField]
        private Text _collectibleTargetBaseAmount;
        [SerializeField]
        private Text _maxOnBoardBaseAmount;
		[SerializeField]
		private Text _initialCountBaseAmount;


        /// <summary>
        /// Must run before any Assign method, since those methods use the panel reference stored
        /// here. The base amounts are only displayed, never read back.
        /// </summary>
        public void PassValues(LossPreventionPanel lpPanel, string objective, int collectibleTarget, int maxOnBoard, int initialCountOnBoard,
            int collectibleTargetBaseAmount, int maxOnBoardBaseAmount, int initialCountBaseAmount)
        {
            _lpPanel = lpPanel;
            _objective = objective;
            _collectibleTargetInput.text = collectibleTarget.ToString();
            _maxOnBoardInput.text = maxOnBoard.ToString();
            _initialCountOnBoardInput.text = initialCountOnBoard.ToString();
            _collectibleTargetBaseAmount.text = collectibleTargetBaseAmount.ToString();
            _maxOnBoardBaseAmount.text = maxOnBoardBaseAmount.ToString();
			_initialCountBaseAmount.text = initialCountBaseAmount.ToString();
        }

        public void AssignTargetAmount()
        {
            int amount;

            // Text that is not an integer, or any value of 0 or less, is replaced by "1" and the
            // method returns without updating the panel. For example, "abc" or "0" shows 1 but
            // sends nothing.
            if(!int.TryParse(_collectibleTargetInput.text, out amount))
            {
                _collectibleTargetInput.text = "1";
                return;
            }
            if(amount <= 0)
            {
                _collectibleTargetInput.text = "1";
                return;
            }

            // Only the target is sent together with the objective name.
            _lpPanel.AssignLpCollectibleTarget(_objective, amount);

        }

        public void AssignMaxAmount()
        {
            int amount;

            if (!int.TryParse(_maxOnBoardInput.text, out amount))
            {
                _maxOnBoardInput.text = "1";
                return;
            }
            if (amount <= 0)
            {
                _maxOnBoardInput.text = "1";
                return;
            }

            // Unlike the target, the maximum is passed to the panel without the objective name.
            _lpPanel.AssignLpCollectibleMax(amount);
        }

        public void AssignInitialAmount()
        {
            int amount;

            if (!int.TryParse(_initialCountOnBoardInput.text, out amount))
            {
                _initialCountOnBoardInput.text = "1";
                return;
            }
            if (amount <= 0)
            {
                _initialCountOnBoardInput.text = "1";
                return;
            }

            // Like the maximum, the initial count is sent without an objective name and follows
            // the same rule of resetting to "1" on bad input.
            _lpPanel.AssignLpCollectibleInitial(amount);
        }
    }
}
