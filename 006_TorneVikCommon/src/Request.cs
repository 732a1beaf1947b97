namespace TorneVik.Common
{
    /// <summary>
    /// Base of the request DTOs. A request is valid unless it overrides IsValid with its own rules.
    /// </summary>
    public abstract class Request : IValidatable
    {
        public virtual ValidationResult IsValid()
        {
            return ValidationUtil.Validate(this);
        }
    }
}
