/*
 * Declares load, save, delete and rename operations for color schemes keyed by name, plus a check
 * for built-in schemes.
 */
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Providers.Interfaces;

public interface IColorSchemesProvider
{
    IReadOnlyList<ColorScheme> LoadAll();
    void Save(ColorScheme scheme);
    void Delete(string name);
    void Rename(string oldName, string newName);
    bool IsBuiltIn(string name);
}
