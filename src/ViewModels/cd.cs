/*
 * Holds the property names that the ViewModels pass when they raise change notifications. Each
 * value is the constant's own name through nameof, so a notification can be written as cd plus the
 * name. The strings match the ViewModels' properties only by spelling. Renaming a property
 * therefore needs its constant renamed too, or notifications sent with the old text stop reaching
 * the bindings.
 */
namespace PelviZa.ViewModels
{
    /// <summary>
    /// Property-name constants that the ViewModels pass to notify.
    /// </summary>
    internal static class cd
    {
        /// <summary>
        /// nameof here names the constant itself, not any ViewModel property, so the compiler
        /// checks nothing against the ViewModels.
        /// </summary>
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
        public const string Ativa = nameof(Ativa);
        public const string Prefixo = nameof(Prefixo);
        public const string IdEmpresa = nameof(IdEmpresa);
        /// <summary>
        /// Comunicacao and the names after it through ControleDeFluxo are independent strings;
        /// nothing here ties one to another, so a change that affects several properties must
        /// notify each name on its own.
        /// </summary>
        public const string Comunicacao = nameof(Comunicacao);
        public const string EnderecoIP = nameof(EnderecoIP);
        public const string NumeroDaPorta = nameof(NumeroDaPorta);
        /// <summary>
        /// Porta and NumeroDaPorta are different names; a notification must carry the exact one its
        /// property bears.
        /// </summary>
        public const string Porta = nameof(Porta);
        public const string TaxaDeTransmissao = nameof(TaxaDeTransmissao);
        public const string BitsDeDados = nameof(BitsDeDados);
        public const string Paridade = nameof(Paridade);
        public const string BitsDeParada = nameof(BitsDeParada);
        public const string ControleDeFluxo = nameof(ControleDeFluxo);
        public const string PadraoDeLeitura = nameof(PadraoDeLeitura);
        public const string IdBalancaAuxiliar = nameof(IdBalancaAuxiliar);
        public const string LayoutTicket = nameof(LayoutTicket);
        public const string Balanca = nameof(Balanca);
        public const string Lavouras = nameof(Lavouras);
        public const string IdBalanca = nameof(IdBalanca);
        /// <summary>
        /// DataInicial and DataFinal are separate entries, so changing a period notifies each end
        /// that changed.
        /// </summary>
        public const string DataInicial = nameof(DataInicial);
        public const string DataFinal = nameof(DataFinal);
        public const string GerarRecibo = nameof(GerarRecibo);
        public const string Data = nameof(Data);
        public const string IdPesagem = nameof(IdPesagem);
        public const string DescricaoDaPesagem = nameof(DescricaoDaPesagem);
        public const string Quantidade = nameof(Quantidade);
        public const string PesoLiquido = nameof(PesoLiquido);
        public const string NumeroProducao = nameof(NumeroProducao);
        public const string IdProduto = nameof(IdProduto);
        public const string IdLocalDeArmazenagemDoProduto = nameof(IdLocalDeArmazenagemDoProduto);
        public const string QuantidadeDeProduto = nameof(QuantidadeDeProduto);
        public const string Id = nameof(Id);
        public const string ItemDeEstoque = nameof(ItemDeEstoque);
        public const string LocalDeArmazenagem = nameof(LocalDeArmazenagem);
    }
}
