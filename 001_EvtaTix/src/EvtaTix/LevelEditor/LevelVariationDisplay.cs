/*
 * Appends a loss-prevention description to this object's Text once at start, based on flags read
 * from the level editor manager singleton.
 */
using UnityEngine;

namespace EvtaTix.LevelEditor
{
    public class LevelVariationDisplay : MonoBehaviour
    {

        // Use this for initialization
        void Start()
        {
            // Without an editor manager, nothing is appended.
            if (!SingletonGameObject<LevelEditorManager>.Exists) { return; }
            // LossPrevention2 is checked first and writes both lines, so LossPrevention1's value
            // is ignored whenever 2 is set.
            if (SingletonGameObject<LevelEditorManager>.Instance.LossPrevention2)
            {
                gameObject.GetComponent<UnityEngine.UI.Text>().text += "Loss Prevention 1\nLoss Prevention 2";
            }
            else if (SingletonGameObject<LevelEditorManager>.Instance.LossPrevention1)
            {
                gameObject.GetComponent<UnityEngine.UI.Text>().text += "Loss Prevention 1";
            }
            else
            {
                gameObject.GetComponent<UnityEngine.UI.Text>().text += "No Loss Prevention";
            }

        }

    }
}
