/*
 * Contract for argument sets that give both a log description and a command-line argument string.
 */
namespace ValvaRia.Spirallo;

public interface ISpiralloApiParameters
{
    string GetLoggerData();
    string GetRunParameters();
}
