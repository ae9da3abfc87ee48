// Stand-in for the outside library BaseWebApi: only the members that Dorlavio.Common uses.
namespace BaseWebApi;

/// <summary>
/// Marks a tenant's settings; nothing in Dorlavio.Common calls a member through it.
/// </summary>
public interface ITenantAppSettings
{
}

/// <summary>
/// Monitoring agent settings; nothing in Dorlavio.Common reads a member of it.
/// </summary>
public class ZabbixAppSettings
{
}
