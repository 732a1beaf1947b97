/// <summary>
/// The screen's shape, width by height: landscape ratios first, then portrait ones.
/// </summary>
public enum AspectRatio
{
    FourByThree,
    SixteenByNine,
    SixteenByTen,
    EightteenAndHalfByNine,
    ThreeByFour,
    NineBySixteen,
    TenBySixteen,
    NineByEightteenAndHalf
}
