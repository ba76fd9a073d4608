// Stand-in for Kcms.Log_Events, the maker's event log: dated lines in Log.txt beside the executable.
using System;
using System.IO;
using System.Windows.Forms;

namespace Kcms.Log_Events
{
    public class LogEvents
    {
        public void Save(string mensagem)
        {
            File.AppendAllText(Path.Combine(Application.StartupPath, "Log.txt"), DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " " + mensagem + Environment.NewLine);
        }

        public void Save(Exception e)
        {
            Save(e.ToString());
        }
    }
}
