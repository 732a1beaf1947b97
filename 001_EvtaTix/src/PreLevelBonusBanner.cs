/*
 * Shows a bonus banner and raises PreLevelBonusShownEvent when it ends. Show runs a timed
 * sequence: it sets up the star text and particle cap, plays the enter animation for two seconds,
 * then the exit animation with particles for one second, and finally hides the object. In edit
 * mode the event is raised at once.
 */
using System.Collections;
using EvtaTix.LevelEditor;
using UnityEngine;
using UnityEngine.UI;

public class PreLevelBonusBanner : MonoBehaviour
{
    [SerializeField] private Animator _animator;
    [SerializeField] private Text _bonusTextToC;
    [SerializeField] private ParticleSystem _rewardVFX;

    public void Show()
    {
        if (LevelEditorManager.IsEditMode)
        {
            SendBannerFinishedEvent();
            return;
        }
        
        // The object must be active before StartCoroutine is called.
        gameObject.SetActive(true);
        StartCoroutine(Show_Routine());
    }

    private IEnumerator Show_Routine()
    {
        ParticleSystem.MainModule vfxMain = _rewardVFX.main;
        // The particle cap is set to the bonus star count, and the same count fills the localised
        // text.
        vfxMain.maxParticles = SingletonGameObject<GameManager>.Instance.GameVariables.TempleOfChampionsBonusStars;
        _bonusTextToC.GetComponentInChildren<Localiser>().UpdateText("ToCPlusStarsBonus", SingletonGameObject<GameManager>.Instance.GameVariables.TempleOfChampionsBonusStars);

        _animator.enabled = true;
        _animator.SetTrigger("CoreLoopEnter");
        yield return new WaitForSeconds(2);

        _animator.SetTrigger("CoreLoopExit");
        _rewardVFX.Play();
        yield return new WaitForSeconds(1);
        
        SendBannerFinishedEvent();
    }

    private void SendBannerFinishedEvent()
    {
        _animator.enabled = false;
        Events.Instance.Raise(new PreLevelBonusShownEvent());
        gameObject.SetActive(false);
    }
}
