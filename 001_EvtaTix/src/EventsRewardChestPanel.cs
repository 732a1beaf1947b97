/*
 * Declares three GameEvent payloads: a chest id with its reward adjustments, a panel step type
 * with the positions, size, parent and item range that step uses, and an empty signal that a
 * doober has finished.
 */
using System.Collections.Generic;
using EvtaTix.GameModes;
using UnityEngine;

public class CreateRewardChestEvent : GameEvent
{
  public string ChestId { get; set; }

  public List<TorneVik.Common.LineItemAdjustmentDto> Rewards { get; set; }
}

public class RewardChestPanelEvent : GameEvent
{
  public enum EventType
  {
    None,
    BringToForeground,
    Open,
    FadeOut,
    Doober,
    EndOfFlow
  }

  public EventType Type { get; set; }
  public Vector3 TargetPosition { get; set; }
  public Vector2 TargetSize { get; set; }
  public List<Vector3> TokenPositions { get; set; }
  public Vector3 CountPosition { get; set; }
  public RectTransform Parent { get; set; }

  public int FirstItem { get; set; }
  public int ItemCount { get; set; }
}

public class RewardChestDooberFinished : GameEvent
{
}
