using System;
using System.Windows.Forms;
using PelviZa.Views;

namespace PelviZa
{
    internal static class Program
    {
        /// <summary>
        /// Signs the user in, then opens the main window; closing the login dialog ends the program.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            using (var login = new LoginView())
            {
                if (login.ShowDialog() != DialogResult.OK)
                    return;
            }
            Application.Run(new PrincipalView());
        }
    }
}
