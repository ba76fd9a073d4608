namespace AtualizadorScript
{
    partial class frmAtualizadorScript
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnFechar = new System.Windows.Forms.Button();
            this.btnAtualizar = new System.Windows.Forms.Button();
            this.btnArquivoScript = new System.Windows.Forms.Button();
            this.lblArquivoScript = new System.Windows.Forms.Label();
            this.txtArquivoScript = new Kcms.Controls.kcmTextBox(this.components);
            this.tbcAtualizador = new System.Windows.Forms.TabControl();
            this.tbpGeral = new System.Windows.Forms.TabPage();
            this.lblStatusSUP = new System.Windows.Forms.Label();
            this.lblUltimoScript = new System.Windows.Forms.Label();
            this.txtUltimoScript = new Kcms.Controls.kcmTextBox(this.components);
            this.lblUltimoUpdate = new System.Windows.Forms.Label();
            this.txtUltimoUpdate = new Kcms.Controls.kcmTextBox(this.components);
            this.lblServidor = new System.Windows.Forms.Label();
            this.txtServidor = new Kcms.Controls.kcmTextBox(this.components);
            this.lblBancoDados = new System.Windows.Forms.Label();
            this.txtBancoDados = new Kcms.Controls.kcmTextBox(this.components);
            this.lblTipoBD = new System.Windows.Forms.Label();
            this.txtTipoBD = new Kcms.Controls.kcmTextBox(this.components);
            this.tbpResumo = new System.Windows.Forms.TabPage();
            this.lstLog = new System.Windows.Forms.ListBox();
            this.chkGravarLog = new System.Windows.Forms.CheckBox();
            this.prgAtualizar = new System.Windows.Forms.ProgressBar();
            this.btnExportar = new System.Windows.Forms.Button();
            this.tbcAtualizador.SuspendLayout();
            this.tbpGeral.SuspendLayout();
            this.tbpResumo.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(351, 344);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Size = new System.Drawing.Size(75, 23);
            this.btnFechar.TabIndex = 4;
            this.btnFechar.Text = "Fechar";
            this.btnFechar.UseVisualStyleBackColor = true;
            this.btnFechar.Click += new System.EventHandler(this.btnFechar_Click);
            // 
            // btnAtualizar
            // 
            this.btnAtualizar.Enabled = false;
            this.btnAtualizar.Location = new System.Drawing.Point(270, 344);
            this.btnAtualizar.Name = "btnAtualizar";
            this.btnAtualizar.Size = new System.Drawing.Size(75, 23);
            this.btnAtualizar.TabIndex = 3;
            this.btnAtualizar.Text = "Atualizar";
            this.btnAtualizar.UseVisualStyleBackColor = true;
            this.btnAtualizar.Click += new System.EventHandler(this.btnAtualizar_Click);
            // 
            // btnArquivoScript
            // 
            this.btnArquivoScript.Image = global::SUP.Properties.Resources.BUSCAPEQ;
            this.btnArquivoScript.Location = new System.Drawing.Point(401, 19);
            this.btnArquivoScript.Name = "btnArquivoScript";
            this.btnArquivoScript.Size = new System.Drawing.Size(29, 23);
            this.btnArquivoScript.TabIndex = 1;
            this.btnArquivoScript.UseVisualStyleBackColor = true;
            this.btnArquivoScript.Click += new System.EventHandler(this.btnArquivoScript_Click);
            // 
            // lblArquivoScript
            // 
            this.lblArquivoScript.AutoSize = true;
            this.lblArquivoScript.Location = new System.Drawing.Point(12, 6);
            this.lblArquivoScript.Name = "lblArquivoScript";
            this.lblArquivoScript.Size = new System.Drawing.Size(163, 13);
            this.lblArquivoScript.TabIndex = 8;
            this.lblArquivoScript.Text = "Caminho do Arquivo Script [XML]";
            // 
            // txtArquivoScript
            // 
            this.txtArquivoScript.AsDateTime = new System.DateTime(2011, 11, 7, 10, 45, 55, 134);
            this.txtArquivoScript.AsDecimal = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtArquivoScript.AutoSelectNextControl = false;
            this.txtArquivoScript.DestacaValorNegativo = false;
            this.txtArquivoScript.Location = new System.Drawing.Point(15, 22);
            this.txtArquivoScript.Name = "txtArquivoScript";
            this.txtArquivoScript.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtArquivoScript.Size = new System.Drawing.Size(380, 20);
            this.txtArquivoScript.TabIndex = 0;
            this.txtArquivoScript.UnSelectedColor = System.Drawing.SystemColors.Window;
            this.txtArquivoScript.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtArquivoScript_KeyDown);
            this.txtArquivoScript.Leave += new System.EventHandler(this.txtArquivoScript_Leave);
            // 
            // tbcAtualizador
            // 
            this.tbcAtualizador.Controls.Add(this.tbpGeral);
            this.tbcAtualizador.Controls.Add(this.tbpResumo);
            this.tbcAtualizador.Location = new System.Drawing.Point(15, 48);
            this.tbcAtualizador.Name = "tbcAtualizador";
            this.tbcAtualizador.SelectedIndex = 0;
            this.tbcAtualizador.Size = new System.Drawing.Size(411, 262);
            this.tbcAtualizador.TabIndex = 2;
            // 
            // tbpGeral
            // 
            this.tbpGeral.Controls.Add(this.lblStatusSUP);
            this.tbpGeral.Controls.Add(this.lblUltimoScript);
            this.tbpGeral.Controls.Add(this.txtUltimoScript);
            this.tbpGeral.Controls.Add(this.lblUltimoUpdate);
            this.tbpGeral.Controls.Add(this.txtUltimoUpdate);
            this.tbpGeral.Controls.Add(this.lblServidor);
            this.tbpGeral.Controls.Add(this.txtServidor);
            this.tbpGeral.Controls.Add(this.lblBancoDados);
            this.tbpGeral.Controls.Add(this.txtBancoDados);
            this.tbpGeral.Controls.Add(this.lblTipoBD);
            this.tbpGeral.Controls.Add(this.txtTipoBD);
            this.tbpGeral.Location = new System.Drawing.Point(4, 22);
            this.tbpGeral.Name = "tbpGeral";
            this.tbpGeral.Padding = new System.Windows.Forms.Padding(3);
            this.tbpGeral.Size = new System.Drawing.Size(403, 236);
            this.tbpGeral.TabIndex = 0;
            this.tbpGeral.Text = "Geral";
            this.tbpGeral.UseVisualStyleBackColor = true;
            // 
            // lblStatusSUP
            // 
            this.lblStatusSUP.AutoSize = true;
            this.lblStatusSUP.Location = new System.Drawing.Point(5, 212);
            this.lblStatusSUP.Name = "lblStatusSUP";
            this.lblStatusSUP.Size = new System.Drawing.Size(118, 13);
            this.lblStatusSUP.TabIndex = 10;
            this.lblStatusSUP.Text = "Aguardando execução.";
            // 
            // lblUltimoScript
            // 
            this.lblUltimoScript.AutoSize = true;
            this.lblUltimoScript.Location = new System.Drawing.Point(6, 166);
            this.lblUltimoScript.Name = "lblUltimoScript";
            this.lblUltimoScript.Size = new System.Drawing.Size(66, 13);
            this.lblUltimoScript.TabIndex = 9;
            this.lblUltimoScript.Text = "Último Script";
            // 
            // txtUltimoScript
            // 
            this.txtUltimoScript.AsDateTime = new System.DateTime(2011, 11, 7, 10, 45, 55, 148);
            this.txtUltimoScript.AsDecimal = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtUltimoScript.DestacaValorNegativo = false;
            this.txtUltimoScript.Enabled = false;
            this.txtUltimoScript.Location = new System.Drawing.Point(6, 182);
            this.txtUltimoScript.Name = "txtUltimoScript";
            this.txtUltimoScript.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtUltimoScript.Size = new System.Drawing.Size(100, 20);
            this.txtUltimoScript.TabIndex = 4;
            this.txtUltimoScript.UnSelectedColor = System.Drawing.SystemColors.Window;
            // 
            // lblUltimoUpdate
            // 
            this.lblUltimoUpdate.AutoSize = true;
            this.lblUltimoUpdate.Location = new System.Drawing.Point(6, 125);
            this.lblUltimoUpdate.Name = "lblUltimoUpdate";
            this.lblUltimoUpdate.Size = new System.Drawing.Size(74, 13);
            this.lblUltimoUpdate.TabIndex = 7;
            this.lblUltimoUpdate.Text = "Último Update";
            // 
            // txtUltimoUpdate
            // 
            this.txtUltimoUpdate.AsDateTime = new System.DateTime(2011, 11, 7, 10, 45, 55, 158);
            this.txtUltimoUpdate.AsDecimal = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtUltimoUpdate.DestacaValorNegativo = false;
            this.txtUltimoUpdate.Enabled = false;
            this.txtUltimoUpdate.Location = new System.Drawing.Point(6, 141);
            this.txtUltimoUpdate.Name = "txtUltimoUpdate";
            this.txtUltimoUpdate.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtUltimoUpdate.Size = new System.Drawing.Size(100, 20);
            this.txtUltimoUpdate.TabIndex = 3;
            this.txtUltimoUpdate.UnSelectedColor = System.Drawing.SystemColors.Window;
            // 
            // lblServidor
            // 
            this.lblServidor.AutoSize = true;
            this.lblServidor.Location = new System.Drawing.Point(6, 86);
            this.lblServidor.Name = "lblServidor";
            this.lblServidor.Size = new System.Drawing.Size(46, 13);
            this.lblServidor.TabIndex = 5;
            this.lblServidor.Text = "Servidor";
            // 
            // txtServidor
            // 
            this.txtServidor.AsDateTime = new System.DateTime(2011, 11, 7, 10, 45, 55, 163);
            this.txtServidor.AsDecimal = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtServidor.DestacaValorNegativo = false;
            this.txtServidor.Enabled = false;
            this.txtServidor.Location = new System.Drawing.Point(6, 102);
            this.txtServidor.Name = "txtServidor";
            this.txtServidor.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtServidor.Size = new System.Drawing.Size(267, 20);
            this.txtServidor.TabIndex = 2;
            this.txtServidor.UnSelectedColor = System.Drawing.SystemColors.Window;
            // 
            // lblBancoDados
            // 
            this.lblBancoDados.AutoSize = true;
            this.lblBancoDados.Location = new System.Drawing.Point(6, 48);
            this.lblBancoDados.Name = "lblBancoDados";
            this.lblBancoDados.Size = new System.Drawing.Size(87, 13);
            this.lblBancoDados.TabIndex = 3;
            this.lblBancoDados.Text = "Banco de Dados";
            // 
            // txtBancoDados
            // 
            this.txtBancoDados.AsDateTime = new System.DateTime(2011, 11, 7, 10, 45, 55, 169);
            this.txtBancoDados.AsDecimal = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtBancoDados.DestacaValorNegativo = false;
            this.txtBancoDados.Enabled = false;
            this.txtBancoDados.Location = new System.Drawing.Point(6, 64);
            this.txtBancoDados.Name = "txtBancoDados";
            this.txtBancoDados.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtBancoDados.Size = new System.Drawing.Size(267, 20);
            this.txtBancoDados.TabIndex = 1;
            this.txtBancoDados.UnSelectedColor = System.Drawing.SystemColors.Window;
            // 
            // lblTipoBD
            // 
            this.lblTipoBD.AutoSize = true;
            this.lblTipoBD.Location = new System.Drawing.Point(6, 10);
            this.lblTipoBD.Name = "lblTipoBD";
            this.lblTipoBD.Size = new System.Drawing.Size(77, 13);
            this.lblTipoBD.TabIndex = 1;
            this.lblTipoBD.Text = "Tipo do Banco";
            // 
            // txtTipoBD
            // 
            this.txtTipoBD.AsDateTime = new System.DateTime(2011, 11, 7, 10, 45, 55, 174);
            this.txtTipoBD.AsDecimal = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtTipoBD.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTipoBD.DestacaValorNegativo = false;
            this.txtTipoBD.Enabled = false;
            this.txtTipoBD.Location = new System.Drawing.Point(6, 26);
            this.txtTipoBD.Name = "txtTipoBD";
            this.txtTipoBD.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtTipoBD.Size = new System.Drawing.Size(100, 20);
            this.txtTipoBD.TabIndex = 0;
            this.txtTipoBD.UnSelectedColor = System.Drawing.SystemColors.Window;
            // 
            // tbpResumo
            // 
            this.tbpResumo.Controls.Add(this.lstLog);
            this.tbpResumo.Controls.Add(this.chkGravarLog);
            this.tbpResumo.Location = new System.Drawing.Point(4, 22);
            this.tbpResumo.Name = "tbpResumo";
            this.tbpResumo.Padding = new System.Windows.Forms.Padding(3);
            this.tbpResumo.Size = new System.Drawing.Size(403, 236);
            this.tbpResumo.TabIndex = 1;
            this.tbpResumo.Text = "Resumo";
            this.tbpResumo.UseVisualStyleBackColor = true;
            // 
            // lstLog
            // 
            this.lstLog.FormattingEnabled = true;
            this.lstLog.Location = new System.Drawing.Point(6, 31);
            this.lstLog.Name = "lstLog";
            this.lstLog.Size = new System.Drawing.Size(391, 199);
            this.lstLog.TabIndex = 1;
            // 
            // chkGravarLog
            // 
            this.chkGravarLog.AutoSize = true;
            this.chkGravarLog.Location = new System.Drawing.Point(6, 10);
            this.chkGravarLog.Name = "chkGravarLog";
            this.chkGravarLog.Size = new System.Drawing.Size(78, 17);
            this.chkGravarLog.TabIndex = 0;
            this.chkGravarLog.Text = "Gravar Log";
            this.chkGravarLog.UseVisualStyleBackColor = true;
            // 
            // prgAtualizar
            // 
            this.prgAtualizar.Location = new System.Drawing.Point(19, 316);
            this.prgAtualizar.Name = "prgAtualizar";
            this.prgAtualizar.Size = new System.Drawing.Size(407, 15);
            this.prgAtualizar.TabIndex = 15;
            // 
            // btnExportar
            // 
            this.btnExportar.Enabled = false;
            this.btnExportar.Location = new System.Drawing.Point(19, 344);
            this.btnExportar.Name = "btnExportar";
            this.btnExportar.Size = new System.Drawing.Size(119, 23);
            this.btnExportar.TabIndex = 16;
            this.btnExportar.Text = "Exportar para SQL";
            this.btnExportar.UseVisualStyleBackColor = true;
            this.btnExportar.Click += new System.EventHandler(this.btnExportar_Click);
            // 
            // frmAtualizadorScript
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 373);
            this.Controls.Add(this.btnExportar);
            this.Controls.Add(this.prgAtualizar);
            this.Controls.Add(this.tbcAtualizador);
            this.Controls.Add(this.txtArquivoScript);
            this.Controls.Add(this.btnFechar);
            this.Controls.Add(this.btnAtualizar);
            this.Controls.Add(this.btnArquivoScript);
            this.Controls.Add(this.lblArquivoScript);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmAtualizadorScript";
            this.ShowIcon = false;
            this.ShowInTaskbar = true;
            this.Text = "Atualizar Script";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAtualizadorScript_FormClosing);
            this.Load += new System.EventHandler(this.frmAtualizadorScript_Load);
            this.tbcAtualizador.ResumeLayout(false);
            this.tbpGeral.ResumeLayout(false);
            this.tbpGeral.PerformLayout();
            this.tbpResumo.ResumeLayout(false);
            this.tbpResumo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
