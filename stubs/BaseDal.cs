// Stand-in for the outside library BaseDal: only the members that Dorlavio.Common uses.
namespace BaseDal.Models;

/// <summary>
/// A database connection setting; AppSettingsLogic sets the credentials on it.
/// </summary>
public class MongoConfig
{
    public string? UserName { get; set; }
    public string? Password { get; set; }
}

/// <summary>
/// Mail server settings; nothing in Dorlavio.Common reads a member of it.
/// </summary>
public class SMTPSettingsEntity
{
}
