/*
 * Starts the Windows Forms app by passing the command-line arguments to Global.ConectarBD, then
 * opens frmAtualizadorScript only if the database status is Success; otherwise it warns and logs.
 */
using Kcms.Log_Events;
using System;
using System.Windows.Forms;

namespace AtualizadorScript
{
    internal static class Program
    {
        static LogEvents Log = new LogEvents();

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Conecta banco de dados.
            Global.ConectarBD(args);

            // A null db skips the warning and log and just exits.
            if (Global.dados.db != null)
            {
                if (Global.dados.db.Status == Kcms.Database.enmDatabaseStatus.Success)
                {
                    Application.Run(new frmAtualizadorScript());
                }
                else
                {
                    // The same text is shown to the user and saved to the log.
                    string msg = "Falha ao conectar-se ao banco de dados.";
                    Kcms.Dialog.Msg.Warning(msg);
                    Log.Save(msg);
                }
            }
            else
                Application.Exit();
        }
    }
}
