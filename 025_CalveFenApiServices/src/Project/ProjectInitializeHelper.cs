/*
 * Initializes a newly created project: it opens the project, project-meta and global-meta data
 * contexts through the factory, then fills in the PROJECT row, adds a default TVI job, copies
 * reference data from the global meta database into the project meta database, and links the job
 * to a default contractor. It also copies participant logo files and clears the participants'
 * default flags. ExecuteAsync runs these steps in a fixed order and saves between them, because
 * later queries read rows that earlier saves wrote. Any exception stops the sequence and is
 * returned as a failed response, and steps already saved are not rolled back here.
 */
using TORLATIX.Core.Core;
using Microsoft.EntityFrameworkCore;
using CalveFen.Api.DataServices.Helpers.Interfaces;
using CalveFen.Api.FeatureInterfaces.Project;
using CalveFen.Data.Interfaces;
using CalveFen.Data.Model.Legacy.WCMETA;
using CalveFen.Data.Model.Legacy.WCUSER;
using DatabaseType = CalveFen.Api.FeatureInterfaces.Types.DatabaseType;
using ProjectInitializeRequest = CalveFen.Api.FeatureInterfaces.Project.ProjectInitializeRequest;
using ProjectInitializeResponse = CalveFen.Api.FeatureInterfaces.Project.ProjectInitializeResponse;
using WCMETA = CalveFen.Data.Model.Legacy.WCMETA;
using WCUSER = CalveFen.Data.Model.Legacy.WCUSER;

using Microsoft.Extensions.Logging;

namespace CalveFen.Api.Services.Project;

/// <summary>
/// Orchestrates project initialization using the data contexts created via IDataContextHelperFactory.
/// </summary>
public static class ProjectInitializeHelper
{
    /// <summary>
    /// Type codes written into new JOB, PROJECT and JOBPX rows; the contractor code also limits
    /// which global participants are copied and which one is linked to the job.
    /// </summary>
    private const string JOB_TYPE_TVI = "TVI";
    private const string PROJECT_TYPE_PUBLIC = "PUB";
    private const string PARTICIPANT_TYPE_CONTRACTOR = "CON";

    /// <summary>
    /// Failures inside the try block are not thrown to the caller; they are logged and reported
    /// through response.ApiCall, and the origin GUIDs are set only on success.
    /// </summary>
    public static async Task<ProjectInitializeResponse> ExecuteAsync(
        ProjectInitializeRequest request,
        ILogger logger,
        IDataContextHelperFactory dataContextHelperFactory)
    {
        // The request id is copied before the try block so that a failed response can still be
        // matched to its call.
        var response = new ProjectInitializeResponse
        {
            ApiCall = new CalveFen.Api.FeatureInterfaces.ApiResponse { RequestId = request.ApiCall.Id }
        };

        try
        {
            var helper = dataContextHelperFactory.Create();
            var projectContext = helper.CreateDataContext(request.DbConnectionInfo, request.MetaDbConnectionInfo, request.GlobalMetaDbConnectionInfo, logger);

            var dataProvider = projectContext.DataProvider;

            // Both origin GUIDs are read before anything is written, so a database with no version
            // row fails without any changes.
            var projectOriginId = GetOriginGuid(dataProvider);

            var metaOriginId = GetMetaOriginGuid(dataProvider);

            var projectRecord = SetProjectRecord(dataProvider, request, projectOriginId, metaOriginId);

            // The meta connection details go onto the same project entity before the first save,
            // so one save writes the record and its connection data together.
            SetMetaDbInfo(projectRecord, request.MetaDbConnectionInfo);

            await dataProvider.SaveChangesLegacyAsync(DataContextCategory.Project);

            CreateDefaultTviJob(dataProvider, request.Standard);

            // The job is saved before the contractor step because that step queries the JOB set in
            // the database to find it.
            await dataProvider.SaveChangesLegacyAsync(DataContextCategory.Project);

            // The sync saves the project meta context itself, so the copied default contractors
            // are already in the database when the next step queries them.
            await SyncGlobalMetaToProjectMetaAsync(dataProvider);
            
            // This step must run before ClearParticipantDefaults, because it selects the
            // contractor by its default flag.
            AssignDefaultContractorToJob(dataProvider);

            // Writes the new JOBPX link and any removed old link in one project save.
            await dataProvider.SaveChangesLegacyAsync(DataContextCategory.Project);

            // File copying is not part of any save; an IO error other than ArgumentException
            // aborts initialization after the earlier saves.
            CopyParticipantLogos(dataProvider, request.LogoSourcePath, request.ProjectPath);

            ClearParticipantDefaults(dataProvider);

            // This final project-meta save writes the cleared default flags.
            await dataProvider.SaveChangesLegacyAsync(DataContextCategory.ProjectMeta);

            response.ProjectOriginId = projectOriginId;
            response.MetaOriginId = metaOriginId;
            response.ApiCall.IsSuccess = true;
            response.ApiCall.Message = "Project initialized successfully.";
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Error during project initialization for '{ProjectName}'", request.ProjectName);
            response.ApiCall.IsSuccess = false;
            response.ApiCall.Message = ex.Message;
        }

        return response;
    }

