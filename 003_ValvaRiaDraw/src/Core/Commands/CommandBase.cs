namespace ValvaRia.Draw.Core.Commands
{
    /// <summary>
    /// A change kept in the canvas history that can be reverted.
    /// </summary>
    public abstract class CommandBase
    {
        public abstract void Undo();
    }
}
