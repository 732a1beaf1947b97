/*
 * Editor row for one objective's find-behind amount. PassValues fills the input and base label and
 * stores the panel and objective. AssignAmount validates the input and forwards it to the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using EvtaTix.Match.Core;

namespace EvtaTix.LevelEditor
{
	public class LossPreventionFindBehind : MonoBehaviour
	{
		private LossPreventionPanel _lpPanel;
		private string _objective;
		[SerializeField]
		private InputField _amountInput;
		[SerializeField]
		private Text _baseAmount;

		public void PassValues(LossPreventionPanel lpPanel, string objective, int amount, int baseAmount)
		{
			_lpPanel = lpPanel;
			_objective = objective;
			_amountInput.text = amount.ToString();
			_baseAmount.text = baseAmount.ToString();
		}

		public void AssignAmount()
		{
			int amount;

			// Invalid or non-positive input is reset to "1" and the panel is not updated.
			if (!int.TryParse(_amountInput.text, out amount))
			{
				_amountInput.text = "1";
				return;
			}
			if (amount <= 0)
			{
				_amountInput.text = "1";
				return;
			}

			_lpPanel.AssignLpFindBehind(_objective, amount);
		}
	}
}
