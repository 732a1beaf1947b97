/*
 * Accumulates validation errors. A result starts valid with no messages, and each AddError appends
 * a message, marks the result invalid and returns the same instance for chaining.
 */
using System.Collections.Generic;
using TorneVik.Common;

namespace TorneVik.Common
{
    public class ValidationResult
    {
        /// <summary>
        /// Builds a fresh instance on every read, so adding errors to one Success never affects
        /// another.
        /// </summary>
        public static ValidationResult Success
        {
            get
            {
                return new ValidationResult();
            }
        }

        public ValidationResult()
        {
            IsValid = true;
            Messages = new List<string>();
        }

        public ValidationResult AddError(string message)
        {
            Messages.Add(message);
            IsValid = false;
            return this;
        }

        public ValidationResult AddError(Error error)
        {
            return AddError(error.Message);
        }

        public bool IsValid { get; private set; }
        public IList<string> Messages { get; private set; }
    }
}
