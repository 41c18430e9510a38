/*
 * Declares an empty common HTTP client module that overrides no configuration step.
 */
using Ixtetor.Vcp.Modularity;

namespace Ixtetor.CmsKit;

public class CmsKitProCommonHttpApiClientModule : VcpModule
{
}
