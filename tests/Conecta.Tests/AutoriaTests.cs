using System;
using System.IO;
using System.Windows.Forms;
using WelteTix;
using WelteTix.Dominio;
using WelteTix.Services;
using Xunit;

namespace Conecta.Tests
{
    /// <summary>
    /// Os diálogos que escrevem documentos e SMS na fila (J14-J24).
    /// </summary>
    public class AutoriaTests
    {
        private readonly string _pasta = Ambiente.Novo();
        private readonly Clientes _cliente = new Clientes();

        public AutoriaTests()
        {
            _cliente.Chave = "LAB01";
            _cliente.Senha = "abc123";
            _cliente.Formato = "H";
            _cliente.FlagCripto = "N";
            _cliente.EnvioTexto = "S";
            _cliente.DirEnvio = _pasta + "envio";
            _cliente.DirEnvioImagem = _pasta + "imagem";
            Directory.CreateDirectory(_cliente.DirEnvio);
            Directory.CreateDirectory(_cliente.DirEnvioImagem);
            new CommandHandler().Run(new SalvarClientes(_cliente));
            ConectaApp.AppPath = _pasta;
            ConectaApp.CopiaPath = _pasta + "Arquivos_Copia";
            ConectaApp.SetaClienteAtual(_cliente);
        }

        private static T Controle<T>(Form form, string nome) where T : Control
        {
            return (T)form.Controls.Find(nome, true)[0];
        }

        private string[] Fila()
        {
            return Directory.GetFiles(_cliente.DirEnvio);
        }

        [Fact]
        public void GuiasEExamesChegamAoDocumento()
        {
            frmIncluirDoc doc = new frmIncluirDoc();
            doc.Show();
            using (new Dialogos(f =>
            {
                if (!(f is frmEditarGuiasExames) || !f.Visible)
                    return false;
                Controle<TextBox>(f, "txtGuia").Text = "G123";
                Controle<Button>(f, "btnIncluirGuia").PerformClick();
                Controle<TextBox>(f, "txtExame").Text = "EX1";
                Controle<Button>(f, "btnIncluirExame").PerformClick();
                Controle<Button>(f, "btnOK").PerformClick();
                return true;
            }))
            {
                Controle<Button>(doc, "btnEditGuiaExame").PerformClick();
                Controle<ComboBox>(doc, "tpResultado").SelectedIndex = 0;
                Controle<ComboBox>(doc, "cmbTipoUsuario").SelectedIndex = 1;
                Controle<TextBox>(doc, "txtChave").Text = "MED01";
                Controle<TextBox>(doc, "txtOrdemServico").Text = "OS1";
                Controle<TextBox>(doc, "txtTitulo").Text = "Hemograma";
                Controle<RichTextBox>(doc, "txtArq").Text = "Normal";
                Controle<TextBox>(doc, "txtRegANS").Text = "123456";
                Controle<TextBox>(doc, "txtNumCarteira").Text = "CART1";
                Controle<Button>(doc, "btnSalvar").PerformClick();
            }
            doc.Close();

            string xml = File.ReadAllText(Path.Combine(_cliente.DirEnvio, "LAB01-OS1.XML"));
            Assert.Contains("<OPER_REGANS>123456</OPER_REGANS>", xml);
            Assert.Contains("<OPER_NUMGUIA>G123\r\n<OPER_EXAME>EX1</OPER_EXAME>\r\n</OPER_NUMGUIA>", xml.Replace(Environment.NewLine, "\r\n"));
        }

        [Fact]
        public void GuiaComCaracterInvalidoEOkSemGuiaSaoRecusados()
        {
            frmEditarGuiasExames editar = new frmEditarGuiasExames();
            editar.Show();
            using (Dialogos d = new Dialogos())
            {
                Controle<TextBox>(editar, "txtGuia").Text = "G-1";
                Controle<Button>(editar, "btnIncluirGuia").PerformClick();
                Controle<Button>(editar, "btnOK").PerformClick();
                Assert.Equal(new[] { "A Guia deve possuir apenas letras ou números.", "Informe ao menos uma Guia." }, d.Mensagens);
            }
            Assert.NotEqual(DialogResult.OK, editar.DialogResult);
            Assert.Empty(editar.Guias);
            editar.Close();
        }

        [Fact]
        public void SmsSemNumeroNaoEGravado()
        {
            frmIncluirSMS sms = new frmIncluirSMS(frmIncluirSMS.tipo.Inclui, "");
            sms.Show();
            Controle<TextBox>(sms, "txtMensagem").Text = "Resultado pronto";
            using (Dialogos d = new Dialogos())
            {
                Controle<Button>(sms, "btnSalvar").PerformClick();
                Assert.Single(d.Mensagens);
                Assert.StartsWith("Informe o celular", d.Mensagens[0]);
            }
            Assert.Empty(Fila());
        }

        [Fact]
        public void LoteSemPdfNaoGeraNada()
        {
            frmIncluirDocLote lote = new frmIncluirDocLote();
            lote.Show();
            Controle<RadioButton>(lote, "rdoMedico").Checked = true;
            Controle<CheckBox>(lote, "chkChaveIgualOS").Checked = true;
            Controle<CheckBox>(lote, "chkTituloIgualOS").Checked = true;
            using (Dialogos d = new Dialogos())
            {
                Controle<Button>(lote, "btnGerar").PerformClick();
                Assert.Equal(new[] { "Nenhum arquivo foi selecionado." }, d.Mensagens);
            }
            Assert.Empty(Fila());
        }
    }
}
