/*
 * The tests here drive the history and log menus of the shared main window. Menu clicks a submenu
 * by its text, and a Dialogos handler passes the first dialog that opens, once, to a fill action.
 * Helpers first build the state a real send would leave. Transacao adds TRANSACOES rows, Recusa
 * adds an ERROS row and moves the XML into Arquivos_Errados, and RecusaRi also drops the RI image
 * beside it. CorrigeErro opens one error row in frmLogErro so a test can correct it. Every test
 * uses a new folder and the client LAB01, and Dispose returns the shared list to the queue view.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using WelteTix;
using WelteTix.DAO;
using WelteTix.Dominio;
using WelteTix.Services;
using Xunit;

namespace Conecta.Tests
{
    /// <summary>
    /// Histórico e logs: documentos enviados, erros de envio (e a correção), log de envio, log de
    /// transações do portal, exclusão por data e limpeza do log de envio, pelos menus da janela
    /// principal. O envio é simulado como frmEnvio o grava: TRANSACOES por documento enviado,
    /// ERROS e Arquivos_Errados pelo recusado.
    /// </summary>
    public class HistoricoTests : IDisposable
    {
        private readonly string _pasta = Ambiente.Novo();
        private readonly Clientes _cliente = new Clientes();
        /// <summary>
        /// The singleton main window; every test works on this one instance.
        /// </summary>
        private readonly frmPrincipal _principal = frmPrincipal.GetInstance();

        public HistoricoTests()
        {
            _cliente.Chave = "LAB01";
            _cliente.Senha = "abc123";
            _cliente.DirEnvio = _pasta + "envio";
            _cliente.DirEnvioImagem = _pasta + "imagem";
            _cliente.FlagCripto = "N";
            _cliente.Formato = "H";
            Directory.CreateDirectory(_cliente.DirEnvio);
            Directory.CreateDirectory(_cliente.DirEnvioImagem);
            ConectaApp.AppPath = _pasta;
            // Recusa moves rejected files here; the tests read them back from
            // Arquivos_Errados/LAB01.
            ConectaApp.ErradosPath = _pasta + "Arquivos_Errados";
            ConectaApp.SetaClienteAtual(_cliente);
        }

        /// <summary>
        /// A lista principal volta a ser a da fila para os testes seguintes.
        /// </summary>
        public void Dispose()
        {
            _principal.listView1.Items.Clear();
            _principal.listView1.CheckBoxes = true;
            // Tag "" marks the queue view; the history menus set "SLENVIO" or "SLERRO".
            _principal.listView1.Tag = "";
        }

        private static T Controle<T>(Form form, string nome) where T : Control
        {
            // Finds a control by name at any depth; if the name is missing, indexing the empty
            // array throws.
            return (T)form.Controls.Find(nome, true)[0];
        }

        /// <summary>
        /// Clica no item do menu principal e entrega cada diálogo aberto, uma vez, a preenche.
        /// </summary>
        private static Dialogos Menu(string texto, Action<Form> preenche, DialogResult resposta = DialogResult.OK)
        {
            // Remembers the last dialog handed to preenche, so a dialog seen again is not filled
            // twice; the frmWait progress window is never filled.
            Form preenchido = null;
            Dialogos dialogos = new Dialogos(f =>
            {
                if (f != preenchido && !(f is frmWait))
                {
                    preenchido = f;
                    // BeginInvoke queues preenche on the form's message loop instead of running it
                    // inside the handler.
                    f.BeginInvoke(new Action(() => preenche(f)));
                }
                return true;
            });
            // The answer the Dialogos object gives to message boxes; deletion and clearing use
            // Yes.
            dialogos.Resposta = resposta;
            // Searches two menu levels and clicks every submenu whose text matches exactly,
            // including any "&" as in "&Gerar Log de Envio".
            foreach (MenuItem item in frmPrincipal.GetInstance().Menu.MenuItems)
                foreach (MenuItem sub in item.MenuItems)
                    if (sub.Text == texto)
                        sub.PerformClick();
            // Disposed before returning; the caller can still read Mensagens, as the portal log
            // test does.
            dialogos.Dispose();
            return dialogos;
        }

        private static void Clica(Form f, string botao)
        {
            Controle<Button>(f, botao).PerformClick();
        }

        /// <summary>
        /// Com regans, o documento leva também a carteira C1 e a guia G1 da operadora; um RI tem
        /// por texto o link da sua imagem código$a.jpg.
        /// </summary>
        private string Escreve(string servico, string codigo, DateTime data, string regans = "")
        {
            StringBuilder sb = new StringBuilder();
            // For an RI the text is an img tag that points at RI/LAB01/<code>$a.jpg; the rename
            // test expects this link to follow the new code.
            string texto = servico == "RI" ? "<center><img name=\"imgRI\" src='RI/LAB01/" + codigo + "$a.jpg' width ='100%'></center><br/>" : "texto";
            Configuracoes.MontaArquivo(servico, "Título " + codigo, "N", "PAC-" + codigo, "1234", codigo, "HTML", "", texto, "", "", "", "01/12/2026",
                regans, regans == "" ? "" : "C1", regans == "" ? new ArrayList() : new ArrayList { "G1" }, null, "N", null, ref sb);
            // The file is named LAB01-<code>.XML, and its write time is set to data, which drives
            // deletion by date.
            string arquivo = Path.Combine(_cliente.DirEnvio, "LAB01-" + codigo + ".XML");
            Configuracoes.GravaLaudo(arquivo, sb, arquivo);
            File.SetLastWriteTime(arquivo, data);
            return arquivo;
        }

        private static void Transacao(string cliente, string codigo, DateTime data)
        {
            // The row matches what Escreve writes for service RE: the same file name, title, key
            // PAC-<code> and password 1234.
            new TransacoesDAO().Persistir(new Transacoes(0, cliente, "LAB01-" + codigo + ".XML", data, "RE", "Título " + codigo, "N",
                "PAC-" + codigo, "1234", codigo, "HTML", "", "", "", ""));
        }

        /// <summary>
        /// Três enviados este mês (e um há 40 dias) e OS4 recusado pelo portal (ERROS tipo "E", ou "O"
        /// para operadora, como Comunicador.EnviaDocumento).
        /// </summary>
        private void Envio(string tipoErro = "E")
        {
            // OS0 is 40 days old, so it never falls in the current month: the month list and the
            // send log expect only OS1 to OS3.
            Transacao("LAB01", "OS0", DateTime.Now.AddDays(-40));
            foreach (string codigo in new[] { "OS1", "OS2", "OS3" })
                Transacao("LAB01", codigo, DateTime.Now);
            Recusa("OS4", tipoErro);
        }

        /// <summary>
        /// O documento recusado pelo portal: linha ERROS e o arquivo em Arquivos_Errados.
        /// </summary>
        private void Recusa(string codigo, string tipoErro = "E", string regans = "", string servico = "RE")
        {
            string recusado = Escreve(servico, codigo, DateTime.Now, regans);
            Documento doc = new Documento();
            Comunicador com = new Comunicador(_pasta, _cliente);
            // The refused file is read back first, so the ERROS row carries its real fields; only
            // then is the file moved.
            com.LeDocumentoXML(Comunicador.TipoLedoc.DocumentoCompleto, recusado, ref doc);
            com.GeraLogErro(doc, 10, "Chave não informada", false, tipoErro);
            com.MoveArquivoErrado(recusado);
        }

        /// <summary>
        /// Um RI recusado como o envio o deixa: o XML e a imagem código$a.jpg em Arquivos_Errados.
        /// </summary>
        private void RecusaRi(string codigo)
        {
            Recusa(codigo, "E", "", "RI");
            // The image sits beside the XML in Arquivos_Errados, where a correction must pick it
            // up.
            File.WriteAllText(_pasta + "Arquivos_Errados/LAB01/" + codigo + "$a.jpg", "imagem");
        }

        /// <summary>
        /// Abre pela lista de erros a linha do código e entrega o frmLogErro, uma vez, a age; se age
        /// o deixa aberto, ele é fechado.
        /// </summary>
        private void CorrigeErro(string codigo, Action<Form> age)
        {
            // Loads the error list, then selects and focuses the row whose sixth column (index 5)
            // holds the document code.
            Menu("Erros de Envio", f => Clica(f, "btnOK"));
            IntPtr handle = _principal.listView1.Handle;
            foreach (ListViewItem item in _principal.listView1.Items)
            {
                if (item.SubItems[5].Text == codigo)
                {
                    item.Selected = true;
                    item.Focused = true;
                }
            }
            using (new Dialogos(f =>
            {
                // Tag "" marks the frmLogErro already handed to age, so age runs only on the first
                // visible one.
                if (f is frmLogErro && f.Visible && f.Tag == null)
                {
                    f.Tag = "";
                    Dialogos.Age(f, age);
                }
                return true;
            }))
            {
                // Opening the selected row shows frmLogErro while this Dialogos handler is active.
                ConectaApp.AbreDocumentoLista(_principal.listView1);
            }
        }

        [Fact]
        public void DocumentosEnviadosDoMesEDetalhe()
        {
            Envio();
            Menu("Documentos Enviados", f => Clica(f, "btnOK"));

            ListView lista = _principal.listView1;
            Assert.Equal("SLENVIO", lista.Tag);
            Assert.Equal("3 documentos enviados", _principal.lblNumDocs.Text);
            // Only the three rows dated now are listed, in code order, and the count label agrees.
            Assert.Equal(new[] { "OS1", "OS2", "OS3" }, new[] { lista.Items[0].SubItems[5].Text, lista.Items[1].SubItems[5].Text, lista.Items[2].SubItems[5].Text });

            IntPtr handle = lista.Handle;
            lista.Items[1].Selected = true;
            string codigo = null;
            using (new Dialogos(f =>
            {
                // In the detail dialog, row 5 of lvwDados holds the document code in its second
                // column.
                codigo = ((ListView)f.Controls.Find("lvwDados", true)[0]).Items[5].SubItems[1].Text;
                f.Close();
                return true;
            }))
            {
                ConectaApp.AbreDocumentoLista(lista);
            }
            Assert.Equal("OS2", codigo);
        }

        [Fact]
        public void ErrosDeEnvioParaOperadoraSoOsDeTipoO()
        {
            // OS4 is logged with type "O"; the extra "R" row for OS5 must not appear in the
            // operator list.
            Envio("O");
            Comunicador com = new Comunicador(_pasta, _cliente);
            com.GeraLogErro(new Documento() { documento = "OS5", nomearq = "x.XML" }, 2, "Arquivo ilegível", false, "R");

            Menu("Erros de Envio para Operadora", f => Clica(f, "btnOK"));

            Assert.Equal("SLERRO", _principal.listView1.Tag);
            Assert.Single(_principal.listView1.Items);
            Assert.Equal("OS4", _principal.listView1.Items[0].SubItems[5].Text);
            // The static Titulo on frmLogErro carries the menu's caption.
            Assert.Equal("Erros de Envio para Operadora", frmLogErro.Titulo);
        }

        [Fact]
        public void ErroCorrigidoVoltaParaAFila()
        {
            Envio();
            Menu("Erros de Envio", f => Clica(f, "btnOK"));
            Assert.Equal("1 erro de envio", _principal.lblNumDocs.Text);
            IntPtr handle = _principal.listView1.Handle;
            ListViewItem linha = _principal.listView1.Items[0];
            linha.Selected = true;
            linha.Focused = true;

            // Correcting goes through BtnCorrigir, a new title and BtnSalvar, queued with
            // BeginInvoke on the open frmLogErro.
            using (new Dialogos(f =>
            {
                if (f is frmLogErro && f.Visible)
                {
                    f.BeginInvoke(new Action(() =>
                    {
                        Clica(f, "BtnCorrigir");
                        Controle<TextBox>(f, "txtTitulo").Text = "Título corrigido";
                        Clica(f, "BtnSalvar");
                    }));
                }
                return true;
            }))
            {
                ConectaApp.AbreDocumentoLista(_principal.listView1);
            }

            string arquivo = Path.Combine(_cliente.DirEnvio, "LAB01-OS4.XML");
            // The corrected file is written back to the send folder in ISO-8859-1 (code page
            // 28591). It keeps the format and realization date of the refused one.
            string corrigido = File.ReadAllText(arquivo, Encoding.GetEncoding(28591));
            Assert.Contains("<SL_TITULO>Título corrigido</SL_TITULO>", corrigido);
            Assert.Contains("<SL_FORMATO>HTML</SL_FORMATO>", corrigido);
            Assert.Contains("<SL_DATA_REALIZACAO>01/12/2026</SL_DATA_REALIZACAO>", corrigido);
            // Saving removes the file from Arquivos_Errados and every ERROS row, then returns the
            // list to the queue with the file as row 0.
            Assert.False(File.Exists(_pasta + "Arquivos_Errados/LAB01/LAB01-OS4.XML"));
            Assert.Empty(new ErrosDAO().ObterListaErrosPeriodo("LAB01", DateTime.MinValue, DateTime.Now, ""));
            Assert.Equal("", _principal.listView1.Tag);
            // Slashes are normalized on both sides, because the folder prefix and the list Tag may
            // use different separators.
            Assert.Equal(arquivo.Replace('/', '\\'), _principal.listView1.Items[0].Tag.ToString().Replace('/', '\\'));
        }

        [Fact]
        public void RiCorrigidoComNovoCodigoLevaSoAsImagensDele()
        {
            // OS50 starts with OS5 and XOS6 ends with OS6, so a match on a prefix or suffix of the
            // code would move the wrong images.
            RecusaRi("OS5");
            RecusaRi("OS50");
            RecusaRi("XOS6");
            CorrigeErro("OS5", f =>
            {
                Clica(f, "BtnCorrigir");
                Controle<TextBox>(f, "txtDocumento").Text = "OS6";
                Clica(f, "BtnSalvar");
            });

            // Only OS5's image reaches the image folder, renamed to OS6$a.jpg; the other two RIs
            // stay in Arquivos_Errados untouched.
            Assert.Equal(new[] { "OS6$a.jpg" }, Nomes(_cliente.DirEnvioImagem));
            Assert.Equal(new[] { "LAB01-OS50.XML", "LAB01-XOS6.XML", "OS50$a.jpg", "XOS6$a.jpg" }, Nomes(_pasta + "Arquivos_Errados/LAB01"));
            string corrigido = File.ReadAllText(Path.Combine(_cliente.DirEnvio, "LAB01-OS6.XML"), Encoding.GetEncoding(28591));
            Assert.Contains("<SL_COD_DOC>OS6</SL_COD_DOC>", corrigido);
            Assert.Contains("<SL_TITULO>Título OS5</SL_TITULO>", corrigido);
            // The link inside the text follows the new code, while the title keeps the old one.
            Assert.Contains("src='RI/LAB01/OS6$a.jpg'", corrigido);
        }

        internal static string[] Nomes(string pasta)
        {
            string[] nomes = Directory.GetFiles(pasta);
            for (int i = 0; i < nomes.Length; i++)
                nomes[i] = Path.GetFileName(nomes[i]);
            // Ordinal sorting gives the same order on every culture: the "LAB01-" names come
            // before the "OS" and "XOS" names.
            Array.Sort(nomes, string.CompareOrdinal);
            return nomes;
        }

        [Fact]
        public void ErroSemArquivoEditarGuiasESalvarSemPastaDeEnvio()
        {
            Recusa("OS5");
            // The error row stays, but its XML is gone, so the correction must work from the ERROS
            // fields alone.
            File.Delete(_pasta + "Arquivos_Errados/LAB01/LAB01-OS5.XML");
            string envio = _cliente.DirEnvio;
            Exception erro = null;
            bool fechouSemPasta = true;
            using (new Dialogos(f =>
            {
                // This outer handler cancels the guides editor that btnAlterarOP opens.
                if (f is frmEditarGuiasExames)
                    Clica(f, "btnCancelar");
                return true;
            }))
            {
                CorrigeErro("OS5", f =>
                {
                    bool fechou = false;
                    f.FormClosing += (s, e) => fechou = true;
                    try
                    {
                        Clica(f, "BtnCorrigir");
                        Clica(f, "btnAlterarOP");
                        // With no send folder, saving must leave the form open; with the folder
                        // back, the second save writes the file.
                        _cliente.DirEnvio = "";
                        Clica(f, "BtnSalvar");
                        fechouSemPasta = fechou;
                        _cliente.DirEnvio = envio;
                        Clica(f, "BtnSalvar");
                    }
                    catch (Exception ex)
                    {
                        erro = ex;
                    }
                    // Restores the shared client's folder even when a click threw an exception.
                    _cliente.DirEnvio = envio;
                });
            }
            Assert.Null(erro);
            Assert.False(fechouSemPasta);
            Assert.Contains("<SL_COD_DOC>OS5</SL_COD_DOC>", File.ReadAllText(Path.Combine(_cliente.DirEnvio, "LAB01-OS5.XML"), Encoding.GetEncoding(28591)));
            Assert.Empty(new ErrosDAO().ObterListaErrosPeriodo("LAB01", DateTime.MinValue, DateTime.Now, ""));
        }

        [Fact]
        public void ErroSemArquivoDepoisDeUmComGuiasNaoLevaAsGuias()
        {
            // OS4 carries regans, so it gets one guide G1 and carteira C1; OS5 has neither, and
            // its file is deleted.
            Recusa("OS4", "E", "123456");
            Recusa("OS5");
            File.Delete(_pasta + "Arquivos_Errados/LAB01/LAB01-OS5.XML");
            int guiasOS4 = -1;
            CorrigeErro("OS4", f =>
            {
                guiasOS4 = Controle<ListBox>(f, "listBoxGuias").Items.Count;
                // Dois erros: o OS5 é o seguinte ao OS4 na lista, ou o anterior.
                Clica(f, _principal.listView1.Items[0].SubItems[5].Text == "OS4" ? "btnproximo" : "btnanterior");
                Clica(f, "BtnCorrigir");
                Clica(f, "BtnSalvar");
            });

            Assert.Equal(1, guiasOS4);
            string corrigido = File.ReadAllText(Path.Combine(_cliente.DirEnvio, "LAB01-OS5.XML"), Encoding.GetEncoding(28591));
            Assert.Contains("<SL_COD_DOC>OS5</SL_COD_DOC>", corrigido);
            // No SL_OPER in OS5's file shows that OS4's operator data was not carried over.
            Assert.DoesNotContain("<SL_OPER>", corrigido);
        }

        [Fact]
        public void LogDeEnvioGravado()
        {
            Envio();
            string arquivo = _pasta + "log-envio.txt";
            Menu("&Gerar Log de Envio", f =>
            {
                Controle<TextBox>(f, "txtArquivo").Text = arquivo;
                Clica(f, "btnOK");
            });

            string[] linhas = File.ReadAllLines(arquivo, Encoding.GetEncoding(28591));
            Assert.Equal(3, linhas.Length);
            // Each line ends with code, service, title, key and user type; only the three rows
            // dated now are written.
            Assert.EndsWith(";OS1;RE;Título OS1;PAC-OS1;N", linhas[0]);
        }

        [Fact]
        public void LogDeTransacoesBuscadoNoPortalDesdeAUltimaBusca()
        {
            using (PortalTeste portal = new PortalTeste())
            {
                portal.Cliente("LAB01", "abc123", "lab01");
                Directory.CreateDirectory(Path.Combine(portal.Pasta, "transacoes"));
                File.WriteAllLines(Path.Combine(portal.Pasta, "transacoes", "LAB01.txt"), new[] {
                    "2026-01-05 10:00:00;OS0;RE;Antigo;PAC0;N",
                    "2026-02-01 08:30:00;OS1;RE;Hemograma;PAC1;N",
                    "2026-02-02 09:00:00;OS2;RP;Glicemia;PAC2;S",
                    "2026-02-03 10:15:00;OS3;RE;Ureia;PAC3;N" });
                // With the last fetch on 10 Jan 2026, the OS0 line of 5 Jan is dropped, leaving
                // three lines.
                _cliente.DataUltimoLog = new DateTime(2026, 1, 10);
                new CommandHandler().Run(new SalvarClientes(_cliente));
                string arquivo = _pasta + "log-transacoes.txt";
                // One second of margin covers the last-fetch time being stored without
                // milliseconds: a time cut from 12:00:00.700 to 12:00:00 still passes the >=
                // check.
                DateTime antes = DateTime.Now.AddSeconds(-1);

                Dialogos dialogos = Menu("&Buscar Log Transações", f =>
                {
                    Controle<TextBox>(f, "txtArquivo").Text = arquivo;
                    Clica(f, "btnOK");
                });

                Assert.Equal(new[] {
                    "2026-02-01 08:30:00;OS1;RE;Hemograma;PAC1;N",
                    "2026-02-02 09:00:00;OS2;RP;Glicemia;PAC2;S",
                    "2026-02-03 10:15:00;OS3;RE;Ureia;PAC3;N" }, File.ReadAllLines(arquivo, Encoding.GetEncoding(28591)));
                Assert.Contains("3 documentos gravados", dialogos.Mensagens[0]);
                // The new last-fetch time is saved both in the database and in
                // ConectaApp.ClienteAtual.
                Assert.True(new ClientesDAO().ObterClientesPelaChave("LAB01").DataUltimoLog >= antes);
                Assert.True(ConectaApp.ClienteAtual.DataUltimoLog >= antes);
                Assert.Equal(0, ConectaApp.ClienteAtual.DataUltimoLog.Millisecond);
            }
        }

        [Fact]
        public void ExcluiSoOsDocumentosDosDiasEscolhidos()
        {
            string hoje = Escreve("RE", "OSA", DateTime.Now);
            // At 23:00 three days ago, OSB checks that a late hour on a day inside the range is
            // still deleted; its PDF in the image folder goes with it.
            string rp = Escreve("RP", "OSB", DateTime.Today.AddDays(-3).AddHours(23));
            File.WriteAllText(Path.Combine(_cliente.DirEnvioImagem, "OSB.PDF"), "%PDF");
            string antigo = Escreve("RE", "OSC", DateTime.Today.AddDays(-10));
            string ri = Escreve("RI", "OSD", DateTime.Today.AddDays(-3));
            File.WriteAllText(Path.Combine(_cliente.DirEnvioImagem, "OSD$a.jpg"), "");
            // OSDX$a.jpg only shares the prefix OSD, and it must survive.
            File.WriteAllText(Path.Combine(_cliente.DirEnvioImagem, "OSDX$a.jpg"), "");
            _principal.CarregaDocumentos(new frmWait());
            Assert.Equal(4, _principal.listView1.Items.Count);

            Menu("Excluir Documento por Data", f =>
            {
                // The range runs from four to two days ago: OSB and OSD fall inside, OSA (today)
                // and OSC (ten days ago) fall outside.
                Controle<DateTimePicker>(f, "dtpInicio").Value = DateTime.Today.AddDays(-4);
                Controle<DateTimePicker>(f, "dtpFim").Value = DateTime.Today.AddDays(-2);
                Clica(f, "btnExcluir");
            }, DialogResult.Yes);
            Assert.False(File.Exists(rp));
            Assert.False(File.Exists(Path.Combine(_cliente.DirEnvioImagem, "OSB.PDF")));
            Assert.False(File.Exists(ri) || File.Exists(Path.Combine(_cliente.DirEnvioImagem, "OSD$a.jpg")));
            Assert.True(File.Exists(Path.Combine(_cliente.DirEnvioImagem, "OSDX$a.jpg")));
            Assert.True(File.Exists(hoje) && File.Exists(antigo));
            // The queue list is reloaded after deletion: four rows become two.
            Assert.Equal(2, _principal.listView1.Items.Count);
        }

        [Fact]
        public void LimparLogDeEnvioSoDoCliente()
        {
            Envio();
            // A row for client LAB02 must survive clearing LAB01's log.
            Transacao("LAB02", "OS9", DateTime.Now);

            Menu("&Limpar Log de Envio", f => { }, DialogResult.Yes);

            Assert.Empty(new TransacoesDAO().ObterListaTransacoesPeriodo("LAB01", DateTime.MinValue, DateTime.Now, ""));
            Assert.Single(new TransacoesDAO().ObterListaTransacoesPeriodo("LAB02", DateTime.MinValue, DateTime.Now, ""));
        }
    }
}
