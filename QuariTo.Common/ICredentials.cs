namespace QuariTo.Common
{
    public enum CredentialsTypeEnum
    {
        Windows,
        Basic,
        BasicPassword,
        Password,
        UsernamePassword,
        Explicit,
        Private
    }

    public interface ICredentials
    {
        CredentialsTypeEnum Type { get; }
        string UserName { get; }
        string Password { get; }
        string Domain { get; }
        string DomainAndUserName { get; }
        string Descriptor { get; }
    }
}
