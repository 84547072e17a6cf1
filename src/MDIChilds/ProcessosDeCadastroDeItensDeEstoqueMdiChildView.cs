using System;
using System.Windows.Forms;
using GRBase.generico;
using PelviZa.UserControls;
using GRBase.funcoes;
using System.Windows.Forms.Integration;

namespace PelviZa.MDIChilds
{
	public partial class ProcessosDeCadastroDeItensDeEstoqueMdiChildView : GenericFormChild
	{
		public ProcessosDeCadastroDeItensDeEstoqueMdiChildView()
		{
			InitializeComponent();
		}

		private void view_Load(object sender, EventArgs e)
		{
			// The window handle is passed to the WPF control, so this must run in Load once the
			// handle exists.
			var userControl = new ProcessosDeCadastroDeItensDeEstoqueUserControl(Handle);
			// The host stays hidden until its WPF child is attached.
			elementHost.Child = userControl;
			elementHost.Visible = true;
		}
	}
}
