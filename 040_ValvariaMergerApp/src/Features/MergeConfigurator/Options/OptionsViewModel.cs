/*
 * Holds the merge options shown in the configurator and moves them between the settings store and
 * bindable properties. The constructor loads settings once through SettingsService.Get.
 * RememberPreviousMerge is read first, because every other value is taken from settings only when
 * it is true and is otherwise reset to a fixed default. Properties raise change notifications
 * through SetProperty, and the differential and add-only merge flags flip each other.
 * SaveOptionsToSettings writes the current values back, or only the remember flag when remembering
 * is off.
 */
using System;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;
using Valvaria.Merger.App.Settings.Model;
using Valvaria.Merger.Settings;

namespace Valvaria.Merger.App.Features.MergeConfigurator.Options
{
    internal class OptionsViewModel : ObservableObject
    {
        private readonly SettingsService _settingsService;
        private bool _ignoreDuplicatesInSingleProject;
        private bool _copyDuplicatedDataOnly;
        private Dictionary<Guid, Guid> _equivalentTemplatesAndCatalogs;
        private bool _useAddOnlyMergingForJobs;
        private bool _useDifferentialMerging;
        private bool _useAddOnlyMerging;
        private int? _commandTimeout;
        private bool _copyMediaFiles;
        private bool _rememberPreviousMerge;
        private bool _systemCoordinateValidation;
        private bool _sectionNodeKeyValidation;
        private bool _sectionReferenceValidation;
        private bool _sectionNodeTypeValidation;
        private bool _inspectionReferenceValidation;

        public OptionsViewModel(SettingsService settingsService)
        {
            _settingsService = settingsService;
            ReadOptionsFromSettings();
        }

        private void ReadOptionsFromSettings()
        {
            var settings = _settingsService.Get();

            // Must be read before the other options, since both GetOptionValue overloads check it.
            _rememberPreviousMerge = settings.RememberPreviousMerge;

            // With remembering off, every option below takes the default passed here: no command
            // timeout, true for the first group, and false for the duplicate and add-only flags.
            _commandTimeout = GetOptionValue(settings.CommandTimeout, default(int?));
            _useAddOnlyMergingForJobs = GetOptionValue(settings.UseAddOnlyMergingForJobs, true);
            _useDifferentialMerging = GetOptionValue(settings.UseDifferentialMerging, true);
            _copyMediaFiles = GetOptionValue(settings.CopyMediaFiles, true);
            _sectionNodeKeyValidation = GetOptionValue(settings.SectionNodeKeyValidation, true);
            _sectionReferenceValidation = GetOptionValue(settings.SectionReferenceValidation, true);
            _sectionNodeTypeValidation = GetOptionValue(settings.SectionNodeTypeValidation, true);
            _inspectionReferenceValidation = GetOptionValue(settings.InspectionReferenceValidation, true);
            _systemCoordinateValidation = GetOptionValue(settings.SystemCoordinateValidation, true);


            _ignoreDuplicatesInSingleProject = GetOptionValue(settings.IgnoreDuplicatesInSingleProject, false);
            _copyDuplicatedDataOnly = GetOptionValue(settings.CopyDuplicatedDataOnly, false);
            _useAddOnlyMerging = GetOptionValue(settings.UseAddOnlyMerging, false);

            // The fallback dictionary is whatever a new SettingsModel initializes. It is used when
            // remembering is off or nothing is stored.
            _equivalentTemplatesAndCatalogs = GetOptionValue(settings.EquivalentTemplatesAndCatalogs,
                new SettingsModel().EquivalentTemplatesAndCatalogs);
        }

        /// <summary>
        /// Chosen for nullable bool settings. Example: with remembering on, a stored null gives the
        /// default, while a stored false gives false even when the default is true.
        /// </summary>
        private bool GetOptionValue(bool? settingsValue, bool defaultValue)
        {
            if (!_rememberPreviousMerge || settingsValue.HasValue == false)
                return defaultValue;

            return settingsValue.Value;
        }

        /// <summary>
        /// Used for the int? timeout and the dictionary; a null stored value falls back to the
        /// default, just as a null bool? does.
        /// </summary>
        private T GetOptionValue<T>(T settingsValue, T defaultValue)
        {
            if (!_rememberPreviousMerge || settingsValue == null)
                return defaultValue;

            return settingsValue;
        }

