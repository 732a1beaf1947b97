// Stand-in for Anima2D's sprite meshes (Anima2D): a SpriteMesh asset and the renderer that shows one. It
// holds the mesh it is given and draws nothing.
using UnityEngine;

namespace Anima2D
{
    public class SpriteMesh : ScriptableObject
    {
    }

    public class SpriteMeshInstance : Renderer
    {
        public SpriteMesh spriteMesh;
    }
}
