using UnityEngine;

namespace Crosstales.BadWord {
   /// <summary>Manager mask.</summary>
   [System.FlagsAttribute]
   public enum ManagerMask {

      /// <summary>Nothing.</summary>
      None = 0,
      /// <summary>Everything.</summary>
      All = 1,
      /// <summary>BadWord-checks only.</summary>
      BadWord = 2,
      /// <summary>Domain-checks only.</summary>
      Domain = 4,
      /// <summary>Capitalization-checks only.</summary>
      Capitalization = 8,
      /// <summary>Punctuation-checks only.</summary>
      Punctuation = 16
   }
}
