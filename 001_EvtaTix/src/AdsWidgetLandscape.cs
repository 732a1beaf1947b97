/*
 * Landscape version of the ads widget. It keeps the base setup and replaces the portrait default
 * animation states with landscape ones.
 */
using Pantheon.Common;
using EvtaTix.Common;
using EvtaTix.Utilities;
using EvtaTix.Constants;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class AdsWidgetLandscape : AdsWidget
{

   public AdsWidgetLandscape( ) { }

   override public InteractableUIElement Init()
   {
      return base.Init();
   }

   /// <summary>
   /// The state argument is ignored, and the landscape entry state is always passed on.
   /// </summary>
   override public void TransitionIn( WidgetAnimationState state = WidgetAnimationState.EnterEdgeWidgetPortrait )
   {
      base.TransitionIn( WidgetAnimationState.EnterEdgeWidgetLandscape );
   }

   override public void TransitionOut( WidgetAnimationState state = WidgetAnimationState.ExitEdgeWidgetPortrait )
   {
      base.TransitionIn( WidgetAnimationState.ExitEdgeWidgetLandscape );
   }

}
