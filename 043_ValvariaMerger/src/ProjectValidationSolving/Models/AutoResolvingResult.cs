/*
 * Pairs a validation conflict with the resolution chosen for it.
 */
namespace Valvaria.Merger.ProjectValidationSolving.Models;

public record AutoResolvingResult(ValidationConflict ValidationConflict, ValidationResolution ValidationResolution);
