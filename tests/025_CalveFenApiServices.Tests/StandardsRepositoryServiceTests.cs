/*
 * Checks how the standards repository service registers standards into the shared Standards.json
 * and filters them by country, language, licence slots and referenced catalogs or templates.
 * Standards registered here stay in the shared file for the rest of the run, so each test uses
 * names and countries that no other test in this class uses.
 */
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Api.FeatureInterfaces.Standards;
using CalveFen.Api.FeatureInterfaces.Types;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace CalveFen.Api.Services.Tests;

public class StandardsRepositoryServiceTests
{
    private readonly IApiStandardsRepositoryService _standards = ApiServices.Build().GetRequiredService<IApiStandardsRepositoryService>();

    /// <summary>
    /// Fails the test at once, with the service's message, if registration is refused.
    /// </summary>
    private async Task RegisterAsync(params ValvaRiaStandard[] standards)
    {
        var response = await _standards.RegisterStandardsAsync(new StandardsRegisterRequest { Standards = [.. standards] });
        Assert.True(response.ApiCall.IsSuccess, response.ApiCall.Message);
    }

    [Fact]
    public async Task GetByCountry_FiltersByCountryLanguageAndLicenceSlots()
    {
        // XA-open has no licence slots, which decides how the slot filters treat it below.
        await RegisterAsync(
            new ValvaRiaStandard { Name = "XA-1", Country = "XA", Language = "xa", ValidLicenseSlots = [1] },
            new ValvaRiaStandard { Name = "XA-2", Country = "XA", Language = "xa", ValidLicenseSlots = [2] },
            new ValvaRiaStandard { Name = "XA-open", Country = "XA", Language = "yy" });

        // Country matching ignores case; all three XA standards come back whatever their language.
        var byCountry = await _standards.GetStandardsByCountryAsync(new StandardsGetByCountryRequest { Country = "xa" });
        // Language also ignores case, which drops XA-open ("yy"); including slot 2 then keeps only
        // XA-2.
        var included = await _standards.GetStandardsByCountryAsync(new StandardsGetByCountryRequest { Country = "XA", Language = "XA", IncludeLicenseSlots = [2] });
        // Excluding slot 1 drops only XA-1; a standard without slots is not excluded.
        var excluded = await _standards.GetStandardsByCountryAsync(new StandardsGetByCountryRequest { Country = "XA", ExcludeLicenseSlots = [1] });

        Assert.Equal(3, byCountry.Standards.Count);
        Assert.Equal("XA-2", Assert.Single(included.Standards).Name);
        Assert.Equal(["XA-2", "XA-open"], excluded.Standards.Select(s => s.Name).OrderBy(n => n));
    }

    [Fact]
    public async Task GetByReferences_MatchesAnyReferenceAndNothingWithoutFilters()
    {
        Guid catalog = Guid.NewGuid(), template = Guid.NewGuid();
        await RegisterAsync(
            new ValvaRiaStandard { Name = "Ref-catalog", SectionCatalogId = catalog },
            new ValvaRiaStandard { Name = "Ref-template", NodeTemplateId = template });

        var byCatalog = await _standards.GetStandardsByReferencesAsync(new StandardsGetByReferencesRequest { SectionCatalogIds = [catalog] });
        // The lists are joined by OR: a standard matching either the catalog or the template is
        // returned.
        var byEither = await _standards.GetStandardsByReferencesAsync(new StandardsGetByReferencesRequest { SectionCatalogIds = [catalog], NodeTemplateIds = [template] });
        // With no reference lists the result is empty, not every standard.
        var noFilter = await _standards.GetStandardsByReferencesAsync(new StandardsGetByReferencesRequest());

        Assert.Equal("Ref-catalog", Assert.Single(byCatalog.Standards).Name);
        Assert.Equal(2, byEither.Standards.Count);
        Assert.Empty(noFilter.Standards);
    }

    [Fact]
    public async Task Register_LeavesAnUnreadableStandardsFileAlone()
    {
        string file = Path.Combine(ApiServices.Documents, "Common", "Config", "Standards.json");
        string original = File.ReadAllText(file);
        try
        {
            File.WriteAllText(file, "[ { broken");
            // The provider is built after the file is broken, so the service reads the broken
            // content.
            var standards = ApiServices.Build().GetRequiredService<IApiStandardsRepositoryService>();

            var response = await standards.RegisterStandardsAsync(new StandardsRegisterRequest { Standards = [new ValvaRiaStandard { Name = "New" }] });

            Assert.False(response.ApiCall.IsSuccess);
            // The failed registration must not overwrite the unreadable file.
            Assert.Equal("[ { broken", File.ReadAllText(file));
        }
        finally
        {
            // Restored because the file belongs to the shared documents root that other tests
            // read.
            File.WriteAllText(file, original);
        }
    }
}
