using System;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.Database
{
	/// <summary>An open project: its folder, its user and meta database and its templates.</summary>
	public partial class WCProject
	{
		/// <summary>Extension of the project database files a new project gets.</summary>
		public const string DatabaseExtension = ".db3";

		/// <summary>Folder of the project's databases inside the project folder.</summary>
		public const string DatabaseFolderName = "DB";

		public WCProject(UserDatabase userDatabase)
		{
			UserDatabase = userDatabase ?? throw new ArgumentNullException(nameof(userDatabase));
			string databaseFolder = Path.GetDirectoryName(Path.GetFullPath(userDatabase.Connector.FileName ?? throw new NotSupportedException("Only file based project databases have a project folder.")));
			ProjectPath = string.Equals(Path.GetFileName(databaseFolder), DatabaseFolderName, StringComparison.OrdinalIgnoreCase) ? Path.GetDirectoryName(databaseFolder) : databaseFolder;
			Guid? templateId = ThisProject?.PRJ_DefTemplate_REF;
			// The default job's templates, else the project's.
			JOB job = GetSelectedOrDefaultJob();
			WCTemplate Template(Guid? id) => (id ?? templateId) is Guid t ? TemplateCatalogProvider.GetWCTemplate(t) : null;
			CurrentTemplateSection = Template(job?.JOB_DefSectionTpl_REF);
			CurrentTemplateNode = Template(job?.JOB_DefNodeTpl_REF);
			CurrentTemplateLateral = Template(job?.JOB_DefLateralTpl_REF);
		}

		/// <summary>The project the program works on; null while none is open.</summary>
		public static WCProject CurrentProject { get; private set; }

		/// <summary>The project folder (the parent of the DB folder).</summary>
		public string ProjectPath { get; }

		public UserDatabase UserDatabase { get; }

		/// <summary>The project's meta database (null when its file is missing).</summary>
		public MetaDatabase MetaDatabase => UserDatabase.MetaDatabase;

		public SystemDatabase SystemDatabase { get; set; }

		/// <summary>The project's (first not deleted) PROJECT row.</summary>
		public PROJECT ThisProject => UserDatabase.ExecuteFunc(context => context.PROJECT.FirstOrDefault(p => p.PRJ_Deleted == null));

		public WCTemplate CurrentTemplateSection { get; set; }

		public WCTemplate CurrentTemplateNode { get; set; }

		public WCTemplate CurrentTemplateLateral { get; set; }

		/// <summary>Makes this project the current one.</summary>
		public void SetCurrent()
		{
			CurrentProject = this;
		}

		/// <summary>Opens the SQLite project database file and makes it the current project.</summary>
		public static WCProject Open(string databaseFile)
		{
			if (!File.Exists(databaseFile))
			{
				throw new FileNotFoundException("The project database does not exist.", databaseFile);
			}

			var project = new WCProject(new UserDatabase(DataConnector.ForSqliteFile(databaseFile), false));
			project.SetCurrent();
			return project;
		}

		/// <summary>
		/// Creates a project in projectFolder: DB/&lt;key&gt;.db3 from the shipped schema with its
		/// PROJECT row, and the meta database DB/&lt;key&gt;_Meta.db3 beside it; then opens it.
		/// An existing project database is refused.
		/// </summary>
		public static WCProject Create(string projectFolder, string projectKey, Guid? templateId = null)
		{
			if (string.IsNullOrWhiteSpace(projectKey) || projectKey.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
			{
				throw new ArgumentException("The project key must be a valid file name.", nameof(projectKey));
			}

			string databaseFolder = Path.Combine(projectFolder, DatabaseFolderName);
			string userFile = Path.Combine(databaseFolder, projectKey + DatabaseExtension);
			string metaFile = Path.Combine(databaseFolder, projectKey + UserDatabase.MetaSuffix + DatabaseExtension);
			if (!ProjectDatabaseSchema.CreateSqliteDatabase(userFile, EntityModel.User))
			{
				throw new IOException($"The project database '{userFile}' exists already.");
			}

			ProjectDatabaseSchema.CreateSqliteDatabase(metaFile, EntityModel.Meta);
			using (var userDatabase = new UserDatabase(DataConnector.ForSqliteFile(userFile), false))
			{
				userDatabase.ExecuteAction(context => context.PROJECT.AddObject(new PROJECT
				{
					PRJ_PK = Guid.NewGuid(),
					PRJ_Key = projectKey,
					PRJ_Date = DateTime.Now,
					PRJ_DefTemplate_REF = templateId,
					PRJ_Path = projectFolder,
				}));
				if (templateId.HasValue)
				{
					userDatabase.ExecuteAction(context => context.JOB.AddObject(DefaultJob(templateId.Value)));
				}
				userDatabase.Commit();
				userDatabase.SetMetaDbInfo(DataConnector.ForSqliteFile(metaFile), Guid.Empty);
			}

			return Open(userFile);
		}

		/// <summary>
		/// The default inspection job of a project made with the template: the catalogs of the
		/// template catalog of the standard (base and custom type, country, language) of the catalog
		/// listing the template, each with the template, else its catalog's first.
		/// </summary>
		private static JOB DefaultJob(Guid templateId)
		{
			var catalogs = TemplateCatalogProvider.Instance.CatalogHeaders;
			CatalogHeader own = catalogs.FirstOrDefault(c => c.Entries.Any(e => e.TemplateId == templateId));
			CatalogHeader Catalog(string objectType) => own == null ? null : catalogs.FirstOrDefault(c => c.CAT_ObjectType == objectType
				&& c.CAT_BaseType == own.CAT_BaseType && c.CAT_CustomType == own.CAT_CustomType && c.CAT_Country == own.CAT_Country && c.CAT_Language == own.CAT_Language);
			Guid? Template(CatalogHeader catalog) => catalog == null ? templateId : catalog.Entries.Any(e => e.TemplateId == templateId) ? templateId : catalog.Entries.FirstOrDefault()?.TemplateId;
			CatalogHeader section = Catalog("SEC"), node = Catalog("NOD"), lateral = Catalog("LAT") ?? section;
			return new JOB
			{
				JOB_PK = Guid.NewGuid(),
				JOB_Key = "01",
				JOB_Type = "TVI",
				JOB_Date = DateTime.Today,
				JOB_IsDefault = true,
				JOB_DefSectionCat_REF = section?.CAT_PK,
				JOB_DefSectionTpl_REF = Template(section),
				JOB_DefNodeCat_REF = node?.CAT_PK,
				JOB_DefNodeTpl_REF = Template(node),
				JOB_DefLateralCat_REF = lateral?.CAT_PK,
				JOB_DefLateralTpl_REF = Template(lateral),
			};
		}
	}
}