        /// <summary>
        /// When remembering is off only that flag is written, so values saved by an earlier run stay
        /// untouched.
        /// </summary>
        public void SaveOptionsToSettings()
        {
            if (!_rememberPreviousMerge)
            {
                var storedSettings = _settingsService.Get();
                storedSettings.RememberPreviousMerge = false;
                _settingsService.Set(storedSettings);
                return;
            }

            // Remembering is on here, so every current value is stored, overwriting what an
            // earlier run saved.
            var settings = _settingsService.Get();

            settings.RememberPreviousMerge = _rememberPreviousMerge;
            settings.UseAddOnlyMergingForJobs = _useAddOnlyMergingForJobs;
            settings.UseDifferentialMerging = _useDifferentialMerging;
            settings.CopyMediaFiles = _copyMediaFiles;
            settings.SectionNodeKeyValidation = _sectionNodeKeyValidation;
            settings.SectionReferenceValidation = _sectionReferenceValidation;
            settings.SectionNodeTypeValidation = _sectionNodeTypeValidation;
            settings.InspectionReferenceValidation = _inspectionReferenceValidation;
            settings.SystemCoordinateValidation = _systemCoordinateValidation;

            settings.IgnoreDuplicatesInSingleProject = _ignoreDuplicatesInSingleProject;
            settings.CopyDuplicatedDataOnly = _copyDuplicatedDataOnly;
            settings.EquivalentTemplatesAndCatalogs = _equivalentTemplatesAndCatalogs;
            settings.UseAddOnlyMerging = _useAddOnlyMerging;
            settings.CommandTimeout = _commandTimeout;

            _settingsService.Set(settings);
        }


        public bool IgnoreDuplicatesInSingleProject
        {
            get => _ignoreDuplicatesInSingleProject;
            set => SetProperty(ref _ignoreDuplicatesInSingleProject, value);
        }

        public bool CopyDuplicatedDataOnly
        {
            get => _copyDuplicatedDataOnly;
            set => SetProperty(ref _copyDuplicatedDataOnly, value);
        }

        public Dictionary<Guid, Guid> EquivalentTemplatesAndCatalogs
        {
            get => _equivalentTemplatesAndCatalogs;
            set => SetProperty(ref _equivalentTemplatesAndCatalogs, value);
        }

        public bool UseAddOnlyMergingForJobs
        {
            get => _useAddOnlyMergingForJobs;
            set => SetProperty(ref _useAddOnlyMergingForJobs, value);
        }

        public bool UseDifferentialMerging
        {
            get => _useDifferentialMerging;
            set
            {
                // Keeps the two merge modes opposite. A change here writes the negation straight
                // into the add-only field and raises its notification, bypassing that setter so
                // the two setters never call each other.
                if (SetProperty(ref _useDifferentialMerging, value))
                {
                    _useAddOnlyMerging = !value;
                    OnPropertyChanged(nameof(UseAddOnlyMerging));
                }
            }
        }

        public bool UseAddOnlyMerging
        {
            get => _useAddOnlyMerging;
            set
            {
                // Mirror of UseDifferentialMerging: setting add-only to true turns differential
                // off. No flip happens when the value is unchanged.
                if (SetProperty(ref _useAddOnlyMerging, value))
                {
                    _useDifferentialMerging = !value;
                    OnPropertyChanged(nameof(UseDifferentialMerging));
                }
            }
        }

        public int? CommandTimeout
        {
            get => _commandTimeout;
            set => SetProperty(ref _commandTimeout, value);
        }

        public bool CopyMediaFiles
        {
            get => _copyMediaFiles;
            set => SetProperty(ref _copyMediaFiles, value);
        }

        public bool RememberPreviousMerge
        {
            get => _rememberPreviousMerge;
            // Changing this only affects what SaveOptionsToSettings writes; the values already
            // loaded are not reread.
            set => SetProperty(ref _rememberPreviousMerge, value);
        }

        public bool SystemCoordinateValidation
        {
            get => _systemCoordinateValidation;
            set => SetProperty(ref _systemCoordinateValidation, value);
        }

        public bool SectionNodeKeyValidation
        {
            get => _sectionNodeKeyValidation;
            set => SetProperty(ref _sectionNodeKeyValidation, value);
        }

        public bool SectionReferenceValidation
        {
            get => _sectionReferenceValidation;
            set => SetProperty(ref _sectionReferenceValidation, value);
        }

        public bool SectionNodeTypeValidation
        {
            get => _sectionNodeTypeValidation;
            set => SetProperty(ref _sectionNodeTypeValidation, value);
        }

        public bool InspectionReferenceValidation
        {
            get => _inspectionReferenceValidation;
            set => SetProperty(ref _inspectionReferenceValidation, value);
        }

        /// <summary>
        /// Lets the container create a fresh instance, which reads settings again in its
        /// constructor.
        /// </summary>
        public delegate OptionsViewModel Factory();
    }
}
