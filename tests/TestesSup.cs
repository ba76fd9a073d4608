/*
 * Drives the updater window end to end. Each test reloads the database, deletes the saved settings
 * and log, opens the window through Abrir and reaches its private controls by reflection through
 * Campo and Caixa. A UI timer answers each modal form still waiting for a result with `resposta`
 * and records its caption in `dialogos`, so tests can check which dialogs appeared and in what
 * order. Esperar pumps messages until the status label shows a given text, which lets background
 * work finish. Each script file goes into a fresh temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AtualizadorScript;
using Kcms.Controls;
using Kcms.Database;
using Xunit;

namespace SUP.Tests
{
    /// <summary>
    /// Drives SUP as the program joins it: Global.ConectarBD, then the window, against the stand-in
    /// database reloaded from stubs/banco.sql before each test.
    /// </summary>
    public class TestesSup : IDisposable
    {
        /// <summary>
        /// Four folders up from the output folder; banco.sql and exemplo/Script.xml are read
        /// relative to it.
        /// </summary>
        static readonly string Raiz = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        static readonly string ConfigXML = Path.Combine(Application.StartupPath, "Config.Atualizador.xml");
        static readonly string ScriptLog = Path.Combine(Application.StartupPath, "ScriptLog.txt");
        /// <summary>
        /// One connection shared by every test in the process; with all arguments null it takes
        /// server, database, user, password and base type from appSettings. It checks the database
        /// apart from the window's own connection.
        /// </summary>
        static readonly DatabaseConnection Banco = new DatabaseConnection();
        frmAtualizadorScript janela;
        /// <summary>
        /// Answers each dialog, as a user would, with the answer the test sets; the captions of
        /// the dialogs it answered are kept in order.
        /// </summary>
        readonly System.Windows.Forms.Timer relogio = new System.Windows.Forms.Timer { Interval = 100 };
        readonly List<string> dialogos = new List<string>();
        /// <summary>
        /// OK by default; tests set Yes or No before an action that asks a question.
        /// </summary>
        DialogResult resposta = DialogResult.OK;

        public TestesSup()
        {
            // ToModify returns false on error, so a failed reset stops the test here. The whole of
            // banco.sql is sent as a single command.
            Assert.True(Banco.ToModify(File.ReadAllText(Path.Combine(Raiz, "stubs", "banco.sql"))));
            // File.Delete does not throw on a missing file, so each test starts with no saved
            // settings and no log.
            File.Delete(ConfigXML);
            File.Delete(ScriptLog);
            relogio.Tick += (s, e) =>
            {
                // A form that was already given a result is skipped so it is not counted twice.
                // ToList copies the list because setting DialogResult closes the form and changes
                // OpenForms.
                foreach (Form dialogo in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.DialogResult == DialogResult.None).ToList())
                {
                    dialogos.Add(dialogo.Text);
                    dialogo.DialogResult = resposta;
                }
            };
            relogio.Start();
        }

        /// <summary>
        /// xUnit creates an instance for each test and disposes it afterwards, so neither the timer
        /// nor the window outlives its test.
        /// </summary>
        public void Dispose()
        {
            relogio.Dispose();
            janela?.Dispose();
        }

        // Start

        [Fact]
        public void Inicio_AbreAJanelaComOBanco()
        {
            Abrir();
            Assert.Equal("POSTGRESQL", Caixa("txtTipoBD").Text);
            Assert.Equal("sup", Caixa("txtBancoDados").Text);
            Assert.Equal("localhost", Caixa("txtServidor").Text);
        }

        [Fact]
        public void Inicio_ConexaoQueFalhaNaoAbreAJanela()
        {
            // Runs the program's own entry point with a wrong password. Exactly one warning is
            // expected, no window may open, and the last log line must carry the message.
            MethodInfo main = typeof(Global).Assembly.EntryPoint;
            main.Invoke(null, new object[] { new[] { "localhost", "sup", "sup", "errada" } });
            Assert.Equal(new[] { "Atenção" }, dialogos);
            Assert.NotEqual(enmDatabaseStatus.Success, Global.dados.db.Status);
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is frmAtualizadorScript);
            // LogEvents puts the date and time before the message, so only the end of the line is
            // compared.
            Assert.EndsWith("Falha ao conectar-se ao banco de dados.", File.ReadLines(Path.Combine(Application.StartupPath, "Log.txt")).Last());
        }

        // Startup check

        [Fact]
        public void Verificacao_AcrescentaLASTUPDATE_DBEmPARAM_GERAL()
        {
            Abrir();
            // AsDataset returns a DataSet without a table when the query fails, so a single table
            // shows the column exists after opening.
            Assert.Single(Banco.AsDataset("SELECT LASTUPDATE_DB FROM PARAM_GERAL").Tables);
        }

        [Fact]
        public void Verificacao_RecusaBancoAbaixoDe610()
        {
            // 609 is just below the accepted minimum. The window warns once and disposes itself.
            Banco.ToModify("UPDATE PARAM_ADMIN SET LASTUPDATE_DB = 609");
            Abrir();
            Assert.Equal(new[] { "Atenção" }, dialogos);
            Assert.True(janela.IsDisposed);
        }

        // Saved settings

        [Fact]
        public void Configuracao_VoltaAoAbrir()
        {
            string script = Exemplo();
            File.WriteAllText(ConfigXML, "<Config><ArquivoScript>" + script + "</ArquivoScript><GravaLog>true</GravaLog></Config>");
            Abrir();
            Assert.Equal(script, Caixa("txtArquivoScript").Text);
            Assert.True(Campo<CheckBox>("chkGravarLog").Checked);
            // 642 is the highest Versao in the example file.
            Assert.Equal(642, Caixa("txtUltimoScript").AsInt);
        }

        // Choosing the script file

        [Fact]
        public void Arquivo_DigitadoMostraAsVersoes()
        {
            Abrir();
            // The example database holds no version in PARAM_GERAL and 640 in PARAM_ADMIN.
            Digitar(Exemplo());
            Assert.Equal(642, Caixa("txtUltimoScript").AsInt);
            // PARAM_GERAL.LASTUPDATE_DB is still empty: the version is PARAM_ADMIN's.
            Assert.Equal(640, Caixa("txtUltimoUpdate").AsInt);
            Assert.True(Campo<Button>("btnAtualizar").Enabled);
            Assert.True(Campo<Button>("btnExportar").Enabled);
        }

        [Fact]
        public void Arquivo_RecusaInexistenteEOutraExtensao()
        {
            Abrir();
            string script = Exemplo();
            Digitar(script);
            // A copy with another extension and a path that does not exist each give one warning.
            // The box falls back to the last accepted path.
            string txt = Path.ChangeExtension(script, ".txt");
            File.Copy(script, txt);
            Digitar(script + ".nao");
            Digitar(txt);
            Assert.Equal(new[] { "Atenção", "Atenção" }, dialogos);
            Assert.Equal(script, Caixa("txtArquivoScript").Text);

            // The upper-case ".Xml" is accepted without a new dialog, so the extension check
            // ignores case.
            string xml = Path.Combine(Path.GetDirectoryName(script), "Outro.Xml");
            File.Copy(script, xml);
            Digitar(xml);
            Assert.Equal(2, dialogos.Count);
            Assert.Equal(xml, Caixa("txtArquivoScript").Text);
            Assert.True(Campo<Button>("btnAtualizar").Enabled);

            // An empty path disables the update button again.
            Digitar("");
            Assert.False(Campo<Button>("btnAtualizar").Enabled);
        }

        // Update

        [Fact]
        public void Atualizacao_ExecutaOsScriptsPendentes()
        {
            Abrir();
            Digitar(Exemplo());
            List<int> versoes = new List<int>();
            // Records each value the box takes. With the database at 640 and scripts 641 and 642
            // pending, the box moves first to 641 and then to 642.
            Caixa("txtUltimoUpdate").TextChanged += (s, e) => versoes.Add(Caixa("txtUltimoUpdate").AsInt);
            Campo<Button>("btnAtualizar").PerformClick();
            Esperar("Atualização realizada com sucesso.");
            // One version a script while it runs.
            Assert.Equal(new[] { 641, 642 }, versoes);
            // LASTUPDATE_DB comes back as text, so it is compared with a string.
            Assert.Equal("642", Banco.SQL("SELECT LASTUPDATE_DB FROM PARAM_GERAL"));
            Assert.Equal("Cliente", Banco.SQL("SELECT NOME FROM CLIENTE"));
            Assert.Equal(642, Caixa("txtUltimoUpdate").AsInt);
            Assert.Contains("Script 642: Cadastra o primeiro cliente", Campo<ListBox>("lstLog").Items.Cast<string>());
            Assert.False(Campo<Button>("btnAtualizar").Enabled);
        }

        [Fact]
        public void Atualizacao_ComandoQueFalhaParaNoScript()
        {
            // A control touched from the worker thread throws, as on Windows under a debugger.
            Control.CheckForIllegalCrossThreadCalls = true;
            Abrir();
            // The scripts are out of order, and GravaDB sorts them by Versao. 641 creates CLIENTE
            // and records 641. 642 fails, its error dialog is answered with OK and the update
            // aborts, so 643 never drops the table.
            Digitar(Exemplo("<Scripts>" +
                "<Script Versao=\"642\"><Comando>SELECT FROM TABELA_INEXISTENTE</Comando></Script>" +
                "<Script Versao=\"641\"><Comando>CREATE TABLE CLIENTE (ID INTEGER)</Comando></Script>" +
                "<Script Versao=\"643\"><Comando>DROP TABLE CLIENTE</Comando></Script></Scripts>"));
            Campo<Button>("btnAtualizar").PerformClick();
            Esperar("Atualização abortada.");
            Assert.Equal(new[] { "Erro" }, dialogos);
            Assert.Equal("641", Banco.SQL("SELECT LASTUPDATE_DB FROM PARAM_GERAL"));
            // COUNT(*) returns a PostgreSQL bigint, which is read as a long.
            Assert.Equal(0L, Banco.SQL("SELECT COUNT(*) FROM CLIENTE"));
            // The text of the failed command is shown in the log list.
            Assert.Contains("SELECT FROM TABELA_INEXISTENTE", Campo<ListBox>("lstLog").Items.Cast<string>());
        }

        // Export

        [Fact]
        public void Exportacao_GravaOsScriptsEmSql()
        {
            Abrir();
            string script = Exemplo();
            Digitar(script);
            Campo<Button>("btnExportar").PerformClick();
            // ExportarSQL writes the .sql file beside the XML, so it lands in the test's own
            // folder.
            string sql = File.ReadAllText(Path.ChangeExtension(script, ".sql"));
            Assert.StartsWith("-- Script 641: Cria a tabela CLIENTE", sql);
            // The file runs as it is and records the last version.
            Assert.True(Banco.ToModify(sql));
            // The last UPDATE in the file sets 642, the highest version.
            Assert.Equal("642", Banco.SQL("SELECT LASTUPDATE_DB FROM PARAM_GERAL"));
            Assert.Equal("Cliente", Banco.SQL("SELECT NOME FROM CLIENTE"));
        }

        // Close

        [Fact]
        public void Fechamento_GravaConfiguracaoELog()
        {
            Abrir();
            string script = Exemplo();
            Digitar(script);
            Campo<CheckBox>("chkGravarLog").Checked = true;
            Campo<ListBox>("lstLog").Items.AddRange(new[] { "Linha 1", "Linha 2" });
            // The closing question is answered Yes. After that the settings file and the log are
            // written.
            resposta = DialogResult.Yes;
            Campo<Button>("btnFechar").PerformClick();
            Assert.Equal(new[] { "Pergunta" }, dialogos);
            Assert.True(janela.IsDisposed);
            Assert.Contains("<ArquivoScript>" + script + "</ArquivoScript>", File.ReadAllText(ConfigXML));
            // The log file holds exactly the list items, one per line.
            Assert.Equal(new[] { "Linha 1", "Linha 2" }, File.ReadAllLines(ScriptLog));
        }

        [Fact]
        public void Fechamento_EsperaOFimDaAtualizacao()
        {
            Abrir();
            // pg_sleep keeps the update running for about a second, so the first Close comes while
            // it is still working.
            Digitar(Exemplo("<Scripts><Script Versao=\"641\"><Comando>SELECT pg_sleep(1)</Comando></Script></Scripts>"));
            Campo<Button>("btnAtualizar").PerformClick();
            resposta = DialogResult.Yes;
            janela.Close();
            // Closing during the update asks nothing and leaves the window open.
            Assert.Empty(dialogos);
            Esperar("Atualização realizada com sucesso.");
            Assert.Equal("641", Banco.SQL("SELECT LASTUPDATE_DB FROM PARAM_GERAL"));
            // Once the update has finished, Close goes through and disposes the window.
            janela.Close();
            Assert.True(janela.IsDisposed);
        }

        [Fact]
        public void Fechamento_RespostaNaoMantemAJanela()
        {
            Abrir();
            Campo<CheckBox>("chkGravarLog").Checked = true;
            // Answering No keeps the window open, and neither the settings nor the log is written.
            resposta = DialogResult.No;
            janela.Close();
            Assert.Equal(new[] { "Pergunta" }, dialogos);
            Assert.True(janela.Visible);
            Assert.False(File.Exists(ConfigXML));
            Assert.False(File.Exists(ScriptLog));
        }

        void Abrir()
        {
            // Connects as the program does at start. Show, unlike ShowDialog, returns at once, so
            // the test thread keeps control while the timer answers dialogs.
            Global.ConectarBD(new[] { "localhost", "sup", "sup", "sup", "POSTGRESQL" });
            janela = new frmAtualizadorScript();
            janela.Show();
        }

        T Campo<T>(string nome)
        {
            // GetField returns null for a wrong name, so a misspelt field ends in a
            // NullReferenceException, not a useful message.
            return (T)typeof(frmAtualizadorScript).GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(janela);
        }

        kcmTextBox Caixa(string nome)
        {
            return Campo<kcmTextBox>(nome);
        }

        /// <summary>
        /// Types the path into the box and presses Enter.
        /// </summary>
        void Digitar(string caminho)
        {
            kcmTextBox caixa = Caixa("txtArquivoScript");
            caixa.Text = caminho;
            // OnKeyDown is protected, so it is called through reflection. The call dispatches to
            // the box's override and raises KeyDown as a real Enter would, with no focus or key
            // message needed.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(caixa, new object[] { new KeyEventArgs(Keys.Enter) });
        }

        /// <summary>
        /// A script file in a folder of its own: the example of the README, or the given text.
        /// </summary>
        static string Exemplo(string texto = null)
        {
            // A GUID folder per call keeps copies such as Outro.Xml and the exported .sql apart
            // between tests.
            string pasta = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(pasta);
            string script = Path.Combine(pasta, "Script.xml");
            File.WriteAllText(script, texto ?? File.ReadAllText(Path.Combine(Raiz, "exemplo", "Script.xml")));
            return script;
        }

        /// <summary>
        /// Lets the window work until its status label shows the text.
        /// </summary>
        void Esperar(string status)
        {
            Label rotulo = Campo<Label>("lblStatusSUP");
            // Waits at most 600 × 50 ms, about 30 seconds. DoEvents lets the timer answer dialogs
            // and lets queued updates from the worker reach the label.
            for (int i = 0; i < 600 && rotulo.Text != status; i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.Equal(status, rotulo.Text);
        }
    }
}
