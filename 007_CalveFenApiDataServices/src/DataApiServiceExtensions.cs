/*
 * Registers the data layer's helper factories, its data, section and observation services, and its
 * database reader, writer and schema services in a dependency injection container. Each
 * implementation is mapped from its interface as a singleton, and the call is meant to run once
 * while the container is being configured.
 */
using Microsoft.Extensions.DependencyInjection;
using CalveFen.Api.DataServices.DatabaseReader;
using CalveFen.Api.DataServices.DatabaseSchema;
using CalveFen.Api.DataServices.DatabaseWriter;
using CalveFen.Api.DataServices.Helpers.Factories;
using CalveFen.Api.DataServices.Helpers.Interfaces;
using CalveFen.Api.DataServices.Repositories;
using CalveFen.Api.FeatureInterfaces.Services;

namespace CalveFen.Api.DataServices
{
    public static class DataApiServiceExtensions
    {
        /// <summary>
        /// Every service is resolved once per built provider, so each implementation is shared by
        /// all consumers and must tolerate concurrent use.
        /// </summary>
        public static IServiceCollection AddDataApiServices(this IServiceCollection services)
        {
            services.AddSingleton<IDataContextHelperFactory, DataContextHelperFactory>();
            services.AddSingleton<IDataServiceHelperFactory, DataServiceHelperFactory>();
            services.AddSingleton<IApiDataService, DataService>();
            services.AddSingleton<IApiSectionRepositoryService, SectionRepositoryService>();
            
            // Generic Database Reader Services
            services.AddSingleton<IDbConnectionFactory, DbConnectionFactory>();
            // The container builds constructor dependencies only when a service is first
            // requested, so the order of these registrations does not decide which implementation
            // is injected.
            services.AddSingleton<IGenericDatabaseReader, GenericDatabaseReader>();
            services.AddSingleton<IApiDatabaseReaderService, DatabaseReaderService>();
            
            // Generic Database Writer Services
            services.AddSingleton<IGenericDatabaseWriter, GenericDatabaseWriter>();
            services.AddSingleton<IApiDatabaseWriterService, DatabaseWriterService>();
            
            // Database Schema Services
            services.AddSingleton<IGenericDatabaseSchemaReader, GenericDatabaseSchemaReader>();
            services.AddSingleton<IApiDatabaseSchemaService, DatabaseSchemaService>();
            
            // Observation Repository Services
            services.AddSingleton<IApiObservationRepositoryService, ObservationRepositoryService>();
            // Returning the same collection lets startup code chain further Add calls.
            return services;
        }
    }
}
