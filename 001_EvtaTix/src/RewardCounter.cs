/*
 * Writes an integer as plain text into a UI counter.
 */
using UnityEngine;
using UnityEngine.UI;
public class RewardCounter : MonoBehaviour
{
    [SerializeField] private Text _counter;

    public void UpdateCount(int amount)
    {
        _counter.text = amount.ToString();
    }
}
