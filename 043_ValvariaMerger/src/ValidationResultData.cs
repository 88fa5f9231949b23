/*
 * Holds the outcome of a validator and can collect child results, whose severity is rolled up into
 * the parent's Result as each one is added.
 */
using System.Collections;
using Valvaria.Merger.ProjectMerge.ValidationResolve;
using Valvaria.Merger.ProjectValidation;

namespace Valvaria.Merger;

public class ValidationResultData
{
    List<ValidationResultData> _childValidationData;

    public ValidationResult Result { get; set; }
    public string Message { get; set; }
    public bool CanBeSolved { get; set; }
    public object ValidationData { get; set; }
    public Type ValidatorType { get; set; }
    public ValidationTableModel ValidationTable { get; init; }
    public IEnumerable<ValidationTableModel> ValidationTables { get; set; }
    public IReadOnlyList<ValidationEntity> ValidationEntities { get; internal set; }

    public ValidationResultData()
    {
    }

    /// <summary>
    /// Starts as Valid and not solvable, so adding children can only make Result worse.
    /// </summary>
    public ValidationResultData(IValidator validator)
    {
        Result = ValidationResult.Valid;
        ValidatorType = validator.GetType();
        CanBeSolved = false;
    }

    /// <summary>
    /// The child list is created on the first add, and Result is recomputed on every add.
    /// </summary>
    public void AddValidationResult(ValidationResultData childResult)
    {
        if (_childValidationData == null)
        {
            _childValidationData = new List<ValidationResultData>();
        }

        _childValidationData.Add(childResult);
        Result = GetValidationStatus(Result, childResult.Result);
    }

    /// <summary>
    /// Any Error wins, otherwise any Warning, otherwise Valid. Example: Valid plus Warning gives
    /// Warning, and a later Error gives Error, which no later Valid child can undo.
    /// </summary>
    private ValidationResult GetValidationStatus(ValidationResult result1, ValidationResult result2)
    {
        if (result1 == ValidationResult.Error || result2 == ValidationResult.Error)
        {
            return ValidationResult.Error;
        }
        else if (result1 == ValidationResult.Warning || result2 == ValidationResult.Warning)
        {
            return ValidationResult.Warning;
        }
        else
        {
            return ValidationResult.Valid;
        }
    }

    /// <summary>
    /// Yields the direct children if any were added, otherwise the result itself, so at least one
    /// item always comes back; grandchildren are not flattened.
    /// </summary>
    public IEnumerable<ValidationResultData> GetValidationResults()
    {
        if (_childValidationData != null)
        {
            foreach (var validationData in _childValidationData)
            {
                yield return validationData;
            }
        }
        else
        {
            yield return this;
        }
    }
}
