/*
 * Carries a photo's path and media id, plus its parent's id and type name.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.ViewModel
{
    public class VideoContainerPhotoViewModel
    {
        public string PhotoPath { get; set; }
        public Guid MediaId { get; set; }
        public Guid ParentId { get; set; }
        public string ParentType { get; set; }
    }
}
