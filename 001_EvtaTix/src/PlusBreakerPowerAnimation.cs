/*
 * A power animation whose Death only defers to the base implementation.
 */
using UnityEngine;
using EvtaTix.Match.Core;

public class PlusBreakerPowerAnimation : CharacterPowerAnimation
{
	protected override void Death()
	{
		base.Death();
	}
}
