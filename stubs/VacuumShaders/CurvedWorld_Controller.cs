// Stand-in for the Curved World shader controller (VacuumShaders.CurvedWorld): holds the pivot the world bends
// around and draws nothing.
using UnityEngine;

namespace VacuumShaders.CurvedWorld
{
    public class CurvedWorld_Controller : MonoBehaviour
    {
        public Transform pivotPoint;
    }
}
