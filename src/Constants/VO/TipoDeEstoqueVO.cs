using System.Collections.Generic;

namespace Constants.VO
{
    /// <summary>
    /// The kind of a stock item. An item read from the server holds its own copy of the type, so
    /// two types are the same when their Ids are.
    /// </summary>
    public class TipoDeEstoqueVO
    {
        public static readonly TipoDeEstoqueVO Insumo = new TipoDeEstoqueVO { Id = 1, Nome = "Insumo" };
        public static readonly TipoDeEstoqueVO Combustivel = new TipoDeEstoqueVO { Id = 2, Nome = "Combustível" };
        public static readonly TipoDeEstoqueVO ProdutoAgricola = new TipoDeEstoqueVO { Id = 3, Nome = "Produto agrícola" };
        public static readonly TipoDeEstoqueVO Peca = new TipoDeEstoqueVO { Id = 4, Nome = "Peça" };
        public static readonly TipoDeEstoqueVO Outros = new TipoDeEstoqueVO { Id = 5, Nome = "Outros" };

        public int Id { get; set; }
        public string Nome { get; set; }

        public static List<TipoDeEstoqueVO> Tipos() => new List<TipoDeEstoqueVO> { Insumo, Combustivel, ProdutoAgricola, Peca, Outros };

        public override bool Equals(object obj) => obj is TipoDeEstoqueVO tipo && tipo.Id == Id;
        public override int GetHashCode() => Id;
        public override string ToString() => Nome;

        public static bool operator ==(TipoDeEstoqueVO a, TipoDeEstoqueVO b) => a?.Id == b?.Id;
        public static bool operator !=(TipoDeEstoqueVO a, TipoDeEstoqueVO b) => !(a == b);
    }
}
