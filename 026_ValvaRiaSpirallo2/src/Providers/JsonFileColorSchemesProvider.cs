/*
 * Keeps user-defined color schemes in a JSON file inside the current project directory and
 * presents them alongside the fixed built-in schemes. The constructor loads the file once and
 * subscribes to application settings changes, reloading whenever the project path gives a
 * different file path. Save, Delete and Rename edit the in-memory list first and then rewrite the
 * whole file. Built-in names are rejected before any change is made.
 */
using System.Text.Json;
using Microsoft.Extensions.Logging;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;

namespace ValvaRia.Spirallo2.Providers;

public class JsonFileColorSchemesProvider : IColorSchemesProvider
{
    private const string FileName = "color-schemes.json";

    private readonly ILogger<JsonFileColorSchemesProvider>? _logger;
    private string _filePath;
    /// <summary>
    /// Holds user schemes only; built-ins are never stored here or written to the file. Every Load
    /// replaces the whole list.
    /// </summary>
    private List<ColorScheme> _userSchemes = [];

    public JsonFileColorSchemesProvider(ISpiralloApplicationSettingsProvider applicationSettingsProvider,
        ILogger<JsonFileColorSchemesProvider>? logger = null)
    {
        // A settings change that leaves the combined file path unchanged returns early, so the
        // file is not re-read.
        applicationSettingsProvider.SpiralloApplicationSettingsChanged += (_, _) =>
        {
            string newPath = Path.Combine(applicationSettingsProvider.SpiralloApplicationSettings.ProjectPath, FileName);

            if (newPath == _filePath)
            {
                return;
            }

            _filePath = newPath;
            Load();
        };

        _filePath = Path.Combine(applicationSettingsProvider.SpiralloApplicationSettings.ProjectPath, FileName);
        _logger = logger;

        Load();
    }

    /// <summary>
    /// Built-ins come first, then user schemes in list order, copied into a new collection on each
    /// call.
    /// </summary>
    public IReadOnlyList<ColorScheme> LoadAll() => [.. BuiltInColorSchemes.All, .. _userSchemes];

    public bool IsBuiltIn(string name) => BuiltInColorSchemes.All.Any(s => s.Name == name);

    public void Save(ColorScheme scheme)
    {
        if (IsBuiltIn(scheme.Name))
        {
            throw new InvalidOperationException($"Cannot overwrite built-in scheme '{scheme.Name}'.");
        }

        // Names match by exact, case-sensitive string equality. Saving "Ocean" when "Ocean" exists
        // replaces it and keeps its position, while "ocean" is appended as a new entry.
        int idx = _userSchemes.FindIndex(s => s.Name == scheme.Name);

        if (idx >= 0)
        {
            _userSchemes[idx] = scheme;
        }
        else
        {
            _userSchemes.Add(scheme);
        }

        Persist();
    }

    public void Delete(string name)
    {
        if (IsBuiltIn(name))
        {
            throw new InvalidOperationException($"Cannot delete built-in scheme '{name}'.");
        }

        _userSchemes.RemoveAll(s => s.Name == name);
        Persist();
    }

    public void Rename(string oldName, string newName)
    {
        if (IsBuiltIn(oldName))
        {
            throw new InvalidOperationException($"Cannot rename built-in scheme '{oldName}'.");
        }

        if (IsBuiltIn(newName))
        {
            throw new InvalidOperationException($"'{newName}' is a built-in scheme name and cannot be used.");
        }

        // The checks run in order: built-in old name, built-in new name, missing old name, then
        // taken new name. Any failure throws before the list or the file changes.
        int idx = _userSchemes.FindIndex(s => s.Name == oldName);

        if (idx < 0)
        {
            throw new InvalidOperationException($"Scheme '{oldName}' not found.");
        }

        if (_userSchemes.Any(s => s.Name == newName))
        {
            throw new InvalidOperationException($"A scheme named '{newName}' already exists.");
        }

        // This renames the stored object in place, so any caller holding that same instance (for
        // example from LoadAll) sees the new name.
        _userSchemes[idx].Name = newName;
        Persist();
    }

    private void Load()
    {
        try
        {
            // A missing file is the normal first-run case and gives an empty list without logging.
            if (!File.Exists(_filePath))
            {
                _userSchemes = [];
                return;
            }

            string json = File.ReadAllText(_filePath);
            // A file containing the JSON literal null deserializes to null, which becomes an empty
            // list. Unreadable or invalid content is caught below and also leaves the list empty.
            _userSchemes = JsonSerializer.Deserialize<List<ColorScheme>>(json) ?? [];
        }
        catch (Exception ex)
        {
            _logger?.LogWarning(ex, "Failed to load color schemes from {Path}", _filePath);
            _userSchemes = [];
        }
    }

    private void Persist()
    {
        try
        {
            // Creates the project directory if needed. A failed write is only logged, so the
            // in-memory list keeps the change while the file does not.
            Directory.CreateDirectory(Path.GetDirectoryName(_filePath)!);

            var options = new JsonSerializerOptions { WriteIndented = true };
            string json = JsonSerializer.Serialize(_userSchemes, options);

            File.WriteAllText(_filePath, json);
        }
        catch (Exception ex)
        {
            _logger?.LogWarning(ex, "Failed to persist color schemes to {Path}", _filePath);
        }
    }
}
