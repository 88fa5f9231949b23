/*
 * Merge modes; COPY_MISSING and COPY_DUPLICATES are aliases with the values of Default and
 * CopyDuplicatedDataOnly.
 */
namespace Valvaria.Merger.Configuration;

public enum MergerEfficiency
{
    ClearExistingProject = 0,

    Default = 1,
    COPY_MISSING = Default,

    CopyDuplicatedDataOnly = 2,
    COPY_DUPLICATES = CopyDuplicatedDataOnly,

    AutomaticMerge = 3,
}
