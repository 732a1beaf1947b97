/*
 * The object checks itself and returns a ValidationResult.
 */
namespace TorneVik.Common
{
    public interface IValidatable
    {
        ValidationResult IsValid();
    }
}
