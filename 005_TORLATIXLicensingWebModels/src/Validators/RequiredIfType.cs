/*
 * A validation attribute that requires a value only when a named LicenseType property on the same
 * object equals a given type.
 */
using TORLATIX.Licensing.WebModels.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace TORLATIX.Licensing.WebModels.Validators
{
    public class RequiredIfType : ValidationAttribute
    {
        private const String VALIDATION_TYPE = "requirediftype";
        private const String VALIDATION_PROPERTY_PARAM = "requirepropertyname";
        private const String VALIDATION_PROPERTY_VALUE = "requirepropertyvalue";

        private readonly LicenseType m_licenseType;
        private readonly String m_requirePropertyName;

        public RequiredIfType(String requirePropertyName, LicenseType licenseType)
        {
            m_licenseType = licenseType;

            m_requirePropertyName = requirePropertyName;
        }

        protected override ValidationResult IsValid(Object value, ValidationContext validationContext)
        {
            var requirePropertyInfo = validationContext.ObjectType.GetProperty(m_requirePropertyName);
            // If the named property is not of type LicenseType, validation fails with a fixed
            // message rather than ErrorMessageString, and the value is never examined.
            if (requirePropertyInfo.PropertyType != typeof(LicenseType))
            {
                return new ValidationResult("RequiredIfNotTypeAttribute require LicenseType condition");
            }

            var licenseType = (LicenseType)requirePropertyInfo.GetValue(validationContext.ObjectInstance, null);

            // Only a null value is rejected, and only on a match. With RequiredIfType("Type",
            // LicenseType.Custom), null fails when Type is Custom and passes when it is Basic;
            // empty strings always pass.
            if (value == null && Equals(licenseType, m_licenseType))
            {
                return new ValidationResult(ErrorMessageString);
            }

            return ValidationResult.Success;
        }
    }
}
