namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    /// <summary>An entry of a list or choice box: the value it stands for and the text it shows.</summary>
    public class ListBoxItem
    {
        public ListBoxItem(object value, string text)
        {
            Value = value;
            Text = text;
        }

        public object Value { get; }

        public string Text { get; }

        public override string ToString() => Text;
    }
}
