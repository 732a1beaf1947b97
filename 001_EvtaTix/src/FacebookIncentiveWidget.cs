/*
 * On Start, reads the Facebook connect reward for hard currency from the game manager's variables
 * and writes it into the label. If that entry or dictionary is missing, it logs an error and
 * leaves the label unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using Constants = EvtaTix.Constants.Constants;
using DebugLog  = EvtaTix.Utilities.DebugLog;

/// <summary>
/// Modifies the displayed reward amount for receiving Facebook connect rewards.
/// </summary>
public class FacebookIncentiveWidget : WidgetController
{
   #region SerializeField Member Variables
   [SerializeField]
   private Text _rewardAmount = null;
   #endregion

   #region Overrides
   void Start()
   {
      Init();

      System.Collections.Generic.Dictionary<string, int> rewardDict  = SingletonGameObject<GameManager>.Instance.GameVariables.FacebookConnectReward;
      if ( rewardDict == null ||
           !rewardDict.ContainsKey( Constants.HardCurrencyItemID ) )
      {
         DebugLog.LogError( "Facebook incentive not properly set up" );
         return;
      }

      // A reward of 50 is shown as "+50".
      _rewardAmount.text               = "+" + rewardDict[ Constants.HardCurrencyItemID ];
   }
   #endregion
}
