using EconomyEditorUnitTesting;
using EvtaTix.Store.UI;
using UnityEngine;

public class EconomyManager : MonoBehaviour
{
    [SerializeField]
    private GameObject _economyEditorGameObject;

    [SerializeField]
    private GameObject _diffParent;

    [SerializeField]
    private GameObject _topAndBottomParent;

    // Use this for initialization
	void Start ()
	{

    }

    /// <summary>
    /// Opens the economy editor, hides all the other things
    /// </summary>
    public void OpenEconomyEditor()
    {
        // Opening and closing toggle the same three objects in opposite directions, so the editor
        // and the other UI are never shown together.
        _economyEditorGameObject.SetActive(true);
        _diffParent.SetActive(false);
        _topAndBottomParent.SetActive(false);
    }

    /// <summary>
    /// Closes the economy editor, reactivates the other things
    /// </summary>
    public void CloseEconomyEditor()
    {
        // The editor gets its own close call while still active, before its object is hidden.
        _economyEditorGameObject.GetComponent<EconomyEditorSpace.EconomyEditor>().CloseEconomyEditor();

        _economyEditorGameObject.SetActive(false);
        _diffParent.SetActive(true);
        _topAndBottomParent.SetActive(true);
    }

}
