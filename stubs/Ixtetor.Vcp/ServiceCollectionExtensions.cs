// Replacement for the outside framework Ixtetor.Vcp.
using System.Reflection;
using System.Text.Json;
using Ixtetor.Vcp;
using Ixtetor.Vcp.Application.Services;
using Ixtetor.Vcp.DependencyInjection;
using Ixtetor.Vcp.Http.Client.ClientProxying;
using Ixtetor.Vcp.Modularity;
using Ixtetor.Vcp.VirtualFileSystem;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Options;

namespace Microsoft.Extensions.DependencyInjection;

public static class VcpServiceCollectionExtensions
{
    public static IServiceCollection AddApplication<TStartupModule>(this IServiceCollection services) where TStartupModule : VcpModule
    {
        var modules = new List<Type>();
        void AddWithDependencies(Type moduleType)
        {
            if (!modules.Contains(moduleType))
            {
                foreach (var dependency in moduleType.GetCustomAttributes<DependsOnAttribute>().SelectMany(a => a.DependedTypes))
                {
                    AddWithDependencies(dependency);
                }

                modules.Add(moduleType);
            }
        }

        AddWithDependencies(typeof(TStartupModule));
        foreach (var type in modules.Select(m => m.Assembly).Distinct().SelectMany(a => a.GetTypes()))
        {
            foreach (var serviceType in type.GetCustomAttribute<ExposeServicesAttribute>()?.ServiceTypes ?? [])
            {
                if (type.GetCustomAttribute<DependencyAttribute>()?.ReplaceServices == true)
                {
                    services.RemoveAll(serviceType);
                }

                services.AddTransient(serviceType, provider =>
                {
                    var service = ActivatorUtilities.CreateInstance(provider, type);
                    type.GetProperty(nameof(ClientProxyBase<object>.ServiceProvider))?.SetValue(service, provider);
                    return service;
                });
            }
        }

        var context = new ServiceConfigurationContext(services);
        foreach (var module in modules.Select(m => (VcpModule)Activator.CreateInstance(m)))
        {
            module.ServiceConfigurationContext = context;
            module.ConfigureServices(context);
        }

        return services;
    }

    public static IServiceCollection AddStaticHttpClientProxies(this IServiceCollection services, Assembly assembly, string remoteServiceName, ApplicationServiceTypes applicationServiceTypes)
    {
        services.AddHttpClient();
        services.AddOptions<ClientProxyOptions>().Configure<IOptions<VcpVirtualFileSystemOptions>>((options, files) =>
        {
            foreach (var type in assembly.GetTypes().Where(t => t.IsInterface && typeof(IApplicationService).IsAssignableFrom(t)))
            {
                options.RemoteServices[type] = remoteServiceName;
            }

            foreach (var fileSet in files.Value.FileSets)
            {
                foreach (var name in fileSet.GetManifestResourceNames().Where(n => n.Contains(".ClientProxies.") && n.EndsWith(".json")))
                {
                    foreach (var (service, actions) in JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(fileSet.GetManifestResourceStream(name)))
                    {
                        options.Actions[service] = actions;
                    }
                }
            }
        });
        return services;
    }
}
