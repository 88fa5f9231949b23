/*
 * Maps stored presets to editable preset view models and back. ToViewModel builds the target view
 * model through one of two factory delegates kept in static fields, so Initialize must run before
 * any conversion. ToModel reads the target back and copies the connection fields only for a remote
 * target. The password is kept encrypted in the model and as a SecureString in the view model, and
 * CryptoLib converts between the two on each pass.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core.Core;
using Valvaria.Merger.App.Features.MergeConfigurator;
using Valvaria.Merger.App.Settings.Model;
using Valvaria.Project.Connection;
using Valvaria.Project.VxProjectBase.Helpers;

namespace Valvaria.Merger.App.Features.Common;

/// <summary>
/// Turns stored presets into view models and back. Local database types get a local target view
/// model, SQL Server a remote one; the factories are set once at start-up by the container.
/// </summary>
internal static class PresetViewModelConverter
{
    private static TargetLocalDatabaseViewModel.Factory _localFactory;
    private static TargetRemoteDatabaseViewModel.Factory _remoteFactory;

    public static void Initialize(TargetLocalDatabaseViewModel.Factory localFactory, TargetRemoteDatabaseViewModel.Factory remoteFactory)
    {
        _localFactory = localFactory;
        _remoteFactory = remoteFactory;
    }

    public static IEnumerable<PresetViewModel> ToViewModel(this IEnumerable<PresetModel> models) => models.Select(ToViewModel);

    public static PresetViewModel ToViewModel(this PresetModel model)
    {
        TargetDatabaseViewModelBase target;
        if (model.DatabaseType == DatabaseType.SqlServer)
        {
            var remote = _remoteFactory(model.DatabaseType);
            remote.ServerName = model.ServerName ?? string.Empty;
            remote.ServiceName = model.ServiceName ?? string.Empty;
            remote.Username = model.Username ?? string.Empty;
            // An empty or missing stored password becomes an empty SecureString and is not
            // decrypted. ToModel maps an empty password back to null, so a preset without a
            // password goes from null to empty and back to null.
            remote.Password = (string.IsNullOrEmpty(model.EncryptedPassword) ? string.Empty : CryptoLib.DecryptString(model.EncryptedPassword)).ToSecureString();
            remote.DatabaseName = model.DatabaseName ?? string.Empty;
            target = remote;
        }
        else
        {
            target = _localFactory(model.DatabaseType);
        }

        target.ProjectName = model.ProjectName ?? string.Empty;
        // Only a stored path replaces the path the factory set. An empty one keeps that default,
        // which for a local target is the Valvaria_Projects folder under My Documents.
        if (!string.IsNullOrEmpty(model.ProjectPath))
            target.ProjectPath = model.ProjectPath;
        target.CanOverwriteProjectData = model.CanOverwriteProjectData;
        // The remote ProjectName setter copies the name into an empty database name; the stored
        // database name wins.
        if (target is TargetRemoteDatabaseViewModel remoteTarget && !string.IsNullOrEmpty(model.DatabaseName))
            remoteTarget.DatabaseName = model.DatabaseName;

        return new PresetViewModel
        {
            Id = model.Id,
            Name = model.Name,
            IsSourceDatabasePreset = model.IsSourceDatabasePreset,
            TargetDatabaseViewModel = target
        };
    }

    public static PresetModel ToModel(this PresetViewModel viewModel)
    {
        var target = viewModel.TargetDatabaseViewModel;
        var model = new PresetModel
        {
            Id = viewModel.Id,
            Name = viewModel.Name,
            IsSourceDatabasePreset = viewModel.IsSourceDatabasePreset,
            DatabaseType = target.DatabaseType,
            ProjectName = target.ProjectName,
            ProjectPath = target.ProjectPath,
            CanOverwriteProjectData = target.CanOverwriteProjectData
        };

        // Local targets carry only the common fields, so their server, service, user, database
        // name and password stay unset in the model.
        if (target is TargetRemoteDatabaseViewModel remote)
        {
            model.ServerName = remote.ServerName;
            model.ServiceName = remote.ServiceName;
            model.Username = remote.Username;
            model.DatabaseName = remote.DatabaseName;
            string password = remote.Password.ToInsecureString();
            model.EncryptedPassword = password.Length == 0 ? null : CryptoLib.EncryptString(password);
        }

        return model;
    }
}