    /// <summary>
    /// Reads the first USRVER row of the project database; the project database must already
    /// contain a version row with a GUID, otherwise initialization stops here.
    /// </summary>
    private static Guid GetOriginGuid(IWCv2DataProvider dataProvider)
    {
        var version = dataProvider.GetLegacyEntitySet<USRVER>(DataContextCategory.Project).FirstOrDefault();

        if (version?.VER_GUID == null)
            throw new InvalidOperationException("User database origin GUID must not be null.");

        return version.VER_GUID ?? Guid.NewGuid();
    }
    /// <summary>
    /// Same rule as GetOriginGuid, applied to the first METAVER row of the project meta database.
    /// </summary>
    private static Guid GetMetaOriginGuid(IWCv2DataProvider dataProvider)
    {
        var version = dataProvider.GetLegacyEntitySet<METAVER>(DataContextCategory.ProjectMeta).FirstOrDefault();

        if (version?.VER_GUID == null)
            throw new InvalidOperationException("Meta database origin GUID must not be null.");

        return version.VER_GUID ?? Guid.NewGuid();
    }

    /// <summary>
    /// Reuses the first existing PROJECT row or creates a new one, then overwrites every field
    /// listed below, so a second run updates that row rather than adding another. Only a new row is
    /// passed to AddLegacyEntity.
    /// </summary>
    private static PROJECT SetProjectRecord(
        IWCv2DataProvider dataProvider,
        ProjectInitializeRequest request,
        Guid projectOriginId, Guid metaOriginId)
    {
        var project = dataProvider.GetLegacyEntitySet<PROJECT>(DataContextCategory.Project)?.FirstOrDefault();
        var addProject = project == null;

        if (project == null)
        {
            project = new PROJECT();
        }

        // The project key is set to the user database origin GUID, so the ProjectOriginId in the
        // response also identifies this row.
        project.PRJ_PK = projectOriginId;
        project.PRJ_Key = request.ProjectName;
        project.PRJ_Type = PROJECT_TYPE_PUBLIC;
        // With no Standard in the request, country, language and default template stay null.
        project.PRJ_Country = request.Standard?.Country;
        project.PRJ_Language = request.Standard?.Language;
        project.PRJ_Usage = 0;
        project.PRJ_Status = 0;
        project.PRJ_Path = request.ProjectPath;
        project.PRJ_Version = "1.0.0.0";
        project.PRJ_Owner = request.OwnerUserName;
        project.PRJ_MetaOrigin_REF = metaOriginId;
        project.PRJ_DefTemplate_REF = request.Standard?.SectionTemplateId;
        project.PRJ_SystemCoordinate = request.ProjectionSystemWkt;
        project.PRJ_CoordSys = request.ProjectionSystemEpsg;
        // Local server time, not UTC.
        project.PRJ_Date = DateTime.Now;
        if (addProject)
            dataProvider.AddLegacyEntity(project, DataContextCategory.Project);

        return project;
    }

