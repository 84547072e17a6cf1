using System;
using System.Windows.Forms.Integration;
using System.Windows.Forms;
using GRBase.generico;
using PelviZa.Views;

namespace PelviZa.MDIChilds
{
	public partial class RelatorioDeEstoquePorLocalMdiChildView : GenericFormChild
	{
		public RelatorioDeEstoquePorLocalMdiChildView()
		{
			InitializeComponent();
		}

		private void view_Load(object sender, EventArgs e)
		{
			// Where WPF cannot run (Mono), the screen shows why and the program goes on.
			try
			{
				hospedaView();
			}
			catch (Exception ex)
			{
				showMessage(ex);
			}
		}

		/// <summary>
		/// Every WPF use of the screen, its host included, stays in this method.
		/// </summary>
		private void hospedaView()
		{
			var elementHost = CriaHospedeiroWpf();
			// The WPF view is created only when the window loads, and the hidden host is shown
			// once it is attached.
			var userControl = new RelatorioDeEstoquePorLocalView();
			elementHost.Child = userControl;
			elementHost.Visible = true;
		}
	}
}
