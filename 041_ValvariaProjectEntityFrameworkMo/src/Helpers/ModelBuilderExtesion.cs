/*
 * Walks every string property of every entity type in the model and assigns a provider-supplied
 * column type. Properties without a MaxLength annotation get the unlimited text type, and those
 * with one get a length-bound type.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

using Valvaria.Project.EntityFrameworkModel.UserDb;

namespace Valvaria.Project.EntityFrameworkModel.Helpers;

internal static class ModelBuilderExtesion
{
    private const string MaxLength = "MaxLength";

    public static void ConfigureMaxStringColumns(this ModelBuilder modelBuilder, IDbTypeProvider typeProvider)
    {
        // Must run after max lengths are configured, because it reads only the annotations present
        // at call time.
        modelBuilder.Model.GetEntityTypes().ToList().ForEach(entity => {
            entity.GetProperties().
                Where(p => p.ClrType == typeof(string)).ToList()
                .ForEach(property => {
                    // A MaxLength annotation whose value is null matches neither branch, so that
                    // column type stays unchanged.
                    var isMaxLength = property.GetAnnotations().Any(a => a.Name == MaxLength);
                    if (!isMaxLength)
                        property.SetColumnType(typeProvider.MaxLengthTextTypeName);
                    else if (property.GetMaxLength() is int maxLength)
                        property.SetColumnType(typeProvider.GetStringTypeName(maxLength));
                });
        });
    }
}
