using System;
using UnityEngine;

/// <summary>
/// KeyAlias class
/// </summary>
[ CreateAssetMenu( menuName = "Core/KeyAlias" ) ]
public sealed class KeyAlias : ScriptableObject
{
   #region Private Member Variables
   [ SerializeField ] private AliasInfo[] _aliases;
   #endregion

   #region Public Methods
   /// <summary>
   /// Get the corresponding key by an alias name
   /// </summary>
   /// <returns>The key from alias.</returns>
   /// <param name="alias">Alias to find the key.</param>
   public string GetKeyFromAlias( string alias )
   {
      foreach ( AliasInfo t in _aliases )
      {
         if ( t.IsAliasOfKey( alias ) )
         {
            return t.Key;
         }
      }

      return string.Empty;
   }
   #endregion

   #region Public Classes
   /// <summary>
   /// AliasInfo for setting key and aliases in the Unity Editor
   /// </summary>
   [Serializable]
   public class AliasInfo
   {
      #region Private Member Variables
      [ SerializeField ] private string _key;
      [ SerializeField ] private string[] _aliases;
      #endregion

      #region Public Member Methods
      public string Key { get { return _key; } }
      public bool IsAliasOfKey( string alias )
      {
         // Uses an exact, case-sensitive comparison. A null alias matches only a null entry.
         return Array.Exists( _aliases, x => x == alias );
      }
      #endregion
   }
   #endregion
}
