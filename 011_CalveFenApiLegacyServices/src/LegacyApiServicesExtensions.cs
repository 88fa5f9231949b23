using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using CalveFen.Api.LegacyServices;
using TORLATIX.Core;
using CalveFen.Api.Common;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Api.Common.Interfaces;

namespace CalveFen.Api.LegacyServices
{
    public static class LegacyApiServicesExtensions
    {
        /// <summary>
        /// Registers legacy ValvaRia API services with the dependency injection container.
        /// </summary>
        /// <remarks>This method adds core legacy services, including <see cref="IApiFileSystemProvider"/>
        /// and  <see cref="IApiDatabaseService"/>, to the specified service collection.</remarks>
        /// <param name="services">The <see cref="IServiceCollection"/> to which the legacy services will be added. Cannot be <see
        /// langword="null"/>.</param>
        /// <returns>The updated <see cref="IServiceCollection"/> with the legacy services registered.</returns>
        public static IServiceCollection AddValvaRiaLegacyApiServices(
            this IServiceCollection services)
        {
            // Plain AddSingleton adds a further file system registration on every call, and the
            // container resolves the last one added.
            services.AddSingleton<IApiFileSystemProvider>(provider =>
                new WCv2ApiLocalFileSystemProvider(
                    provider.GetRequiredService<Microsoft.Extensions.Logging.ILogger<WCv2ApiLocalFileSystemProvider>>(),
                    VXRootPathsProvider.ApplicationRootPath, VXRootPathsProvider.DocumentsRootPath));
            // The database service is added only once, so a registration made earlier by the host
            // is kept.
            services.AddSingletonIfNotExists<IApiDatabaseService, DatabaseService>();
            return services;
        }

        /// <summary>
        /// Registers a singleton service of type <typeparamref name="TService"/> with the specified concrete type, if a
        /// service of type <typeparamref name="TService"/> has not already been registered.
        /// </summary>
        /// <remarks>This method ensures that only one registration for the specified service type exists in
        /// the provided <see cref="IServiceCollection"/>. If a registration for <typeparamref name="TService"/> already
        /// exists, no changes are made, and the existing service is used.</remarks>
        /// <typeparam name="TService">The service type to register. This represents the contract or interface type.</typeparam>
        /// <typeparam name="TServiceImpl">The concrete implementation type of the service. Must implement <typeparamref name="TService"/>.</typeparam>
        /// <param name="services">The <see cref="IServiceCollection"/> to which the service registration will be added.</param>
        /// <returns>The updated <see cref="IServiceCollection"/> with the service registration applied.</returns>
        private static IServiceCollection AddSingletonIfNotExists<TService, TServiceImpl>(
            this IServiceCollection services)
            where TService : class where TServiceImpl : class, TService
        {
            // Matches on service type alone, whatever the lifetime or implementation of the
            // existing registration.
            if (!services.Any(descriptor => descriptor.ServiceType == typeof(TService)))
            {
                services.AddSingleton<TService, TServiceImpl>();
            }
            return services;
        }
    }
}
