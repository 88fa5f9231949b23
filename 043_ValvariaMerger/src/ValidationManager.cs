using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectValidation;

namespace Valvaria.Merger;

/// <summary>
/// Runs the configured validators over the target and the source projects.
/// </summary>
internal class ValidationManager
{
    /// <summary>
    /// One result per validator, in the order of the options. With
    /// <paramref name="throwExceptionOnFailedValidation"/>, the first result with an error stops
    /// the run with a <see cref="ValidationException"/>.
    /// </summary>
    public async Task<List<ValidationResultData>> ValidateProjectsAsync(MergerConfiguration configuration, CancellationToken token, bool throwExceptionOnFailedValidation = true)
    {
        var results = new List<ValidationResultData>();
        if (configuration.Options.Validators.Count == 0)
        {
            return results;
        }

        var logger = Logger.Get<ValidationManager>(configuration.LogContext);
        using var target = await ProjectWrapper.CreateAsync(configuration.TargetProject, token);
        var sources = new List<ProjectWrapper>();
        try
        {
            foreach (var source in configuration.SourceProjects)
            {
                sources.Add(await ProjectWrapper.CreateAsync(source, token));
            }

            foreach (var validator in configuration.Options.Validators)
            {
                token.ThrowIfCancellationRequested();
                var result = await validator.ValidateAsync(target, sources, token);
                logger.Info("{0}: {1} {2}", validator.GetType().Name, result.Result, result.Message);
                results.Add(result);
                if (throwExceptionOnFailedValidation && result.Result == ValidationResult.Error)
                {
                    throw new ValidationException(result);
                }
            }
        }
        finally
        {
            sources.ForEach(s => s.Dispose());
        }

        return results;
    }
}
