/*
 * Moves keyboard focus with Tab in editor forms. From the selected UI element it tries the
 * navigation neighbour below, then above, left and right, and selects the first one it finds.
 * Input fields also get a simulated click so they become active for typing and not only selected.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace EvtaTix.LevelEditor
{
    public class InputNavigator : MonoBehaviour
    {

        private EventSystem system;

        // Use this for initialization
        void Start()
        {
            // The EventSystem is cached once here, so Update needs Start to have run.
            system = EventSystem.current;
        }

        // Update is called once per frame
        void Update()
        {
            if (system.currentSelectedGameObject == null)
                return;

            if (Input.GetKeyDown(KeyCode.Tab))
            {
                Selectable next = system.currentSelectedGameObject.GetComponent<Selectable>();

                // Nothing happens when the selected object has no Selectable or has no neighbour
                // in any direction.
                if (next == null) return;

                Selectable temp = null;
                temp = next.FindSelectableOnDown();

                if (temp == null)
                {
                    temp = next.FindSelectableOnUp();
                }
                
                if (temp == null)
                {
                    temp = next.FindSelectableOnLeft();
                }
                
                if (temp == null)
                {
                    temp = next.FindSelectableOnRight();
                }

                if (temp == null) return;

                InputField inputfield = temp.GetComponent<InputField>();

                if (inputfield != null)
                    inputfield.OnPointerClick(new PointerEventData(system));

                system.SetSelectedGameObject(temp.gameObject);
            }
        }
    }
}
