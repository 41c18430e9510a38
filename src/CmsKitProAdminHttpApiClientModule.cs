/*
 * Declares the module's dependencies on the admin contracts module and two other HTTP API client
 * modules. During service configuration it registers static HTTP client proxies for the contracts
 * assembly under the name CmsKitAdmin, then adds this assembly's embedded files to the virtual
 * file system options.
 */
using Microsoft.Extensions.DependencyInjection;
using Ixtetor.Vcp;
using Ixtetor.Vcp.Modularity;
using Ixtetor.Vcp.VirtualFileSystem;

namespace Ixtetor.CmsKit;

[DependsOn(
    typeof(CmsKitProAdminApplicationContractsModule),
    typeof(Ixtetor.CmsKit.Admin.CmsKitAdminHttpApiClientModule),
    typeof(CmsKitProCommonHttpApiClientModule)
)]
public class CmsKitProAdminHttpApiClientModule : VcpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddStaticHttpClientProxies(
            typeof(CmsKitProAdminApplicationContractsModule).Assembly,
            "CmsKitAdmin",
            ApplicationServiceTypes.All
        );

        Configure<VcpVirtualFileSystemOptions>(options =>
        {
            options.FileSets.AddEmbedded<CmsKitProAdminHttpApiClientModule>();
        });
    }
}
