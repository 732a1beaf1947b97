/// <summary>
/// The power a character brings to the board. Each is the booster of the same name
/// (CharacterManager.GetBoosterTypeForAbility), in BoosterType's order.
/// </summary>
public enum CharacterAbility
{
    SingleBreaker,
    RowBreaker,
    ColumnBreaker,
    PlusBreaker,
    FreeSwap,
    ColorBreaker,
    StarBreaker,
    XBreaker,
    ExplosionBreaker,
    DoubleRowBreaker,
    DoubleColumnBreaker
}
