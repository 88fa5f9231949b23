/*
 * Immutable description of the merge destination: its name, path, user database address and target
 * kind. SavePath is true when the caller omits it. Target feeds
 * MergerConfiguration.IsDeleteAvailable.
 */
using Valvaria.Project.Connection;

namespace Valvaria.Merger.Configuration;

public class NewProjectConfiguration
{
    public NewProjectConfiguration(string name, string path, IDatabaseAddress userDbAddress, MergerTarget target, bool savePath = true)
    {
        this.Name = name;
        this.Path = path;
        this.UserDbAddress = userDbAddress;
        this.Target = target;
        this.SavePath = savePath;
    }

    public string Name { get; }
        
    public string Path { get; }
        
    public IDatabaseAddress UserDbAddress { get; }
        
    public MergerTarget Target { get; }
    
    public bool SavePath { get; }
}
