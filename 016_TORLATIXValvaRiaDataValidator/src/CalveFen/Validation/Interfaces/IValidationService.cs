using System.Collections.Generic;

namespace CalveFen.Validation.Interfaces
{
    /// <summary>
    /// A validation configured by TConfig.
    /// </summary>
    public interface IValidationService<in TConfig>
    {
        IEnumerable<ValidationResult> Validate(TConfig config, IValidationDataProvider dataProvider, IShapeWktProvider shapeWktProvider);
    }
}
