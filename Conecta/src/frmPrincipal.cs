/*
 * Hosts the application's main window: a menu bar and toolbar whose handlers open the dialogs for
 * clients, documents, SMS, logs and settings, and a checkbox list of the files found in the
 * current client's send directory. Loading runs through MostraDocumento, which starts bwListaDoc
 * and shows a wait dialog. The worker's completion handler then calls CarregaDocumentos on the
 * form's thread, which fills listView1, updates lblNumDocs and enables or disables the document
 * actions. Most actions work on the checked rows of listView1, and settings changes are applied to
 * ConectaApp.ClienteAtual and stored through the static CommandHandler. Column display order is
 * read through ConectaApp.PegaDisplayIndexListView on load and written to OrdemColunas.xml under
 * the application path when the form closes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

using System.Xml;

using WelteTix;
using WelteTix.Dominio;
using WelteTix.Services;

using Cripto;

namespace Conecta
{
    /// <summary>
    /// Main form of the application. The constructor is private, so the only way to get an instance
    /// is GetInstance, which keeps one shared window.
    /// </summary>
    public class frmPrincipal : Form
    {

        #region Atributos
        /// <summary>
        /// Static, so the static helpers (SetaDirEnvio, LimparLogErro, LimparLogEnvio and others)
        /// and the instance handlers all run their commands through the same handler object.
        /// </summary>
        private static CommandHandler _handler = new CommandHandler();
        private MainMenu menuPrincipal;
        private MenuItem menuSistema;
        private MenuItem menuEditar;
        private MenuItem menuExibir;
        private MenuItem menuConfigurar;
        private MenuItem menuAjuda;
        public Label lblNumDocs;
        private MenuItem menuAlterarSenha;
        public MenuItem menuAlternarCliente;
        private MenuItem menuFechar;
        private MenuItem menuAlterarDoc;
        private MenuItem menuMarcaDoc;
        private MenuItem menuExcluirDoc;
        private MenuItem menuVisualizar;
        private MenuItem menuLogExec;
        private MenuItem menuLogDocTrans;
        private MenuItem menuLogErros;
        private MenuItem menuLocalizaTexto;
        private MenuItem menuVisualizaDoc;
        private MenuItem menuDirEnvio;
        public MenuItem menuRelatDocEnviar;
        private MenuItem menuIncluirCliente;
        private MenuItem menuExcluirCliente;
        private MenuItem menuDirEnvioPDF;
        private MenuItem menuDirEnvioImagem;
        private MenuItem menuHoraExecucao;
        private MenuItem menuSeparator1;
        private MenuItem menuSeparator2;
        private MenuItem menuSeparator4;
        private MenuItem menuSeparator5;
        private MenuItem menuIncluirDoc;
        private MenuItem menuVerAtualizacao;
        private MenuItem menuAjudaOnLine;
        private MenuItem menuManual;
        private MenuItem menuSobre;
        private ToolBarButton btnLogExecucao;
        private ToolBarButton btnLogDocEnviados;
        private ToolBarButton btnLogErro;
        private ToolBarButton btnLocalizarDoc;
        private ToolBarButton btnFiller2;
        private ToolBarButton btnVisualizaDoc;
        private ToolBarButton btnFiller3;
        private ToolBarButton btnEnviarDoc;
        private ToolBar toolBarPrincipal;
        private ToolBarButton btnFiller4;
        private ToolBarButton btnExcluirDoc;
        private ToolBarButton btnAlterarDoc;
        private ToolBarButton btnFechar;
        private ToolBarButton btnFiller5;
        private ToolBarButton btnFiller1;
        private ToolBarButton btnAjuda;
        private ToolBarButton btnMarca;
        private ToolTip ToolTip1;
        private Label lbTarefa;
        private ToolBarButton btnManual;
        internal Label imgAlerta;
        private ToolBarButton btnImprimir;
        /// <summary>
        /// Comparer assigned to listView1.ListViewItemSorter in the constructor;
        /// listView1_ColumnClick changes its column, order and data type before calling Sort.
        /// </summary>
        public ListViewColumnSorter lvwColumnSorter;
        internal ImageList ImageList3;
        internal ImageList ImageList1;
        internal ImageList ImageList2;
        private IContainer components;

        private ContextMenu cmLogErro;
        private MenuItem mItemExcluirLogErro;
        private MenuItem menuItem6;
        private MenuItem menuExecutarEnvio;
        private MenuItem menuItem8;
        private MenuItem menuLimparLogErro;
        private MenuItem menuGerarLogEnvio;
        private MenuItem menuBuscarLogTrans;
        private MenuItem menuLimparLogEnvio;
        private MenuItem menuItem1;
        private MenuItem menuItemConexao;
        private MenuItem menuIncluirSms;
        private MenuItem menuItem3;
        private MenuItem menuAlterarSMS;

        /// <summary>
        /// Holds the single form created by GetInstance; it stays null until the first call.
        /// </summary>
        private static frmPrincipal _instance = null;

        /// <summary>
        /// Creates the form on the first call and returns that same object on every later call, so
        /// every caller shares one main window and its list state.
        /// </summary>
        public static frmPrincipal GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmPrincipal();
            }
            return _instance;
        }

        private MenuItem menuIncluirSMSLote;
        private MenuItem menuAcessoRemoto;
        /// <summary>
        /// Worker used by AtualizaUsuariosDoCliente. Its DoWork refreshes the client's registered
        /// keys off the form's thread, while msgForm is shown modally until the completion handler
        /// closes it.
        /// </summary>
        private BackgroundWorker bw = new BackgroundWorker();
        /// <summary>
        /// Runs CarregaDocumentos behind the frmListaDoc wait dialog, in its RunWorkerCompleted on the
        /// form's thread. It must not be started again while a load is running, because
        /// RunWorkerAsync throws InvalidOperationException when the worker is busy.
        /// </summary>
        private BackgroundWorker bwListaDoc = new BackgroundWorker();
        private MenuItem menuItem4;
        private MenuItem menuItem5;
        private MenuItem menuItem2;
        private MenuItem menuItem7;
        private MenuItem menuItem9;
        private MenuItem menuItem10;
        private MenuItem menuItem11;
        private ToolBarButton btnGerencia;
        private ToolBarButton btnChaveCad;
        private MenuItem menuItem15;
        private MenuItem menuItem14;
        private MenuItem menuItem13;
        /// <summary>
        /// Wait dialog shown by AtualizaUsuariosDoCliente; bw_RunWorkerCompleted closes it, which
        /// lets that method's ShowDialog call return.
        /// </summary>
        private frmWait msgForm;
        /// <summary>
        /// Replaced with a new wait dialog on each MostraDocumento call; it carries the
        /// listaReenvio flag to CarregaDocumentos and is ended by bwListaDoc_RunWorkerCompleted.
        /// </summary>
        private frmWait frmListaDoc;
        private MenuItem menuItem12;
        private MenuItem menuItem16;
        private MenuItem menuItem17;
        private MenuItem menuItem18;
        private MenuItem menuLogErrosOper;
        private MenuItem mnuExcluirPorData;
        private MenuItem mnuSenhaProtecao;
        private MenuItem mnuDocsReenviar;
        private ToolBarButton btnReenvioDoc;
        private MenuItem menuItem19;
        private MenuItem menuTipoArquivo;
        private MenuItem menuQuebraPagina;
        private MenuItem menuNomeRemSMS;
        private MenuItem menuIdInstalacao;
        /// <summary>
        /// Document list. Its column order is fixed by Colunas_Listview, and code elsewhere reads
        /// SubItems by position (1 for type, 10 for operator data), so that order must not change.
        /// Its Tag string tells which kind of content is shown.
        /// </summary>
        public ListView listView1;
        /// <summary>
        /// Set by bw_DoWork: true when the key refresh finished, false when it threw.
        /// IncluirDocumentoPaciente reads it after the wait dialog closes to decide whether to go
        /// on.
        /// </summary>
        private bool usuariosAtualizados;

        #endregion

        #region Construtor
        /// <summary>
        /// Builds the controls, then the list columns, then the sorter, and wires both background
        /// workers. Colunas_Listview must follow InitializeComponent because listView1 only exists
        /// after it.
        /// </summary>
        private frmPrincipal()
        {
            // Creates every menu, toolbar button and the list; the toolbar's button order set
            // there is what HabilitaDesabilitaBotoes indexes into.
            InitializeComponent();
            Colunas_Listview();
            this.lvwColumnSorter = new ListViewColumnSorter();
            this.listView1.ListViewItemSorter = this.lvwColumnSorter;
            //
            //bw
            // 
            bw.WorkerSupportsCancellation = true;

            // Cancellation support must stay enabled because the handlers of both workers call
            // CancelAsync, which throws InvalidOperationException when WorkerSupportsCancellation
            // is false.
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);

            // 
            // lista documentos bw
            //
            bwListaDoc.WorkerSupportsCancellation = true;

            bwListaDoc.DoWork += new DoWorkEventHandler(bwListaDoc_DoWork);
            bwListaDoc.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwListaDoc_RunWorkerCompleted);
        }
        #endregion

        #region IDisposable Support 

        /// <summary>
        /// Disposes the designer's component container (menus, image lists, tooltip) before the
        /// base form's own cleanup; with disposing false only the base cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmPrincipal));
            this.menuPrincipal = new MainMenu(this.components);
            this.menuSistema = new MenuItem();
            this.menuIncluirCliente = new MenuItem();
            this.menuExcluirCliente = new MenuItem();
            this.menuSeparator1 = new MenuItem();
            this.menuAlterarSenha = new MenuItem();
            this.menuAlternarCliente = new MenuItem();
            this.mnuSenhaProtecao = new MenuItem();
            this.menuSeparator2 = new MenuItem();
            this.menuFechar = new MenuItem();
            this.menuExibir = new MenuItem();
            this.menuLogExec = new MenuItem();
            this.menuLogDocTrans = new MenuItem();
            this.menuLogErros = new MenuItem();
            this.menuLogErrosOper = new MenuItem();
            this.menuItem17 = new MenuItem();
            this.menuItem18 = new MenuItem();
            this.menuSeparator5 = new MenuItem();
            this.menuVisualizaDoc = new MenuItem();
            this.mnuDocsReenviar = new MenuItem();
            this.menuRelatDocEnviar = new MenuItem();
            this.menuEditar = new MenuItem();
            this.menuIncluirDoc = new MenuItem();
            this.menuItem15 = new MenuItem();
            this.menuItem14 = new MenuItem();
            this.menuItem13 = new MenuItem();
            this.menuAlterarDoc = new MenuItem();
            this.menuExcluirDoc = new MenuItem();
            this.mnuExcluirPorData = new MenuItem();
            this.menuSeparator4 = new MenuItem();
            this.menuIncluirSms = new MenuItem();
            this.menuIncluirSMSLote = new MenuItem();
            this.menuAlterarSMS = new MenuItem();
            this.menuItem3 = new MenuItem();
            this.menuLocalizaTexto = new MenuItem();
            this.menuMarcaDoc = new MenuItem();
            this.menuItem7 = new MenuItem();
            this.menuItem6 = new MenuItem();
            this.menuExecutarEnvio = new MenuItem();
            this.menuItem8 = new MenuItem();
            this.menuLimparLogEnvio = new MenuItem();
            this.menuLimparLogErro = new MenuItem();
            this.menuItem1 = new MenuItem();
            this.menuGerarLogEnvio = new MenuItem();
            this.menuBuscarLogTrans = new MenuItem();
            this.menuConfigurar = new MenuItem();
            this.menuHoraExecucao = new MenuItem();
            this.menuItem10 = new MenuItem();
            this.menuItem12 = new MenuItem();
            this.menuDirEnvio = new MenuItem();
            this.menuDirEnvioImagem = new MenuItem();
            this.menuDirEnvioPDF = new MenuItem();
            this.menuItem19 = new MenuItem();
            this.menuItem16 = new MenuItem();
            this.menuItem11 = new MenuItem();
            this.menuItemConexao = new MenuItem();
            this.menuItem9 = new MenuItem();
            this.menuTipoArquivo = new MenuItem();
            this.menuQuebraPagina = new MenuItem();
            this.menuNomeRemSMS = new MenuItem();
            this.menuIdInstalacao = new MenuItem();
            this.menuAjuda = new MenuItem();
            this.menuAjudaOnLine = new MenuItem();
            this.menuManual = new MenuItem();
            this.menuVerAtualizacao = new MenuItem();
            this.menuAcessoRemoto = new MenuItem();
            this.menuItem5 = new MenuItem();
            this.menuItem4 = new MenuItem();
            this.menuItem2 = new MenuItem();
            this.menuSobre = new MenuItem();
            this.lblNumDocs = new Label();
            this.menuVisualizar = new MenuItem();
            this.btnLogExecucao = new ToolBarButton();
            this.btnLogDocEnviados = new ToolBarButton();
            this.btnLogErro = new ToolBarButton();
            this.btnLocalizarDoc = new ToolBarButton();
            this.btnFiller2 = new ToolBarButton();
            this.btnVisualizaDoc = new ToolBarButton();
            this.btnFiller3 = new ToolBarButton();
            this.btnEnviarDoc = new ToolBarButton();
            this.toolBarPrincipal = new ToolBar();
            this.btnReenvioDoc = new ToolBarButton();
            this.btnImprimir = new ToolBarButton();
            this.btnFiller1 = new ToolBarButton();
            this.btnChaveCad = new ToolBarButton();
            this.btnExcluirDoc = new ToolBarButton();
            this.btnAlterarDoc = new ToolBarButton();
            this.btnMarca = new ToolBarButton();
            this.btnFiller4 = new ToolBarButton();
            this.btnManual = new ToolBarButton();
            this.btnAjuda = new ToolBarButton();
            this.btnGerencia = new ToolBarButton();
            this.btnFiller5 = new ToolBarButton();
            this.btnFechar = new ToolBarButton();
            this.ImageList1 = new ImageList(this.components);
            this.ToolTip1 = new ToolTip(this.components);
            this.imgAlerta = new Label();
            this.lbTarefa = new Label();
            this.ImageList3 = new ImageList(this.components);
            this.ImageList2 = new ImageList(this.components);
            this.cmLogErro = new ContextMenu();
            this.mItemExcluirLogErro = new MenuItem();
            this.listView1 = new ListView();
            this.SuspendLayout();
            // 
            // menuPrincipal
            // 
            this.menuPrincipal.MenuItems.AddRange(new MenuItem[] {
            this.menuSistema,
            this.menuExibir,
            this.menuEditar,
            this.menuItem6,
            this.menuConfigurar,
            this.menuAjuda});
            // 
            // menuSistema
            // 
            this.menuSistema.Index = 0;
            this.menuSistema.MenuItems.AddRange(new MenuItem[] {
            this.menuIncluirCliente,
            this.menuExcluirCliente,
            this.menuSeparator1,
            this.menuAlterarSenha,
            this.menuAlternarCliente,
            this.mnuSenhaProtecao,
            this.menuSeparator2,
            this.menuFechar});
            this.menuSistema.Text = "&Sistema";
            // 
            // menuIncluirCliente
            // 
            this.menuIncluirCliente.Index = 0;
            this.menuIncluirCliente.Text = "Incluir Cliente";
            this.menuIncluirCliente.Click += new EventHandler(this.menuIncluirCliente_Click);
            // 
            // menuExcluirCliente
            // 
            this.menuExcluirCliente.Index = 1;
            this.menuExcluirCliente.Text = "Excluir Cliente";
            this.menuExcluirCliente.Click += new EventHandler(this.menuExcluirCliente_Click);
            // 
            // menuSeparator1
            // 
            this.menuSeparator1.Index = 2;
            this.menuSeparator1.Text = "-";
            // 
            // menuAlterarSenha
            // 
            this.menuAlterarSenha.Index = 3;
            this.menuAlterarSenha.Text = "Alterar Senha";
            this.menuAlterarSenha.Click += new EventHandler(this.menuAlterarSenha_Click);
            // 
            // menuAlternarCliente
            // 
            this.menuAlternarCliente.Index = 4;
            this.menuAlternarCliente.Text = "Alternar Cliente";
            this.menuAlternarCliente.Click += new EventHandler(this.menuAlternarCliente_Click);
            // 
            // mnuSenhaProtecao
            // 
            this.mnuSenhaProtecao.Index = 5;
            this.mnuSenhaProtecao.Text = "Senha de Segurança";
            this.mnuSenhaProtecao.Click += new EventHandler(this.mnuSenhaProtecao_Click);
            // 
            // menuSeparator2
            // 
            this.menuSeparator2.Index = 6;
            this.menuSeparator2.Text = "-";
            // 
            // menuFechar
            // 
            this.menuFechar.Index = 7;
            this.menuFechar.Shortcut = Shortcut.AltF4;
            this.menuFechar.Text = "Fechar";
            this.menuFechar.Click += new EventHandler(this.menuFechar_Click);
            // 
            // menuExibir
            // 
            this.menuExibir.Index = 1;
            this.menuExibir.MenuItems.AddRange(new MenuItem[] {
            this.menuLogExec,
            this.menuLogDocTrans,
            this.menuLogErros,
            this.menuLogErrosOper,
            this.menuItem17,
            this.menuItem18,
            this.menuSeparator5,
            this.menuVisualizaDoc,
            this.mnuDocsReenviar,
            this.menuRelatDocEnviar});
            this.menuExibir.Text = "E&xibir";
            // 
            // menuLogExec
            // 
            this.menuLogExec.Index = 0;
            this.menuLogExec.Text = "Último Envio";
            this.menuLogExec.Click += new EventHandler(this.menuLogExec_Click);
            // 
            // menuLogDocTrans
            // 
            this.menuLogDocTrans.Index = 1;
            this.menuLogDocTrans.Text = "Documentos Enviados";
            this.menuLogDocTrans.Click += new EventHandler(this.menuLogDocTrans_Click);
            // 
            // menuLogErros
            // 
            this.menuLogErros.Index = 2;
            this.menuLogErros.Text = "Erros de Envio";
            this.menuLogErros.Click += new EventHandler(this.menuLogErros_Click);
            // 
            // menuLogErrosOper
            // 
            this.menuLogErrosOper.Index = 3;
            this.menuLogErrosOper.Text = "Erros de Envio para Operadora";
            this.menuLogErrosOper.Click += new EventHandler(this.menuLogErrosOper_Click);
            // 
            // menuItem17
            // 
            this.menuItem17.Index = 4;
            this.menuItem17.Text = "-";
            // 
            // menuItem18
            // 
            this.menuItem18.Index = 5;
            this.menuItem18.Text = "Erros ao Listar Documentos à Enviar";
            this.menuItem18.Click += new EventHandler(this.menuItem18_Click);
            // 
            // menuSeparator5
            // 
            this.menuSeparator5.Index = 6;
            this.menuSeparator5.Text = "-";
            // 
            // menuVisualizaDoc
            // 
            this.menuVisualizaDoc.Index = 7;
            this.menuVisualizaDoc.Text = "Documentos a Enviar";
            this.menuVisualizaDoc.Click += new EventHandler(this.menuVisualizaDoc_Click);
            // 
            // mnuDocsReenviar
            // 
            this.mnuDocsReenviar.Index = 8;
            this.mnuDocsReenviar.Text = "Documentos a Reenviar";
            this.mnuDocsReenviar.Click += new EventHandler(this.mnuDocsReenviar_Click);
            // 
            // menuRelatDocEnviar
            // 
            this.menuRelatDocEnviar.Index = 9;
            this.menuRelatDocEnviar.Text = "Relatório de Documentos a Enviar";
            this.menuRelatDocEnviar.Click += new EventHandler(this.menuRelatDocEnviar_Click);
            // 
            // menuEditar
            // 
            this.menuEditar.Index = 2;
            this.menuEditar.MenuItems.AddRange(new MenuItem[] {
            this.menuIncluirDoc,
            this.menuItem15,
            this.menuItem14,
            this.menuItem13,
            this.menuAlterarDoc,
            this.menuExcluirDoc,
            this.mnuExcluirPorData,
            this.menuSeparator4,
            this.menuIncluirSms,
            this.menuIncluirSMSLote,
            this.menuAlterarSMS,
            this.menuItem3,
            this.menuLocalizaTexto,
            this.menuMarcaDoc,
            this.menuItem7});
            this.menuEditar.Text = "&Editar";
            // 
            // menuIncluirDoc
            // 
            this.menuIncluirDoc.Index = 0;
            this.menuIncluirDoc.Text = "&Incluir Documento";
            this.menuIncluirDoc.Click += new EventHandler(this.menuIncluirDoc_Click);
            // 
            // menuItem15
            // 
            this.menuItem15.Index = 1;
            this.menuItem15.Text = "Incluir Doc. PDF em Lote";
            this.menuItem15.Click += new EventHandler(this.menuItem15_Click);
            // 
            // menuItem14
            // 
            this.menuItem14.Index = 2;
            this.menuItem14.Text = "Incluir Doc. Laudo Médico";
            this.menuItem14.Click += new EventHandler(this.menuItem14_Click);
            // 
            // menuItem13
            // 
            this.menuItem13.Index = 3;
            this.menuItem13.Text = "Incluir Doc. Chave Cadastrada";
            this.menuItem13.Click += new EventHandler(this.menuItem13_Click);
            // 
            // menuAlterarDoc
            // 
            this.menuAlterarDoc.Index = 4;
            this.menuAlterarDoc.Text = "Alterar Documento";
            this.menuAlterarDoc.Click += new EventHandler(this.menuAlterarDoc_Click);
            // 
            // menuExcluirDoc
            // 
            this.menuExcluirDoc.Index = 5;
            this.menuExcluirDoc.Text = "Excluir Documento";
            this.menuExcluirDoc.Click += new EventHandler(this.menuExcluirDoc_Click);
            // 
            // mnuExcluirPorData
            // 
            this.mnuExcluirPorData.Index = 6;
            this.mnuExcluirPorData.Text = "Excluir Documento por Data";
            this.mnuExcluirPorData.Click += new EventHandler(this.mnuExcluirPorData_Click);
            // 
            // menuSeparator4
            // 
            this.menuSeparator4.Index = 7;
            this.menuSeparator4.Text = "-";
            // 
            // menuIncluirSms
            // 
            this.menuIncluirSms.Index = 8;
            this.menuIncluirSms.Shortcut = Shortcut.CtrlS;
            this.menuIncluirSms.Text = "Incluir SMS";
            this.menuIncluirSms.Click += new EventHandler(this.menuIncluirSms_Click);
            // 
            // menuIncluirSMSLote
            // 
            this.menuIncluirSMSLote.Index = 9;
            this.menuIncluirSMSLote.Text = "Incluir SMS Lote";
            this.menuIncluirSMSLote.Click += new EventHandler(this.menuIncluirSMSLote_Click);
            // 
            // menuAlterarSMS
            // 
            this.menuAlterarSMS.Index = 10;
            this.menuAlterarSMS.Text = "Alterar SMS";
            this.menuAlterarSMS.Click += new EventHandler(this.menuAlterarSMS_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 11;
            this.menuItem3.Text = "-";
            // 
            // menuLocalizaTexto
            // 
            this.menuLocalizaTexto.Index = 12;
            this.menuLocalizaTexto.Text = "Localizar Texto";
            this.menuLocalizaTexto.Click += new EventHandler(this.menuLocalizaTexto_Click);
            // 
            // menuMarcaDoc
            // 
            this.menuMarcaDoc.Index = 13;
            this.menuMarcaDoc.Text = "Marca/Desmarca Documento";
            this.menuMarcaDoc.Click += new EventHandler(this.menuMarcaDoc_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 14;
            this.menuItem7.Shortcut = Shortcut.CtrlP;
            this.menuItem7.Text = "Enviar para";
            this.menuItem7.Click += new EventHandler(this.menuItem7_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 3;
            this.menuItem6.MenuItems.AddRange(new MenuItem[] {
            this.menuExecutarEnvio,
            this.menuItem8,
            this.menuLimparLogEnvio,
            this.menuLimparLogErro,
            this.menuItem1,
            this.menuGerarLogEnvio,
            this.menuBuscarLogTrans});
            this.menuItem6.Text = "&Rotinas";
            // 
            // menuExecutarEnvio
            // 
            this.menuExecutarEnvio.Index = 0;
            this.menuExecutarEnvio.Text = "&Enviar Documentos";
            this.menuExecutarEnvio.Click += new EventHandler(this.menuExecutarEnvio_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 1;
            this.menuItem8.Text = "-";
            // 
            // menuLimparLogEnvio
            // 
            this.menuLimparLogEnvio.Index = 2;
            this.menuLimparLogEnvio.Text = "&Limpar Log de Envio";
            this.menuLimparLogEnvio.Click += new EventHandler(this.menuLimparLogEnvio_Click);
            // 
            // menuLimparLogErro
            // 
            this.menuLimparLogErro.Index = 3;
            this.menuLimparLogErro.Text = "Limpar Log de E&rros";
            this.menuLimparLogErro.Click += new EventHandler(this.menuLimparLogErro_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 4;
            this.menuItem1.Text = "-";
            // 
            // menuGerarLogEnvio
            // 
            this.menuGerarLogEnvio.Index = 5;
            this.menuGerarLogEnvio.Text = "&Gerar Log de Envio";
            this.menuGerarLogEnvio.Click += new EventHandler(this.menuGerarLogEnvio_Click);
            // 
            // menuBuscarLogTrans
            // 
            this.menuBuscarLogTrans.Index = 6;
            this.menuBuscarLogTrans.Text = "&Buscar Log Transações";
            this.menuBuscarLogTrans.Click += new EventHandler(this.menuBuscarLogTrans_Click);
            // 
            // menuConfigurar
            // 
            this.menuConfigurar.Index = 4;
            this.menuConfigurar.MenuItems.AddRange(new MenuItem[] {
            this.menuHoraExecucao,
            this.menuItem10,
            this.menuItem12,
            this.menuDirEnvio,
            this.menuDirEnvioImagem,
            this.menuDirEnvioPDF,
            this.menuItem19,
            this.menuItem16,
            this.menuItem11,
            this.menuItemConexao,
            this.menuItem9,
            this.menuTipoArquivo,
            this.menuQuebraPagina,
            this.menuNomeRemSMS,
            this.menuIdInstalacao});
            this.menuConfigurar.Text = "&Configurar";
            // 
            // menuHoraExecucao
            // 
            this.menuHoraExecucao.Index = 0;
            this.menuHoraExecucao.Text = "Horário de Execução";
            this.menuHoraExecucao.Click += new EventHandler(this.menuHoraExecucao_Click);
            // 
            // menuItem10
            // 
            this.menuItem10.Index = 1;
            this.menuItem10.Text = "Horário de Envio SMS";
            this.menuItem10.Click += new EventHandler(this.menuItem10_Click);
            // 
            // menuItem12
            // 
            this.menuItem12.Index = 2;
            this.menuItem12.Text = "-";
            // 
            // menuDirEnvio
            // 
            this.menuDirEnvio.Index = 3;
            this.menuDirEnvio.Text = "Diretório de Envio de Texto";
            this.menuDirEnvio.Click += new EventHandler(this.menuDirEnvio_Click);
            // 
            // menuDirEnvioImagem
            // 
            this.menuDirEnvioImagem.Index = 4;
            this.menuDirEnvioImagem.Text = "Diretório de Envio de Imagem";
            this.menuDirEnvioImagem.Click += new EventHandler(this.menuDirEnvioImagem_Click);
            // 
            // menuDirEnvioPDF
            // 
            this.menuDirEnvioPDF.Index = 5;
            this.menuDirEnvioPDF.Text = "Diretório de Envio de PDF";
            this.menuDirEnvioPDF.Click += new EventHandler(this.menuDirEnvioPDF_Click);
            // 
            // menuItem19
            // 
            this.menuItem19.Index = 6;
            this.menuItem19.Text = "Diretório de Recebimento SMS";
            this.menuItem19.Click += new EventHandler(this.menuItem19_Click);
            // 
            // menuItem16
            // 
            this.menuItem16.Index = 7;
            this.menuItem16.Text = "-";
            // 
            // menuItem11
            // 
            this.menuItem11.Index = 8;
            this.menuItem11.Text = "Parâmetros do Sistema";
            this.menuItem11.Click += new EventHandler(this.menuItem11_Click);
            // 
            // menuItemConexao
            // 
            this.menuItemConexao.Index = 9;
            this.menuItemConexao.Text = "Conexão Internet";
            this.menuItemConexao.Click += new EventHandler(this.menuItemConexao_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 10;
            this.menuItem9.Text = "Envio de Email";
            this.menuItem9.Click += new EventHandler(this.menuItem9_Click);
            // 
            // menuTipoArquivo
            // 
            this.menuTipoArquivo.Index = 11;
            this.menuTipoArquivo.Text = "Tipo de Arquivo";
            this.menuTipoArquivo.Click += new EventHandler(this.menuTipoArquivo_Click);
            // 
            // menuQuebraPagina
            // 
            this.menuQuebraPagina.Index = 12;
            this.menuQuebraPagina.Text = "Quebra de Página";
            this.menuQuebraPagina.Click += new EventHandler(this.menuQuebraPagina_Click);
            // 
            // menuNomeRemSMS
            // 
            this.menuNomeRemSMS.Index = 13;
            this.menuNomeRemSMS.Text = "Nome do Remetente SMS";
            this.menuNomeRemSMS.Click += new EventHandler(this.menuItemNomeRemSMS_Click);
            // 
            // menuIdInstalacao
            // 
            this.menuIdInstalacao.Index = 14;
            this.menuIdInstalacao.Text = "ID da Instalação";
            this.menuIdInstalacao.Click += new EventHandler(this.menuIdInstalacao_Click);
            // 
            // menuAjuda
            // 
            this.menuAjuda.Index = 5;
            this.menuAjuda.MenuItems.AddRange(new MenuItem[] {
            this.menuAjudaOnLine,
            this.menuManual,
            this.menuVerAtualizacao,
            this.menuAcessoRemoto,
            this.menuItem5,
            this.menuItem4,
            this.menuItem2,
            this.menuSobre});
            this.menuAjuda.Text = "&Ajuda";
            // 
            // menuAjudaOnLine
            // 
            this.menuAjudaOnLine.Index = 0;
            this.menuAjudaOnLine.Text = "Ajuda On-Line";
            this.menuAjudaOnLine.Click += new EventHandler(this.menuAjudaOnLine_Click);
            // 
            // menuManual
            // 
            this.menuManual.Index = 1;
            this.menuManual.Text = "Manual";
            this.menuManual.Click += new EventHandler(this.menuManual_Click);
            // 
            // menuVerAtualizacao
            // 
            this.menuVerAtualizacao.Index = 2;
            this.menuVerAtualizacao.Text = "Verificar Atualização";
            this.menuVerAtualizacao.Click += new EventHandler(this.menuVerAtualizacao_Click);
            // 
            // menuAcessoRemoto
            // 
            this.menuAcessoRemoto.Index = 3;
            this.menuAcessoRemoto.Text = "Atendimento Remoto";
            this.menuAcessoRemoto.Click += new EventHandler(this.menuAcessoRemoto_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 4;
            this.menuItem5.Text = "-";
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 5;
            this.menuItem4.Text = "Gerência do Cliente";
            this.menuItem4.Click += new EventHandler(this.menuItem4_Click_1);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 6;
            this.menuItem2.Text = "-";
            // 
            // menuSobre
            // 
            this.menuSobre.Index = 7;
            this.menuSobre.Text = "Sobre...";
            this.menuSobre.Click += new EventHandler(this.menuSobre_Click);
            // 
            // lblNumDocs
            // 
            this.lblNumDocs.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.lblNumDocs.BackColor = Color.Transparent;
            this.lblNumDocs.BorderStyle = BorderStyle.FixedSingle;
            this.lblNumDocs.Font = new Font("Microsoft Sans Serif", 12F, ((FontStyle)((FontStyle.Bold))), GraphicsUnit.Point, ((byte)0));
            this.lblNumDocs.ForeColor = SystemColors.ControlText;
            this.lblNumDocs.Location = new Point(10, 39);
            this.lblNumDocs.Name = "lblNumDocs";
            this.lblNumDocs.Size = new Size(1748, 31);
            this.lblNumDocs.TabIndex = 2;
            this.lblNumDocs.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // menuVisualizar
            // 
            this.menuVisualizar.Index = -1;
            this.menuVisualizar.Text = "";
            // 
            // btnLogExecucao
            // 
            this.btnLogExecucao.ImageIndex = 0;
            this.btnLogExecucao.Name = "btnLogExecucao";
            this.btnLogExecucao.ToolTipText = "Exibir Último Envio";
            // 
            // btnLogDocEnviados
            // 
            this.btnLogDocEnviados.ImageIndex = 1;
            this.btnLogDocEnviados.Name = "btnLogDocEnviados";
            this.btnLogDocEnviados.ToolTipText = "Exibir Documentos Enviados";
            // 
            // btnLogErro
            // 
            this.btnLogErro.ImageIndex = 2;
            this.btnLogErro.Name = "btnLogErro";
            this.btnLogErro.ToolTipText = "Exibir Erros";
            // 
            // btnLocalizarDoc
            // 
            this.btnLocalizarDoc.ImageIndex = 9;
            this.btnLocalizarDoc.Name = "btnLocalizarDoc";
            this.btnLocalizarDoc.ToolTipText = "Localizar Texto";
            // 
            // btnFiller2
            // 
            this.btnFiller2.Name = "btnFiller2";
            this.btnFiller2.Style = ToolBarButtonStyle.Separator;
            // 
            // btnVisualizaDoc
            // 
            this.btnVisualizaDoc.ImageIndex = 3;
            this.btnVisualizaDoc.Name = "btnVisualizaDoc";
            this.btnVisualizaDoc.ToolTipText = "Exibir Documentos a Enviar";
            // 
            // btnFiller3
            // 
            this.btnFiller3.Name = "btnFiller3";
            this.btnFiller3.Style = ToolBarButtonStyle.Separator;
            // 
            // btnEnviarDoc
            // 
            this.btnEnviarDoc.ImageIndex = 10;
            this.btnEnviarDoc.Name = "btnEnviarDoc";
            this.btnEnviarDoc.ToolTipText = "Enviar Documentos";
            // 
            // toolBarPrincipal
            // 
            this.toolBarPrincipal.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.toolBarPrincipal.Appearance = ToolBarAppearance.Flat;
            this.toolBarPrincipal.AutoSize = false;
            this.toolBarPrincipal.Buttons.AddRange(new ToolBarButton[] {
            this.btnLogExecucao,
            this.btnLogDocEnviados,
            this.btnLogErro,
            this.btnVisualizaDoc,
            this.btnReenvioDoc,
            this.btnImprimir,
            this.btnFiller1,
            this.btnChaveCad,
            this.btnExcluirDoc,
            this.btnAlterarDoc,
            this.btnMarca,
            this.btnFiller2,
            this.btnLocalizarDoc,
            this.btnFiller3,
            this.btnEnviarDoc,
            this.btnFiller4,
            this.btnManual,
            this.btnAjuda,
            this.btnGerencia,
            this.btnFiller5,
            this.btnFechar});
            this.toolBarPrincipal.ButtonSize = new Size(36, 35);
            this.toolBarPrincipal.Dock = DockStyle.None;
            this.toolBarPrincipal.DropDownArrows = true;
            this.toolBarPrincipal.ImageList = this.ImageList1;
            this.toolBarPrincipal.Location = new Point(8, 0);
            this.toolBarPrincipal.Name = "toolBarPrincipal";
            this.toolBarPrincipal.ShowToolTips = true;
            this.toolBarPrincipal.Size = new Size(1747, 40);
            this.toolBarPrincipal.TabIndex = 0;
            this.toolBarPrincipal.ButtonClick += new ToolBarButtonClickEventHandler(this.toolBarPrincipal_ButtonClick);
            // 
            // btnReenvioDoc
            // 
            this.btnReenvioDoc.ImageIndex = 16;
            this.btnReenvioDoc.Name = "btnReenvioDoc";
            // 
            // btnImprimir
            // 
            this.btnImprimir.ImageIndex = 4;
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.ToolTipText = "Imprimir Relatório";
            // 
            // btnFiller1
            // 
            this.btnFiller1.Name = "btnFiller1";
            this.btnFiller1.Style = ToolBarButtonStyle.Separator;
            // 
            // btnChaveCad
            // 
            this.btnChaveCad.ImageIndex = 5;
            this.btnChaveCad.Name = "btnChaveCad";
            this.btnChaveCad.ToolTipText = "Incluir Doc Chave Cadastrada";
            // 
            // btnExcluirDoc
            // 
            this.btnExcluirDoc.ImageIndex = 6;
            this.btnExcluirDoc.Name = "btnExcluirDoc";
            this.btnExcluirDoc.ToolTipText = "Excluir Documento";
            // 
            // btnAlterarDoc
            // 
            this.btnAlterarDoc.ImageIndex = 7;
            this.btnAlterarDoc.Name = "btnAlterarDoc";
            this.btnAlterarDoc.ToolTipText = "Alterar Documento";
            // 
            // btnMarca
            // 
            this.btnMarca.ImageIndex = 8;
            this.btnMarca.Name = "btnMarca";
            this.btnMarca.ToolTipText = "Marca/Desmarca os Documentos";
            // 
            // btnFiller4
            // 
            this.btnFiller4.Name = "btnFiller4";
            this.btnFiller4.Style = ToolBarButtonStyle.Separator;
            // 
            // btnManual
            // 
            this.btnManual.ImageIndex = 11;
            this.btnManual.Name = "btnManual";
            this.btnManual.ToolTipText = "Manual Conecta SeldeTia";
            // 
            // btnAjuda
            // 
            this.btnAjuda.ImageIndex = 12;
            this.btnAjuda.Name = "btnAjuda";
            this.btnAjuda.ToolTipText = "Ajuda";
            // 
            // btnGerencia
            // 
            this.btnGerencia.ImageIndex = 13;
            this.btnGerencia.Name = "btnGerencia";
            this.btnGerencia.ToolTipText = "Gerência do Cliente";
            // 
            // btnFiller5
            // 
            this.btnFiller5.Name = "btnFiller5";
            this.btnFiller5.Style = ToolBarButtonStyle.Separator;
            // 
            // btnFechar
            // 
            this.btnFechar.ImageIndex = 14;
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.ToolTipText = "Fechar Sistema";
            // 
            // ImageList1
            // 
            this.ImageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("ImageList1.ImageStream")));
            this.ImageList1.TransparentColor = Color.Transparent;
            this.ImageList1.Images.SetKeyName(0, "Icone_exibir_ultimo_envio.gif");
            this.ImageList1.Images.SetKeyName(1, "Icone_documentos_enviados.gif");
            this.ImageList1.Images.SetKeyName(2, "Icone_exibir_erros.gif");
            this.ImageList1.Images.SetKeyName(3, "Icone_exibir_documento_enviar.gif");
            this.ImageList1.Images.SetKeyName(4, "Icone_imprimir.gif");
            this.ImageList1.Images.SetKeyName(5, "Icone_incluir_chave_permanente.gif");
            this.ImageList1.Images.SetKeyName(6, "Icone_excluir_documento.gif");
            this.ImageList1.Images.SetKeyName(7, "Icone_alterar_documento.gif");
            this.ImageList1.Images.SetKeyName(8, "Icone_marcar-desmarcar_documento.gif");
            this.ImageList1.Images.SetKeyName(9, "Icone_localizar_documento.gif");
            this.ImageList1.Images.SetKeyName(10, "Icone_enviar_documento.gif");
            this.ImageList1.Images.SetKeyName(11, "Icone_manual.gif");
            this.ImageList1.Images.SetKeyName(12, "Icone_ajuda.gif");
            this.ImageList1.Images.SetKeyName(13, "Icone_gerencia_cliente.png");
            this.ImageList1.Images.SetKeyName(14, "Icone_fechar_sistema.gif");
            this.ImageList1.Images.SetKeyName(15, "Icones_automatico.gif");
            this.ImageList1.Images.SetKeyName(16, "Icones_reenviar.gif");
            // 
            // imgAlerta
            // 
            this.imgAlerta.AllowDrop = true;
            this.imgAlerta.BackColor = Color.Transparent;
            this.imgAlerta.Cursor = Cursors.Hand;
            this.imgAlerta.Image = ((Image)(resources.GetObject("imgAlerta.Image")));
            this.imgAlerta.Location = new Point(44, 45);
            this.imgAlerta.Name = "imgAlerta";
            this.imgAlerta.Size = new Size(21, 20);
            this.imgAlerta.TabIndex = 7;
            this.ToolTip1.SetToolTip(this.imgAlerta, "Há uma nova versão do Conecta SeldeTia disponível");
            this.imgAlerta.Visible = false;
            // 
            // lbTarefa
            // 
            this.lbTarefa.BackColor = Color.Transparent;
            this.lbTarefa.Cursor = Cursors.Hand;
            this.lbTarefa.ImageIndex = 0;
            this.lbTarefa.ImageList = this.ImageList3;
            this.lbTarefa.Location = new Point(15, 45);
            this.lbTarefa.Name = "lbTarefa";
            this.lbTarefa.Size = new Size(25, 19);
            this.lbTarefa.TabIndex = 5;
            // 
            // ImageList3
            // 
            this.ImageList3.ImageStream = ((ImageListStreamer)(resources.GetObject("ImageList3.ImageStream")));
            this.ImageList3.TransparentColor = Color.Transparent;
            this.ImageList3.Images.SetKeyName(0, "Icones_automatico.gif");
            this.ImageList3.Images.SetKeyName(1, "Icones_automatico.gif");
            // 
            // ImageList2
            // 
            this.ImageList2.ImageStream = ((ImageListStreamer)(resources.GetObject("ImageList2.ImageStream")));
            this.ImageList2.TransparentColor = Color.Transparent;
            this.ImageList2.Images.SetKeyName(0, "");
            this.ImageList2.Images.SetKeyName(1, "");
            this.ImageList2.Images.SetKeyName(2, "");
            this.ImageList2.Images.SetKeyName(3, "");
            this.ImageList2.Images.SetKeyName(4, "");
            // 
            // cmLogErro
            // 
            this.cmLogErro.MenuItems.AddRange(new MenuItem[] {
            this.mItemExcluirLogErro});
            // 
            // mItemExcluirLogErro
            // 
            this.mItemExcluirLogErro.Index = 0;
            this.mItemExcluirLogErro.Text = "&Excluir Registro";
            this.mItemExcluirLogErro.Click += new EventHandler(this.mItemExcluirLogErro_Click);
            // 
            // listView1
            // 
            this.listView1.Alignment = ListViewAlignment.Default;
            this.listView1.AllowColumnReorder = true;
            this.listView1.AllowDrop = true;
            this.listView1.Anchor = ((AnchorStyles)(((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right))));
            this.listView1.BackColor = Color.Azure;
            this.listView1.BorderStyle = BorderStyle.FixedSingle;
            this.listView1.CheckBoxes = true;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new Point(8, 79);
            this.listView1.Name = "listView1";
            this.listView1.Size = new Size(1747, 660);
            this.listView1.Sorting = SortOrder.Ascending;
            this.listView1.TabIndex = 8;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            this.listView1.ColumnClick += new ColumnClickEventHandler(this.listView1_ColumnClick);
            this.listView1.DoubleClick += new EventHandler(this.listView1_DoubleClick);
            this.listView1.KeyDown += new KeyEventHandler(this.listView1_KeyDown);
            this.listView1.MouseDown += new MouseEventHandler(this.listView1_MouseDown);
            // 
            // frmPrincipal
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.BackColor = Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new Size(1765, 751);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.imgAlerta);
            this.Controls.Add(this.lbTarefa);
            this.Controls.Add(this.lblNumDocs);
            this.Controls.Add(this.toolBarPrincipal);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.menuPrincipal;
            this.Name = "frmPrincipal";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Conecta SeldeTia";
            this.WindowState = FormWindowState.Maximized;
            this.FormClosing += new FormClosingEventHandler(this.frmPrincipal_FormClosing);
            this.Load += new EventHandler(this.frmPrincipal_Load);
            this.KeyDown += new KeyEventHandler(this.frmPrincipal_KeyDown);
            this.ResumeLayout(false);
        }
        #endregion

        #region Events
        /// <summary>
        /// Startup sequence: hide the version alert, register the form in ConectaApp.Forms, restore
        /// column order, load the document list, show the scheduled-task icon and, for clients with
        /// automatic registered-key sending, refresh their users.
        /// </summary>
        private void frmPrincipal_Load(object sender, EventArgs e)
        {
            // The alert icon stays hidden until a version check reports a newer release.
            HabilitaAlertaVersao(false);

            // adicionar a mesma instancia do form na coleção.
            ConectaApp.Forms.Add(this);

            try
            {
                // Column order is restored before the list is filled, so the first load already
                // shows the saved layout. A failure here goes to the general catch below and the
                // rest of the startup steps in the try are skipped.
                OrdenaColunas();

                //Busca os documentos no diretorio de envio
                MostraDocumento();

                HabilitaIconeTarefa();

                // The refresh is not forced here, so AtualizaUsuariosDoCliente returns at once
                // when the last registered-key update is dated today.
                if (ConectaApp.ClienteAtual.EnvioAutoChaveCad == "S")
                {
                    AtualizaUsuariosDoCliente();
                }
            }
            catch (DirectoryNotFoundException)
            {

                // Answering Yes opens the image send-directory setup, which saves the client and
                // makes it current again if the user confirms a folder.
                if (MessageBox.Show("Não foi possível localizar o diretório de envio, provavelmente ele foi apagado. Deseja configurar outro?", "Autenticação - Erro", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    //Seta Diretorio de Envio
                    SetaDirEnvioImagem();
                }
            }
            catch (Exception ex)
            {
                // The message includes the stack trace so that any other startup failure can be
                // reported in full; the form still opens.
                MessageBox.Show(ex.Message + "Trace : " + ex.StackTrace, "Conecta SeldeTia - frmPrincipal_Load", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Maps each toolbar button to its action with independent tests; only one of them can
        /// match per click, and separator buttons match none, so clicking a separator does nothing.
        /// </summary>
        private void toolBarPrincipal_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            if (e.Button == this.btnChaveCad)
            {
                IncluirDocumentoPaciente();
            }
            if (e.Button == this.btnLogDocEnviados)
            {
                ExibirDocEnviados();
            }
            if (e.Button == this.btnLogExecucao)
            {
                ExibirLogExecucao();
            }
            if (e.Button == this.btnLogErro)
            {
                ExibirLogErro(null);
            }
            if (e.Button == this.btnLocalizarDoc)
            {
                LocalizarDocumento();
            }
            // The && evaluates validaProtecao only after the button test matches, so the
            // protection-password prompt appears only for the delete button, and a refused
            // password skips the deletion.
            if ((e.Button == this.btnExcluirDoc) && (validaProtecao()))
            {
                ExcluirDocumento();
            }
            if (e.Button == this.btnAlterarDoc)
            {
                AlterarDocumento();
            }
            if (e.Button == this.btnMarca)
            {
                MarcaDesmarcaItens();
            }
            if (e.Button == this.btnVisualizaDoc)
            {
                MostraDocumento();
            }
            if (e.Button == this.btnReenvioDoc)
            {
                MostraDocumento(true);
            }
            if (e.Button == this.btnEnviarDoc)
            {
                ExecutarEnvio();
            }
            if (e.Button == this.btnManual)
            {
                ExibeManual();
            }
            if (e.Button == this.btnAjuda)
            {
                ExibeAjuda();
            }
            if (e.Button == this.btnImprimir)
            {
                ImprimirRelatorio();
            }
            if (e.Button == this.btnFechar)
            {
                Close();
            }
            if (e.Button == this.btnGerencia)
            {
                GerenciaSeldetia();
            }
        }

        #endregion

        #region Metodos
        /// <summary>
        /// Opens the client registration dialog modally, then disposes it.
        /// </summary>
        private void menuIncluirCliente_Click(object sender, EventArgs e)
        {
            frmCadastro fCad = new frmCadastro();
            fCad.ShowDialog();
            fCad.Dispose();
            // The number of registered clients may have changed, so the client-switching menus are
            // recomputed.
            this.HabilitaMenus();
        }
        /// <summary>
        /// Define as colunas do ListView.
        /// </summary>
        /// <remarks></remarks>
        private void Colunas_Listview()
        {
            // Eleven columns, indexed 0 to 10. Column 0 has no text and a 20-pixel width;
            // MarcaDesmarcaItens and listView1_ColumnClick treat it as the check-all column. The
            // default display order string in RetornaDisplayIndex lists exactly these eleven
            // positions.
            ColumnHeader coluna0 = new ColumnHeader();
            coluna0.Text = "";
            coluna0.ImageIndex = 1;
            coluna0.Width = 20;
            ColumnHeader coluna1 = new ColumnHeader();
            coluna1.Text = "Tipo";
            coluna1.Width = 35;
            ColumnHeader coluna2 = new ColumnHeader();
            coluna2.Text = "Título";
            coluna2.Width = 260;
            ColumnHeader coluna3 = new ColumnHeader();
            coluna3.Text = "Chave";
            coluna3.Width = 90;
            ColumnHeader coluna4 = new ColumnHeader();
            coluna4.Text = "Senha";
            coluna4.Width = 80;
            ColumnHeader coluna5 = new ColumnHeader();
            coluna5.Text = "Cód. do Documento";
            coluna5.Width = 90;
            ColumnHeader coluna6 = new ColumnHeader();
            coluna6.Text = "Chaves Adicionais";
            coluna6.Width = 90;
            ColumnHeader coluna7 = new ColumnHeader();
            coluna7.Text = "Data";
            coluna7.Width = 90;
            ColumnHeader coluna8 = new ColumnHeader();
            coluna8.Text = "Torpedo SMS";
            coluna8.Width = 400;
            ColumnHeader coluna9 = new ColumnHeader();
            coluna9.Text = "Realização";
            coluna9.Width = 110;
            ColumnHeader coluna10 = new ColumnHeader();
            coluna10.Text = "Dados Operadora de Saude";
            coluna10.Width = 210;

            // Added in one call so the position of each column equals its index, which the
            // SubItems lookups in AlterarDocumento depend on.
            listView1.Columns.AddRange(new ColumnHeader[]{coluna0, coluna1, coluna2, coluna3, coluna4, coluna5, coluna6, coluna7, coluna8, coluna9, coluna10});
        }
        /// <summary>
        /// Verifica a quantidade de clientes cadastrados para habilitar ou desabilitar o menu "Alternar Cliente"
        /// </summary>
        /// <remarks></remarks>
        public void HabilitaMenus()
        {
            // The empty filter passed to ObterListaDeClientes is handed to the command as is; the
            // result comes back in ListaObtida after Run.
            ObterListaDeClientes listaClientes = new ObterListaDeClientes("");
            _handler.Run(listaClientes);
            // Switching or deleting a client only makes sense with more than one client, so with
            // one (or none) both menus are disabled. For example, two clients enable both menus
            // and one client disables both.
            if (listaClientes.ListaObtida.Count > 1)
            {
                menuExcluirCliente.Enabled = true;
                menuAlternarCliente.Enabled = true;
            }
            else
            {
                menuExcluirCliente.Enabled = false;
                menuAlternarCliente.Enabled = false;
            }

            // Se for Envio em TEXTO, habilita os diretorios, senão, desabilita.
            if (ConectaApp.ClienteAtual.EnvioTexto == "S")
            {
                menuDirEnvio.Enabled = true;
            }
            else
            {
                menuDirEnvio.Enabled = false;
            }
            // se for envio em IMAGEM habilita imagem computadorizada
            if (ConectaApp.ClienteAtual.EnvioImagem == "S")
            {
                menuDirEnvioImagem.Enabled = true;
            }
            else
            {
                menuDirEnvioImagem.Enabled = false;
            }
            //se for envio em PDF habilita o PDF
            if (ConectaApp.ClienteAtual.EnvioPdf == "S")
            {
                menuDirEnvioPDF.Enabled = true;
            }
            else
            {
                menuDirEnvioPDF.Enabled = false;
            }

        }
        /// <summary>
        /// Define o diretorio de envio de Textos.
        ///  - Exibe uma caixa de dialogo para o usuario selecionar o diretorio onde ficam os documentos a enviar.
        /// </summary>
        /// <remarks></remarks>		
        private void menuDirEnvio_Click(object sender, EventArgs e)
        {
            SetaDirEnvio();
        }

        private void menuDirEnvioImagem_Click(object sender, EventArgs e)
        {
            SetaDirEnvioImagem();
        }

        private void menuDirEnvioPDF_Click(object sender, EventArgs e)
        {
            SetaDirEnvioPdf();
        }
        /// <summary>
        /// Chama o formulário de autenticação para troca de cliente.
        /// </summary>
        /// <remarks></remarks>
        private void menuAlternarCliente_Click(object sender, EventArgs e)
        {
            AlternarCliente();
        }

        /// <summary>
        /// Shows the send list, or with listaReenvio true the resend list. The worker is started
        /// before the modal dialog is shown. Its completion event is raised through the form's
        /// message loop, which ShowDialog is running, so CarregaDocumentos runs while the wait
        /// dialog is on screen and then ends it.
        /// </summary>
        public void MostraDocumento(bool listaReenvio = false)
        {
            //Cria formulario
            frmListaDoc = new frmWait();

            frmListaDoc.listaReenvio = listaReenvio;

            //Muda texto e inicia BW pra manter o Form na frente.
            frmListaDoc.lblStatus.Text = "Carregando documentos... Aguarde.";
            // The wait form is passed as the worker argument and comes back as e.Result, so the
            // completion handler gets the dialog that belongs to this call.
            bwListaDoc.RunWorkerAsync(frmListaDoc);

            //Exibe o formulario de espera
            frmListaDoc.ShowDialog();
            // Reached only after the completion handler has set DialogResult and the modal loop
            // has returned.
            frmListaDoc.Dispose();

        }       
        
        //Worker para manter FORM de lista na frente
        private void bwListaDoc_DoWork(object sender, DoWorkEventArgs e)
        {
            // The list is loaded in RunWorkerCompleted, on the thread of the form, because it
            // changes the list, labels and buttons and opens dialogs.
            e.Result = e.Argument;
        }

        /// <summary>
        /// Runs on the form's thread once bwListaDoc_DoWork has passed its argument through.
        /// </summary>
        private void bwListaDoc_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // e.Result is the frmWait that MostraDocumento passed to RunWorkerAsync.
                CarregaDocumentos((frmWait)e.Result);
            }
            catch (Exception ex)
            {
                // The exception is handled here, so the wait form below is still closed.
                bwListaDoc.CancelAsync();
                MessageBox.Show(ex.Message, "Erro");
            }
            // Setting DialogResult ends this dialog and releases the ShowDialog call in MostraDocumento,
            // even while the dialog that called MostraDocumento is the active form (Close would be ignored).
            frmListaDoc.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Carrega no ListView os documentos localizados no diretorio de envio
        /// </summary>
        public void CarregaDocumentos(frmWait formwait)
        {
            // The flag decides which subset of the files is listed. It also chooses the "enviar"
            // or "reenviar" wording in error titles and in lblNumDocs.
            bool listaReenvio = formwait.listaReenvio;

            int totalDocumentos = 0, totalErro = 0;
            bool criptoOperadora;
            WelteTix.Dominio.Clientes cliente;
            WelteTix.Comunicador comunicador;
            string arquivo;

            string XSIGN = "";

            string msgErro = "";

            // One Comunicador for the current client handles every per-file step below
            // (composition, loading, resend check, error logging and moving bad files).
            comunicador = new Comunicador(ConectaApp.AppPath, ConectaApp.ClienteAtual);
            cliente = ConectaApp.ClienteAtual;

            // msgErro is filled by reference here and later passed to CriptografarArquivos when
            // the returned flag is true.
            criptoOperadora = ConectaApp.PegaSlineOpCripto(ref msgErro);

            // Called before the try block, so an exception from it is not wrapped with the method
            // name and the list is left untouched.
            comunicador.GeraErroArquivos();

            
            try
            {
                // Limpa o ListView
                listView1.BeginUpdate();
                listView1.Items.Clear();
                // An empty Tag marks the list as showing documents. ImprimirRelatorio,
                // LocalizarDocumento and the mouse handler read Tag.ToString(), so it is set before
                // the early returns below.
                listView1.Tag = "";

                // Se a propriedade tiver um valor, entao verifica, caso exista eu atribuo a um objeto que sera utilizado
                // na leitura dos arquivos, caso ao contrario eu exibo mensagem e termino o metodo.
                if (!string.IsNullOrEmpty(cliente.DirEnvio))
                {
                    // With an empty DirEnvio this whole block is skipped: the list stays empty,
                    // totalDocumentos stays 0, lblNumDocs reads "0 documentos a enviar" and the
                    // document buttons are disabled.
                    DirectoryInfo DirInfoEnvio = new DirectoryInfo(cliente.DirEnvio);
                    // verifica se diretorio existe
                    if (!DirInfoEnvio.Exists)
                    {
                        // EndUpdate must be paired with the BeginUpdate above before leaving, or
                        // the list would stay frozen; lblNumDocs and the buttons keep their
                        // previous state on this path.
                        listView1.EndUpdate();
                        MessageBox.Show(
                            "O diretório de Envio não foi encontrado.", "Erro");
                        return;
                    }

                    // The preparation steps (encryption, image and PDF composition, registered-key
                    // documents) run before the directory is read, so any files they produce in
                    // the send directory are listed in this same pass.
                    if (criptoOperadora)
                        comunicador.CriptografarArquivos(msgErro);                    

                    // PROCURA IMAGENS PARA ENVIO
                    if (cliente.DirEnvioImagem != "")
                        comunicador.ComporIMGXML(cliente, ref totalErro, ref XSIGN, true);

                    // PDF composition runs only when PDF sending is on and a PDF directory is set.
                    if (cliente.EnvioPdf == "S" && cliente.DirEnvioPDF != "")
                    {
                        // Any *.$$$ file in the PDF directory stops the whole load. The list has
                        // already been cleared, so it stays empty, while lblNumDocs and the
                        // buttons are not updated.
                        if (CheckAssinaSeldetia(cliente.DirEnvioPDF))
                        {
                            listView1.EndUpdate();
                            return;
                        }
                        comunicador.ComporArqPdf(cliente, ref totalErro, ref XSIGN, true);

                        comunicador.ComporPDFXML(cliente, ref totalErro, ref XSIGN, true);
                    }

                    // Cria Documentos para envio chave cadastrada
                    if (cliente.EnvioAutoChaveCad == "S")
                        comunicador.CriaDocEnvioAutoChaveCad(cliente, true);

                    // Exibe CheckBoxes na listview para que o usuario possa marcar quais serao enviados
                    this.listView1.CheckBoxes = true;

                    // le os arquivos presentes e carrega para o ListView
                    FileInfo[] ArquivosEnvio = DirInfoEnvio.GetFiles("*.*");

                    // Orders the files by last write time, oldest first, so the list shows them in
                    // the order they were written (before any column sort).
                    Array.Sort<FileInfo>(ArquivosEnvio, delegate(FileInfo a, FileInfo b)
                                                        {
                                                            return a.LastWriteTime.CompareTo(b.LastWriteTime);
                                                        });

                    // Each file ends up in exactly one of these outcomes: rejected and counted as
                    // an error, skipped by the resend test, added to the list, or moved to the
                    // error folder and counted.
                    foreach (FileInfo fileEnvio in ArquivosEnvio)
                    {
                        ListViewItem itemArquivo = new ListViewItem();
                        Documento documento = new Documento();
                        documento.servico = "--";
                        // The document object is passed by reference to the loaders and to
                        // GeraLogErro, so a rejected file is still logged with its full path.
                        documento.nomearq = fileEnvio.FullName;

                        // Se for arquivo
                        if (fileEnvio.Attributes != FileAttributes.Directory)
                        {
                            // Arquivo somente leitura
                            if (fileEnvio.Attributes == (FileAttributes.ReadOnly | FileAttributes.Archive))
                            {
                                // The attribute test is an exact equality, so it only matches
                                // files whose attributes are exactly ReadOnly plus Archive. Such a
                                // file is logged, counted as an error and left in place.
                                documento.titulo = "Erro ao exibir documentos a " + (listaReenvio ? "reenviar" : "enviar");

                                comunicador.GeraLogErro(documento, 2, "Arquivo é somente para leitura", false, "R");

                                totalErro += 1;

                                continue;
                            }
                            // Caso foi extensão invalida eu faco o tratamento de erro (rar, exe, dll, gz, pdf, zip)
                            else if (fileEnvio.Extension == ".rar" | fileEnvio.Extension == ".exe" | fileEnvio.Extension == ".dll" | fileEnvio.Extension == ".gz" | fileEnvio.Extension == ".pdf" | fileEnvio.Extension == ".zip")
                            {
                                // Extensions are compared as exact, case-sensitive strings against
                                // the six listed values; a match is logged and counted but the
                                // file is not moved.
                                documento.titulo = "Erro ao exibir documentos a " + (listaReenvio ? "reenviar" : "enviar");

                                comunicador.GeraLogErro(documento, 2, "Arquivo com extensão inválida.", false, "R");

                                totalErro += 1;

                                continue;
                            }
                            else
                            {
                                arquivo = fileEnvio.FullName;

                                // Files ending in .XML (any case) go to the XML loader; all others
                                // go to the general loader with the client's Formato and the image
                                // directory. Both fill itemArquivo and documento and return
                                // whether the file can be listed.
                                bool podIncluir;

                                //Testa se XML ou TXT por conta da função que solicita tratamento de erro
                                if (arquivo.ToUpper().EndsWith(".XML"))
                                    //Carrega o documento XML Layout2
                                    podIncluir = comunicador.CarregaDocumentoXML(arquivo, ref itemArquivo, true, ref documento);
                                else
                                    //Carrega o documento TXT ou XML
                                    podIncluir = comunicador.CarregaDocumento(arquivo, cliente.Formato, ref itemArquivo, true, ConectaApp.DirImagem
                                                                              , ref documento);

                                // VerificaReenvio is called the same way in both modes, and the
                                // two modes keep opposite results. A file it returns false for
                                // appears only in the send list, and a file it returns true for
                                // appears only in the resend list.
                                if (podIncluir)
                                {
                                    // Skipped files are neither listed nor counted as errors.
                                    if (listaReenvio)
                                    {
                                        if (comunicador.VerificaReenvio(arquivo, false, documento))
                                            continue;
                                    }
                                    else
                                    {
                                        if (!comunicador.VerificaReenvio(arquivo, false, documento))
                                            continue;
                                    }
                                    //Inclui o documento na listview
                                    listView1.Items.Add(itemArquivo);

                                    //Incremento no total de documentos.
                                    totalDocumentos += 1;

                                    //Muda Texto
                                    formwait.lblStatus.Text = "Carregando documentos..." + "(" +
                                                             totalDocumentos.ToString() + ")" + " Aguarde.";
                                }
                                else
                                {
                                    // Only files the loaders refuse are moved here; the read-only
                                    // and extension cases above are counted without moving them.
                                    comunicador.MoveArquivoErrado(arquivo);

                                    totalErro += 1;
                                }
                            }
                        }
                    }
                }

                listView1.EndUpdate();

                // The dialog default is Cancel (Button2), so pressing Enter does not open the file
                // log. Only OK opens frmLogArquivos.
                if (totalErro > 0)
                {
                    DialogResult opcao = DialogResult.Abort;
                    // Chooses singular or plural wording: totalErro 1 gives the "Foi encontrado 1
                    // arquivo" text, while 3 gives "Foram encontrados 3 arquivos".
                    if (totalErro > 1)
                    {
                        opcao =
                            MessageBox.Show(
                                            "Foram encontrados " + totalErro.ToString() +
                                            " arquivos errados, que foram movidos para pasta 'Arquivos_Errados' para detalhes clique OK.",
                                            "Problemas com Arquivos", MessageBoxButtons.OKCancel,
                                            MessageBoxIcon.Error, MessageBoxDefaultButton.Button2);
                    }
                    else
                    {
                        opcao =
                            MessageBox.Show(
                                            "Foi encontrado " + totalErro.ToString() +
                                            " arquivo errado, que foi movido para pasta 'Arquivos_Errados' para detalhes clique OK. ",
                                            "Problema com o Arquivo", MessageBoxButtons.OKCancel,
                                            MessageBoxIcon.Error, MessageBoxDefaultButton.Button2);
                    }
                    // The log window is shown modally over the wait dialog, so the wait dialog
                    // stays open until it is closed.
                    if (opcao == DialogResult.OK)
                    {
                        frmLogArquivos fLogArq = new frmLogArquivos();
                        fLogArq.ShowDialog();
                    }
                }

                // Column 0 image 1 is the state in which the next MarcaDesmarcaItens call checks
                // every row, so after each load the first toggle selects all.
                listView1.Columns[0].ImageIndex = 1; // marca check na coluna principal
                // Zero and any count above one take the plural form: 0 gives "0 documentos a
                // enviar", 1 gives "1 documento a enviar", 5 gives "5 documentos a enviar".
                if (totalDocumentos > 1 || totalDocumentos == 0)
                {

                    lblNumDocs.Text = totalDocumentos.ToString() +
                                      (listaReenvio ? " documentos a reenviar" : " documentos a enviar");
                }
                else
                {
                    lblNumDocs.Text = totalDocumentos.ToString() +
                                      (listaReenvio ? " documento a reenviar" : " documento a enviar");
                }
                // Delete, change, mark and send stay disabled whenever the loaded list is empty.
                if (totalDocumentos > 0)
                    HabilitaDesabilitaBotoes(true);
                else
                    HabilitaDesabilitaBotoes(false);
            }
            catch (Exception ex)
            {
                listView1.Tag = "";
                listView1.EndUpdate();
                // Rethrown with the method name as prefix. bwListaDoc_RunWorkerCompleted catches it
                // and shows the message.
                throw new Exception("CarregaDocumentos: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns true when the given directory holds at least one file with the $$$ extension;
        /// CarregaDocumentos then stops before composing PDFs. The directory must exist, since
        /// GetFiles is called on it directly.
        /// </summary>
        private bool CheckAssinaSeldetia(string dirEnvio)
        {
            DirectoryInfo DirInfoEnvio = new DirectoryInfo(dirEnvio);
            FileInfo[] arquivosNoDir = DirInfoEnvio.GetFiles("*.$$$");
            if (arquivosNoDir.Length != 0)         
                return true;
            else 
                return false;
        }

        /// <summary>
        /// Turns the document actions on or off together: five menu items plus toolbar buttons by
        /// position. With the button order set in InitializeComponent, positions 8, 9, 10 and 14
        /// are delete, change, mark and send. Adding or reordering buttons before them would shift
        /// these positions.
        /// </summary>
        public void HabilitaDesabilitaBotoes(Boolean habilita)
        {
            if (habilita == true)
            {
                //Menus
                this.menuExcluirDoc.Enabled = true;
                this.menuAlterarDoc.Enabled = true;
                this.menuMarcaDoc.Enabled = true;
                this.menuExecutarEnvio.Enabled = true;
                this.menuRelatDocEnviar.Enabled = true;

                //ToolBar
                this.toolBarPrincipal.Buttons[8].Enabled = true;
                this.toolBarPrincipal.Buttons[9].Enabled = true;
                this.toolBarPrincipal.Buttons[10].Enabled = true;
                this.toolBarPrincipal.Buttons[14].Enabled = true;
            }
            else
            {
                //Menus
                this.menuExcluirDoc.Enabled = false;
                this.menuAlterarDoc.Enabled = false;
                this.menuMarcaDoc.Enabled = false;
                this.menuExecutarEnvio.Enabled = false;
                this.menuRelatDocEnviar.Enabled = false;

                //ToolBar
                this.toolBarPrincipal.Buttons[8].Enabled = false;
                this.toolBarPrincipal.Buttons[9].Enabled = false;
                this.toolBarPrincipal.Buttons[10].Enabled = false;
                this.toolBarPrincipal.Buttons[14].Enabled = false;

            }
        }

        /// <summary>
        /// Shows the scheduled-sending state: image 0 with the "ATIVADO" tooltip when
        /// ConectaApp.TarefaAgendada reports a scheduled task, image 1 with "DESATIVADO" otherwise.
        /// </summary>
        private void HabilitaIconeTarefa()
        {
            if (ConectaApp.TarefaAgendada())
            {
                lbTarefa.ImageIndex = 0;
                ToolTip1.SetToolTip(lbTarefa, "Envio automático ATIVADO.");
            }
            else
            {
                lbTarefa.ImageIndex = 1;
                ToolTip1.SetToolTip(lbTarefa, "Envio automático DESATIVADO.");
            }
        }
        /// <summary>
        /// Marca os itens do ListView para envio futuro.
        /// </summary>
        /// <remarks></remarks>
        private void MarcaDesmarcaItens()
        {
            // Column 0's image index doubles as the toggle state. Image 0 means rows were last
            // checked, so this click unchecks them all and switches to 1; image 1 checks every row
            // and switches to 0.
            if (listView1.Columns[0].ImageIndex == 0)
            {
                //marca check na coluna principal
                listView1.Columns[0].ImageIndex = 1;
                //desmarca itens

                MarcarItens(false);
            }
            else
            {
                //marca check na coluna principal
                listView1.Columns[0].ImageIndex = 0;
                //marca itens
                MarcarItens(true);
            }
        }
        /// <summary>
        /// Marca ou desmarca os itens do listView
        /// </summary>
        /// <param name="todos"></param>
        /// <remarks>Caso o parametro seja true, todos os itens obtidos na lista serao marcados para envio</remarks>
        private void MarcarItens(bool todos)
        {
            // Applies the same checked state to every row, including rows scrolled out of view.
            foreach (ListViewItem i in listView1.Items)
            {
                i.Checked = todos;
            }
        }
        /// <summary>
        /// Busca no listview para ver se ha existem itens marcados
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private bool ExistemItensMarcados()
        {
            // Returns on the first checked row; an empty list returns false.
            foreach (ListViewItem i in listView1.Items)
            {
                if (i.Checked)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Soma os itens do listView que estão marcados
        /// </summary>
        /// <returns></returns>
        public int TotalItensMarcados()
        {
            // Counts every checked row; AlterarDocumento and menuAlterarSMS use it to require
            // exactly one.
            int total = 0;
            foreach (ListViewItem i in listView1.Items)
            {
                if (i.Checked)
                {
                    total++;
                }
            }
            return total;
        }

        public void HabilitaAlertaVersao(bool habilitado)
        {
            imgAlerta.Visible = habilitado;
        }
        /// <summary>
        /// Exibe uma caixa de dialogo para o usuario selecionar um diretorio para que os documentos de envio possam ser colocados
        /// </summary>
        /// <remarks></remarks>
        private static void SetaDirEnvio()
        {
            // Lets the user pick the text send directory for the current client.
            // ConfiguraDiretorio receives the client by reference, and only when it returns true
            // is the client saved and set as current again; a cancelled dialog leaves storage
            // unchanged.
            Clientes cliente = new Clientes();
            SalvarClientes salvarCliente;

            cliente = ConectaApp.ClienteAtual;

            // The null last argument is passed to ConfiguraDiretorio as is; the directory kind
            // chosen here is EnvioDoc.
            if (ConectaApp.ConfiguraDiretorio(frmDiretorioEnvio.TipoDiretorio.EnvioDoc, ref cliente, null))
            {
                //Salva classe na memoria.
                salvarCliente = new SalvarClientes(cliente);
                // Saving and then calling SetaClienteAtual keeps stored settings and the in-memory
                // current client in step.
                _handler.Run(salvarCliente);
                ConectaApp.SetaClienteAtual(cliente);
            }
        }

        private static void SetaDirEnvioPdf()
        {
            Clientes cliente = new Clientes();
            SalvarClientes salvarCliente;

            cliente = ConectaApp.ClienteAtual;

            if (ConectaApp.ConfiguraDiretorio(frmDiretorioEnvio.TipoDiretorio.EnvioPDF, ref cliente, null))
            {
                //Salva classe na memoria.
                salvarCliente = new SalvarClientes(cliente);
                _handler.Run(salvarCliente);
                ConectaApp.SetaClienteAtual(cliente);
            }
        }

        private static void SetaDirEnvioImagem()
        {
            Clientes cliente = new Clientes();
            SalvarClientes salvarCliente;

            cliente = ConectaApp.ClienteAtual;

            if (ConectaApp.ConfiguraDiretorio(frmDiretorioEnvio.TipoDiretorio.EnvioImagem, ref cliente, null))
            {
                salvarCliente = new SalvarClientes(cliente);
                _handler.Run(salvarCliente);
                ConectaApp.SetaClienteAtual(cliente);
            }
        }

        /// <summary>
        /// Opens the send dialog only when the list is in checkbox mode and at least one row is
        /// checked; otherwise it shows the matching warning and returns.
        /// </summary>
        private void ExecutarEnvio()
        {
            // The checkbox test comes first, so the "marcar pelo menos um" message is only reached
            // when checkboxes are shown.
            if (listView1.CheckBoxes == false)
            {
                MessageBox.Show("Para enviar os resultados, você precisa visualizar os documentos a enviar, clicando no menu Exibir -> Documentos a Enviar.", "Conecta SeldeTia - Atenção!");
                return;
            }
            else if (!ExistemItensMarcados())
            {
                MessageBox.Show("Você precisa marcar pelo menos um resultado na lista.", "Conecta SeldeTia - Atenção!");
                return;
            }

            // The send dialog is disposed right after it closes.
            frmEnvio fEnvio = new frmEnvio();

            fEnvio.ShowDialog();

            fEnvio.Dispose();
        }

        /// <summary>
        /// Abre formulario de configuração do tipo de arquivo a ser tratado pelo componente Conecta S.Line
        /// </summary>
        /// <remarks></remarks>
        private void menuTipoArquivo_Click(object sender, EventArgs e)
        {
            // The dialog's choices are copied onto ConectaApp.ClienteAtual and saved only when it
            // returns OK.
            WelteTix.Dominio.Clientes cliente = new WelteTix.Dominio.Clientes();
            frmTipoArquivo fTipoEnvio = new frmTipoArquivo();
            if (fTipoEnvio.ShowDialog() == DialogResult.OK)
            {
                ConectaApp.ClienteAtual.FlagCripto = fTipoEnvio.FlagCripto;
                ConectaApp.ClienteAtual.Formato = fTipoEnvio.Formato;

                // The dialog's boolean choices are stored as "S" or "N", the same flag values
                // HabilitaMenus and CarregaDocumentos compare against.
                ConectaApp.ClienteAtual.EnvioTexto = fTipoEnvio.EnvioTexto ? "S" : "N";
                ConectaApp.ClienteAtual.EnvioImagem = fTipoEnvio.EnvioImagem ? "S" : "N";
                ConectaApp.ClienteAtual.EnvioPdf = fTipoEnvio.EnvioPdf ? "S" : "N";

                SalvarClientes salvarCliente = new SalvarClientes(ConectaApp.ClienteAtual);
                _handler.Run(salvarCliente);
            }
            // Runs after any outcome, so the directory menus always reflect the current send-type
            // flags.
            HabilitaMenus();
        }

        private void menuExcluirDoc_Click(object sender, EventArgs e)
        {
            // Deletion needs the protection password when one is set.
            if (validaProtecao())
                ExcluirDocumento();
        }

        private void menuAlterarSenha_Click(object sender, EventArgs e)
        {
            frmAlterarSenha fAlterarSenha = new frmAlterarSenha();
            fAlterarSenha.ShowDialog();
        }

        private void menuExcluirCliente_Click(object sender, EventArgs e)
        {
            frmExcluirCliente fExcluirCliente = new frmExcluirCliente();
            fExcluirCliente.ShowDialog();
        }

        private void menuFechar_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void menuMarcaDoc_Click(object sender, EventArgs e)
        {
            MarcaDesmarcaItens();
        }

        private void menuLocalizaTexto_Click(object sender, EventArgs e)
        {
            LocalizarDocumento();
        }

        private void menuAlterarDoc_Click(object sender, EventArgs e)
        {
            AlterarDocumento();
        }

        private void menuLogExec_Click(object sender, EventArgs e)
        {
            ExibirLogExecucao();
        }

        private void menuLogDocTrans_Click(object sender, EventArgs e)
        {
            ExibirDocEnviados();
        }

        private void menuLogErros_Click(object sender, EventArgs e)
        {
            ExibirLogErro("");
        }

        private void menuVisualizaDoc_Click(object sender, EventArgs e)
        {
            MostraDocumento();
        }

        private void mnuDocsReenviar_Click(object sender, EventArgs e)
        {
            MostraDocumento(true);
        }

        private void menuRelatDocEnviar_Click(object sender, EventArgs e)
        {
            ImprimirRelatorio();
        }

        private void ImprimirRelatorio()
        {
            // For a document list (Tag is an empty string), printing needs at least one checked
            // row; with any other Tag value the report opens without that check.
            if (listView1.Tag.ToString() == "" && !ExistemItensMarcados())
            {
                MessageBox.Show("Você precisa marcar pelo menos um resultado na lista.", "Conecta SeldeTia - Atenção!");
                return;
            }
            ConectaApp.AbreRelatorio();
        }

        private void menuHoraExecucao_Click(object sender, EventArgs e)
        {
            frmHorarioExecucao frmHrExec = new frmHorarioExecucao();
            frmHrExec.ShowDialog();
            HabilitaIconeTarefa();
        }

        private void menuIdInstalacao_Click(object sender, EventArgs e)
        {
            IdInstalacao();
        }

        private void menuAjudaOnLine_Click(object sender, EventArgs e)
        {
            ExibeAjuda();
        }

        private void menuManual_Click(object sender, EventArgs e)
        {
            ExibeManual();
        }

        private void menuVerAtualizacao_Click(object sender, EventArgs e)
        {
            VerificarAtualizacao(false);
        }

        private void menuSobre_Click(object sender, EventArgs e)
        {
            frmSobre sobre = new frmSobre();
            sobre.ShowDialog();
            sobre.Dispose();
        }

        /// <summary>
        /// Opens the manual page by starting the browser executable with a fixed address; nothing
        /// is checked before or after.
        /// </summary>
        private static void ExibeManual()
        {
            System.Diagnostics.Process.Start("IExplore.exe", "http://www.fornecedor.example/links/manualConecta.htm");
        }

        private static void ExibeAjuda()
        {
            System.Diagnostics.Process.Start("IExplore.exe", "http://www.fornecedor.example/links/ajudaConecta.htm");
        }

        private static void AcessoRemoto()
        {    
            System.Diagnostics.Process.Start("IExplore.exe", "http://www.fornecedor.example/download/teamviewerqs_pt.exe");
        }

        /// <summary>
        /// Builds an access string from the current client's key and password and opens the
        /// management page with it in the browser.
        /// </summary>
        private void GerenciaSeldetia()
        {
            string dataHora = "";
            string str = "";

            // GeraString fills dataHora and str by reference; only str is used in the address.
            Cripto.Cripto.GeraString(ConectaApp.ClienteAtual.Chave, ConectaApp.ClienteAtual.Senha, ref dataHora, ref str);

            // The generated string is appended as the str query value without further encoding.
            string url = "https://www.portal.example/gerencia.html?str=" + str;

            System.Diagnostics.Process.Start("IExplore.exe", url);
        }
        /// <summary>
        /// Exclui os documentos selecionados da lista, se nenhum documento for encontrado marcado, o metodo sera cancelado
        /// </summary>
        /// <remarks></remarks>
        private void ExcluirDocumento()
        {
            // Requires at least one checked row; the delete dialog itself is expected to act on
            // the checked rows.
            if (!ExistemItensMarcados())
            {
                MessageBox.Show("Você precisa marcar pelo menos um resultado na lista.", "Conecta SeldeTia - Atenção!");
                return;
            }

            frmExcluirDoc frmEDoc = new frmExcluirDoc();
            frmEDoc.ShowDialog();
            frmEDoc.Dispose();
        }
        /// <summary>
        /// Altera o documento marcado; arquivos assinados digitalmente não podem ser alterados e SMS abre o formulário de SMS.
        /// </summary>
        /// <remarks></remarks>
        private void AlterarDocumento()
        {

            // Requires exactly one checked row: none or more than one shows a warning and returns.
            if (!ExistemItensMarcados())
            {
                MessageBox.Show("Você precisa marcar pelo menos um documento para alterá-lo!", "Conecta SeldeTia - Atenção!");
                return;
            }
            else if (TotalItensMarcados() > 1)
            {
                MessageBox.Show("Marque apenas um documento para alterá-lo!", "Conecta SeldeTia - Atenção!");
                return;
            }
            else
            {
                // SubItems[10] is the "Dados Operadora de Saude" column; the value XSIGN blocks
                // editing of that row.
                if (listView1.CheckedItems[0].SubItems[10].Text == "XSIGN")
                {
                    MessageBox.Show("Arquivo assinado digitalmente não permite alteração.", "Atenção", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    // SubItems[1] is the "Tipo" column; SMS rows go to the SMS form instead of the
                    // document form.
                    if (listView1.CheckedItems[0].SubItems[1].Text == "SMS")
                        AlterarSMS();
                    else
                    {
                        frmAlterarDoc falt = new frmAlterarDoc();
                        // The row's Tag holds the file path, cast to string and handed to the edit
                        // dialog.
                        falt.arquivo = (string)listView1.CheckedItems[0].Tag;
                        falt.ShowDialog();
                    }
                }
            }
        }
        /// <summary>
        /// Verifica se há uma nova versão do programa e oferece o download
        /// </summary>
        /// <remarks></remarks>
        private void VerificarAtualizacao(bool inicializacao)
        {
            // Compares the version reported by ConectaApp.VerVersao with the running one. With
            // inicializacao true it only checks and shows nothing; otherwise it offers the
            // download or says there is no update.
            string resposta = "", versao = "";
            string versaoAPP = Configuracoes.PegaVersaoApp();

            try
            {
                this.Cursor = Cursors.WaitCursor;
                // When VerVersao returns false the method ends silently, after restoring the
                // cursor.
                if (!ConectaApp.VerVersao(ConectaApp.ClienteAtual, ref versao, ref resposta))
                {
                    this.Cursor = Cursors.Default;
                    return;
                }
                this.Cursor = Cursors.Default;

                if (!inicializacao)
                {
                    // Any difference after trimming and lower-casing counts as a new version,
                    // whichever is higher; for example "2.1 " and "2.1" are equal, while "2.1" and
                    // "2.0" differ.
                    if (versao.Trim().ToLower() != versaoAPP.Trim().ToLower())
                    {
                        if (MessageBox.Show("Já está disponível uma nova versão do Conecta SeldeTia para download. Deseja atualizá-lo?", "Atualização", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            System.Diagnostics.Process.Start("IExplore.exe", "http://www.fornecedor.example/links/downloadConecta.htm");
                            // Accepting the download hides the alert icon, while declining shows
                            // it so that the user can see a pending update.
                            imgAlerta.Visible = false;
                        }
                        else
                        {
                            imgAlerta.Visible = true;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Não há atualizações para o Conecta Seldetia.", "Conecta SeldeTia - Atualização", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro!");
            }
        }
        /// <summary>
        /// Abre formulario para exibir documentos que já foram enviados.
        /// </summary>
        /// <remarks></remarks>
        private void ExibirDocEnviados()
        {
            frmAbrirDocsTrans frmADocTrans = new frmAbrirDocsTrans();
            frmADocTrans.ShowDialog();
            frmADocTrans.Dispose();
        }
        /// <summary>
        /// Abre formulario para exibir o log de execução.
        /// </summary>
        /// <remarks></remarks>
        private void ExibirLogExecucao()
        {
            frmLogExecucao frmLogExec = new frmLogExecucao();
            frmLogExec.ShowDialog();
            frmLogExec.Dispose();
        }
        /// <summary>
        /// Abre formulario para exibir mensagens de erro.
        /// </summary>
        /// <remarks></remarks>
        private void ExibirLogErro(string tipoErro)
        {
            // The toolbar passes null, the Erros de Envio menu passes an empty string and the
            // operator-errors menu passes "O"; the value is only forwarded to the dialog's
            // TipoErro.
            frmAbrirLogErro frmALogErro = new frmAbrirLogErro();
            frmALogErro.TipoErro = tipoErro;
            frmALogErro.ShowDialog();
            frmALogErro.Dispose();

            // After the log dialog closes, the document buttons follow whether the list still has
            // any rows.
            if (ContaDocumentos())
                HabilitaDesabilitaBotoes(true);
            else
                HabilitaDesabilitaBotoes(false);
        }

        /// <summary>
        /// True when listView1 holds at least one row, whether checked or not.
        /// </summary>
        private bool ContaDocumentos()
        {
            return (listView1.Items.Count > 0);
        }

        private static void ExibirLogErroListarDocs()
        {
            frmAbrirLogErroListarDocs frmLogListarDoc = new frmAbrirLogErroListarDocs();
            frmLogListarDoc.ShowDialog();
            frmLogListarDoc.Dispose();
        }
        /// <summary>
        /// Abre formulario para o usuario incluir um documento.
        /// </summary>
        /// <remarks></remarks>
        private void IncluirDocumento()
        {
            frmIncluirDoc frmInDoc = new frmIncluirDoc();
            frmInDoc.ShowDialog();
            frmInDoc.Dispose();
            this.Cursor = Cursors.Default;
        }

        private void IncluirDocumentoPDFlote()
        {
            frmIncluirDocLote frmlote = new frmIncluirDocLote();
            frmlote.ShowDialog();
            this.Cursor = Cursors.Default;
        }

        private void LocalizarDocumento()
        {
            // The dialog gets the list itself and its current Tag string, so the search can work
            // on whatever content the list shows.
            frmLocalizarDoc fDoc = new frmLocalizarDoc(listView1, listView1.Tag.ToString());
            fDoc.ShowDialog();
        }
        /// <summary>
        /// Abre formulario para o cliente trocar de cliente.
        /// </summary>
        /// <remarks></remarks>
        private void AlternarCliente()
        {
            // The list is reloaded after the authentication dialog closes, whatever its result, so
            // it shows the send directory of the client that is now current.
            frmAutenticacao fAutCad = new frmAutenticacao();
            fAutCad.ShowDialog();
            MostraDocumento();
        }
        /// <summary>
        /// Exibe o ID da instalacao para ser usado em "autenticacao WEB"
        /// </summary>
        private static void IdInstalacao()
        {
            frmIdInstalacao fIdinstalacao = new frmIdInstalacao();
            fIdinstalacao.ShowDialog();
            fIdinstalacao.Dispose();
        }

        private void listView1_MouseDown(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Right) && !(listView1.Tag.ToString() == string.Empty))
            {
                bool listaErro = listView1.Tag.ToString().ToUpper() == "SLERRO";
            }
        }

        private void mItemExcluirLogErro_Click(object sender, EventArgs e)
        {
            // Runs ExcluirErros with 0 and the current client's key through the shared handler,
            // with no confirmation; LimparLogErro runs the same command after asking.
            ExcluirErros cmd = new ExcluirErros(0, ConectaApp.ClienteAtual.Chave);
            _handler.Run(cmd);
        }

        /// <summary>
        /// Enables or disables the print button and sets its tooltip to match; disabling clears the
        /// tooltip.
        /// </summary>
        internal void HabilitaImpressao(bool habilita)
        {
            if (habilita)
            {
                this.btnImprimir.Enabled = true;
                this.btnImprimir.ToolTipText = "Relatório de Documentos a Enviar";
            }
            else
            {
                this.btnImprimir.Enabled = false;
                this.btnImprimir.ToolTipText = "";
            }
        }

        private void menuLimparLogErro_Click(object sender, EventArgs e)
        {
            LimparLogErro();
        }

        private static void LimparLogErro()
        {
            try
            {
                // The default button is No (Button2), so pressing Enter keeps the logs; any
                // exception from the command is reported with the method name.
                if (MessageBox.Show("Os logs de erros serão excluidos permanentemente, Confirma", "Limpar Log Erro", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    ExcluirErros cmd = new ExcluirErros(0, ConectaApp.ClienteAtual.Chave);
                    _handler.Run(cmd);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("LimparLogErro :" + ex.Message, "Erro");
            }
        }

        private void menuGerarLogEnvio_Click(object sender, EventArgs e)
        {
            GerarLogEnvio();
        }

        private void menuBuscarLogTrans_Click(object sender, EventArgs e)
        {
            GerarLogTransacao();
        }

        private static void GerarLogEnvio()
        {
            frmGeraLogEnvio frmglogEnv = new frmGeraLogEnvio();
            frmglogEnv.ShowDialog();
            frmglogEnv.Dispose();
        }

        private static void GerarLogTransacao()
        {
            frmGeraLogTradoc frmglogTran = new frmGeraLogTradoc();
            frmglogTran.ShowDialog();
            frmglogTran.Dispose();
        }

        private void menuExecutarEnvio_Click(object sender, EventArgs e)
        {
            ExecutarEnvio();
        }

        private void menuLimparLogEnvio_Click(object sender, EventArgs e)
        {
            LimparLogEnvio();
        }

        private static void LimparLogEnvio()
        {
            if (MessageBox.Show("Os logs de Envio de Documentos serão excluidos permanentemente, Confirma", "Limpar Log Envio", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // Runs ExcluirTransacoes with 0 and the current client's key after the
                // confirmation; unlike LimparLogErro, exceptions are not caught here.
                ExcluirTransacoes cmd = new ExcluirTransacoes(0, ConectaApp.ClienteAtual.Chave);
                _handler.Run(cmd);
            }
        }

        /// <summary>
        /// Column 0 acts as the check-all toggle. Any other column sorts: the same column reverses
        /// direction, and a new column takes the opposite of the current direction. The Data column
        /// compares as dates and every other column as strings.
        /// </summary>
        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Returns before touching the sorter, so clicking the check column never changes the
            // sort.
            if (e.Column == 0)
            {
                MarcaDesmarcaItens();
                return;
            }
            else
            {
                // Determine if clicked column is already the column that is being sorted
                if (e.Column == this.lvwColumnSorter.SortColumn)
                {
                    // Reverse the current sort direction for this column
                    if (this.lvwColumnSorter.Order == SortOrder.Ascending)
                    {
                        this.lvwColumnSorter.Order = SortOrder.Descending;
                    }
                    else
                    {
                        this.lvwColumnSorter.Order = SortOrder.Ascending;
                    }
                }
                else
                {
                    // Set the column number that is to be sorted and toggle the direction
                    this.lvwColumnSorter.SortColumn = e.Column;
                    // A new column also flips the stored direction. For example, after column 2
                    // was sorted ascending, clicking column 3 sorts it descending.
                    if (this.lvwColumnSorter.Order == SortOrder.Ascending)
                        this.lvwColumnSorter.Order = SortOrder.Descending;
                    else
                        this.lvwColumnSorter.Order = SortOrder.Ascending;
                }

                //Se o nome da coluna for diferente de Data, deixa ordenar como String
                if (this.listView1.Columns[e.Column].Text == "Data")
                    this.lvwColumnSorter.SortDataType = ListViewColumnSorter.ColumnDataType.LCDate;
                else
                    this.lvwColumnSorter.SortDataType = ListViewColumnSorter.ColumnDataType.LCString;

                // Perform the sort with these new sort options.
                this.listView1.Sort();
            }
        }

        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            // Opening a row is delegated to ConectaApp, which receives the whole list.
            ConectaApp.AbreDocumentoLista(listView1);
        }

        private void menuItemConexao_Click(object sender, EventArgs e)
        {
            ConfiguraConexao();
        }

        private void ConfiguraConexao()
        {
            frmConfigurarConexao frmConfigurarconexao = new frmConfigurarConexao();
            frmConfigurarconexao.ShowDialog();
            frmConfigurarconexao.Dispose();
        }

        private void menuQuebraPagina_Click(object sender, EventArgs e)
        {
            WelteTix.Dominio.Clientes cliente = new WelteTix.Dominio.Clientes();
            frmQuebraPagina fQuebraPagina = new frmQuebraPagina();
            if (fQuebraPagina.ShowDialog() == DialogResult.OK)
            {
                // The page-break line count is stored on the client as a string.
                ConectaApp.ClienteAtual.LinhasPorPagina = fQuebraPagina.LinhasPorPagina.ToString();
                SalvarClientes salvarCliente = new SalvarClientes(ConectaApp.ClienteAtual);
                _handler.Run(salvarCliente);
            }
        }

        private void menuItemNomeRemSMS_Click(object sender, EventArgs e)
        {
            WelteTix.Dominio.Clientes cliente = new WelteTix.Dominio.Clientes();
            frmNomeRemetenteSMS fNomeRem = new frmNomeRemetenteSMS();
            if (fNomeRem.ShowDialog() == DialogResult.OK)
            {
                ConectaApp.ClienteAtual.NomeSMS = fNomeRem.NomeSMS;
                SalvarClientes salvarCliente = new SalvarClientes(ConectaApp.ClienteAtual);
                _handler.Run(salvarCliente);
            }
        }

        private void menuIncluirSms_Click(object sender, EventArgs e)
        {
            IncluirSMS();
        }

        private void IncluirSMS()
        {
            frmIncluirSMS fInclSms = new frmIncluirSMS(frmIncluirSMS.tipo.Inclui, "");
            fInclSms.ShowDialog();
            fInclSms.Dispose();
        }

        private void menuAlterarSMS_Click(object sender, EventArgs e)
        {
            if (!ExistemItensMarcados())
            {
                MessageBox.Show("Você precisa marcar pelo menos um SMS para alterá-lo!", "Conecta SeldeTia - Atenção!");
                return;
            }
            else if (TotalItensMarcados() > 1)
            {
                MessageBox.Show("Marque apenas um SMS para alterá-lo!", "Conecta SeldeTia - Atenção!");
                return;
            }
            else
                AlterarSMS();
        }

        private void AlterarSMS()
        {
            frmIncluirSMS falt = new frmIncluirSMS(frmIncluirSMS.tipo.Altera, (string)listView1.CheckedItems[0].Tag);
            falt.ShowDialog();
            falt.Dispose();
        }

        /// <summary>
        /// Returns the MD5 of the input as 32 uppercase hex characters, two per hash byte ("X2"),
        /// so a hash byte 10 becomes "0A". The input is encoded as ASCII, so any character outside
        /// ASCII is encoded as '?' before hashing.
        /// </summary>
        public string getMD5Hash(string input)
        {
            MD5 md5Hash = MD5.Create();

            // Converte a String para array de bytes, que é como a biblioteca trabalha.
            byte[] data = Encoding.ASCII.GetBytes(input);

            // Cria-se o hash MD5.
            byte[] hash = md5Hash.ComputeHash(data);

            // Cria-se uma nova StringBuilder para recolher os bytes e criar a string.
            StringBuilder sBuilder = new StringBuilder();

            // Faz um loop em cada byte do hash para formatar cada um como uma string hexadecimal.
            for (int i = 0; i < hash.Length; i++)
            {
                sBuilder.Append(hash[i].ToString("X2"));
            }

            // Retorna a string hexadecimal.
            return sBuilder.ToString();
        }

        /// <summary>
        /// Saves the column layout. The DisplayIndex of each column is collected in column order
        /// and joined with ";", then written into the Settings child whose Name equals the client
        /// key in upper case, and the document is saved to OrdemColunas.xml under the application
        /// path.
        /// </summary>
        private void frmPrincipal_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Assim que o forms fechar a janela.
            string xmlPath = ConectaApp.AppPath + "OrdemColunas.xml";
            // The key is upper-cased because the Name attributes are compared against the
            // upper-case form, here and in RetornaDisplayIndex.
            string chaveCliente = ConectaApp.ClienteAtual.Chave.ToUpper();
            ArrayList ordemColuna = new ArrayList();

            //passa os valores da colunas do listview para Array de get
            foreach (ColumnHeader item in listView1.Columns)
            {
                // The values are stored by column index, so position i of the saved string is the
                // display slot of column i; for example, swapping the first two data columns gives
                // "0;2;1;3;4;5;6;7;8;9;10".
                ordemColuna.Add(item.DisplayIndex);
            }

            //transforma ele em STRING.
            string sOrdemColuna = "";
            // ParseToString fills sOrdemColuna by reference with the values joined by ";".
            Configuracoes.ParseToString(ordemColuna, ref sOrdemColuna, ";");

            //Abre o XML de configuração do listView
            XmlDocument xmlDoc = ConectaApp.PegaDisplayIndexListView(chaveCliente);

            //Pega os nós filhos de Settings
            foreach (XmlNode item in xmlDoc.GetElementsByTagName("Settings")[0].ChildNodes)
            {
                // Each node is assumed to have Name and DisplayIndex attributes; if no node
                // matches the key, the file is saved without a change in layout.
                if (item.Attributes["Name"].Value == chaveCliente.ToUpper())
                {
                    item.Attributes["DisplayIndex"].Value = sOrdemColuna;
                }
            }
            // The document is saved even when no node matched.
            xmlDoc.Save(xmlPath);
        }


        /// <summary>
        /// Applies the saved order: entry i of the ";" list becomes the DisplayIndex of column i.
        /// The list must have at least as many numeric entries as there are columns; otherwise the
        /// exception reaches frmPrincipal_Load.
        /// </summary>
        private void OrdenaColunas()
        {
            try
            {
                string orderIndex = RetornaDisplayIndex();
                ArrayList arrayColuna = new ArrayList();
                arrayColuna = Configuracoes.ParseToArray(orderIndex, ";");

                //Reordena as colunas
                for (int i = 0; i < listView1.Columns.Count; i++)
                {
                    // Parsing uses the invariant culture, so the stored digits are read the same
                    // way whatever the machine's regional settings.
                    listView1.Columns[i].DisplayIndex = int.Parse(arrayColuna[i].ToString(), CultureInfo.InvariantCulture);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the stored ";" list for the current client, or the identity order for the eleven
        /// columns when no node matches or reading the XML fails.
        /// </summary>
        private string RetornaDisplayIndex()
        {
            try
            {
                //pega a chave
                string chaveCliente = ConectaApp.ClienteAtual.Chave.ToUpper();
                // Identity order: each column keeps its own position.
                string display = "0;1;2;3;4;5;6;7;8;9;10";

                //Abre o XML 
                XmlDocument xmlDoc = ConectaApp.PegaDisplayIndexListView(chaveCliente);

                //Pesquisa a info do xml
                foreach (XmlNode item in xmlDoc.GetElementsByTagName("Settings")[0].ChildNodes)
                {
                    // Every matching node is visited, so if the key appears more than once the
                    // last one wins.
                    if (item.Attributes["Name"].Value == chaveCliente.ToUpper())
                    {
                        display = item.Attributes["DisplayIndex"].Value;
                    }
                }
                return display;
            }
            catch (Exception)
            {
                // Any failure while reading falls back to the identity order instead of stopping
                // startup.
                return "0;1;2;3;4;5;6;7;8;9;10";
            }
        }

        #region Novo Sistema de Incluir

        private void menuIncluirDoc_LaudoMedico_Click(object sender, EventArgs e)
        {

        }

        #endregion

        private void menuIncluirSMSLote_Click(object sender, EventArgs e)
        {
            frmIncluirSMSLote frmInclSMSLote = new frmIncluirSMSLote();
            frmInclSMSLote.ShowDialog();
        }

        private void menuAcessoRemoto_Click(object sender, EventArgs e)
        {
            AcessoRemoto();
        }

        private void menuItem4_Click_1(object sender, EventArgs e)
        {
            GerenciaSeldetia();
        }

        private void menuItem7_Click(object sender, EventArgs e)
        {
            if (listView1.CheckBoxes == false)
            {

                MessageBox.Show("Para enviar os resultados, você precisa visualizar os documentos a enviar, clicando no menu Exibir -> Documentos a Enviar.", "Conecta SeldeTia - Atenção!");
                return;
            }
            else if (!ExistemItensMarcados())

            {
                MessageBox.Show("Você precisa marcar pelo menos um resultado na lista.", "Conecta SeldeTia - Atenção!");
                return;
            }
            frmEnviarPara fEnviarPara = new frmEnviarPara();
            fEnviarPara.ShowDialog();

        }

        private void menuItem9_Click(object sender, EventArgs e)
        {
            frmConfigurarEmail fConfigEmail = new frmConfigurarEmail();
            fConfigEmail.ShowDialog();
        }

        private void menuItem10_Click(object sender, EventArgs e)
        {
            frmHorarioEnvioSms HrSms = new frmHorarioEnvioSms();
            HrSms.ShowDialog();
        }

        private void menuItem11_Click(object sender, EventArgs e)
        {
            frmParametrosSistema frm = new frmParametrosSistema();
            frm.ShowDialog();
        }

        private void menuItem12_Click(object sender, EventArgs e)
        {
            IncluirDocumentoPaciente();
        }

        private void IncluirDocumentoPaciente()
        {
            // The refresh is forced here, so the date check in AtualizaUsuariosDoCliente is
            // bypassed and usuariosAtualizados reflects this run.
            AtualizaUsuariosDoCliente(true);

            // When the refresh threw, bw_DoWork set the flag to false and the registered-key form
            // is not created.
            if (usuariosAtualizados)
            {
                frmIncluirDocChaveCad frm = new frmIncluirDocChaveCad();
                if (frm.DialogResult == DialogResult.OK)
                {
                    frm.ShowDialog();
                }
            }
        }

        private void menuIncluirDoc_Click(object sender, EventArgs e)
        {
            IncluirDocumento();
        }

        private void menuItem15_Click(object sender, EventArgs e)
        {
            IncluirDocumentoPDFlote();
        }

        private void menuItem14_Click(object sender, EventArgs e)
        {
            frmIncluirDocLaudoMedico frm = new frmIncluirDocLaudoMedico();
            frm.ShowDialog();
        }

        private void menuItem13_Click(object sender, EventArgs e)
        {
            IncluirDocumentoPaciente();
        }

        //Atualiza os usuarios do cliente exibindo o formulario de espera
        public void AtualizaUsuariosDoCliente(bool forceUpdate = false)
        {
            // Skips the refresh when not forced and the last registered-key update falls on today,
            // compared as yyyy-MM-dd strings so the time of day is ignored. Because & does not
            // short-circuit, the date is formatted even when forceUpdate is true.
            if (!forceUpdate & ConectaApp.ClienteAtual.DataUltChaveCad.ToString("yyyy-MM-dd") == DateTime.Today.ToString("yyyy-MM-dd"))
            {
                return;
            }

            // A new wait dialog is created per call and stored in msgForm, which
            // bw_RunWorkerCompleted closes.
            msgForm = new frmWait();
            msgForm.lblStatus.Text = "Carregando usuários... Aguarde.";

            // Started before ShowDialog; the completion handler runs through the modal loop's
            // messages and closes msgForm, which ends ShowDialog. Calling this again while bw is
            // still running would throw, since the worker is busy.
            bw.RunWorkerAsync();

            msgForm.ShowDialog();

        }

        /// <summary>
        /// Runs off the form's thread. The empty path is passed to Comunicador as is, and
        /// AtualizaChaveCad does the refresh for the current client.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Comunicador chamada = new Comunicador("", ConectaApp.ClienteAtual);
                chamada.AtualizaChaveCad();

                // Set only after AtualizaChaveCad returns; any exception leaves the flag false.
                usuariosAtualizados = true;
            }
            catch (Exception ex)
            {
                bw.CancelAsync();
                MessageBox.Show(ex.Message, "Erro");
                usuariosAtualizados = false;
            }
        }

        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Closing the modal wait dialog ends the ShowDialog call in AtualizaUsuariosDoCliente.
            msgForm.Close();
        }

        private void menuItem18_Click(object sender, EventArgs e)
        {
            ExibirLogErroListarDocs();
        }

        private void menuLogErrosOper_Click(object sender, EventArgs e)
        {
            // "O" is forwarded as TipoErro, so the same log dialog opens in the operator-errors
            // mode.
            ExibirLogErro("O");
        }

        private void mnuExcluirPorData_Click(object sender, EventArgs e)
        {
            if (validaProtecao())
            {
                frmFiltroExcluirPorData fFiltro = new frmFiltroExcluirPorData(listView1);
                fFiltro.ShowDialog();
            }
        }

        private void mnuSenhaProtecao_Click(object sender, EventArgs e)
        {
            frmSenhaProtecao frm = new frmSenhaProtecao();
            // The window type is "I" when the client has no protection password and "A" when one
            // exists.
            frm.TipoJanela = string.IsNullOrEmpty(ConectaApp.ClienteAtual.SenhaProtecao) ? "I" : "A";
            frm.ShowDialog();
        }

        /// <summary>
        /// Form-level F7 handler. KeyPreview is not set, so keys pressed while the list has focus
        /// reach only listView1_KeyDown, which is why the list has its own F7 handler.
        /// </summary>
        private void frmPrincipal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F7)
            {
                ConfiguraReenvio();
            }
        }

        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyData == Keys.F7)
            { 
                ConfiguraReenvio();
            }
        }

        private void ConfiguraReenvio()
        {
            frmAlterarReenvio frmAltReenvio = new frmAlterarReenvio();
            frmAltReenvio.ShowDialog();
        }

        /// <summary>
        /// Returns true without a prompt when the client has no protection password; otherwise only
        /// an OK from the password dialog allows the action. Deletion and deletion by date are
        /// gated by it.
        /// </summary>
        private bool validaProtecao()
        {
            if (string.IsNullOrEmpty(ConectaApp.ClienteAtual.SenhaProtecao))
                return true;
            frmInformaSenhaProtecao frm = new frmInformaSenhaProtecao();
            if (frm.ShowDialog() == DialogResult.OK)
                return true;
            else
                return false;
        }

        #endregion

        private void menuItem19_Click(object sender, EventArgs e)
        {
            SetaDirRecebeSms();
        }

        /// <summary>
        /// Same pattern as SetaDirEnvio, for the SMS receiving directory: the client is saved and
        /// made current only when ConfiguraDiretorio returns true.
        /// </summary>
        private void SetaDirRecebeSms()
        {
            Clientes cliente = new Clientes();
            SalvarClientes salvarCliente;

            cliente = ConectaApp.ClienteAtual;

            if (ConectaApp.ConfiguraDiretorio(frmDiretorioEnvio.TipoDiretorio.RecebSms, ref cliente, null))
            {
                //Salva classe na memoria.
                salvarCliente = new SalvarClientes(cliente);
                _handler.Run(salvarCliente);
                ConectaApp.SetaClienteAtual(cliente);
            }
        }
    }
}
