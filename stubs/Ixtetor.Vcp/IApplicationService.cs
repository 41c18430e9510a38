// Replacement for the outside framework Ixtetor.Vcp.
namespace Ixtetor.Vcp.Application.Services;

public interface IApplicationService
{
}
