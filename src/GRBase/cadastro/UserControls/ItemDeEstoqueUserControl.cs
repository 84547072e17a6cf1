using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Constants.VO;
using DataTransfer.DTO;
using Facilities.Caches;
using Infra.TypeExtension;

namespace GRBase.cadastro.UserControls
{
    /// <summary>
    /// The fields of a stock item (WPF): Inicializa shows an item, read-only or to edit, and
    /// Atualiza writes the edited fields back into an item.
    /// </summary>
    public class ItemDeEstoqueUserControl : UserControl
    {
        private readonly Grid campos = new Grid();
        private TextBox tbNome, tbCodigo, tbCodigoNcm, tbGtin, tbReferenciaAlternativa, tbAplicacao, tbEstoqueMinimo, tbAliquotaIcms, tbCest;
        private ComboBox cbTipo, cbGrupo, cbUnidade, cbClasseDeIngrediente, cbOrigem, cbTipoSped;
        private CheckBox ckControlarEstoquePorLote, ckExigeRequisicao, ckPesagemHabilitada, ckPesagemObrigatoria, ckIncideIS, ckAtivo;

        public ItemDeEstoqueUserControl()
        {
            // Labels take their own width; the fields get a fixed 380 device-independent units.
            campos.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            campos.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(380) });
            Content = campos;
        }

        public void Inicializa(ItemDeEstoqueDTO item, bool isModoConsulta)
        {
            // Clearing first lets Inicializa run again on the same control without stacking a
            // second set of rows.
            campos.Children.Clear();
            campos.RowDefinitions.Clear();
            tbNome = texto("Nome", item.Nome);
            cbTipo = lista("Tipo", TipoDeEstoqueVO.Tipos(), "Nome", "Id", item.Tipo?.Id);
            // Inactive groups are offered only when already on the item, so an old item keeps its
            // group.
            cbGrupo = lista("Grupo", Cache.GrupoDeEstoqueCache.Grupos.Where(g => g.Ativo || g.Id == item.IdGrupo).OrderBy(g => g.Nome), "Nome", "Id", item.IdGrupo);
            // Same rule as the groups: an inactive unit shows only if the item already has it.
            cbUnidade = lista("Unidade", Cache.UnidadeDeMedidaCache.Unidades.Where(u => u.IsAtiva || u.Id == item.IdUnidade).OrderBy(u => u.Abreviatura), "Abreviatura", "Id", item.IdUnidade);
            tbCodigo = texto("Código", item.Codigo);
            tbCodigoNcm = texto("NCM", item.CodigoNcm);
            tbGtin = texto("GTIN", item.GTIN);
            tbReferenciaAlternativa = texto("Referência alternativa", item.ReferenciaAlternativa);
            tbAplicacao = texto("Aplicação", item.Aplicacao);
            // Current-culture grouping, e.g. 1234.5 shows as "1,234.50" in en-US; Atualiza reads
            // it back with ToNullableDecimal.
            tbEstoqueMinimo = texto("Estoque mínimo", item.EstoqueMinimo?.ToString("#,##0.00"));
            cbClasseDeIngrediente = lista("Classe de ingrediente", ClasseDeIngredienteParaRacaoVO.Classes(), "Nome", "Id", item.IdClasseDeIngrediente);
            // Origem and Tipo Sped select by Codigo, the other lists by Id, matching what the item
            // stores.
            cbOrigem = lista("Origem", OrigemDeMercadoriaVO.Origens(), "Nome", "Codigo", item.OrigemMercadoria);
            cbTipoSped = lista("Tipo Sped", TipoSpedDeProdutoVO.Tipos(), "Nome", "Codigo", item.CodigoSped);
            tbAliquotaIcms = texto("Alíquota ICMS", item.AliquotaIcms?.ToString("##0.00"));
            tbCest = texto("CEST", item.Cest);
            ckControlarEstoquePorLote = marca("Controlar estoque por lote", item.ControlarEstoquePorLote);
            ckExigeRequisicao = marca("Exige requisição", item.ExigeRequisicao);
            ckPesagemHabilitada = marca("Pesagem habilitada", item.PesagemHabilitada);
            ckPesagemObrigatoria = marca("Pesagem obrigatória", item.PesagemObrigatoria);
            ckIncideIS = marca("Incide IS", item.IsIncideIS);
            ckAtivo = marca("Ativo", item.Ativo);
            // Disabling the grid turns every field read-only at once; the controls are still built
            // and filled.
            campos.IsEnabled = !isModoConsulta;
        }

        /// <summary>
        /// Writes the fields into the item; a missing name, group or unit is refused.
        /// </summary>
        public void Atualiza(ItemDeEstoqueDTO item)
        {
            // Every field is written before the checks at the end, so a refused item is left
            // partly updated.
            item.Nome = tbNome.Text.Trim();
            item.Tipo = (TipoDeEstoqueVO)cbTipo.SelectedItem;
            item.Grupo = (GrupoDeEstoqueDTO)cbGrupo.SelectedItem;
            // No group gives Id 0, though the check below then refuses the item.
            item.IdGrupo = item.Grupo?.Id ?? 0;
            item.Unidade = (UnidadeDeMedidaDTO)cbUnidade.SelectedItem;
            item.IdUnidade = item.Unidade?.Id ?? 0;
            item.Codigo = textoOuNulo(tbCodigo);
            item.CodigoNcm = textoOuNulo(tbCodigoNcm);
            item.GTIN = textoOuNulo(tbGtin);
            item.ReferenciaAlternativa = textoOuNulo(tbReferenciaAlternativa);
            item.Aplicacao = textoOuNulo(tbAplicacao);
            item.EstoqueMinimo = tbEstoqueMinimo.Text.ToNullableDecimal("Estoque mínimo");
            // Unboxes to int?: no selection gives null, and a value of any other type throws
            // InvalidCastException.
            item.IdClasseDeIngrediente = (int?)cbClasseDeIngrediente.SelectedValue;
            item.OrigemMercadoria = (int?)cbOrigem.SelectedValue;
            item.CodigoSped = (string)cbTipoSped.SelectedValue;
            item.AliquotaIcms = tbAliquotaIcms.Text.ToNullableDecimal("Alíquota ICMS");
            item.Cest = textoOuNulo(tbCest);
            // An unset (null) check state counts as false.
            item.ControlarEstoquePorLote = ckControlarEstoquePorLote.IsChecked == true;
            item.ExigeRequisicao = ckExigeRequisicao.IsChecked == true;
            item.PesagemHabilitada = ckPesagemHabilitada.IsChecked == true;
            item.PesagemObrigatoria = ckPesagemObrigatoria.IsChecked == true;
            item.IsIncideIS = ckIncideIS.IsChecked == true;
            item.Ativo = ckAtivo.IsChecked == true;
            if (item.Nome.Length == 0)
                throw new Exception("Informe o nome do item!");
            if (item.Grupo == null)
                throw new Exception("Informe o grupo do item!");
            if (item.Unidade == null)
                throw new Exception("Informe a unidade de medida do item!");
        }

        private void adiciona(string rotulo, Control controle)
        {
            // One new row per call, so the fields appear in the order Inicializa adds them.
            campos.RowDefinitions.Add(new RowDefinition());
            var linha = campos.RowDefinitions.Count - 1;
            var label = new Label { Content = rotulo };
            Grid.SetRow(label, linha);
            Grid.SetRow(controle, linha);
            Grid.SetColumn(controle, 1);
            controle.Margin = new Thickness(2);
            campos.Children.Add(label);
            campos.Children.Add(controle);
        }

        private TextBox texto(string rotulo, string valor)
        {
            var caixa = new TextBox { Text = valor ?? string.Empty };
            adiciona(rotulo, caixa);
            return caixa;
        }

        private ComboBox lista(string rotulo, IEnumerable opcoes, string exibe, string valor, object selecionado)
        {
            var combo = new ComboBox { ItemsSource = opcoes, DisplayMemberPath = exibe, SelectedValuePath = valor, SelectedValue = selecionado };
            adiciona(rotulo, combo);
            return combo;
        }

        private CheckBox marca(string rotulo, bool valor)
        {
            var caixa = new CheckBox { Content = rotulo, IsChecked = valor };
            // The check box carries its own caption, so its label cell stays empty.
            adiciona(string.Empty, caixa);
            return caixa;
        }

        /// <summary>
        /// Blank or whitespace-only text is stored as null, never as an empty string.
        /// </summary>
        private static string textoOuNulo(TextBox caixa) => string.IsNullOrWhiteSpace(caixa.Text) ? null : caixa.Text.Trim();
    }
}
