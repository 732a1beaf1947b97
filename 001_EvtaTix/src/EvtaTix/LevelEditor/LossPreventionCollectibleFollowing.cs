/*
 * Editor row for one objective's collectible-following target. PassValues fills the input and
 * base-amount label and stores the panel and objective. AssignTargetAmount then validates the
 * input before sending it to that panel.
 */
using EvtaTix.Match.Core;
using UnityEngine;
using UnityEngine.UI;

namespace EvtaTix.LevelEditor
{
	public class LossPreventionCollectibleFollowing : MonoBehaviour
	{
		private string _objective;
		private LossPreventionPanel _lpPanel;
		[SerializeField]
		private InputField _collectibleTargetInput;
		[SerializeField]
		private Text _collectibleTargetBaseAmount;


		public void PassValues(LossPreventionPanel lpPanel, string objective, int collectibleTarget, int collectibleTargetBaseAmount)
		{
			_lpPanel = lpPanel;
			_objective = objective;
			_collectibleTargetInput.text = collectibleTarget.ToString();
			_collectibleTargetBaseAmount.text = collectibleTargetBaseAmount.ToString();
		}

		public void AssignTargetAmount()
		{
			int amount;

			// Non-numeric, zero or negative input is reset to "1" without calling the panel. For
			// example, "-3" shows 1 while the panel keeps its previous value.
			if (!int.TryParse(_collectibleTargetInput.text, out amount))
			{
				_collectibleTargetInput.text = "1";
				return;
			}
			if (amount <= 0)
			{
				_collectibleTargetInput.text = "1";
				return;
			}

			_lpPanel.AssignLpCollectibleFollowing(_objective, amount);

		}
	}
}
