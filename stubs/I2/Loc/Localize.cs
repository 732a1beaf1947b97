// Stand-in for I2 Localization's Localize component (I2.Loc): holds a term and writes its translation in the
// current language into the text (UI Text or TextMeshPro) on the same GameObject when enabled, when the term
// is set, and when the language changes.
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace I2.Loc
{
    public class Localize : MonoBehaviour
    {
        public string mTerm;

        public void SetTerm(string primary)
        {
            mTerm = primary;
            OnLocalize();
        }

        private void OnEnable()
        {
            OnLocalize();
        }

        internal void OnLocalize()
        {
            if (string.IsNullOrEmpty(mTerm))
            {
                return;
            }
            string translation = LocalizationManager.GetTermTranslation(mTerm);
            if (translation == null)
            {
                return;
            }
            Text text = GetComponent<Text>();
            if (text != null)
            {
                text.text = translation;
            }
            TMP_Text tmpText = GetComponent<TMP_Text>();
            if (tmpText != null)
            {
                tmpText.text = translation;
            }
        }
    }
}
