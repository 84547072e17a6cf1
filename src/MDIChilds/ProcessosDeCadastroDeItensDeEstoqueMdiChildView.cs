using System;
using System.Windows.Forms;
using GRBase.generico;
using PelviZa.UserControls;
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
			// Where WPF cannot run (Mono), the screen shows why and the program goes on.
			try
			{
				hospedaUserControl();
			}
			catch (Exception ex)
			{
				showMessage(ex);
			}
		}

		/// <summary>
		/// Every WPF use of the screen, its host included, stays in this method.
		/// </summary>
		private void hospedaUserControl()
		{
			var elementHost = CriaHospedeiroWpf();
			// The window handle is passed to the WPF control, so this must run in Load once the
			// handle exists.
			var userControl = new ProcessosDeCadastroDeItensDeEstoqueUserControl(Handle);
			// The host stays hidden until its WPF child is attached.
			elementHost.Child = userControl;
			elementHost.Visible = true;
		}
	}
}
