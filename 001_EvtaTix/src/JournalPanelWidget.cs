using UnityEngine;
using EvtaTix.Constants;
using EvtaTix.Match.Levels;
using I2.Loc;

public class JournalPanelWidget : WidgetController
{
	[SerializeField]
	private RectTransform _regionListContent;
	
	/// <summary>
	/// update the header description for the journal (since the journal panel contains buildables and regions)
	/// </summary>
	public void SetHeader(string headerText)
	{
		// The header belongs to an enclosing social panel. Without one, or without its header
		// text, nothing changes.
		SocialPanelController panelController = gameObject.GetComponentInParent<SocialPanelController>();
		if(panelController != null && panelController.HeaderText != null)
		{
			panelController.HeaderText.text = headerText;
		}
	}
}
