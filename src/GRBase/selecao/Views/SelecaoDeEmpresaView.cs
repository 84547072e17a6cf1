using System.Collections.Generic;
using DataTransfer.DTO;
using Domain.selectable;

namespace GRBase.selecao.Views
{
    /// <summary>
    /// Picks one company of the list (the initial one comes ticked).
    /// </summary>
    public class SelecaoDeEmpresaView : SelecaoDeItemView
    {
        public SelecaoDeEmpresaView(List<EmpresaDTO> empresas, int idEmpresaInicial)
            : base("Empresa", new ExtendedSelectableListFactory().Create(empresas, new List<int> { idEmpresaInicial }))
        {
        }

        public EmpresaDTO EmpresaSelecionada => (EmpresaDTO)ItemSelecionado?.Objeto;
    }
}
