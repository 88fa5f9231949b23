using System;
using System.Collections.Generic;
using CalveFen.Validation.Interfaces;

namespace CalveFen.Validation
{
    /// <summary>
    /// Brings a validation service together with the data it validates.
    /// </summary>
    public class ValidationExecutionContext
    {
        private readonly object _validationService;
        private readonly IValidationDataProvider _dataProvider;

        public ValidationExecutionContext(object validationService, IValidationDataProvider dataProvider)
        {
            _validationService = validationService ?? throw new ArgumentNullException(nameof(validationService));
            _dataProvider = dataProvider ?? throw new ArgumentNullException(nameof(dataProvider));
        }

        /// <summary>
        /// Runs the service that takes configurations of type TConfig; a service that does not
        /// is refused.
        /// </summary>
        public IEnumerable<ValidationResult> Validate<TConfig>(TConfig config, IShapeWktProvider shapeWktProvider)
        {
            if (_validationService is IValidationService<TConfig> service)
            {
                return service.Validate(config, _dataProvider, shapeWktProvider);
            }
            throw new NotSupportedException($"{_validationService.GetType().Name} does not validate with a {typeof(TConfig).Name}.");
        }
    }
}
