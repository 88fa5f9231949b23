/*
 * Read-only command settings: one target path, a list of source paths, and four boolean switches
 * for the GUI and the merge modes.
 */
using System.Collections.Generic;

namespace Valvaria.Merger.App.Settings.Model
{
    public interface ICmdSettings
    {
        string TargetPath { get; }
        List<string> SourcePath { get; }
        bool Gui { get; }
        bool UseAddOnlyMergingForJobs { get; }
        bool UseDifferentialMerging { get; }
        bool UseAddOnlyMerging { get; }
    }
}
