// Replacement for the outside framework Ixtetor.Vcp.
namespace Ixtetor.Vcp.DependencyInjection;

public class DependencyAttribute : Attribute
{
    public bool ReplaceServices { get; set; }
}

public class ExposeServicesAttribute(params Type[] serviceTypes) : Attribute
{
    public Type[] ServiceTypes { get; } = serviceTypes;
}
