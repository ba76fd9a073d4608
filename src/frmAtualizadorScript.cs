using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Kcms.Serialization;
using System.IO;
using CarregaScript;
using Kcms.Log_Events;
using System.Threading;
using Kcms.Functions;
using Kcms.Dialog;
using SUP.Properties;

namespace AtualizadorScript
{
    public partial class frmAtualizadorScript : Kcms.Models.mdlBase
    {
        /// <summary>
        /// A single logger shared by every instance of the form; it records exceptions and failed
        /// SQL from the startup check.
        /// </summary>
        static LogEvents Log = new LogEvents();
        /// <summary>
        /// Holds the last path that passed validation; the text box falls back to it when a new
        /// path is rejected or the box loses focus.
        /// </summary>
        private string ultimoArquivo = "";
        private CarregaScript.CarregaScript atualizadorScript;
        /// <summary>
        /// The config file always sits next to the executable, so the saved settings follow the
        /// install folder and not the working directory.
        /// </summary>
        private string ConfigXML = (Application.StartupPath+"\\"+ "Config.Atualizador.xml");
        private Config configAtualizador = new Config();
        private Thread Updater;
        private Button btnFechar;
        private Button btnAtualizar;
        private Button btnArquivoScript;
        private Label lblArquivoScript;
        private Kcms.Controls.kcmTextBox txtArquivoScript;
        private TabControl tbcAtualizador;
        private TabPage tbpResumo;
        private ProgressBar prgAtualizar;
        private CheckBox chkGravarLog;
        private TabPage tbpGeral;
        private Label lblUltimoScript;
        private Kcms.Controls.kcmTextBox txtUltimoScript;
        private Label lblUltimoUpdate;
        private Kcms.Controls.kcmTextBox txtUltimoUpdate;
        private Label lblServidor;
        private Kcms.Controls.kcmTextBox txtServidor;
        private Label lblBancoDados;
        private Kcms.Controls.kcmTextBox txtBancoDados;
        private Label lblTipoBD;
        private Kcms.Controls.kcmTextBox txtTipoBD;
        private ListBox lstLog;
        private Button btnExportar;
        private Label lblStatusSUP;

        /// <summary>
        /// Método construtor da classe
        /// </summary>
        public frmAtualizadorScript()
        {
            InitializeComponent();
        }

        #region Métodos de Manipulação de Arquivo

        /// <summary>
        /// Método que prepara o arquivo de Script a ser selecionado
        /// </summary>
        private void AtribuirArquivo()
        {
            string Arquivo = RetornarArquivo();
            if (Arquivo != "")
            {
                // Paths longer than 160 characters are rejected before validation, and the text
                // box keeps its previous value.
                if (Arquivo.Length <= 160)
                {
                    txtArquivoScript.Text = Arquivo;
                    if (ValidarArquivo())
                        CarregarCampos();
                    else
                    {
                        // Restores the last accepted path so the screen never shows a path that
                        // failed validation.
                        txtArquivoScript.Text = ultimoArquivo;
                        txtArquivoScript.SelectAll();
                    }
                }
                else
                {
                    Msg.Warning("O caminho excedeu o limite de caracteres. Favor verificar.");
                }
            }
        }

        /// <summary>
        /// Método que abre a tela para escolha do arquivo de Script
        /// </summary>
        /// <returns>String</returns>
        private string RetornarArquivo()
        {
            using (OpenFileDialog arquivoScript = new OpenFileDialog())
            {
                arquivoScript.Filter = "XML files (*.xml)|*.xml";
                arquivoScript.FilterIndex = 1;
                arquivoScript.RestoreDirectory = true;
                arquivoScript.CheckFileExists = true;
                arquivoScript.AddExtension = true;
                if (arquivoScript.ShowDialog() == DialogResult.OK)
                {
                    string NomeArquivo = arquivoScript.FileName;
                    if (NomeArquivo != "")
                        return NomeArquivo;
                }
            }
            // An empty string stands for "nothing chosen"; AtribuirArquivo treats it as a silent
            // cancel.
            return "";
        }

        #endregion

        #region Métodos Gerais

