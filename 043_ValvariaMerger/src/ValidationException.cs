/*
 * An exception that records which validator failed and which entities it flagged; it can be built
 * from a result, from a validator with entities, or from a message alone.
 */
namespace Valvaria.Merger;

public class ValidationException : Exception
{
    public ValidationException(ValidationResultData validatorResult)
        : base(validatorResult.Message)
    {
        ValidatorType = validatorResult.ValidatorType;
        ValidationEntities = validatorResult.ValidationEntities;
    }

    public ValidationException(string message, IValidator validator, IReadOnlyList<ValidationEntity> validationEntities) : base(message)
    {
        ValidatorType = validator.GetType();
        ValidationEntities = validationEntities;
    }

    /// <summary>
    /// With only a message, ValidatorType and ValidationEntities stay null.
    /// </summary>
    public ValidationException(string message) : base(message)
    {
    }

    public Type ValidatorType { get; }
    public IReadOnlyList<ValidationEntity> ValidationEntities { get; }
}
