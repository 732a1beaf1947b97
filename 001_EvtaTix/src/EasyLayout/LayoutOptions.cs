/*
 * Option enums for a layout component, covering child sizing, grid constraints, alignment, layout
 * type and stacking direction.
 */
namespace EasyLayout
{
    /// <summary>
    /// Under the flags attribute, FitContainer (3) equals SetPreferred (1) combined with
    /// SetMaxFromPreferred (2).
    /// </summary>
    [System.Flags] public enum ChildrenSize { DoNothing = 0, SetPreferred = 1, SetMaxFromPreferred = 2, FitContainer = 3 }
    public enum GridConstraints { Flexible, FixedColumnCount, FixedRowCount }
    [System.Flags] public enum HorizontalAligns { Left = 0, Center = 1, Right = 2 }
    [System.Flags] public enum InnerAligns { Top = 0, Middle = 1, Bottom = 2 }
    [System.Flags] public enum LayoutTypes { Compact = 0, Grid = 1 }
    [System.Flags] public enum Stackings { Horizontal = 0, Vertical = 1 }
}
