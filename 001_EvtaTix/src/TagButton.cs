/*
 * Reports the GameObject's name to the callback given to Init, then destroys the button.
 */
using System;
using UnityEngine;

public class TagButton : MonoBehaviour {

    Action<string> onClick;

	public void Init(Action<string> btnCallback) {
        onClick = btnCallback;
    }

    public void OnClick() {
        onClick(name);
        Destroy(gameObject);
    }

}
