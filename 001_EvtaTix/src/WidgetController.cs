using EvtaTix.GameAnalytics;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Controls panels that slide out in response to an interaction with a widget
/// </summary>
public abstract class WidgetController : InteractableUIElement
{
#region Serialized Fields

	/// <summary>
	/// Optional. Subclasses check it for null before setting triggers.
	/// </summary>
	[SerializeField]
	protected Animator _animator;

#endregion

#region Methods

	/// <summary>
	/// Called on awakening this instance.
	/// </summary>
	public void Awake()
	{
	}

	public override void OnDestroy() 
	{
		base.OnDestroy();
	}

#endregion
}
