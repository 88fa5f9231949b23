using System.IO;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using TORLATIX.Core.Models.ValvaRiaDraw;

namespace ValvaRia.Draw.Core.Commands
{
    /// <summary>
    /// Records a background change of a page: created after the image shows the new background,
    /// it takes the page's recorded background as the previous one and records the new one.
    /// </summary>
    public class CommandChangeBackground : CommandBase
    {
        private readonly Image _image;
        private readonly DrawPageSerializableModel _page;
        private readonly string _previousPath;

        public CommandChangeBackground(Image image, DrawPageSerializableModel page)
        {
            _image = image;
            _page = page;
            _previousPath = page?.BackgroundImagePath;
            if (_page != null)
                _page.BackgroundImagePath = (image.Source as BitmapImage)?.UriSource?.LocalPath;
        }

        public override void Undo()
        {
            if (_page != null)
                _page.BackgroundImagePath = _previousPath;
            _image.Source = !string.IsNullOrEmpty(_previousPath) && File.Exists(_previousPath)
                ? ImageHandler.LoadBitmap(_previousPath)
                : null;
        }
    }
}
