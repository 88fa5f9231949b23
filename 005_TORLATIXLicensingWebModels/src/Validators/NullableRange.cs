/*
 * A validation attribute that checks an Int32 value against optional lower and upper bounds. Null
 * values pass, and any null bound is skipped.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TORLATIX.Licensing.WebModels.Validators
{
    public class NullableRange : ValidationAttribute
    {
        private const String VALIDATION_TYPE = "nullablerange";
        private const String VALIDATION_PROPERTY_PARAM_MIN = "min";
        private const String VALIDATION_PROPERTY_PARAM_MAX = "max";

        private readonly Int32? m_min;
        private readonly Int32? m_max;

        /// <summary>
        /// Bounds arrive as objects. Anything that is not a boxed Int32, such as a long literal,
        /// becomes null, and that side is not checked.
        /// </summary>
        public NullableRange(Object min, Object max)
        {
            m_min = min as Int32?;
            m_max = max as Int32?;
        }

        protected override ValidationResult IsValid(Object value, ValidationContext validationContext)
        {
            // Bounds are inclusive: with min 1 and max 12, the values 1 and 12 pass, while 0 and
            // 13 fail with ErrorMessageString.
            if (m_min != null && value != null)
            {
                // A non-null value is unboxed as Int32, so the decorated property must be an Int32
                // or a nullable Int32.
                if ((Int32)value < m_min)
                {
                    return new ValidationResult(ErrorMessageString);
                }
            }

            if (m_max != null && value != null)
            {
                if ((Int32)value > m_max)
                {
                    return new ValidationResult(ErrorMessageString);
                }
            }

            return ValidationResult.Success;
        }
    }
}
