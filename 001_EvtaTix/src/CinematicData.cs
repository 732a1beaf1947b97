using System.Collections;
using UnityEngine;

/// <summary>
/// Base of a cinematic's data module: StartSequence runs the subclass's Sequence as a coroutine, and
/// the subclass calls SequenceFinished at its end, which hands control back to CinematicSystem (when
/// it played the cinematic) and raises CinematicCompleteEvent for the sequence waiting on it.
/// </summary>
public abstract class CinematicData : MonoBehaviour
{
    public virtual void Init()
    {
    }

    public void StartSequence()
    {
        StartCoroutine(Sequence());
    }

    protected abstract IEnumerator Sequence();

    protected void SequenceFinished()
    {
        if (SingletonGameObject<CinematicSystem>.Exists && SingletonGameObject<CinematicSystem>.Instance.DataModule == this)
        {
            SingletonGameObject<CinematicSystem>.Instance.SequenceCompleted();
        }

        Events.Instance.Raise(new CinematicCompleteEvent());
    }
}
