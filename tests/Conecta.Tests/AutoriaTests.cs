/*
 * Drives the program's document and SMS dialogs through their own controls, then checks the XML
 * and image files they write into the client's send folders and the rows of the main list. Each
 * test instance gets a fresh folder from Ambiente.Novo through the _pasta initializer. The
 * constructor saves a client whose send and image folders live in that folder and makes it the
 * current client, so every queued file lands there. Modal windows opened by a click are filled and
 * confirmed by callbacks given to Dialogos, and the texts shown are compared through its
 * Mensagens. FilaComRp, FilaComRi and Marca seed the queue with Configuracoes.MontaArquivo and
 * GravaLaudo and reload the main list before a menu command acts on it.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using WelteTix;
using WelteTix.Dominio;
using WelteTix.Services;
using Xunit;

namespace Conecta.Tests
{
    /// <summary>
    /// Os diálogos que escrevem documentos e SMS na fila.
    /// </summary>
    public class AutoriaTests
    {
        /// <summary>
        /// Ambiente.Novo runs before the constructor body and returns a new temporary folder ending
        /// in a directory separator, so plain concatenations such as _pasta + "envio" form
        /// subfolder paths.
        /// </summary>
        private readonly string _pasta = Ambiente.Novo();
        private readonly Clientes _cliente = new Clientes();

        public AutoriaTests()
        {
            // The key LAB01 reappears in queued file names (LAB01-OS1.XML, LAB01$100.XML) and in
            // image and signature links, so many assertions below depend on it.
            _cliente.Chave = "LAB01";
            _cliente.Senha = "abc123";
            _cliente.Formato = "H";
            _cliente.FlagCripto = "N";
            _cliente.EnvioTexto = "S";
            _cliente.DirEnvio = _pasta + "envio";
            _cliente.DirEnvioImagem = _pasta + "imagem";
            Directory.CreateDirectory(_cliente.DirEnvio);
            Directory.CreateDirectory(_cliente.DirEnvioImagem);
            // The client is saved and made current only after both folders exist; AppPath points
            // at the test folder, which is where the tests later find Conecta.lote.xml and place
            // Conecta.email.xml.
            new CommandHandler().Run(new SalvarClientes(_cliente));
            ConectaApp.AppPath = _pasta;
            ConectaApp.CopiaPath = _pasta + "Arquivos_Copia";
            ConectaApp.SetaClienteAtual(_cliente);
        }

        private static T Controle<T>(Form form, string nome) where T : Control
        {
            // Nested controls are searched too and the first match is taken; a name that is not
            // found makes the [0] index throw, so the test fails at this call.
            return (T)form.Controls.Find(nome, true)[0];
        }

        private static MenuItem Menu(string texto)
        {
            // Only top-level menus and their direct items are searched; a caption that is not
            // found gives null, and the caller's PerformClick then throws.
            foreach (MenuItem grupo in frmPrincipal.GetInstance().Menu.MenuItems)
                foreach (MenuItem item in grupo.MenuItems)
                    if (item.Text == texto)
                        return item;
            return null;
        }

        /// <summary>
        /// Escolhe os arquivos na janela de abrir arquivo do Mono (nomes entre aspas, botão Open).
        /// </summary>
        private static void EscolheArquivos(Form dialogo, params string[] arquivos)
        {
            // Only the dialog's direct controls are scanned; every empty ComboBox gets the names
            // quoted and joined by spaces, so files a and b become "a" "b", and then every button
            // captioned Open is clicked.
            foreach (Control c in dialogo.Controls)
                if (c is ComboBox && c.Text == "")
                    c.Text = "\"" + string.Join("\" \"", arquivos) + "\"";
            foreach (Control c in dialogo.Controls)
                if (c is Button && c.Text == "Open")
                    ((Button)c).PerformClick();
        }

        private string Pdf(string nome)
        {
            string arquivo = Path.Combine(_pasta, nome);
            // The content is only a short marker, not a real PDF; the tests rely on the file
            // existing and on its name, and the same helper also makes raio.jpg.
            File.WriteAllText(arquivo, "%PDF-1.4 teste");
            return arquivo;
        }

        /// <summary>
        /// Tipos (coluna 1) da lista principal, recarregada pelo diálogo ao gravar.
        /// </summary>
        private static string Lista()
        {
            string tipos = "";
            // Each row adds its column 1 and a semicolon, so two RP rows give "RP;RP;" and an
            // empty list gives an empty string.
            foreach (ListViewItem item in frmPrincipal.GetInstance().listView1.Items)
                tipos += item.SubItems[1].Text + ";";
            return tipos;
        }

        private string[] Fila()
        {
            // Only files directly in the send folder are listed; an empty result means nothing was
            // queued.
            return Directory.GetFiles(_cliente.DirEnvio);
        }

        [Fact]
        public void GuiasEExamesChegamAoDocumento()
        {
            frmIncluirDoc doc = new frmIncluirDoc();
            doc.Show();
            using (new Dialogos(f =>
            {
                // Any other form, or the guide editor before it is visible, gets false; once
                // visible it is filled with one guide and one exam, confirmed with OK, and true is
                // returned.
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
                // The guide editor is opened first; its guide G123 and exam EX1 are what
                // LeDocumentoXML later returns in numguia and exameguia.
                Controle<Button>(doc, "btnEditGuiaExame").PerformClick();
                Controle<ComboBox>(doc, "tpResultado").SelectedIndex = 0;
                Controle<ComboBox>(doc, "cmbTipoUsuario").SelectedIndex = 1;
                Controle<TextBox>(doc, "txtChave").Text = "MED01";
                Controle<TextBox>(doc, "txtOrdemServico").Text = "OS1";
                Controle<TextBox>(doc, "txtTitulo").Text = "Hemograma";
                RichTextBox texto = Controle<RichTextBox>(doc, "txtArq");
                texto.Text = "Um forte dia";
                // Index 3, length 5 selects "forte" in "Um forte dia", so the bold button yields
                // "Um <b>forte</b> dia" in the XML.
                texto.Select(3, 5);
                Controle<Button>(doc, "btnNegrito").PerformClick();
                Controle<CheckBox>(doc, "chkAss").Checked = true;
                Controle<TextBox>(doc, "txtNomeAss").Text = "dr";
                // With the signature checked, named dr and centred, the XML gets a centred image
                // pointing at ass/LAB01-dr, the client key plus the signature name.
                Controle<RadioButton>(doc, "rdoCentro").Checked = true;
                Controle<TextBox>(doc, "txtRegANS").Text = "123456";
                Controle<TextBox>(doc, "txtNumCarteira").Text = "CART1";
                Controle<Button>(doc, "btnSalvar").PerformClick();
            }
            doc.Close();

            Documento lido = new Documento();
            // The file name joins the client key and the order number with a hyphen, LAB01 and
            // OS1, and it is read back through the program's own parser.
            new Comunicador(_pasta, _cliente).LeDocumentoXML(Comunicador.TipoLedoc.DocumentoCompleto, Path.Combine(_cliente.DirEnvio, "LAB01-OS1.XML"), ref lido);
            Assert.Equal("123456", lido.regans);
            Assert.Equal(new object[] { "G123" }, lido.numguia.ToArray());
            Assert.Equal(new object[] { new System.Collections.DictionaryEntry("G123", "EX1") }, lido.exameguia.ToArray());
            string xml = File.ReadAllText(Path.Combine(_cliente.DirEnvio, "LAB01-OS1.XML"));
            Assert.Contains("Um <b>forte</b> dia", xml);
            Assert.Contains("<div align='center'><img src='ass/LAB01-dr'></div>", xml);
        }

        [Fact]
        public void ChaveCadastradaGeraPdfESms()
        {
            // The callback answers two forms: the key configuration picks the first patient and
            // the first doctor, and the Mono file dialog, recognised by its type name, gets
            // RES01.pdf.
            using (PortalTeste portal = new PortalTeste())
            using (Dialogos dialogos = new Dialogos(f =>
            {
                if (f is frmConfiguraChaveCad)
                {
                    Controle<ComboBox>(f, "cmbPaciente").SelectedIndex = 0;
                    Controle<CheckBox>(f, "chkMedico").Checked = true;
                    Controle<ComboBox>(f, "cmbMedico").SelectedIndex = 0;
                    Controle<Button>(f, "btnOK").PerformClick();
                }
                else if (f.GetType().Name == "DialogForm")
                {
                    EscolheArquivos(f, Pdf("RES01.pdf"));
                }
                return true;
            }))
            {
                portal.Cliente("LAB01", "abc123", "www.lab.example");
                // These semicolon-separated user lines supply what the assertions below expect:
                // PAC01 in SL_CHAVE, MARIA SILVA in the title, the phone number in the SMS file,
                // and MED01 as the additional key.
                portal.Usuario("LAB01", "1;PAC01;P;MARIA SILVA;maria@x.example;11987654321;;");
                portal.Usuario("LAB01", "2;MED01;M;JOSE SOUZA;;;;");
                Menu("Incluir Doc. Chave Cadastrada").PerformClick();
                Assert.Equal(new[] { "Arquivos gerados com sucesso!" }, dialogos.Mensagens);
            }
            // Two rows, matching the document LAB01-RES01.XML and the SMS file SMS_PAC01.XML
            // checked below.
            Assert.Equal(2, frmPrincipal.GetInstance().listView1.Items.Count);

            string xml = File.ReadAllText(Path.Combine(_cliente.DirEnvio, "LAB01-RES01.XML"));
            Assert.Contains("<SL_CHAVE>PAC01</SL_CHAVE>", xml);
            Assert.Contains("<SL_CHAVE_ADICIONAL>MED01</SL_CHAVE_ADICIONAL>", xml);
            Assert.Contains("<SL_TITULO>MARIA SILVA - RES01</SL_TITULO>", xml);
            // The chosen PDF is placed in the image folder under the document code with an
            // upper-case extension.
            Assert.True(File.Exists(Path.Combine(_cliente.DirEnvioImagem, "RES01.PDF")));
            Assert.Contains("<SMS_NUM>11987654321</SMS_NUM>", File.ReadAllText(Path.Combine(_cliente.DirEnvio, "SMS_PAC01.XML")));
        }

        [Fact]
        public void LoteDeDoisPdfsGeraDoisDocumentos()
        {
            frmIncluirDocLote lote = new frmIncluirDocLote();
            lote.Show();
            Controle<RadioButton>(lote, "rdoMedico").Checked = true;
            // ChaveIgualOS takes each key from the file name, so OS001.pdf yields SL_CHAVE OS001;
            // ExcluiPDFOrigem makes the source PDFs in _pasta disappear, as checked below.
            Controle<CheckBox>(lote, "chkChaveIgualOS").Checked = true;
            Controle<CheckBox>(lote, "chkTituloIgualOS").Checked = true;
            Controle<CheckBox>(lote, "chkExcluiPDFOrigem").Checked = true;
            ListBox arquivos = Controle<ListBox>(lote, "lstArquivos");
            // The files go straight into the list box, so no file dialog is involved.
            arquivos.Items.Add(Pdf("OS001.pdf"));
            arquivos.Items.Add(Pdf("OS002.pdf"));
            using (Dialogos dialogos = new Dialogos())
            {
                Controle<Button>(lote, "btnGerar").PerformClick();
                Assert.Equal(new[] { "Arquivos gerados com sucesso!" }, dialogos.Mensagens);
            }
            Assert.Equal("RP;RP;", Lista());

            foreach (string os in new[] { "OS001", "OS002" })
            {
                string xml = File.ReadAllText(Path.Combine(_cliente.DirEnvio, "LAB01-" + os + ".XML"));
                Assert.Contains("<SL_CHAVE>" + os + "</SL_CHAVE>", xml);
                Assert.Contains("<SL_SN>S</SL_SN>", xml);
                Assert.True(File.Exists(Path.Combine(_cliente.DirEnvioImagem, os + ".PDF")));
                Assert.False(File.Exists(Path.Combine(_pasta, os + ".pdf")));
            }
            // The chosen options are saved in Conecta.lote.xml under AppPath, the test folder.
            Assert.Contains("ChaveIgualOS=\"S\"", File.ReadAllText(_pasta + "Conecta.lote.xml"));
        }

        [Fact]
        public void SmsIncluidoEAlteradoLidoPelaFila()
        {
            frmIncluirSMS sms = new frmIncluirSMS(frmIncluirSMS.tipo.Inclui, "");
            sms.Show();
            Controle<TextBox>(sms, "txtCelular").Text = "11987654321";
            // Index 1 is the type shown as "L - Laudo" when the SMS is reopened and read back as
            // smstipo L.
            Controle<ComboBox>(sms, "cmbTipo").SelectedIndex = 1;
            Controle<TextBox>(sms, "txtMensagem").Text = "Resultado pronto";
            using (new Dialogos())
                Controle<Button>(sms, "btnSalvar").PerformClick();

            string arquivo = Path.Combine(_cliente.DirEnvio, "SMS_11987654321.XML");
            // Altera mode loads the file just written; saving rewrites that same file, so the list
            // still holds a single SMS row.
            frmIncluirSMS altera = new frmIncluirSMS(frmIncluirSMS.tipo.Altera, arquivo);
            altera.Show();
            Assert.Equal("L - Laudo", Controle<ComboBox>(altera, "cmbTipo").Text);
            Controle<TextBox>(altera, "txtMensagem").Text = "Resultado disponivel";
            using (new Dialogos())
                Controle<Button>(altera, "btnSalvar").PerformClick();

            Documento doc = new Documento();
            Assert.True(new Comunicador(_pasta, _cliente).LeDocumentoXML(Comunicador.TipoLedoc.DocumentoCompleto, arquivo, ref doc));
            Assert.Equal("11987654321", doc.celular);
            Assert.Equal("Resultado disponivel", doc.msg_sms);
            Assert.Equal("L", doc.smstipo);
            Assert.Equal("SMS;", Lista());
        }

        [Fact]
        public void SmsLoteRecusaNumeroInvalidoEGravaUmPorNumero()
        {
            frmIncluirSMSLote lote = new frmIncluirSMSLote();
            lote.Show();
            TextBox numeros = Controle<TextBox>(lote, "txtNumeros");
            // The number 123 is rejected and, as the empty queue shows, so is the whole batch,
            // including the valid first number.
            numeros.Text = "11987654321\r\n123\r\n";
            Controle<TextBox>(lote, "txtMensagem").Text = "Resultado pronto";
            using (Dialogos dialogos = new Dialogos())
            {
                Controle<Button>(lote, "btnSalvar").PerformClick();
                Assert.Contains("123", dialogos.Mensagens[0]);
                Assert.Empty(Fila());

                // This runs inside the same Dialogos, so Mensagens[0] stays the rejection; this
                // time each number gets its own SMS_<number>.XML.
                numeros.Text = "11987654321\r\n1133334444\r\n";
                Controle<Button>(lote, "btnSalvar").PerformClick();
            }
            Assert.Contains("<SMS_NUM>1133334444</SMS_NUM>", File.ReadAllText(Path.Combine(_cliente.DirEnvio, "SMS_1133334444.XML")));
            Assert.Equal("SMS;SMS;", Lista());
        }

        /// <summary>
        /// Um servidor SMTP mínimo: aceita uma conexão e devolve o diálogo recebido.
        /// </summary>
        internal static string RecebeEmail(TcpListener tcp)
        {
            // Blocks until one client connects, which is why the test below runs it through
            // Task.Run.
            using (TcpClient cliente = tcp.AcceptTcpClient())
            {
                StreamReader leitor = new StreamReader(cliente.GetStream(), Encoding.ASCII);
                StreamWriter escritor = new StreamWriter(cliente.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                StringBuilder recebido = new StringBuilder();
                string linha;
                // The server speaks first with 220; each command line is recorded and answered
                // with 250, except DATA and QUIT.
                escritor.WriteLine("220 teste");
                while ((linha = leitor.ReadLine()) != null)
                {
                    recebido.AppendLine(linha);
                    if (linha.StartsWith("DATA"))
                    {
                        escritor.WriteLine("354 dados");
                        // The message body runs until a line holding a single dot. A line ending
                        // in = is a quoted-printable soft break: the = is dropped and no newline
                        // is added, so "Resultado nor=" followed by "mal" is recorded as
                        // "Resultado normal" and Contains can find it.
                        while ((linha = leitor.ReadLine()) != ".")
                            recebido.Append(linha.EndsWith("=") ? linha.TrimEnd('=') : linha + "\n");
                        escritor.WriteLine("250 ok");
                    }
                    else if (linha.StartsWith("QUIT"))
                    {
                        escritor.WriteLine("221 fim");
                        // QUIT ends the loop after the 221 reply; a closed connection, where
                        // ReadLine gives null, ends it as well.
                        break;
                    }
                    else
                        escritor.WriteLine("250 ok");
                }
                return recebido.ToString();
            }
        }

        [Fact]
        public void EnviarParaMandaODocumentoMarcadoPorEmail()
        {
            StringBuilder sb = new StringBuilder();
            // Queues an RE document titled Hemograma for order OS1 with the text Resultado normal;
            // the mail subject and body are checked against these values.
            Configuracoes.MontaArquivo("RE", "Hemograma", "S", "MED01", "", "OS1", "HTML", "", "Resultado normal", "", "", "", "", "", "", null, null, "N", null, ref sb);
            Configuracoes.GravaLaudo(Path.Combine(_cliente.DirEnvio, "LAB01-OS1.XML"), sb, "");
            // Port 0 lets the system choose a free port, which is read back from LocalEndpoint and
            // written into the mail settings file in the test folder.
            TcpListener tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            File.WriteAllText(_pasta + "Conecta.email.xml", "<EmailSettings><Configuracao Email=\"lab@x.example\" Smtp=\"127.0.0.1\" Login=\"\" Senha=\"\" Porta=\"" + ((IPEndPoint)tcp.LocalEndpoint).Port + "\"/></EmailSettings>");
            Task<string> recebido = Task.Run(() => RecebeEmail(tcp));

            frmPrincipal principal = frmPrincipal.GetInstance();
            // Reloads the main list from the queue so the single document is row 0 and can be
            // checked.
            principal.CarregaDocumentos(new frmWait());
            principal.listView1.Items[0].Checked = true;
            using (Dialogos dialogos = new Dialogos(f =>
            {
                // Setting Tag before acting makes later calls for the same form skip it, so the
                // send button is clicked only once.
                if (f is frmEnviarPara && f.Tag == null)
                {
                    // Fora do Tick: a mensagem de sucesso é outra janela modal.
                    f.Tag = "";
                    Controle<TextBox>(f, "txtEmail").Text = "dest@x.example";
                    f.BeginInvoke((Action)Controle<Button>(f, "btnEnviar").PerformClick);
                }
                return true;
            }))
            {
                Menu("Enviar para").PerformClick();
                Assert.Equal(new[] { "1 documento(s) enviado(s) para dest@x.example." }, dialogos.Mensagens);
            }
            tcp.Stop();
            // Result waits for the server task to return the recorded dialogue.
            Assert.Contains("RCPT TO:<dest@x.example>", recebido.Result);
            Assert.Contains("Subject: Hemograma", recebido.Result);
            Assert.Contains("Resultado normal", recebido.Result);
        }

        [Fact]
        public void LaudoMedicoGravaTextoEmHtml()
        {
            frmIncluirDocLaudoMedico laudo = new frmIncluirDocLaudoMedico();
            laudo.Show();
            Controle<TextBox>(laudo, "txtChave").Text = "MED01";
            Controle<TextBox>(laudo, "txtOrdemServico").Text = "OS7";
            Controle<TextBox>(laudo, "txtTitulo").Text = "Laudo";
            RichTextBox texto = Controle<RichTextBox>(laudo, "richTextBox1");
            // The text holds <, & and >; the assertions expect them escaped while the inserted
            // bold tags stay raw, inside a CDATA section that opens with <pre>.
            texto.Text = "Um forte dia: <5 & >2";
            texto.Select(3, 5);
            Controle<Button>(laudo, "btnNegrito").PerformClick();
            using (new Dialogos())
                Controle<Button>(laudo, "btnSalvar").PerformClick();
            laudo.Close();

            string xml = File.ReadAllText(Path.Combine(_cliente.DirEnvio, "LAB01-OS7.XML"));
            Assert.Contains("<SL_SN>S</SL_SN>", xml);
            Assert.Contains("<SL_TEXTO><![CDATA[<pre>", xml);
            Assert.Contains("Um <b>forte</b> dia: &lt;5 &amp; &gt;2", xml);
        }

        [Fact]
        public void ImagemComAssinaturaSemAlinhamentoNaoEGravada()
        {
            frmIncluirDoc doc = new frmIncluirDoc();
            doc.Show();
            Controle<ComboBox>(doc, "tpResultado").SelectedIndex = 1;
            Controle<ComboBox>(doc, "cmbTipoUsuario").SelectedIndex = 1;
            Controle<TextBox>(doc, "txtChave").Text = "MED01";
            Controle<TextBox>(doc, "txtOrdemServico").Text = "OS3";
            Controle<TextBox>(doc, "txtTitulo").Text = "Raio X";
            Controle<ListBox>(doc, "lstImagens").Items.Add(Pdf("raio.jpg"));
            // The signature is checked and named but no alignment radio button is chosen, so
            // saving is refused with one message and neither the queue nor the image folder gets a
            // file.
            Controle<CheckBox>(doc, "chkAss").Checked = true;
            Controle<TextBox>(doc, "txtNomeAss").Text = "dr";
            using (Dialogos dialogos = new Dialogos())
            {
                Controle<Button>(doc, "btnSalvar").PerformClick();
                Assert.Equal(new[] { "Você deve escolher o alinhamento da assinatura." }, dialogos.Mensagens);
            }
            doc.Close();
            Assert.Empty(Fila());
            Assert.Empty(Directory.GetFiles(_cliente.DirEnvioImagem));
        }

        /// <summary>
        /// Um RP na fila, já na lista principal com a linha marcada.
        /// </summary>
        private void FilaComRp(string os)
        {
            StringBuilder sb = new StringBuilder();
            // An RP document for the given order, queued as LAB01-<os>.XML with a matching
            // <os>.PDF in the image folder.
            Configuracoes.MontaArquivo("RP", "Raio X", "S", "MED01", "", os, "PDF", "", "", "", "", "", "", "", "", null, null, "N", null, ref sb);
            Configuracoes.GravaLaudo(Path.Combine(_cliente.DirEnvio, "LAB01-" + os + ".XML"), sb, "");
            File.Copy(Pdf(os + ".pdf"), Path.Combine(_cliente.DirEnvioImagem, os + ".PDF"));
            frmPrincipal.GetInstance().CarregaDocumentos(new frmWait());
            // Row 0 is checked after the reload; when more documents are queued afterwards, Marca
            // resets the checks.
            frmPrincipal.GetInstance().listView1.Items[0].Checked = true;
        }

        [Fact]
        public void DocumentoAPartirDeOutroDaFila()
        {
            FilaComRp("OS8");
            frmLocalizarDoc localizar = new frmLocalizarDoc(frmPrincipal.GetInstance().listView1, "");
            localizar.Show();
            // Searching titles for lowercase raio is expected to find "Raio X", and its first
            // result is checked.
            Controle<RadioButton>(localizar, "rdoTitulo").Checked = true;
            Controle<TextBox>(localizar, "txtLocalizar").Text = "raio";
            Controle<Button>(localizar, "BtnLocalizar").PerformClick();
            Controle<ListView>(localizar, "lvwLocaliza").Items[0].Checked = true;
            using (Dialogos dialogos = new Dialogos(f =>
            {
                if (f.GetType().Name == "DialogForm")
                    EscolheArquivos(f, Pdf("complemento.pdf"));
                return true;
            }))
            {
                Controle<Button>(localizar, "btnIncluirDocApartir").PerformClick();
                Assert.Equal(new[] { "Arquivo salvo com sucesso!" }, dialogos.Mensagens);
            }

            // The derived document gets code OS8-1, the original code plus -1, and both its XML
            // and PDF carry that code without the LAB01 prefix.
            Assert.Contains("<SL_COD_DOC>OS8-1</SL_COD_DOC>", File.ReadAllText(Path.Combine(_cliente.DirEnvio, "OS8-1.XML")));
            Assert.True(File.Exists(Path.Combine(_cliente.DirEnvioImagem, "OS8-1.PDF")));
            Assert.Equal("RP;RP;", Lista());
        }

        [Fact]
        public void ExcluirDocumentoApagaXmlEPdf()
        {
            FilaComRp("OS9");
            // OS1 is a prefix of OS10, so deleting OS1 must leave OS10's XML and image in place.
            FilaComRi("OS1", "a.jpg", "Normal");
            FilaComRi("OS10", "b.jpg", "Normal");
            Marca("OS9", "OS1");
            using (new Dialogos(f =>
            {
                if (f is frmExcluirDoc && f.Tag == null)
                {
                    f.Tag = "";
                    f.BeginInvoke((Action)Controle<Button>(f, "btnExcluir").PerformClick);
                }
                return true;
            }))
                Menu("Excluir Documento").PerformClick();

            // Only the unmarked OS10 survives, in both folders and in the reloaded list.
            Assert.Equal(new[] { Path.Combine(_cliente.DirEnvio, "LAB01$OS10.XML") }, Fila());
            Assert.Equal(new[] { "OS10$b.jpg" }, HistoricoTests.Nomes(_cliente.DirEnvioImagem));
            Assert.Equal("RI;", Lista());
        }

        [Fact]
        public void GuiaComCaracterInvalidoEOkSemGuiaSaoRecusados()
        {
            frmEditarGuiasExames editar = new frmEditarGuiasExames();
            editar.Show();
            using (Dialogos dialogos = new Dialogos())
            {
                // The hyphen in G-1 makes the guide invalid, and OK with no guide gives a second
                // message; the editor neither returns OK nor keeps a guide.
                Controle<TextBox>(editar, "txtGuia").Text = "G-1";
                Controle<Button>(editar, "btnIncluirGuia").PerformClick();
                Controle<Button>(editar, "btnOK").PerformClick();
                Assert.Equal(new[] { "A Guia deve possuir apenas letras ou números.", "Informe ao menos uma Guia." }, dialogos.Mensagens);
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
            // The phone number is left empty, so one message beginning "Informe o celular" is
            // shown and nothing is queued.
            Controle<TextBox>(sms, "txtMensagem").Text = "Resultado pronto";
            using (Dialogos dialogos = new Dialogos())
            {
                Controle<Button>(sms, "btnSalvar").PerformClick();
                Assert.Single(dialogos.Mensagens);
                Assert.StartsWith("Informe o celular", dialogos.Mensagens[0]);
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
            using (Dialogos dialogos = new Dialogos())
            {
                // The options are set but the file list is empty, so generating shows one message
                // and queues nothing.
                Controle<Button>(lote, "btnGerar").PerformClick();
                Assert.Equal(new[] { "Nenhum arquivo foi selecionado." }, dialogos.Mensagens);
            }
            Assert.Empty(Fila());
        }

        /// <summary>
        /// Um RI na fila como frmIncluirDoc o grava: a imagem em DirEnvioImagem com o nome código +
        /// "$" + nome e o link "RI/LAB01/código$nome" no texto.
        /// </summary>
        private void FilaComRi(string os, string imagem, string texto)
        {
            StringBuilder sb = new StringBuilder();
            // RI document files put $ between key and code, LAB01$<os>.XML, unlike the hyphen of
            // FilaComRp, and the link repeats the code, so renames and deletions can be checked
            // against both.
            string conteudo = "<pre>\n" + texto + "\n</pre>\n<center><img name=\"imgRI\" src='RI/LAB01/" + os + "$" + imagem + "' width ='100%'></center><br/>";
            Configuracoes.MontaArquivo("RI", "Raio X " + os, "S", "MED01", "", os, "IMG", "", conteudo, "", "", "", "", "", "", null, null, "N", null, ref sb);
            Configuracoes.GravaLaudo(Path.Combine(_cliente.DirEnvio, "LAB01$" + os + ".XML"), sb, "");
            File.WriteAllText(Path.Combine(_cliente.DirEnvioImagem, os + "$" + imagem), "imagem");
        }

        /// <summary>
        /// Recarrega a lista principal e marca só as linhas dos códigos os (coluna 5).
        /// </summary>
        private static void Marca(params string[] os)
        {
            frmPrincipal.GetInstance().CarregaDocumentos(new frmWait());
            foreach (ListViewItem item in frmPrincipal.GetInstance().listView1.Items)
                item.Checked = Array.IndexOf(os, item.SubItems[5].Text) >= 0;
        }

        /// <summary>
        /// Abre pelo menu o documento marcado e entrega o frmAlterarDoc, uma vez, a age (o editor de
        /// guias é confirmado com OK); se age o deixa aberto, ele é fechado. Devolve as mensagens.
        /// </summary>
        private static System.Collections.Generic.List<string> AlteraDocumento(Action<Form> age)
        {
            using (Dialogos dialogos = new Dialogos(f =>
            {
                // Tag marks a form as handled so each is acted on once; the guide editor is
                // confirmed unchanged with OK.
                if (f is frmEditarGuiasExames && f.Tag == null)
                {
                    f.Tag = "";
                    Controle<Button>(f, "btnOK").PerformClick();
                }
                else if (f is frmAlterarDoc && f.Tag == null)
                {
                    f.Tag = "";
                    Dialogos.Age(f, age);
                }
                return true;
            }))
            {
                Menu("Alterar Documento").PerformClick();
                // The messages are taken while the Dialogos is still in scope.
                return dialogos.Mensagens;
            }
        }

        [Fact]
        public void AlterarCodigoDeRiLevaSoAsImagensDele()
        {
            // Codes 100 and 1000 share a prefix and the text itself contains 100; renaming 100 to
            // 200 must move only a.jpg to 200$a.jpg and rewrite the link, leaving the text and the
            // 1000 document untouched.
            FilaComRi("100", "a.jpg", "Glicose 100 mg/dL");
            FilaComRi("1000", "b.jpg", "Normal");
            Marca("100");
            AlteraDocumento(f =>
            {
                Controle<TextBox>(f, "txtDocumento").Text = "200";
                Controle<Button>(f, "btnSalvar").PerformClick();
            });

            Assert.Equal(new[] { "1000$b.jpg", "200$a.jpg" }, HistoricoTests.Nomes(_cliente.DirEnvioImagem));
            Assert.False(File.Exists(Path.Combine(_cliente.DirEnvio, "LAB01$100.XML")));
            // Read with code page 28591, ISO-8859-1.
            string xml = File.ReadAllText(Path.Combine(_cliente.DirEnvio, "LAB01$200.XML"), Encoding.GetEncoding(28591));
            Assert.Contains("<SL_COD_DOC>200</SL_COD_DOC>", xml);
            Assert.Contains("Glicose 100 mg/dL", xml);
            Assert.Contains("src='RI/LAB01/200$a.jpg'", xml);
        }

        [Fact]
        public void AlterarGuiasESalvarSemPastaDeEnvio()
        {
            StringBuilder sb = new StringBuilder();
            // An RP document with guide G1 paired with exam EX1, so the alteration form has a
            // guide to select and edit.
            Configuracoes.MontaArquivo("RP", "Raio X", "S", "MED01", "", "OS3", "PDF", "", "", "", "", "", "", "123456", "C1",
                new System.Collections.ArrayList { "G1" }, new System.Collections.ArrayList { new System.Collections.DictionaryEntry("G1", "EX1") }, "N", null, ref sb);
            string arquivo = Path.Combine(_cliente.DirEnvio, "LAB01-OS3.XML");
            Configuracoes.GravaLaudo(arquivo, sb, "");
            Marca("OS3");
            string envio = _cliente.DirEnvio;
            Exception erro = null;
            // Starts true so that if the callback throws before the first save is checked, the
            // assertion that the form stayed open still fails.
            bool fechouSemPasta = true;
            System.Collections.Generic.List<string> mensagens = AlteraDocumento(f =>
            {
                bool fechou = false;
                f.FormClosing += (s, e) => fechou = true;
                try
                {
                    // Guia selecionada e depois editada com OK: a lista de guias é recarregada.
                    Controle<ListBox>(f, "listBoxGuias").SelectedIndex = 0;
                    Controle<Button>(f, "btnAlterarOP").PerformClick();
                    Controle<TextBox>(f, "txtTitulo").Text = "Raio X corrigido";
                    // With no send folder the save is refused with a message and the form must
                    // stay open; the folder is then restored and the second save writes the file.
                    _cliente.DirEnvio = "";
                    Controle<Button>(f, "btnSalvar").PerformClick();
                    fechouSemPasta = fechou;
                    _cliente.DirEnvio = envio;
                    Controle<Button>(f, "btnSalvar").PerformClick();
                }
                catch (Exception ex)
                {
                    erro = ex;
                }
                // Restored again in case an exception skipped the line above, since _cliente is
                // the program's current client.
                _cliente.DirEnvio = envio;
            });

            Assert.Contains("Para corrigir um arquivo você deve configurar um diretório de envio.", mensagens);
            Assert.Null(erro);
            Assert.False(fechouSemPasta);
            string xml = File.ReadAllText(arquivo, Encoding.GetEncoding(28591));
            Assert.Contains("<SL_TITULO>Raio X corrigido</SL_TITULO>", xml);
            // The edited title is saved, and guide G1 is still present after the guide list was
            // edited.
            Assert.Contains("<OPER_NUMGUIA>G1", xml);
        }
    }
}
