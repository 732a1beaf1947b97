/*
 * Carries a settable UserId and declares no other members.
 */
namespace TorneVik.Common
{
    public interface IShouldBeFeatureChecked
    {
        int UserId { get; set; }
    }
}
