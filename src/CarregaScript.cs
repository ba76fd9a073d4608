using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Kcms.Database;
using Kcms.Functions;

namespace CarregaScript
{
    /// <summary>
    /// Classe que carrega o arquivo XML de Scripts e atualiza o banco com os Scripts pendentes
    /// </summary>
    public class CarregaScript
    {
        public delegate void ErroExecucaoEventHandler(string Mensagem, int script, out bool PararExecucao);
        public delegate void StatusEventHandler(string Mensagem);
        public delegate void CompletedEventHandler(bool Aborted);

        public event ErroExecucaoEventHandler ErroExecucao;
        public event StatusEventHandler Status;
        public event CompletedEventHandler Completed;

        private string arquivo;
        private DatabaseConnection db;

        /// <summary>
        /// Método construtor da classe
        /// </summary>
        /// <param name="arquivo">Arquivo XML de Scripts</param>
        /// <param name="db">Banco a ser atualizado</param>
        public CarregaScript(string arquivo, DatabaseConnection db)
        {
            this.arquivo = arquivo;
            this.db = db;
        }

        /// <summary>
        /// Método que lê os Scripts do arquivo em ordem de versão
        /// </summary>
        /// <returns>Scripts; nenhum quando o arquivo não pode ser lido</returns>
        private List<XElement> Scripts()
        {
            try
            {
                return XDocument.Load(arquivo).Root.Elements("Script").OrderBy(Versao).ToList();
            }
            catch
            {
                return new List<XElement>();
            }
        }

        private static int Versao(XElement script)
        {
            return (int)script.Attribute("Versao");
        }

        private static string Nome(XElement script)
        {
            return string.Format("Script {0}: {1}", Versao(script), (string)script.Attribute("Descricao"));
        }

        /// <summary>
        /// Método que retorna a última versão do arquivo de Script
        /// </summary>
        /// <returns>Versão; 0 quando o arquivo não tem Script</returns>
        public int CarregaVersaoArquivo()
        {
            return Scripts().Select(Versao).LastOrDefault();
        }

        /// <summary>
        /// Método que retorna a última versão atualizada no banco
        /// </summary>
        /// <returns>Versão</returns>
        public int CarregaVersaoDB()
        {
            int versao = db.SQL("SELECT LASTUPDATE_DB FROM PARAM_GERAL").ToInt();
            // Until the first update fills the new column, the version is the one the older tool
            // kept in PARAM_ADMIN.
            if (versao == 0)
                versao = db.SQL("SELECT LASTUPDATE_DB FROM PARAM_ADMIN").ToInt();
            return versao;
        }

        /// <summary>
        /// Método que verifica se o arquivo tem Script acima da versão do banco
        /// </summary>
        /// <returns>True ou False</returns>
        public bool ExisteAtualizacao()
        {
            return CarregaVersaoArquivo() > CarregaVersaoDB();
        }

        /// <summary>
        /// Método que executa no banco, em ordem, os Scripts acima da versão do banco
        /// </summary>
        public void GravaDB()
        {
            int versaoDB = CarregaVersaoDB();
            foreach (XElement script in Scripts().Where(s => Versao(s) > versaoDB))
            {
                Status?.Invoke(Nome(script));
                foreach (XElement comando in script.Elements("Comando"))
                {
                    if (!db.ToModify(comando.Value))
                    {
                        bool parar = true;
                        ErroExecucao?.Invoke(string.Format("Erro ao executar o Script {0}:\n{1}", Versao(script), comando.Value), Versao(script), out parar);
                        if (parar)
                        {
                            Completed?.Invoke(true);
                            return;
                        }
                    }
                }
                db.ToModify("UPDATE PARAM_GERAL SET LASTUPDATE_DB = @p0", Versao(script).ToString());
                Status?.Invoke("FIM");
            }
            Completed?.Invoke(false);
        }

        /// <summary>
        /// Método que exporta os Scripts do arquivo para um arquivo .sql ao lado do XML
        /// </summary>
        public void ExportarSQL()
        {
            StringBuilder sql = new StringBuilder();
            foreach (XElement script in Scripts())
            {
                sql.AppendLine("-- " + Nome(script));
                foreach (XElement comando in script.Elements("Comando"))
                    sql.AppendLine(comando.Value + ";");
                sql.AppendLine(string.Format("UPDATE PARAM_GERAL SET LASTUPDATE_DB = '{0}';", Versao(script)));
            }
            File.WriteAllText(Path.ChangeExtension(arquivo, ".sql"), sql.ToString());
        }
    }
}
