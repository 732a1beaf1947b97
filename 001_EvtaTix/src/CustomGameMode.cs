/*
 * Declares a MonoBehaviour component with no fields or behavior.
 */
using UnityEngine;
using EvtaTix.Match.Core;

public class CustomGameMode : MonoBehaviour
{
}