        /// <summary>
        /// Método que carrega o XML de Configuração
        /// </summary>
        /// <returns>Booleano</returns>
        private bool CarregarConfig()
        {
            try
            {
                // A missing config file is not an error: the defaults from the field initializer
                // stay and the method still returns true.
                if (File.Exists(ConfigXML))
                    configAtualizador = (Config)Srl.Deserialize(ConfigXML, typeof(Config), SerializeFormats.Xml);
                return true;
            }
            catch
            {
                // Any deserialization failure returns false, and the form load then skips filling
                // the fields and the log checkbox.
                return false;
            }
        }

        /// <summary>
        /// Método que grava as configurações no XML
        /// </summary>
        private void GravarConfig()
        {
            Srl.Serialize(ConfigXML, configAtualizador, SerializeFormats.Xml);
        }

        /// <summary>
        /// Método que fecha o Atualizador
        /// </summary>
        public bool Fechar()
        {
            if (Msg.Question("Deseja fechar do SUP?"))
            {
                configAtualizador.ArquivoScript = txtArquivoScript.Text;
                configAtualizador.GravaLog = chkGravarLog.Checked;
                // The log is written before the config is saved, so a failure while writing the
                // log also leaves the config unsaved.
                if (chkGravarLog.Checked)
                    GravarLog();
                GravarConfig();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Método que realiza a verificação de cada arquivo
        /// </summary>
        /// <returns>True ou False</returns>
        private bool ValidarArquivo()
        {
            string arquivo = txtArquivoScript.Text;
            if (!File.Exists(arquivo))
            {
                Msg.Warning("Arquivo de Script inválido ou não encontrado. Favor informar corretamente o nome do arquivo.");
                return false;
            }
            else
            {
                string[] extensaoArquivo = arquivo.Split('.');
                // Only the text after the last dot is checked, without regard to case.
                if (extensaoArquivo[extensaoArquivo.Length - 1].ToLower() == "xml")
                    ultimoArquivo = arquivo;                
                else
                {
                    Msg.Warning("Extensão do arquivo de Script inválido. Favor informar corretamente o nome do arquivo.");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Método que instancia a classe de carregamento do Script
        /// </summary>
        private void CarregarArquivo()
        {
            atualizadorScript = new CarregaScript.CarregaScript(txtArquivoScript.Text, Global.dados.db);
            txtUltimoScript.AsInt = atualizadorScript.CarregaVersaoArquivo();

            // A script version of zero or less means the file yielded nothing to export, so export
            // stays disabled.
            if (txtUltimoScript.AsInt > 0)
                btnExportar.Enabled = true;
            else
                btnExportar.Enabled = false;
        }

        /// <summary>
        /// Método que atualiza o Banco
        /// </summary>
        private void AtualizarScript()
        {
            prgAtualizar.Minimum = 0;
            // The progress range is the count of scripts still to run; for example, file version
            // 650 and database version 640 give 10 steps, one per "FIM" message.
            prgAtualizar.Maximum = txtUltimoScript.AsInt - txtUltimoUpdate.AsInt;
            prgAtualizar.Step = 1;

            // The progress range is set before the check, so it changes even when no file is
            // selected.
            if (!FaltaPreencher())
            {
                // The handlers are added each time an update starts on the same loader instance;
                // CarregarCampos replaces the instance afterwards, so later runs attach to a fresh
                // object.
                atualizadorScript.ErroExecucao += new CarregaScript.CarregaScript.ErroExecucaoEventHandler(ErroExecucao);
                atualizadorScript.Status += new CarregaScript.CarregaScript.StatusEventHandler(Status);
                atualizadorScript.Completed += new CarregaScript.CarregaScript.CompletedEventHandler(Completed);
                lstLog.Items.Add("### *** ATUALIZAÇÃO DE SCRIPT *** ###");
                DateTime dataHora = DateTime.Now;
                // The "HH" format is a 24-hour clock, so morning and afternoon times differ.
                lstLog.Items.Add("Data: " + dataHora.ToString("dd/MM/yyyy") + " Hora: " + dataHora.ToString("HH:mm:ss"));
                lstLog.Items.Add("Arquivo: " + txtArquivoScript.Text);
                lstLog.Items.Add("");
                // The scripts run on a separate thread so the window stays responsive; every
                // callback from it must go through Invoke.
                Updater = new Thread(atualizadorScript.GravaDB);
                Updater.Start();
            }
        }

        /// <summary>
        /// Método que valida se o preenchimento dos campos é completo
        /// </summary>
        /// <returns>True ou False</returns>
        private bool FaltaPreencher()
        {
            string Erro = "";
            if (txtArquivoScript.Text == "")
            {
                if (Erro == "")
                    txtArquivoScript.Select();
                // Errors are gathered into one string so all of them can be shown in a single
                // warning; focus goes only to the first failing field.
                Erro += "Nenhum arquivo de Script foi selecinado. Favor selecionar.\n";
            }
            if (Erro != "")
                Msg.Warning(Erro);
            return (Erro != "");
        }

        /// <summary>
        /// Método que realiza as gravações dos Logs
        /// </summary>
        private void GravarLog()
        {
            string Arquivo = Application.StartupPath+"\\ScriptLog.txt";
            for (int i = 0; i < lstLog.Items.Count; i++)
            {
                // Each entry is appended to the same file, so logs from earlier sessions are kept
                // and new ones are added after them.
                Files.Write(Arquivo, lstLog.Items[i].ToString(), true, Encoding.UTF8);
            }
        }

        #endregion

        #region Métodos de Validação e Atualização do Banco

        /// <summary>
        /// Método que exibe a mensagem de atualização até o fim
        /// </summary>
        /// <param name="Mensagem">Mensagem</param>
        public void Status(string Mensagem)
        {
            // Called from the worker thread; Refresh marshals the work to the UI thread.
            Refresh(Mensagem);
        }

        public delegate void UpdateStatusCallback(string msg);
        private void UpdateStatus(string msg)
        {
            if (lblStatusSUP.InvokeRequired)
            {
                // Re-enters this method on the UI thread, because Windows Forms controls may only
                // be changed on the thread that created them.
                Invoke(new UpdateStatusCallback(UpdateStatus), new object[] { msg });
            }
            else
            {
                lblStatusSUP.Text = msg;
            }
        }
        public delegate void RefreshCallBack(string Message);
        /// <summary>
        /// Método que atualiza o número de scripts que foram carregados
        /// </summary>
        /// <param name="Mensagem">Mensagem</param>
        private void Refresh(string Mensagem)
        {
            if (lstLog.InvokeRequired || txtUltimoUpdate.InvokeRequired || prgAtualizar.InvokeRequired)
            {
                Invoke(new RefreshCallBack(Refresh), new object[] { Mensagem });
            }
            else
            {
                // The worker sends the literal "FIM" to mark the end of one script; any other text
                // is a log line.
                if (Mensagem != "FIM")
                {
                    lstLog.Items.Add(Mensagem);
                }
                else
                {
                    // Counts the database version up by one for each finished script, so the
                    // field tracks progress without querying the database.
                    txtUltimoUpdate.AsInt++;
                    UpdateStatus(string.Format("Executando Script {0}. Por favor aguarde.", txtUltimoUpdate.AsInt));
                    prgAtualizar.PerformStep();
                }
            }
        }
        
        /// <summary>
        /// Método que representa o fim do trabalho do Script
        /// </summary>
        /// <param name="Aborted">Abortado ou Não</param>
        private void Completed(bool Aborted)
        {
            if (txtUltimoUpdate.InvokeRequired)
            {
                // Marshals to the UI thread, because this runs on the worker thread.
                Invoke(new CompletedCallBack(Completed), new object[] { Aborted });
            }
            else
            {
                if (Aborted)
                {
                    UpdateStatus("Atualização abortada.");
                }
                else
                {
                    UpdateStatus("Atualização realizada com sucesso.");
                }
                // Reloads both versions from the file and the database, so the displayed numbers
                // and the Update button match the real state after a full or aborted run.
                CarregarCampos();
                ClearProgress();
            }             
        }

        public delegate void CompletedCallBack(bool Aborted);
        public delegate void ErroExecucaoCallBack(string Mensagem, int script, out bool PararExecucao);
        /// <summary>
        /// Método que escreve a mensagem de erro no log e
        /// para o carregamento do Script por erro de execução
        /// </summary>
        /// <param name="Mensagem">Mensagem</param>
        /// <param name="PararExecucao">Para Execução</param>
        private void ErroExecucao(string Mensagem, int script, out bool PararExecucao)
        {
            if (InvokeRequired)
            {
                // Marshals to the UI thread, because this runs on the worker thread; the form is
                // asked, as the list box has no handle until the Resumo tab is shown. The answer
                // comes back in the arguments.
                object[] argumentos = new object[] { Mensagem, script, null };
                Invoke(new ErroExecucaoCallBack(ErroExecucao), argumentos);
                PararExecucao = (bool)argumentos[2];
            }
            else
            {
                UpdateStatus(String.Format("Erro ao atualizar o banco no script {0}.", script));
                Msg.Error(Mensagem + "\nAté que o problema seja resolvido, não será possível continuar a atualização.\n"+"Favor contatar o suporte técnico.");
                PararExecucao = true;
                // Multi-line error text is split so each line becomes its own log entry.
                string[] linhaErro = Mensagem.Split('\n');
                for (int i = 0; i < linhaErro.Length; i++)
                    lstLog.Items.Add(linhaErro[i]);
            }
        }

        public delegate void ClearProgressCallBack();
        /// <summary>
        /// Método que reseta o Progresso
        /// </summary>
        private void ClearProgress()
        {
            if (prgAtualizar.InvokeRequired)
            {
                Invoke(new ClearProgressCallBack(ClearProgress));
            }
            else
            {   
                prgAtualizar.Value = 0;              
            }   
        }

        /// <summary>
        /// Método que carrega os campos do caminho do arquivo e
        /// chama os métodos para carregar a última versão do script
        /// </summary>
        private void CarregarCampos()
        {
            ultimoArquivo = txtArquivoScript.Text;
            txtTipoBD.Text = Global.dados.db.BaseType;
            txtBancoDados.Text = Global.dados.db.Database;
            txtServidor.Text = Global.dados.db.ServerName;
            CarregarArquivo();
            // The database version must be read after CarregarArquivo, because that call creates
            // the loader instance used here.
            txtUltimoUpdate.AsInt = atualizadorScript.CarregaVersaoDB();
            // The Update button is enabled only when the loader reports pending scripts.
            VerificarAtualizacao();
        }

        /// <summary>
        /// Método que verifica se há script para atualizar.
        /// </summary>
        private void VerificarAtualizacao()
        {
            if (atualizadorScript.ExisteAtualizacao())
                btnAtualizar.Enabled = true;
            else
                btnAtualizar.Enabled = false;
        }
      
        /// <summary>
        /// Método que verifica se é necessário atualizar o Banco de Dados e também
        /// verifica se existe o campo LastUpdate, caso contrário, cria o campo
        /// </summary>
        private bool VerificarAtualizador()
        {
            bool Retorno = true;
            try
            {
                int LASTUPDATE_DB = Global.dados.db.SQL("SELECT LASTUPDATE_DB FROM PARAM_ADMIN").ToInt();
                // Databases below version 610 are refused; the user must first bring them up to
                // that version with the older tool.
                if (LASTUPDATE_DB < 610)
                {
                    Msg.Warning("Antes de iniciar o novo Atualizador de Script: Favor atualizar o Banco usando a versão antiga (BeldelinUpdate).");
                    return false;
                }   
                DataSet TabelaPARAMGERAL = Global.dados.db.AsDataset("SELECT LASTUPDATE_DB FROM PARAM_GERAL");
                // When the query returns no table, the column is taken as missing and is added.
                if (TabelaPARAMGERAL.Tables.Count == 0)
                    Retorno = Global.dados.db.ToModify("ALTER TABLE PARAM_GERAL ADD LASTUPDATE_DB VARCHAR(5)");
                if (!Retorno)
                {
                    string s = "Ocorreu um erro ao executar um comando no banco de dados.";
                    Msg.Error(s);
                    // LastSql is logged so the command that failed can be found later.
                    Log.Save(s + ": " + Global.dados.db.LastSql);
                    return false;
                }
                return true;
            }
            catch(Exception ex)
            {
                // Any exception during the check is logged and blocks the form from opening.
                Log.Save(ex);
                return false;
            }
            
        }
        #endregion

        #region Eventos

        /// <summary>
        /// Evento que carrega o nome do arquivo de Script
        /// </summary>
        /// <param name="sender">Botão de Buscar</param>
        /// <param name="e">Eventos</param>
        private void btnArquivoScript_Click(object sender, EventArgs e)
        {
            AtribuirArquivo();
            txtArquivoScript.Select();
        }

        /// <summary>
        /// Evento que o caminho de arquivo é informado na textbox
        /// e verifica se o arquivo é válido
        /// </summary>
        /// <param name="sender">TextBox quando o campo é preenchido e pressionado enter</param>
        /// <param name="e">Eventos</param>
        private void txtArquivoScript_KeyDown(object sender, KeyEventArgs e)
        {
            string Arquivo = txtArquivoScript.Text;
            if (e.KeyData == Keys.Enter || e.KeyData == Keys.Return)
            {
                if (Arquivo != "")
                {
                    // A new path is validated first; re-entering the accepted path only reloads
                    // the fields.
                    if (Arquivo != ultimoArquivo)
                    {
                        if (ValidarArquivo())
                            CarregarCampos();
                        else
                        {
                            txtArquivoScript.Text = ultimoArquivo;
                            txtArquivoScript.SelectAll();
                        }
                    }
                    else
                    {
                        CarregarCampos();
                        btnArquivoScript.Select();
                    }
                }
                else
                {
                    // Clearing the box resets the remembered path and disables the update, so
                    // nothing runs without a file.
                    ultimoArquivo = "";
                    txtUltimoScript.AsInt = 0;
                    btnAtualizar.Enabled = false;
                    btnArquivoScript.Select();
                }
            }
        }

        /// <summary>
        /// Evento que mantém o arquivo correto caso selecionado
        /// em vez de apertar o enter
        /// </summary>
        /// <param name="sender">TextBox</param>
        /// <param name="e">Eventos</param>
        private void txtArquivoScript_Leave(object sender, EventArgs e)
        {
            // Undoes any unconfirmed edit when focus leaves, unless the remembered file no longer
            // exists.
            if (File.Exists(ultimoArquivo))
                txtArquivoScript.Text = ultimoArquivo;
        }
        
        /// <summary>
        /// Evento que fecha a tela do atualizador
        /// </summary>
        /// <param name="sender">Botão Fechar</param>
        /// <param name="e">Eventos</param>
        private void btnFechar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Evento que carrega as informações do Atualizador
        /// a partir do XML e realiza validações na Configuração do Sistema
        /// </summary>
        /// <param name="sender">Tela</param>
        /// <param name="e">Eventos</param>
        private void frmAtualizadorScript_Load(object sender, EventArgs e)
        {
            if (VerificarAtualizador())
            {
                Text += " - " + Application.ProductVersion;
                if (CarregarConfig())
                {
                    // The saved path is used only if the file still exists; CarregarCampos then
                    // runs with whatever text the box holds.
                    if (File.Exists(configAtualizador.ArquivoScript))
                        txtArquivoScript.Text = configAtualizador.ArquivoScript;
                    CarregarCampos();
                    chkGravarLog.Checked = configAtualizador.GravaLog;
                }
            }
            else
            {
                // The form is disposed when the startup check fails, so no update can be started
                // on a database that failed the check.
                Dispose();
            }
        }

        /// <summary>
        /// Evento que finaliza o Atualizador
        /// </summary>
        /// <param name="sender">Tela</param>
        /// <param name="e">Eventos</param>
        private void frmAtualizadorScript_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled while an update runs, as its thread still reports to this window,
            // and when the user declines the confirmation, so the config and log are saved only on
            // a confirmed exit.
            if ((Updater != null && Updater.IsAlive) || !Fechar())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Evento que inicia o tratamento de utilização do script
        /// e carregamento para inserir no Log
        /// </summary>
        /// <param name="sender">Botão Atualizar</param>
        /// <param name="e">Eventos</param>
        private void btnAtualizar_Click(object sender, EventArgs e)
        {
            // Disabled first to block a second click from starting another update thread at the
            // same time.
            btnAtualizar.Enabled = false;
            AtualizarScript();
        }
        #endregion

        private void btnExportar_Click(object sender, EventArgs e)
        {
            atualizadorScript.ExportarSQL();
        }
    }
}
