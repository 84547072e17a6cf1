namespace Presentation.Infra.Context
{
    /// <summary>
    /// What the screens tell about the running program, such as its name on exported files.
    /// </summary>
    public static class Context
    {
        public static string NomeDoAplicativo => "PelviZa";
    }
}
