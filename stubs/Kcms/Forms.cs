// Stand-in for the maker's Kcms.Dialog, Kcms.Models and Kcms.Controls: message boxes, the base Form and the text box.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Kcms.Functions;

namespace Kcms.Dialog
{
    public static class Msg
    {
        public static void Warning(string mensagem)
        {
            MessageBox.Show(mensagem, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void Error(string mensagem)
        {
            MessageBox.Show(mensagem, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static bool Question(string mensagem)
        {
            return MessageBox.Show(mensagem, "Pergunta", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }
}

namespace Kcms.Models
{
    /// <summary>
    /// The framework's base Form.
    /// </summary>
    public class mdlBase : Form
    {
    }
}

namespace Kcms.Controls
{
    public class kcmTextBox : TextBox
    {
        public kcmTextBox()
        {
            AutoSelectNextControl = true;
        }

        public kcmTextBox(IContainer container) : this()
        {
            container.Add(this);
        }

        /// <summary>
        /// The text as a number; 0 when it is no number.
        /// </summary>
        public int AsInt
        {
            get { return Text.ToInt(); }
            set { Text = value.ToString(); }
        }

        public decimal AsDecimal { get; set; }
        public DateTime AsDateTime { get; set; }
        /// <summary>
        /// BackColor while the box has the focus.
        /// </summary>
        public Color SelectedColor { get; set; }
        /// <summary>
        /// BackColor while the box does not have the focus.
        /// </summary>
        public Color UnSelectedColor { get; set; }
        /// <summary>
        /// Enter moves the focus to the next control.
        /// </summary>
        public bool AutoSelectNextControl { get; set; }
        /// <summary>
        /// A negative number is shown in red.
        /// </summary>
        public bool DestacaValorNegativo { get; set; }

        protected override void OnEnter(EventArgs e)
        {
            BackColor = SelectedColor;
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            BackColor = UnSelectedColor;
            base.OnLeave(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (AutoSelectNextControl && e.KeyCode == Keys.Enter && Parent != null)
                Parent.SelectNextControl(this, true, true, true, true);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            decimal numero;
            ForeColor = DestacaValorNegativo && decimal.TryParse(Text, out numero) && numero < 0 ? Color.Red : SystemColors.WindowText;
            base.OnTextChanged(e);
        }
    }
}
