// Replacement for the outside framework Ixtetor.Vcp.
namespace Ixtetor.Vcp;

public enum ApplicationServiceTypes
{
    All
}