    /// <summary>
    /// metaConnectionInfo is dereferenced directly and must not be null; an empty or null password
    /// is stored as null, and any other password is stored encrypted by CryptoLib.
    /// </summary>
    private static void SetMetaDbInfo(PROJECT project, FeatureInterfaces.Types.DataConnectionInfo metaConnectionInfo)
    {
        var (dbType, server, service, authentication) = ParseMetaDbConnectionInfo(metaConnectionInfo);
        project.PRJ_MetaDatabaseType = dbType;
        project.PRJ_MetaServerOrPath = server;
        project.PRJ_MetaService = service;
        project.PRJ_MetaDatabase = metaConnectionInfo.DatabaseName;
        project.PRJ_MetaUser = metaConnectionInfo.UserName;
        project.PRJ_MetaPassword = string.IsNullOrEmpty(metaConnectionInfo.Password)
            ? null
            : CryptoLib.EncryptString(metaConnectionInfo.Password!);
        project.PRJ_MetaAuthentication = authentication;
    }

    /// <summary>
    /// For SQL Server, a data source of "HOST\INST" without integrated security gives ("MSSQL",
    /// "HOST", "INST", 2), and with integrated security gives authentication 1. Any other database
    /// type gives "SQLITE", the data source unchanged, no service, and authentication 1 or 0.
    /// </summary>
    internal static (string DbType, string Server, string? Service, int Authentication) ParseMetaDbConnectionInfo(
        FeatureInterfaces.Types.DataConnectionInfo metaConnectionInfo)
    {
        var dbType = metaConnectionInfo.DatabaseType == DatabaseType.SqlServer ? "MSSQL" : "SQLITE";
        var server = metaConnectionInfo.Datasource;
        string? service = null;
        var authentication = metaConnectionInfo.UseIntegratedSecurity ? 1 : 0;

        if (metaConnectionInfo.DatabaseType == DatabaseType.SqlServer)
        {
            if (server?.Contains('\\') == true)
            {
                // The service is taken before server is shortened, and the split is at the first
                // backslash, so "a\b\c" gives server "a" and service "b\c".
                service = server[(server.IndexOf('\\') + 1)..];
                server = server[..server.IndexOf('\\')];
            }
            if (!metaConnectionInfo.UseIntegratedSecurity)
            {
                authentication = 2;
            }
        }

        return (dbType, server!, service, authentication);
    }

    /// <summary>
    /// Adds a new default job with key "01" on every call, without looking for an existing one.
    /// </summary>
    private static void CreateDefaultTviJob(
        IWCv2DataProvider dataProvider,
        FeatureInterfaces.Project.Model.InspectionStandard? standard)
    {
        var job = new JOB
        {
            JOB_PK = Guid.NewGuid(),
            JOB_Key = "01",
            JOB_Type = JOB_TYPE_TVI,
            JOB_Date = DateTime.Today,
            JOB_IsDefault = true,
            JOB_DefInspName = "Inspection.1",
        };

        // Without a standard, the default catalog and template references of the job stay unset.
        if (standard != null)
        {
            job.JOB_DefSectionCat_REF = standard.SectionCatalogId;
            job.JOB_DefSectionTpl_REF = standard.SectionTemplateId;
            job.JOB_DefLateralCat_REF = standard.LateralCatalogId;
            job.JOB_DefLateralTpl_REF = standard.LateralTemplateId;
            job.JOB_DefNodeCat_REF = standard.NodeCatalogId;
            job.JOB_DefNodeTpl_REF = standard.NodeTemplateId;
        }

        dataProvider.AddLegacyEntity(job, DataContextCategory.Project);
    }

