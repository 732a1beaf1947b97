/*
 * On every enable, sets the "offset" float on each Animator here or in children, inactive
 * included, from RandomNumberManager.
 */
using UnityEngine;

public class RandomAnimOffset : MonoBehaviour
{

	void OnEnable ()
	{
	    Animator[] animators = gameObject.GetComponentsInChildren<Animator>(true);
	    foreach (var animator in animators)
	    {
            animator.SetFloat("offset",SingletonGameObject<RandomNumberManager>.Instance.GenerateFloat(false));   
	    }
	}
}
