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
        public const string IsAtivo = nameof(IsAtivo);
        public const string Nome = nameof(Nome);
        public const string Classe = nameof(Classe);
        public const string ContaDeEstoque = nameof(ContaDeEstoque);
        public const string ContaDeCusto = nameof(ContaDeCusto);
        public const string ContaDeMercadoriasAReceber = nameof(ContaDeMercadoriasAReceber);
        public const string ContaDeTransferencias = nameof(ContaDeTransferencias);
    }
}