    /// <summary>
    /// Copies legacy meta data (EQUIPMENT, OPERATOR, PARTICIPANT, WORKPROC, WORKGROUP, WGEQX, WGOPX)
    /// from the global meta DB into the project's meta DB.
    /// </summary>
    private static async Task SyncGlobalMetaToProjectMetaAsync(IWCv2DataProvider dataProvider)
    {
        // Sync EQUIPMENT (not deleted rows not already in project meta)
        var existingEquipmentPks = await dataProvider.GetLegacyEntitySet<WCMETA.EQUIPMENT>(DataContextCategory.ProjectMeta).Select(t => t.EQ_PK).ToListAsync();
        // For each table, the keys already in project meta are loaded first, and the global query
        // then skips deleted rows and those keys, so a rerun copies only what is missing.
        // AsNoTracking keeps the global context from tracking the rows that are then added as new
        // rows to project meta.
        var equipmentFromGlobal = await dataProvider.GetLegacyEntitySet<WCMETA.EQUIPMENT>(DataContextCategory.GlobalMeta)
            .AsNoTracking()
            .Where(t => t.EQ_Deleted == null && !existingEquipmentPks.Contains(t.EQ_PK))
            .ToListAsync();
        if (equipmentFromGlobal.Count > 0)
        {
            dataProvider.AddLegacyEntities(equipmentFromGlobal, DataContextCategory.ProjectMeta);
        }

        // Sync OPERATOR
        var existingOperatorPks = await dataProvider.GetLegacyEntitySet<WCMETA.OPERATOR>(DataContextCategory.ProjectMeta).Select(t => t.OP_PK).ToListAsync();
        var operatorsFromGlobal = await dataProvider.GetLegacyEntitySet<WCMETA.OPERATOR>(DataContextCategory.GlobalMeta)
            .AsNoTracking()
            .Where(t => t.OP_Deleted == null && !existingOperatorPks.Contains(t.OP_PK))
            .ToListAsync();
        if (operatorsFromGlobal.Count > 0)
        {
            dataProvider.AddLegacyEntities(operatorsFromGlobal, DataContextCategory.ProjectMeta);
        }

        // Sync PARTICIPANT (non-deleted, default contractor(s))
        var existingParticipantPks = await dataProvider.GetLegacyEntitySet<WCMETA.PARTICIPANT>(DataContextCategory.ProjectMeta).Select(t => t.P_PK).ToListAsync();
        // Only non-deleted default contractors are copied, which is the set
        // AssignDefaultContractorToJob later searches.
        var participantsFromGlobal = await dataProvider.GetLegacyEntitySet<WCMETA.PARTICIPANT>(DataContextCategory.GlobalMeta)
            .AsNoTracking()
            .Where(t => t.P_Deleted == null && t.P_IsDefault == true && t.P_Type == PARTICIPANT_TYPE_CONTRACTOR
                        && !existingParticipantPks.Contains(t.P_PK))
            .ToListAsync();
        if (participantsFromGlobal.Count > 0)
        {
            dataProvider.AddLegacyEntities(participantsFromGlobal, DataContextCategory.ProjectMeta);
        }

        // Sync WORKPROC
        var existingWorkProcPks = await dataProvider.GetLegacyEntitySet<WCMETA.WORKPROC>(DataContextCategory.ProjectMeta).Select(t => t.WP_PK).ToListAsync();
        var workProcFromGlobal = await dataProvider.GetLegacyEntitySet<WCMETA.WORKPROC>(DataContextCategory.GlobalMeta)
            .AsNoTracking()
            .Where(t => t.WP_Deleted == null && !existingWorkProcPks.Contains(t.WP_PK))
            .ToListAsync();
        if (workProcFromGlobal.Count > 0)
        {
            dataProvider.AddLegacyEntities(workProcFromGlobal, DataContextCategory.ProjectMeta);
        }

        // Sync WORKGROUP
        var existingWorkGroupPks = await dataProvider.GetLegacyEntitySet<WCMETA.WORKGROUP>(DataContextCategory.ProjectMeta).Select(t => t.WG_PK).ToListAsync();
        var workGroupFromGlobal = await dataProvider.GetLegacyEntitySet<WCMETA.WORKGROUP>(DataContextCategory.GlobalMeta)
            .AsNoTracking()
            .Where(t => t.WG_Deleted == null && !existingWorkGroupPks.Contains(t.WG_PK))
            .ToListAsync();
        if (workGroupFromGlobal.Count > 0)
        {
            dataProvider.AddLegacyEntities(workGroupFromGlobal, DataContextCategory.ProjectMeta);
        }

        // This save commits the five parent tables before any cross-reference row is added.
        await dataProvider.SaveChangesLegacyAsync(DataContextCategory.ProjectMeta);

        // Cross-reference tables (must be saved separately after parent PKs exist)
        var existingWgopxPks = await dataProvider.GetLegacyEntitySet<WCMETA.WGOPX>(DataContextCategory.ProjectMeta).Select(t => t.WGOPX_PK).ToListAsync();
        // Link rows have no deleted filter; every link row missing from project meta is copied.
        var wgopxFromGlobal = await dataProvider.GetLegacyEntitySet<WCMETA.WGOPX>(DataContextCategory.GlobalMeta)
            .AsNoTracking()
            .Where(t => !existingWgopxPks.Contains(t.WGOPX_PK))
            .ToListAsync();
        if (wgopxFromGlobal.Count > 0)
        {
            dataProvider.AddLegacyEntities(wgopxFromGlobal, DataContextCategory.ProjectMeta);
        }
        await dataProvider.SaveChangesLegacyAsync(DataContextCategory.ProjectMeta);

        var existingWgeqxPks = await dataProvider.GetLegacyEntitySet<WCMETA.WGEQX>(DataContextCategory.ProjectMeta).Select(t => t.WGEQX_PK).ToListAsync();
        var wgeqxFromGlobal = await dataProvider.GetLegacyEntitySet<WCMETA.WGEQX>(DataContextCategory.GlobalMeta)
            .AsNoTracking()
            .Where(t => !existingWgeqxPks.Contains(t.WGEQX_PK))
            .ToListAsync();
        if (wgeqxFromGlobal.Count > 0)
        {
            dataProvider.AddLegacyEntities(wgeqxFromGlobal, DataContextCategory.ProjectMeta);
        }
        // Each link table gets its own save, so a failure on WGEQX leaves the WGOPX rows already
        // committed.
        await dataProvider.SaveChangesLegacyAsync(DataContextCategory.ProjectMeta);
    }

