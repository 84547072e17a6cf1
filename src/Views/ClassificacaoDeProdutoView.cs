using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using Facilities.Caches;
using Facilities.classes;
using GRBase.generico;
using GRBase.grid;
using Infra.Type;
using WebserviceClients.Services;

namespace PelviZa.Views
{
    /// <summary>
    /// Grain classification of a weighed load: the ticket, culture, farm and base quantity, the
    /// classification table of the culture (the one given, or one chosen here, which gives the
    /// rows) and the value of each variable of the table. OK saves the classification and writes
    /// its Id back.
    /// </summary>
    public class ClassificacaoDeProdutoView : GenericFormModal
    {
        private readonly ClassificacaoDeProdutoDTO classificacao;
        private readonly ComboBox cbTabela = Lista("cbTabela", nameof(TabelaDeClassificacaoDeGraosDTO.Nome));
        private readonly DataGridView gridItens = Grade.CriaEditavel("gridItens", 400, 120, new[] { nameof(ClassificacaoDeProdutoDTO.Item.Valor) },
            Grade.Coluna(nameof(ClassificacaoDeProdutoDTO.Item.NomeDaVariavel), "Variável"),
            Grade.Coluna(nameof(ClassificacaoDeProdutoDTO.Item.Valor), "Valor", "#,##0.00"));

        public ClassificacaoDeProdutoView(ClassificacaoDeProdutoDTO classificacao, bool isModoConsulta)
        {
            this.classificacao = classificacao;
            Text = $"Classificação de produto - ticket {classificacao.PrefixoDaBalanca}/{classificacao.NumeroDoTicket}";
            cbTabela.Items.AddRange(CacheLocal.TabelasDeClassificacaoDeGraos.Where(t => t.IdCultura == classificacao.IdCultura).ToArray());
            cbTabela.SelectedItem = cbTabela.Items.Cast<TabelaDeClassificacaoDeGraosDTO>().FirstOrDefault(t => t.Id == classificacao.IdTabela);
            cbTabela.SelectedIndexChanged += (s, e) => escolheTabela((TabelaDeClassificacaoDeGraosDTO)cbTabela.SelectedItem);
            gridItens.DataSource = new ExtendedBindingList<ClassificacaoDeProdutoDTO.Item>(classificacao.Itens);
            MontaCampos((s, e) => Salva(salva),
                ("Ticket", Rotulo($"{classificacao.PrefixoDaBalanca}/{classificacao.NumeroDoTicket} - {classificacao.PlacaDoVeiculo} - {classificacao.Tipo}")),
                ("Cultura", Rotulo(classificacao.NomeDaCultura)),
                ("Fazenda", Rotulo(classificacao.NomeDaFazenda)),
                ("Quantidade base (Kg)", Rotulo($"{classificacao.QuantidadeBase:#,##0}")),
                ("Tabela", cbTabela),
                ("Classificação", gridItens));
            if (isModoConsulta)
                AplicaModoConsultaComFechar();
        }

        /// <summary>
        /// A table chosen in place of the classification's own starts a row per variable.
        /// </summary>
        private void escolheTabela(TabelaDeClassificacaoDeGraosDTO tabela)
        {
            if (tabela.Id == classificacao.IdTabela)
                return;
            classificacao.IdTabela = tabela.Id;
            classificacao.NomeDaTabela = tabela.Nome;
            classificacao.Itens = tabela.Variaveis.Select(v => new ClassificacaoDeProdutoDTO.Item { IdVariavel = v.Id, NomeDaVariavel = v.Nome }).ToList();
            gridItens.DataSource = new ExtendedBindingList<ClassificacaoDeProdutoDTO.Item>(classificacao.Itens);
        }

        private void salva()
        {
            gridItens.EndEdit();
            var salva = Graos.SalvaClassificacaoDeProduto(Login.SessionId, classificacao);
            classificacao.Id = salva.Id;
            classificacao.TimeStamp = salva.TimeStamp;
        }
    }
}
