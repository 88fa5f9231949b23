using System.ComponentModel;

namespace TORLATIX.Core.Models.ValvaRiaDraw
{
    /// <summary>
    /// One page of a drawing project as it is stored: its name, background file and thumbnail
    /// (PNG bytes, shown in the page list).
    /// </summary>
    public class DrawPageSerializableModel : INotifyPropertyChanged
    {
        private byte[] _thumbnail;

        public string Name { get; set; }

        public string BackgroundImagePath { get; set; }

        public byte[] Thumbnail
        {
            get => _thumbnail;
            set
            {
                _thumbnail = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Thumbnail)));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
