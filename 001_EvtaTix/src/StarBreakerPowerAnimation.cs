/*
 * Adds nothing to CharacterPowerAnimation; it uses the base behavior unchanged.
 */
using UnityEngine;
using EvtaTix.Match.Core;

public class StarBreakerPowerAnimation : CharacterPowerAnimation
{
}
