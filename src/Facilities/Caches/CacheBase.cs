namespace Facilities.Caches
{
    /// <summary>
    /// A list read from the server once and kept for the session. Versao sums up what the list
    /// holds, so that a change made in place shows as a new version.
    /// </summary>
    public abstract class CacheBase
    {
        public string Versao { get; protected set; }

        public abstract void Carrega();
        public abstract void CalculaVersao();
    }
}
