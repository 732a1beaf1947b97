using EvtaTix.Constants;
using EvtaTix.Match.Core;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The match-5/6 lightning (VFXManager.CreateArcs): the bolts chain the target pieces in order, one
/// more every beam launch interval, and go back to the pool once the chain has burst.
/// </summary>
public class PointToPointSystem : SingletonGameObject<PointToPointSystem>
{
    public void PerformArcEffect(BoardPieceColor color, List<Bolt> bolts, Vector2 origin, List<BoardBaseObject> destinations, bool isGolden)
    {
        float interval = isGolden ? Constants.MatchSixBeamLaunchInterval : Constants.MatchFiveBeamLaunchInterval;
        StartCoroutine(StrikeInTurn(bolts, destinations, interval));
    }

    private IEnumerator StrikeInTurn(List<Bolt> bolts, List<BoardBaseObject> destinations, float interval)
    {
        // Bolt i joins piece i to piece i + 1, so there is one bolt fewer than pieces.
        for (int i = 0; i < bolts.Count; i++)
        {
            bolts[i].Strike(destinations[i].CachedTransform.position, destinations[i + 1].CachedTransform.position);
            yield return new WaitForSeconds(interval);
        }

        yield return new WaitForSeconds(Constants.IdolExplosionWait);
        foreach (Bolt bolt in bolts)
        {
            SingletonGameObject<PoolingManager>.Instance.ReturnObjectToPool(bolt.gameObject);
        }
    }
}
