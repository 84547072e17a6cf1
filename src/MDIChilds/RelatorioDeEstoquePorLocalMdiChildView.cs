using System;
using System.Windows.Forms.Integration;
using System.Windows.Forms;
using GRBase.funcoes;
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
			// The WPF view is created only when the window loads, and the hidden host is shown
			// once it is attached.
			var userControl = new RelatorioDeEstoquePorLocalView();
			elementHost.Child = userControl;
			elementHost.Visible = true;
		}
	}
}
