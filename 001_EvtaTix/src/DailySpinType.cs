/// <summary>
/// The daily spins in the order DailySpinManager offers them; the name of each is the id of its
/// bundle in the store data and the spin id the transaction server is sent.
/// </summary>
public enum DailySpinType
{
    NONE,
    FREE_SPIN,
    GUILD_SPIN,
    PAID_SPIN_1,
    PAID_SPIN_2,
    PAID_SPIN_3
}
