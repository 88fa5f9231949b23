/*
 * Generates migration SQL for temporary SQLite databases. Before delegating to the standard SQLite
 * generator, each CREATE TABLE operation is rewritten by
 * TemporaryDatabaseCreateTableOperationHandler using the static DatabaseModel, while unique
 * constraints and indexes produce no SQL at all. DatabaseModel is static, so it must be set before
 * migrations run and is shared by every instance; GetTemporaryContextOptions sets it.
 */
using Microsoft.EntityFrameworkCore.Metadata;
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.EntityFrameworkCore.Migrations.Operations.Builders;
using Valvaria.Project.Database;
using Valvaria.Project.Model;
using Valvaria.Project.VxProjectBase;

namespace Valvaria.Project.VxSqLite;

class IntermediateModelMigrationsSqlGenerator(MigrationsSqlGeneratorDependencies dependencies, IRelationalAnnotationProvider migrationsAnnotations) : SqliteMigrationsSqlGenerator(dependencies, migrationsAnnotations)
{
    public static TemporaryDatabaseModel? DatabaseModel { get; set; }

    protected override void Generate(CreateTableOperation operation, IModel? model, MigrationCommandListBuilder builder, bool terminate = true)
    {
        if (DatabaseModel == null)
        {
            // Without a model the table settings cannot be applied, so table creation stops here
            // rather than emitting unadjusted SQL.
            throw new Exception("Temporary database model not provided");
        }

        TemporaryDatabaseCreateTableOperationHandler.ApplyTemporaryDatabaseSettings(operation, DatabaseModel);

        base.Generate(operation, model, builder, terminate);
    }

    /// <summary>
    /// Empty override: unique constraints are not emitted for temporary tables.
    /// </summary>
    protected override void Generate(AddUniqueConstraintOperation operation, IModel? model, MigrationCommandListBuilder builder) { }

    /// <summary>
    /// Empty override: indexes are not created for temporary tables either.
    /// </summary>
    protected override void Generate(CreateIndexOperation operation, IModel? model, MigrationCommandListBuilder builder, bool terminate = true) { }
}
