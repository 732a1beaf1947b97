/*
 * Offers a static Validate entry point that hands back ValidationResult.Success for the given
 * instance.
 */
namespace TorneVik.Common
{
    public class ValidationUtil
	{
        public static ValidationResult Validate(object instance)
        {
            return ValidationResult.Success;
        }
	}
}
