namespace TORLATIX.Core
{
    /// <summary>An entry of a bound list: the text shown (Display) and the value kept (Value).</summary>
    public class DisplayValueItem<TDisplay, TValue>
    {
        public DisplayValueItem(TDisplay display, TValue value)
        {
            Display = display;
            Value = value;
        }

        public TDisplay Display { get; }

        public TValue Value { get; }

        public override string ToString() => Display?.ToString() ?? string.Empty;
    }
}
