/*
 * Shows one required item, with its sprite looked up using the item string as the content key and
 * the required amount as plain text.
 */
using UnityEngine;
using UnityEngine.UI;

public class RequiredItemBar : MonoBehaviour
{
	[SerializeField] private Image _icon;
	[SerializeField] private Text _cost;

	public void Init(string item, int requiredAmount)
	{
		_icon.sprite = ContentManager.Instance.GetSprite(item);
		_cost.text = requiredAmount.ToString();
	}
}