    /// <summary>
    /// Creates a JOBPX link between the default TVI job and the first default contractor
    /// found in the project meta DB.
    /// </summary>
    private static void AssignDefaultContractorToJob(IWCv2DataProvider dataProvider)
    {
        // FirstOrDefault has no ordering, so if several default contractors exist, which one is
        // linked is not defined by this query.
        var contractor = dataProvider.GetLegacyEntitySet<WCMETA.PARTICIPANT>(DataContextCategory.ProjectMeta)
            .Where(p => p.P_Deleted == null && p.P_IsDefault == true && p.P_Type == PARTICIPANT_TYPE_CONTRACTOR)
            .FirstOrDefault();

        // With no contractor or no TVI job the method returns quietly and the job keeps no
        // contractor link.
        if (contractor == null)
            return;

        var defaultJob = dataProvider.GetLegacyEntitySet<WCUSER.JOB>(DataContextCategory.Project)
            .Where(j => j.JOB_Deleted == null && j.JOB_Type == JOB_TYPE_TVI)
            .FirstOrDefault();

        if (defaultJob == null)
            return;

        // Remove any existing contractor link for this job
        var existing = dataProvider.GetLegacyEntitySet<WCUSER.JOBPX>(DataContextCategory.Project)
            .FirstOrDefault(j => j.JPX_Job_FK == defaultJob.JOB_PK && j.JPX_Type == PARTICIPANT_TYPE_CONTRACTOR);
        // The old link is removed and the new one added in the same tracked change set, so the job
        // ends with a single contractor link after the save in ExecuteAsync.
        if (existing != null)
            dataProvider.RemoveLegacyEntity(existing, DataContextCategory.Project);

        var jobPartner = new WCUSER.JOBPX
        {
            JPX_PK = Guid.NewGuid(),
            JPX_Job_FK = defaultJob.JOB_PK,
            JPX_Participant_REF = contractor.P_PK,
            JPX_Type = PARTICIPANT_TYPE_CONTRACTOR
        };

        dataProvider.AddLegacyEntity(jobPartner, DataContextCategory.Project);
    }

