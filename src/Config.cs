namespace AtualizadorScript
{
    /// <summary>
    /// Configurações do Atualizador gravadas em Config.Atualizador.xml.
    /// </summary>
    public class Config
    {
        public string ArquivoScript
        {
            get;
            set;
        }

        public bool GravaLog
        {
            get;
            set;
        }
    }
}
