/*
 * View contract for per-location balances, editing a stock address entity.
 */
using Domain.entity;
using GRBase.generico;

namespace PelviZa.Interfaces
{
    public interface ISaldosEmEstoquePorLocalView : IView
    {
        bool EditaEnderecoDeEstoque(EnderecoDeEstoque endereco);
    }
}
