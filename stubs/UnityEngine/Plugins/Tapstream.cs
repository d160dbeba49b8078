// Stand-in for the Tapstream SDK (install tracking): Create records the account; nothing is sent.

public class Tapstream
{
    public class Config
    {
    }

    /// <summary>Host-facing: the account name given to Create, or null.</summary>
    public static string AccountName { get; private set; }

    public static void Create(string accountName, string developerSecret, Config config) { AccountName = accountName; }
}
