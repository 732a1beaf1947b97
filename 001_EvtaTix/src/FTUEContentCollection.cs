/// <summary>
/// A region's or the static FTUE content asset (Redemption/FTUEContent/*_FTUE, or a region's
/// bundle) that FTUEContentManager loads.
/// </summary>
public class FTUEContentCollection : ContentCollection<FTUEItemEntry>
{
}
