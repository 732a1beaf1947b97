/*
 * A ScrollIndicatorComponent that adds only an empty public constructor.
 */
using UnityEngine;

	public class FinalIndicatorComponent : ScrollIndicatorComponent
	{
		public FinalIndicatorComponent()
		{
		}
	}
