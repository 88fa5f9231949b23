/*
 * Pipe length limits and variance fractions for auto-resolving; the fraction shrinks from 0.30 to
 * 0.08 as the length band grows.
 */
namespace Worker.MergerWorker.ValidationSolving.AutoResolving;

internal static class AutoResolvingConst
{
    public const int PIPE_SMALL_LENGTH_LIMIT = 10;
    public const int PIPE_MEDIUM_LENGTH_LIMIT = 40;

    public const double PIPE_SMALL_LENGTH_VARIANCE = 0.30;
    public const double PIPE_MEDIUM_LENGTH_VARIANCE = 0.12;
    public const double PIPE_LARGE_LENGTH_VARIANCE = 0.08;
}
