/*
 * Tests for the send queue. Documents are built with MontaArquivo and written into the client's
 * send folder. They are then loaded into the shared main window list through CarregaDocumentos or
 * MostraDocumento, and the tests check the rows, labels, ERROS log and Arquivos_Errados folder
 * that result. Each test instance gets a new folder from Ambiente.Novo and registers its own
 * client object with ConectaApp before touching frmPrincipal. The frmPrincipal instance from
 * GetInstance is shared, so tests that switch its list to another view put the list back to the
 * queue state in a finally block.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WelteTix;
using WelteTix.DAO;
using WelteTix.Dominio;
using Xunit;

namespace Conecta.Tests
{
    public class FilaDocumentosTests
    {
        /// <summary>
        /// New folder for each test instance; the send folder and Arquivos_Errados/LAB01 are
        /// created under it.
        /// </summary>
        private readonly string _pasta = Ambiente.Novo();
        private readonly Clientes _cliente = new Clientes();
        private readonly string _envio;

        public FilaDocumentosTests()
        {
            _envio = _pasta + "envio";
            Directory.CreateDirectory(_envio);
            _cliente.Chave = "LAB01";
            _cliente.DirEnvio = _envio;
            // FlagCripto "N" keeps the client key readable in the written files; one theory case
            // and the rejection test switch it to "S".
            _cliente.FlagCripto = "N";
            _cliente.Formato = "H";
            ConectaApp.AppPath = _pasta;
            // The same _cliente object stays the current client, so later changes to its fields,
            // such as DirEnvio or FlagCripto, are seen by CarregaDocumentos without calling
            // SetaClienteAtual again.
            ConectaApp.SetaClienteAtual(_cliente);
        }

        /// <summary>
        /// Builds a document whose key is chave, title "Título " + chave and document number "OS-"
        /// + chave, writes it with GravaLaudo and returns its full path.
        /// </summary>
        private string Escreve(string nome, string chave, int minutosAtras)
        {
            StringBuilder sb = new StringBuilder();
            Configuracoes.MontaArquivo("RE", "Título " + chave, "N", chave, "1234", "OS-" + chave, "HTML", "", "texto", "", "", "", "",
                "", "", new ArrayList(), null, _cliente.FlagCripto, null, ref sb);
            string arquivo = Path.Combine(_envio, nome);
            Configuracoes.GravaLaudo(arquivo, sb, arquivo);
            // The backdated write time sets the list order: a.XML at 4 minutes ago and b.XML at 2
            // are expected as rows 0 and 1.
            File.SetLastWriteTime(arquivo, DateTime.Now.AddMinutes(-minutosAtras));
            return arquivo;
        }

        /// <summary>
        /// With listaReenvio true the load lists documents that already have a TRANSACOES row
        /// instead of the new ones, as DocumentoJaEnviadoFicaEmReenviar shows.
        /// </summary>
        private static frmWait Espera(bool reenvio)
        {
            frmWait espera = new frmWait();
            espera.listaReenvio = reenvio;
            return espera;
        }

        private IList ErrosListagem()
        {
            // Type "R" over the whole period up to now is the set of rows that rejected files
            // leave in these tests.
            return new ErrosDAO().ObterListaErrosPeriodo("LAB01", DateTime.MinValue, DateTime.Now, "R");
        }

        [Fact]
        public void ListaOsDocumentosERejeitaOsErrados()
        {
            string a = Escreve("a.XML", "PAC01", 4);
            // A truncated S_LINE document; it must be counted as wrong and moved out of the send
            // folder.
            File.WriteAllText(Path.Combine(_envio, "quebrado.XML"), "<S_LINE><SL_TIPO>RE");
            File.SetLastWriteTime(Path.Combine(_envio, "quebrado.XML"), DateTime.Now.AddMinutes(-3));
            string b = Escreve("b.XML", "PAC02", 2);
            // O primeiro da pasta: a lista segue depois dele.
            File.WriteAllText(Path.Combine(_envio, "c.zip"), "zip");
            File.SetLastWriteTime(Path.Combine(_envio, "c.zip"), DateTime.Now.AddMinutes(-5));
            int linhasDoLog = -1;
            frmPrincipal principal = frmPrincipal.GetInstance();

            // The handler gets the window opened for the wrong files; it records how many rows
            // lvwErros shows and closes it.
            using (Dialogos dialogos = new Dialogos(f =>
            {
                linhasDoLog = ((ListView)f.Controls.Find("lvwErros", true)[0]).Items.Count;
                f.Close();
                return true;
            }))
            {
                principal.CarregaDocumentos(Espera(false));
                Assert.Contains("Foram encontrados 2 arquivos errados", dialogos.Mensagens[0]);
            }

            Assert.Equal("2 documentos a enviar", principal.lblNumDocs.Text);
            // Only the two good files are rows, ordered oldest first; c.zip and quebrado.XML are
            // skipped.
            Assert.Equal(new[] { a, b }, new[] { principal.listView1.Items[0].Tag, principal.listView1.Items[1].Tag });
            // The row text is the path followed by ";" and the client's FlagCripto.
            Assert.Equal(a + ";N", principal.listView1.Items[0].Text);
            Assert.Equal("PAC01", principal.listView1.Items[0].SubItems[3].Text);
            Assert.Equal(2, linhasDoLog);
            IList erros = ErrosListagem();
            // Both rejections are logged, c.zip first, and the broken XML is moved into
            // Arquivos_Errados/LAB01.
            Assert.Equal(new[] { "c.zip", "quebrado.XML" }, new[] { ((Erros)erros[0]).Arquivo, ((Erros)erros[1]).Arquivo });
            Assert.True(File.Exists(_pasta + "Arquivos_Errados/LAB01/quebrado.XML"));
            Assert.False(File.Exists(Path.Combine(_envio, "quebrado.XML")));
        }

        [Fact]
        public void ListaQueParaAntesDosArquivosAindaEhAFila()
        {
            frmPrincipal principal = frmPrincipal.GetInstance();
            // Sem Tag, como a lista ao abrir o programa.
            principal.listView1.Tag = null;
            // A send folder that does not exist stops the load with a single message.
            _cliente.DirEnvio = _pasta + "apagado";
            using (Dialogos dialogos = new Dialogos())
            {
                principal.CarregaDocumentos(Espera(false));
                Assert.Equal(new[] { "O diretório de Envio não foi encontrado." }, dialogos.Mensagens);
            }
            // Even after the early stop, the list Tag is set to "", the value that marks the queue
            // view.
            Assert.Equal("", principal.listView1.Tag);

            // Um arquivo de assinatura pendente na pasta de PDF.
            principal.listView1.Tag = null;
            _cliente.DirEnvio = _envio;
            // EnvioPdf "S" makes the load look in DirEnvioPDF, where a .$$$ file stops it before
            // the XML files are read.
            _cliente.EnvioPdf = "S";
            _cliente.DirEnvioPDF = Directory.CreateDirectory(_pasta + "pdf").FullName;
            File.WriteAllText(Path.Combine(_cliente.DirEnvioPDF, "laudo.$$$"), "");
            principal.CarregaDocumentos(Espera(false));
            Assert.Equal("", principal.listView1.Tag);
        }

        [Fact]
        public void ListaCarregadaNaThreadDaJanela()
        {
            string a = Escreve("a.XML", "PAC01", 2);
            frmPrincipal principal = frmPrincipal.GetInstance();
            // Clearing the label first makes sure TextChanged fires when it becomes "1 documento a
            // enviar".
            principal.lblNumDocs.Text = "";
            Thread rotulo = null;
            EventHandler anota = delegate { rotulo = Thread.CurrentThread; };
            principal.lblNumDocs.TextChanged += anota;
            try
            {
                using (new Dialogos())
                    principal.MostraDocumento();
            }
            finally
            {
                principal.lblNumDocs.TextChanged -= anota;
            }

            Assert.Equal("1 documento a enviar", principal.lblNumDocs.Text);
            Assert.Equal(a, principal.listView1.Items[0].Tag);
            // The label must change on the test's own thread, which owns the window.
            Assert.Same(Thread.CurrentThread, rotulo);
        }

        [Fact]
        public void LocalizarNosErrosSelecionaALinhaDaChave()
        {
            Comunicador com = new Comunicador(_pasta, _cliente);
            // "PAC10" is logged before "PAC1", so a search for "PAC1" finds both rows in that
            // order.
            foreach (string chave in new[] { "PAC10", "PAC1" })
                com.GeraLogErro(new Documento() { chaves = new ArrayList { chave }, documento = "OS-" + chave, nomearq = chave + ".XML" },
                    10, "Chave não informada", false, "E");
            frmAbrirLogErro abrir = new frmAbrirLogErro();
            abrir.Show();
            ((Button)abrir.Controls.Find("btnOK", true)[0]).PerformClick();
            ListView lista = frmPrincipal.GetInstance().listView1;
            // Reading Handle creates the ListView window handle; WinForms keeps a ListView
            // selection only once the handle exists.
            IntPtr handle = lista.Handle;
            try
            {
                // After OK in frmAbrirLogErro the main list shows the error log, marked by Tag
                // "SLERRO".
                Assert.Equal("SLERRO", lista.Tag);
                frmLocalizarDoc localizar = new frmLocalizarDoc(lista, "SLERRO");
                localizar.Show();
                ((RadioButton)localizar.Controls.Find("rdoChave", true)[0]).Checked = true;
                localizar.Controls.Find("txtLocalizar", true)[0].Text = "PAC1";
                ((Button)localizar.Controls.Find("BtnLocalizar", true)[0]).PerformClick();
                ListView achados = (ListView)localizar.Controls.Find("lvwLocaliza", true)[0];
                Assert.Equal("PAC10 PAC1", achados.Items[0].SubItems[2].Text + " " + achados.Items[1].SubItems[2].Text);
                // Checking only the exact PAC1 row and clicking BtnMarcaEnvio must select exactly
                // that row in the main list.
                achados.Items[1].Checked = true;
                ((Button)localizar.Controls.Find("BtnMarcaEnvio", true)[0]).PerformClick();

                Assert.Single(lista.SelectedItems);
                Assert.Equal("PAC1", lista.SelectedItems[0].SubItems[3].Text);
            }
            finally
            {
                // Returns the shared list to the queue state: no rows, check boxes on, Tag "".
                lista.Items.Clear();
                lista.CheckBoxes = true;
                lista.Tag = "";
            }
        }

        [Fact]
        public void DocumentoJaEnviadoFicaEmReenviar()
        {
            Escreve("a.XML", "PAC01", 2);
            string enviado = Escreve("b.XML", "PAC02", 1);
            Transacoes envio = new Transacoes();
            envio.Cliente = "LAB01";
            envio.Servico = "RE";
            envio.Tpusua = "N";
            envio.Chave = "PAC02";
            envio.Senha = "1234";
            envio.Numdoc = "OS-PAC02";
            // A TRANSACOES row with the same fields as b.XML makes b count as already sent.
            new TransacoesDAO().Persistir(envio);
            frmPrincipal principal = frmPrincipal.GetInstance();

            principal.CarregaDocumentos(Espera(false));
            Assert.Equal("1 documento a enviar", principal.lblNumDocs.Text);
            Assert.NotEqual(enviado, principal.listView1.Items[0].Tag);

            // The resend load shows only the sent b.XML, and the label says "reenviar".
            principal.CarregaDocumentos(Espera(true));
            Assert.Equal("1 documento a reenviar", principal.lblNumDocs.Text);
            Assert.Equal(enviado, principal.listView1.Items[0].Tag);
        }

        [Theory]
        [InlineData("N", "doc.XML", "H")]
        [InlineData("S", "doc.XML", "H")]
        [InlineData("N", "doc.txt", "T")]
        public void LeTodosOsCamposDoDocumento(string flagCripto, string nome, string formato)
        {
            _cliente.FlagCripto = flagCripto;
            _cliente.Formato = formato;
            ArrayList exames = new ArrayList { new DictionaryEntry("G1", "E1"), new DictionaryEntry("G1", "E2"), new DictionaryEntry("G2", "E3") };
            string json = "{\"SL_EXAMES\":{\"SL_EXAME\":[{\"NOME\":\"HEMOGRAMA\",\"PENDENTE\":\"N\"},{\"NOME\":\"GLICOSE\",\"PENDENTE\":\"S\"}]}}";
            StringBuilder sb = new StringBuilder();
            // The values probe parsing: accents in the title, extra keys joined by ";", markup and
            // a "]]>" sequence inside the text, and two guides with three exams.
            Configuracoes.MontaArquivo("RE", "Hemograma ação", "N", "PAC01", "1234", "OS1", "HTML", "MED1;MED2", "<b>é</b> ]]> fim",
                "11999998888", "Pronto", "A", "01/12/2026", "123456", "C1", new ArrayList { "G1", "G2" }, exames, flagCripto, json, ref sb);
            string arquivo = Path.Combine(_envio, nome);
            // GravaLaudo grava ISO-8859-1; o arquivo DOS é gravado em 850.
            File.WriteAllText(arquivo, sb.ToString(), Encoding.GetEncoding(formato == "T" ? 850 : 28591));
            // In the encrypted case the key PAC01 must not appear in clear in the file.
            Assert.Equal(flagCripto == "N", File.ReadAllText(arquivo).Contains("PAC01"));

            Documento doc = new Documento();
            Comunicador com = new Comunicador(_pasta, _cliente);
            if (nome.EndsWith(".XML"))
                com.LeDocumentoXML(Comunicador.TipoLedoc.DocumentoCompleto, arquivo, ref doc);
            else
                com.LeDocumento(Comunicador.TipoLedoc.DocumentoCompleto, arquivo, formato, ref doc);

            Assert.Equal(new object[] { "RE", "Hemograma ação", "N", "PAC01", "1234", "OS1", "HTML", "MED1;MED2", "<b>é</b> ]]> fim" },
                new object[] { doc.servico, doc.titulo, doc.tpusu, doc.chavePrincipal, doc.senha, doc.documento, doc.formatacao, doc.chavesadicionais, doc.texto });
            Assert.Equal(new object[] { "11999998888", "Pronto", "A", "01/12/2026", "123456", "C1" },
                new object[] { doc.celular, doc.msg_sms, doc.smstipo, doc.dt_real, doc.regans, doc.carteira });
            Assert.Equal(new ArrayList { "G1", "G2" }, doc.numguia);
            Assert.Equal(exames, doc.exameguia);
            Assert.Equal(json, doc.examesJson);
            // The key list is the main key followed by the extra keys split on ";": PAC01, MED1,
            // MED2.
            Assert.Equal(new ArrayList { "PAC01", "MED1", "MED2" }, doc.chaves);
        }

        [Fact]
        public void ArquivoRejeitadoERegistradoMovidoELidoDeVolta()
        {
            // The file is written while FlagCripto is "N"; turning it to "S" afterwards makes the
            // unencrypted content a rejection.
            string arquivo = Escreve("doc.txt", "PAC01", 1);
            _cliente.FlagCripto = "S";
            Documento doc = new Documento();
            doc.nomearq = arquivo;
            ListViewItem item = new ListViewItem();
            Comunicador com = new Comunicador(_pasta, _cliente);

            // CarregaDocumento returns false for the file; its message is then checked in ERROS.
            Assert.False(com.CarregaDocumento(arquivo, _cliente.Formato, ref item, true, "", ref doc));
            com.MoveArquivoErrado(arquivo);

            Erros erro = (Erros)ErrosListagem()[0];
            Assert.Equal("doc.txt", erro.Arquivo);
            Assert.Equal("O campo deve ser criptografado.", erro.Msgerro);
            string texto = "";
            // The moved file is still readable from Arquivos_Errados/LAB01 with the client format.
            Assert.True(com.LeDocumento(_pasta + "Arquivos_Errados/LAB01/doc.txt", _cliente.Formato, ref texto));
            Assert.Contains("<SL_CHAVE>PAC01</SL_CHAVE>", texto);
            // The error file list dialog shows the one moved file.
            Assert.Single(((ListView)new frmAbrirLogErroListarDocs().Controls.Find("lvwErros", true)[0]).Items);
        }
    }
}
