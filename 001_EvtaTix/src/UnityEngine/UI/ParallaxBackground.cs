/*
 * Groups the ScrollingBackground layers under this object. One multiplier call sets every layer's
 * speed and announces the runners layer's resulting speed, which runner lanes use to pace coins
 * and obstacles. Enabling or disabling this component enables or disables every layer with it.
 * PositionToUV1 is a mesh effect that writes each UI vertex's position plus an offset into its
 * second UV channel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParallaxBackground : MonoBehaviour
{
    [SerializeField]
    private ScrollingBackground _runnersLayer;

    [SerializeField]
    private IdleRunnerWindowLaneControl _runnerLane;

    private ScrollingBackground[] _layers;

    /// <summary>
    /// Reports the runners layer's speed, which is its base speed times the multiplier.
    /// </summary>
    public float Speed { get { return _runnersLayer.Speed; } }

    public IdleRunnerWindowLaneControl RunnerLane { get { return _runnerLane; } }

    public void SetSpeedMultiplier(float multiplier)
    {
        foreach(var layer in _layers)
        {
            layer.SpeedMultiplier = multiplier;
        }

        // The event is raised after every layer is updated, so Speed already reflects the new
        // multiplier.
        Events.Instance.Raise(new SpeedChangedEvent() { Speed = Speed });
    }

    private void Awake()
    {
        // Layers are collected once here, so ScrollingBackground components added later are not
        // included.
        _layers = GetComponentsInChildren<ScrollingBackground>();
    }

    private void OnEnable()
    {
        if(_layers != null)
        {
            foreach (var layer in _layers)
            {
                layer.enabled = true;
            }
        }
    }

    private void OnDisable()
    {
        if(_layers != null)
        {
            foreach(var layer in _layers)
            {
                layer.enabled = false;
            }
        }
    }

    public class SpeedChangedEvent : GameEvent
    {
        public float Speed { get; set; }
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// Stores each vertex's local position plus _uvOffset in uv1. For example, a vertex at (10, -5)
    /// with offset (100, 0) gets uv1 (110, -5).
    /// </summary>
    [AddComponentMenu("UI/Effects/Position To UV1", 16)]
    public class PositionToUV1 : BaseMeshEffect
    {
        [SerializeField]
        private Image _thisImage;

        [SerializeField]
        private Vector2 _uvOffset;

        protected PositionToUV1()
        { }

        public Vector2 UvOffset
        {
            get
            {
                return _uvOffset;
            }
            set
            {
                _uvOffset = value;
                // Marking the vertices dirty makes ModifyMesh run again with the new offset.
                _thisImage.SetVerticesDirty();
            }
        }

        public override void ModifyMesh(VertexHelper vh)
        {
            UIVertex vertex = new UIVertex();

            for (int i = 0; i < vh.currentVertCount; ++i)
            {
                vh.PopulateUIVertex(ref vertex, i);

                vertex.uv1 = new Vector2(vertex.position.x + _uvOffset.x, vertex.position.y + _uvOffset.y);

                vh.SetUIVertex(vertex, i);
            }
        }
    }
}
