/*
 * Declares an empty VcpModule subclass for the admin contracts that overrides nothing.
 */
using Ixtetor.Vcp.Modularity;

namespace Ixtetor.CmsKit;

public class CmsKitProAdminApplicationContractsModule : VcpModule
{
}
