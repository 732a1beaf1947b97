/*
 * Declares an empty MonoBehaviour with no fields or methods, so attaching it to an object adds no
 * behavior.
 */
using DataVersioning;
using Mg3.Kernel;
using Match3;
using EvtaTix;
using EvtaTix.Effects;
using EvtaTix.Match.Core;
using Mg3.Inventory;
using Slate;
using Yarn.Unity.Example;
using Mg3.TowerGrid;
using Mg3.Quest;
using UnityEngine;
using Match3.Utilities;

public class BoardTopScreen : MonoBehaviour
{

}
