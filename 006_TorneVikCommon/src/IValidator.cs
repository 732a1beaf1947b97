/*
 * Validates an arbitrary object passed in as object and returns a ValidationResult.
 */
namespace TorneVik.Common
{
    public interface IValidator
    {
        ValidationResult Validate(object instance);
    }
}
