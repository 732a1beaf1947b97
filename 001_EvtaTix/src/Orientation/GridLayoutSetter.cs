/*
 * Switches a grid layout group between portrait and landscape settings: padding, cell size,
 * spacing, start corner and axis, child alignment and row or column constraint. LoadComponentData
 * warns and stops when no layout group is assigned. It selects portrait data only for
 * ScreenOrientation.Portrait and landscape data for every other value. LoadData applies a set only
 * when its DataIsSaved flag is true, and writes every field so none is left from the previous
 * orientation.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Orientation
{
    [System.Serializable]
    public class GridLayoutSetterData : BaseComponentSetterData
    {
        public RectOffset LayoutPadding;
        public Vector2 LayoutCellSize;
        public Vector2 LayoutSpacing;
        public GridLayoutGroup.Corner LayoutStartCorner;
        public GridLayoutGroup.Axis LayoutStartAxis;
        public TextAnchor LayoutChildAlignment;
        public GridLayoutGroup.Constraint LayoutConstraint;
        /// <summary>
        /// The layout reads this only when LayoutConstraint is a fixed column or row count; with
        /// Flexible it has no effect.
        /// </summary>
        public int LayoutConstraintCount;
    }

    public class GridLayoutSetter : BaseComponentSetter
    {
        [SerializeField]
        private GridLayoutGroup _gridLayoutGroup;
        [Space]
        [SerializeField]
        private GridLayoutSetterData _portraitData;
        [Space]
        [SerializeField]
        private GridLayoutSetterData _landscapeData;

        public override void LoadComponentData(ScreenOrientation orientation)
        {
            if (_gridLayoutGroup == null)
            {
                Debug.LogWarning("_gridLayoutGroup not assigned. Data not saved.");
                return;
            }

            if (orientation == ScreenOrientation.Portrait)
                LoadData(_portraitData);
            else
                LoadData(_landscapeData);
        }

        private void LoadData(GridLayoutSetterData data)
        {
            if (!data.DataIsSaved)
            {
                Debug.LogWarning("No data saved, skipping.");
                return;
            }

            // Padding is written even when unset; a null RectOffset in saved data is assigned as
            // it stands.
            _gridLayoutGroup.padding = data.LayoutPadding;
            _gridLayoutGroup.cellSize = data.LayoutCellSize;
            _gridLayoutGroup.spacing = data.LayoutSpacing;
            _gridLayoutGroup.startCorner = data.LayoutStartCorner;
            _gridLayoutGroup.startAxis = data.LayoutStartAxis;
            _gridLayoutGroup.childAlignment = data.LayoutChildAlignment;
            _gridLayoutGroup.constraint = data.LayoutConstraint;
            _gridLayoutGroup.constraintCount = data.LayoutConstraintCount;
        }
    }
}
