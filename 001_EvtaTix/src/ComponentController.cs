/*
 * Base for UI components; Init is an empty virtual setup hook.
 */
using UnityEngine;

public abstract class ComponentController : MonoBehaviour
{
	public virtual void Init() {}
}
