/*
 * Declares an empty admin HTTP client module that overrides no configuration step.
 */
using Ixtetor.Vcp.Modularity;

namespace Ixtetor.CmsKit.Admin;

public class CmsKitAdminHttpApiClientModule : VcpModule
{
}
