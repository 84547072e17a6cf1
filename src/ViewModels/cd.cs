namespace PelviZa.ViewModels
{
    /// <summary>
    /// Property-name constants that the ViewModels pass to notify.
    /// </summary>
    internal static class cd
    {
        public const string TextoBusca = nameof(TextoBusca);
        public const string IsListarAtivas = nameof(IsListarAtivas);
        public const string IsListarInativas = nameof(IsListarInativas);
    }
}