    /// <summary>
    /// Copies participant logo files from the logo source directory to the project Misc/Logo directory.
    /// </summary>
    private static void CopyParticipantLogos(IWCv2DataProvider dataProvider, string? logoSourcePath, string projectPath)
    {
        // Logos are skipped completely when either path is missing; the target folder is
        // projectPath/Misc/Logo.
        if (string.IsNullOrEmpty(logoSourcePath) || string.IsNullOrEmpty(projectPath))
            return;

        var projectLogoPath = Path.Combine(projectPath, "Misc", "Logo");
        if (!Directory.Exists(projectLogoPath))
            Directory.CreateDirectory(projectLogoPath);

        // Every participant in project meta with a non-blank logo name is included, not only the
        // ones copied by the sync.
        var participants = dataProvider.GetLegacyEntitySet<WCMETA.PARTICIPANT>(DataContextCategory.ProjectMeta)
            .Where(p => p.P_LogoFile != null && p.P_LogoFile.Trim() != "")
            .ToList();

        foreach (var participant in participants)
        {
            try
            {
                var sourceFile = Path.Combine(logoSourcePath, participant.P_LogoFile!);
                // A logo that is missing from the source folder is skipped without an error.
                if (!File.Exists(sourceFile))
                    continue;

                var distFile = Path.Combine(projectLogoPath, participant.P_LogoFile!);
                // Source and target can resolve to the same file, compared ignoring case; deleting
                // the target would then delete the source.
                if (string.Equals(Path.GetFullPath(sourceFile), Path.GetFullPath(distFile), StringComparison.OrdinalIgnoreCase))
                    continue;
                // File.Copy without overwrite throws if the target exists, so an existing target
                // is deleted first; the read-only bit is cleared because File.Delete fails on
                // read-only files.
                if (File.Exists(distFile))
                {
                    RemoveReadOnlyAttribute(distFile);
                    File.Delete(distFile);
                }
                File.Copy(sourceFile, distFile);
            }
            catch (ArgumentException)
            {
                // Has no logo or invalid path
            }
        }
    }

    /// <summary>
    /// Clears the default flag from all project meta participants.
    /// </summary>
    private static void ClearParticipantDefaults(IWCv2DataProvider dataProvider)
    {
        // The entities are tracked, so setting the flag here is written by the final project-meta
        // save in ExecuteAsync.
        var defaults = dataProvider.GetLegacyEntitySet<WCMETA.PARTICIPANT>(DataContextCategory.ProjectMeta)
            .Where(p => p.P_IsDefault != false)
            .ToList();

        foreach (var participant in defaults)
        {
            participant.P_IsDefault = false;
        }
    }

    private static void RemoveReadOnlyAttribute(string filePath)
    {
        var attributes = File.GetAttributes(filePath);
        if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
        {
            // Only the read-only bit is cleared; every other attribute is kept.
            File.SetAttributes(filePath, attributes & ~FileAttributes.ReadOnly);
        }
    }
}
