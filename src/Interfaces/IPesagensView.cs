/*
 * View contract for the weighing screen. It opens editors for a weighing and its linked records:
 * product classification, incoming romaneio, outgoing and supplier invoices, a material
 * requisition by id, and difference justifications. It also shows feed-loading and service orders
 * read-only, prompts for a cancellation reason and runs a login prompt.
 */
using DataTransfer.DTO;
using DataTransfer.Proxy;
using GRBase.generico;
using System.Collections.Generic;

namespace PelviZa.Interfaces
{
    public interface IPesagensView : IView
    {
        /// <summary>
        /// Besides the weighing, the editor receives its scale, drivers keyed by string and the
        /// available lavouras.
        /// </summary>
        bool EditaPesagem(PesagemDTO pesagem, BalancaDTO balanca, Dictionary<string, MotoristaDTO> motoristas, List<LavouraProxy> lavouras, bool isModoConsulta);
        bool EditaClassificacaoDeProduto(ClassificacaoDeProdutoDTO classificacao, bool isModoConsulta);
        bool EditaRomaneio(RomaneioDeEntradaDTO romaneio, LavourasDoAnoSafraECulturaDTO lavouras, bool isModoConsulta);
        bool EditaNotaFiscalDeSaida(NotaFiscalDeSaidaDTO nota, bool isModoConsulta);
        bool EditaNotaFiscalDeFornecedor(NotaFiscalDeCompraDTO nota, bool isModoConsulta);
        bool EditaRequisicaoDeMaterial(int idRequisicao);
        void ConsultaOrdemDeCarregamentoDeRacao(OrdemDeCarregamentoDeRacaoDTO ordem);
        void ConsultaOrdemDeServico(OrdemDeServicoDTO ordem);
        /// <summary>
        /// Returns the entered cancellation text directly instead of filling a DTO.
        /// </summary>
        string EditaJustificativaDeCancelamento(); 
        bool EditaJustificativaDeDiferenca(JustificativaDeDiferencaDePesagemDTO justificativa, bool isModoConsulta);
        bool RealizaLogin();
    }
}
