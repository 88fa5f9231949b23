/*
 * Keeps user-defined color schemes in a list for the lifetime of this object and presents them
 * after the built-in schemes. Each mutating call first checks names against the built-in list, so
 * built-in schemes can't be saved over, deleted or renamed. A user scheme also can't take a
 * built-in name. Names are compared with ordinal, case-sensitive string equality.
 */
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;

namespace ValvaRia.Spirallo2.Providers;

/// <summary>
/// Session-only in-memory provider. No file I/O is performed; all schemes
/// are lost when the application exits.
/// </summary>
public class InMemoryColorSchemesProvider : IColorSchemesProvider
{
    private readonly List<ColorScheme> _userSchemes = [];

    public IReadOnlyList<ColorScheme> LoadAll()
    {
        var builtIn  = BuiltInColorSchemes.All;

        // A new list is built on each call, so callers can't change the stored user schemes
        // through the result. Built-in schemes always come first.
        return [.. builtIn, .. _userSchemes];
    }

    public bool IsBuiltIn(string name) =>
        BuiltInColorSchemes.All.Any(s => s.Name == name);

    public void Save(ColorScheme scheme)
    {
        if (IsBuiltIn(scheme.Name))
            throw new InvalidOperationException($"Cannot overwrite built-in scheme '{scheme.Name}'.");

        // Saving under an existing name replaces that entry at its current position instead of
        // appending a duplicate.
        var existing = _userSchemes.FindIndex(s => s.Name == scheme.Name);
        if (existing >= 0)
            _userSchemes[existing] = scheme;
        else
            _userSchemes.Add(scheme);
    }

    public void Delete(string name)
    {
        if (IsBuiltIn(name))
            throw new InvalidOperationException($"Cannot delete built-in scheme '{name}'.");

        // Deleting an unknown name does nothing.
        _userSchemes.RemoveAll(s => s.Name == name);
    }

    public void Rename(string oldName, string newName)
    {
        if (IsBuiltIn(oldName))
            throw new InvalidOperationException($"Cannot rename built-in scheme '{oldName}'.");

        if (IsBuiltIn(newName))
            throw new InvalidOperationException($"'{newName}' is a built-in scheme name and cannot be used.");

        var scheme = _userSchemes.FirstOrDefault(s => s.Name == oldName)
                     ?? throw new InvalidOperationException($"Scheme '{oldName}' not found.");

        if (_userSchemes.Any(s => s.Name == newName))
            throw new InvalidOperationException($"A scheme named '{newName}' already exists.");

        // The scheme object is renamed in place, so any other holder of the same instance sees the
        // new name.
        scheme.Name = newName;
    }
}
