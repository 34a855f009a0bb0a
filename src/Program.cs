using System;
using System.Configuration;
using System.Windows.Forms;

namespace Constancias_SIAE
{
    static class Program
    {
        /// <summary>
        /// Opens the start screen with the school database named in App.config.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormPrincipal(ConfigurationManager.ConnectionStrings["escolar"].ConnectionString));
        }
    }
}
