/*
 * Adds nothing to CharacterPowerAnimation; it uses the base behavior unchanged.
 */
using UnityEngine;

public class SwapPowerAnimation : CharacterPowerAnimation
{

}
