/*
 * Shows loading progress as a percentage label. Values below 1 clear the label, and the update is
 * ignored when no label is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class TransitionScreen : MonoBehaviour
{
	[SerializeField]
	private Text _progressText;

	public void UpdateProgress(float percentCompleted)
	{
		if (_progressText == null)
		{
			return;
		}

		if (percentCompleted < 1)
		{
			_progressText.text = string.Empty;
		}
		else
		{
			_progressText.text = ((int)percentCompleted * 100).ToString() + "%";
		}
	}
}
