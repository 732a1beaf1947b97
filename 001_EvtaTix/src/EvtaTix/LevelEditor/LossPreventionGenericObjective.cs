/*
 * Editor row for a generic objective amount. PassValues stores the panel, name and optional node
 * and fills the labels. AssignNewValue validates the input and sends it to the panel, using the
 * node-specific overload when a node was given.
 */
using UnityEngine;
using UnityEngine.UI;

namespace EvtaTix.LevelEditor
{
	public class LossPreventionGenericObjective : MonoBehaviour
	{
		private int _amount;
		private LossPreventionPanel _lpPanel;
		private string _objectiveName;
		[SerializeField]
		private InputField _amountInput;
		[SerializeField]
		private Text _objectiveText;
		[SerializeField]
		private Text _baseAmount;
		/// <summary>
		/// A value of -1 means no node. Any value of 0 or more selects the node-specific
		/// assignment.
		/// </summary>
		private int _node = -1;

		public void PassValues(LossPreventionPanel lpPanel, int amount, int baseAmount, string objectiveName, int node = -1)
		{
			_amount = amount;
			_baseAmount.text = baseAmount.ToString();
			_node = node;
			_objectiveName = objectiveName;
			_objectiveText.text = _objectiveName;
			_lpPanel = lpPanel;
			_amountInput.text = _amount.ToString();
		}

		public void AssignNewValue()
		{
			int amount;

			// Bad or non-positive text is reset to "1". In that case _amount and the panel keep
			// their previous values.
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

			_amount = amount;


			// For example, node 2 calls AssignObjective(2, name, amount), while the default -1
			// calls AssignObjective(name, amount).
			if (_node >= 0)
			{
				_lpPanel.AssignObjective(_node, _objectiveName, _amount);
			}
			else
			{
				_lpPanel.AssignObjective(_objectiveName, _amount);
			}
		}
	}
}
