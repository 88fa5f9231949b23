/*
 * Exposes a DrawProjectSettings model to data binding. Most properties read and write straight
 * through to ProjectSettingsModel, and their setters return early on an unchanged value and
 * otherwise store it and raise PropertyChanged. CalibrationHeight and CalibrationUnit are computed
 * on each read, so the setters of the values they depend on also raise notifications under those
 * names. Setting LayoutType records the previous layout, then calls ValidateOrientation, which may
 * swap Height and Width.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using TORLATIX.Core.Logs;
using TORLATIX.Core.Models.ValvaRiaDraw;

namespace ValvaRia.Draw.ViewModel
{
    [Serializable]
    public class ProjectSettings : INotifyPropertyChanged
    {
        // The actual model where settings are being stored; May happen that some of the 
        // properties are derived from the model and not stored themselves
        public DrawProjectSettings ProjectSettingsModel;

        /// <summary>
        /// Backs CalibrationUnit; only Meters and Inches have entries, and the dictionary indexer
        /// throws KeyNotFoundException for any key it does not hold.
        /// </summary>
        private static readonly Dictionary<ProjectCalibrationUnit, string> UnitTypeTranslations = new Dictionary<ProjectCalibrationUnit, string>
        {
            { ProjectCalibrationUnit.Meters,     Translations.ProjectDistanceUnitM },
            { ProjectCalibrationUnit.Inches,  Translations.ProjectDistanceUnitInch }
        };
        /// <summary>
        /// Helper variable to persist the last layout type set
        /// </summary>
        private PageLayout m_lastLayoutType;

        /// <summary>
        /// Starts from a new model so the model-backed properties have an instance to read and
        /// write.
        /// </summary>
        public ProjectSettings()
        {
            this.ProjectSettingsModel = new DrawProjectSettings();
        }
        /// <summary>
        /// Wraps the supplied model, so the properties below read and change it rather than a new
        /// one.
        /// </summary>
        public ProjectSettings(DrawProjectSettings settings)
        {
            this.ProjectSettingsModel = settings;
        }
        public ProjectWorkingMode ProjectWorkingMode
        {
            get => ProjectSettingsModel.ProjectWorkingMode;
            set
            {
                // Same-value guard used by the setters below: an unchanged assignment returns
                // before the model is touched, so no event fires and bindings are not refreshed
                // needlessly.
                if (value == ProjectSettingsModel.ProjectWorkingMode)
                    return;

                ProjectSettingsModel.ProjectWorkingMode = value;
                OnPropertyChanged();
            }
        }

        public string ProjectBackgroundImagePath
        {
            get => ProjectSettingsModel.ProjectBackgroundImagePath;
            set
            {
                if (value == ProjectSettingsModel.ProjectBackgroundImagePath)
                    return;

                ProjectSettingsModel.ProjectBackgroundImagePath = value;
                OnPropertyChanged();
            }
        }
        public bool ShowBackground
        {
            get => ProjectSettingsModel.ShowBackground;
            set
            {
                if (value == ProjectSettingsModel.ShowBackground)
                {
                    return;
                }

                ProjectSettingsModel.ShowBackground = value;
                OnPropertyChanged();
            }
        }
        public int Height
        {
            get => ProjectSettingsModel.Height;
            set
            {
                if (value == ProjectSettingsModel.Height)
                    return;

                ProjectSettingsModel.Height = value;
                OnPropertyChanged();
                // CalibrationHeight is computed from Height, so its bindings must re-read too; the
                // Width setter does the same.
                OnPropertyChanged("CalibrationHeight");
            }
        }

        public int Width
        {
            get => ProjectSettingsModel.Width;
            set
            {
                if (value == ProjectSettingsModel.Width)
                    return;

                ProjectSettingsModel.Width = value;
                OnPropertyChanged();
                OnPropertyChanged("CalibrationHeight");
            }
        }

        public string ProjectPath
        {
            get => ProjectSettingsModel.ProjectPath;
            set
            {
                if (value == ProjectSettingsModel.ProjectPath)
                    return;

                ProjectSettingsModel.ProjectPath = value;
                OnPropertyChanged();
            }
        }

        public double CalibrationHeight
        {
            get
            {
                // Scales CalibrationWidth by Height/Width and rounds to two decimals, e.g. Height
                // 600, Width 800, CalibrationWidth 10 gives 600*10/800 = 7.5; a Width of 0 returns
                // 0 instead of the infinite or NaN result of the double division.
                return ProjectSettingsModel.Width == 0
                    ? 0
                    : Math.Round((ProjectSettingsModel.Height * CalibrationWidth) / ProjectSettingsModel.Width, 2);
            }
        }

        public double CalibrationWidth
        {
            get => ProjectSettingsModel.CalibrationWidth;
            set
            {
                // Equals rather than == so that assigning NaN while NaN is stored counts as
                // unchanged and raises no event.
                if (value.Equals(ProjectSettingsModel.CalibrationWidth))
                    return;

                ProjectSettingsModel.CalibrationWidth = value;
                OnPropertyChanged();
                OnPropertyChanged("CalibrationHeight");
            }
        }

        public ProjectCalibrationUnit CalibrationUnitType
        {
            get => ProjectSettingsModel.CalibrationUnitType;
            set
            {
                if (value == ProjectSettingsModel.CalibrationUnitType)
                    return;

                ProjectSettingsModel.CalibrationUnitType = value;
                OnPropertyChanged();
                // CalibrationUnit is looked up from this value, so its bindings are refreshed too.
                OnPropertyChanged("CalibrationUnit");
            }
        }

        public string CalibrationUnit
        {
            get => UnitTypeTranslations[this.CalibrationUnitType];
        }

        public PageLayout LayoutType
        {
            get => ProjectSettingsModel.LayoutType;
            set 
            {
                if (value == ProjectSettingsModel.LayoutType)
                    return;
                // The old layout must be saved before the model is overwritten, because
                // ValidateOrientation compares it with the new one; saving it afterwards would
                // make both equal and skip the swap.
                this.m_lastLayoutType = ProjectSettingsModel.LayoutType;
                ProjectSettingsModel.LayoutType = value;
                OnPropertyChanged();
                // Any swap made here goes through the Height and Width setters, which raise their
                // own notifications.
                this.ValidateOrientation();
            }
        }

        public bool ShowGrid
        {
            get => ProjectSettingsModel.ShowGrid;
            set
            {
                if (value == ProjectSettingsModel.ShowGrid)
                    return;

                ProjectSettingsModel.ShowGrid = value;
                OnPropertyChanged();
            }
        }

        public bool SnapToGrid
        {
            get => ProjectSettingsModel.SnapToGrid;
            set
            {
                if (value == ProjectSettingsModel.SnapToGrid)
                    return;

                ProjectSettingsModel.SnapToGrid = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Determines if a page should be created as a multi-page Images
        /// </summary>
        public bool IsMultiPage
        {
            // No equality check and no PropertyChanged, so bindings are not told when this
            // changes.
            get => ProjectSettingsModel.IsMultiPage;
            set => ProjectSettingsModel.IsMultiPage = value;
        }

        #region Helper Methods

        /// <summary>
        /// Makes the desired sizes Vertical/Horizontal after changing page orientation
        /// and aligns the Width/Height sizes
        /// </summary>
        private void ValidateOrientation()
        {
            //--If its portrait and that orientation was chosen and the sizes were still landscape, invert sizes 
            if ((this.m_lastLayoutType == PageLayout.Portrait && ProjectSettingsModel.LayoutType == PageLayout.Landscape && this.Height > this.Width)
                || (this.m_lastLayoutType == PageLayout.Landscape && ProjectSettingsModel.LayoutType == PageLayout.Portrait && this.Height < this.Width))
            {
                // E.g. Portrait to Landscape with Height 1100, Width 850: Height is set to 850,
                // then Width to the saved 1100. Equal sizes or any other pair of old and new
                // layouts leave the sizes alone.
                var oldHeight = this.Height;
                this.Height = this.Width;
                this.Width = oldHeight;
            }
        }
        #endregion

        #region Page Properties
        public List<DrawPageSerializableModel> Pages
        {
            // Returns the model's own list object, so items added through it change the model
            // directly; neither accessor raises PropertyChanged.
            get => ProjectSettingsModel.Pages;
            set => ProjectSettingsModel.Pages = value;
        }
        #endregion Page Properties

        /// <summary>
        /// Kept in this class, not in the model; the setter raises PropertyChanged on every
        /// assignment, even of the same value.
        /// </summary>
        private bool _freezeNewProjectWindow = false;
        public bool NewProjectWindowFreeze 
        { 
            get { return this._freezeNewProjectWindow; } 
            set 
            {
                this._freezeNewProjectWindow = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Like the freeze flag, lives outside the model and notifies on every set.
        /// </summary>
        private bool _newProjectWindowIsCancellingImageLoad = false;
        public bool NewProjectWindowShowCancel 
        { 
            get 
            {
                return this._newProjectWindowIsCancellingImageLoad;
            }
            set 
            {
                this._newProjectWindowIsCancellingImageLoad = value;
                OnPropertyChanged();
            }
        }

        #region INotifyPropertyChanged Methods

        /// <summary>
        /// The event deceleration for property changed from the INotifyPropertyChanged interface.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Signals the UI to update the ui based on the property
        /// </summary>
        /// <param name="propertyName">String value as the name of the property to update</param>
        protected virtual void OnPropertyChanged(
            [CallerMemberName] string propertyName = null)
        {
            // The local copy makes the null check and the call use the same delegate list;
            // propertyName is filled by CallerMemberName when a setter passes no argument.
            var handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

    }
}
