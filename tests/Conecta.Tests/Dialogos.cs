using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Conecta.Tests
{
    /// <summary>
    /// Responde às janelas modais que o código testado abre (MessageBox e diálogos): a cada
    /// 50 ms, entrega cada janela aberta ao tratador (ou fecha a MessageBox com Resposta) e
    /// guarda o texto das mensagens.
    /// </summary>
    public sealed class Dialogos : IDisposable
    {
        private readonly Timer _timer = new Timer();
        private readonly Func<Form, bool> _tratador;

        public readonly List<string> Mensagens = new List<string>();
        public DialogResult Resposta = DialogResult.OK;

        public Dialogos(Func<Form, bool> tratador = null)
        {
            _tratador = tratador;
            _timer.Interval = 50;
            _timer.Tick += Verifica;
            _timer.Start();
        }

        private void Verifica(object sender, EventArgs e)
        {
            List<Form> abertas = new List<Form>();
            foreach (Form f in Application.OpenForms)
                abertas.Add(f);
            foreach (Form f in abertas)
            {
                if (f.GetType().Name == "MessageBoxForm")
                {
                    Mensagens.Add(TextoDaMensagem(f));
                    f.DialogResult = Resposta;
                    f.Close();
                }
                else if (f.Modal && _tratador != null)
                {
                    _tratador(f);
                }
            }
        }

        /// <summary>
        /// Entrega o diálogo f a age depois que o tratador volta; se age o deixa aberto, ele é fechado.
        /// </summary>
        public static void Age(Form f, Action<Form> age)
        {
            f.BeginInvoke(new Action(() =>
            {
                bool fechou = false;
                f.FormClosing += (s, e) => fechou = true;
                age(f);
                if (!fechou)
                    f.Close();
            }));
        }

        private static string TextoDaMensagem(Form f)
        {
            foreach (FieldInfo campo in f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (campo.FieldType == typeof(string) && campo.Name.Contains("text"))
                    return (string)campo.GetValue(f);
            }
            return f.Text;
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
        }
    }
}
