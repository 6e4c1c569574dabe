/*
 * Mails the documents checked in frmPrincipal's listView1 to the address typed by the user.
 * btnEnviar_Click validates the address and the configuration, then copies the SMTP settings into
 * a single EmailSL object that is reused for every message. MontaCorpo builds each HTML body from
 * the row itself and from the XML file that the row's Tag points to. The first send that throws
 * stops the loop and shows the error. Only a run with no failure reports the count and closes the
 * form.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using WelteTix;
using WelteTix.Dominio;

namespace Conecta
{
    /// <summary>
    /// Envia por e-mail, ao endereço digitado, cada documento marcado na lista de documentos a
    /// enviar (um e-mail por documento: os dados da lista e o texto do documento), com a
    /// configuração de Configurar > Envio de Email.
    /// </summary>
    public class frmEnviarPara : Form
    {
        #region Atributos
        private IContainer components = null;
        private Label lblEmail;
        private TextBox txtEmail;
        private Button btnEnviar;
        private Button btnCancelar;

        #endregion

        #region Construtor
        public frmEnviarPara()
        {
            InitializeComponent();
        }
        #endregion

        #region Eventos
        private void btnEnviar_Click(object sender, EventArgs e)
        {
            string destino = txtEmail.Text.Trim();
            if (destino == "")
            {
                MessageBox.Show("Por favor, informe o e-mail de destino.", "Atenção!");
                return;
            }
            // Only the first child of the configuration document's root is read. An empty or
            // missing Smtp or Email attribute (GetAttribute returns "" for a missing one) stops
            // the send before any message goes out.
            XmlElement config = (XmlElement)ConectaApp.PegaConfiguracaoEmail().DocumentElement.FirstChild;
            if (config.GetAttribute("Smtp") == "" || config.GetAttribute("Email") == "")
            {
                MessageBox.Show("Configure o envio de e-mail em Configurar > Envio de Email.", "Atenção!");
                return;
            }

            EmailSL email = new EmailSL();
            email.Email = config.GetAttribute("Email");
            email.Smtp = config.GetAttribute("Smtp");
            email.Login = config.GetAttribute("Login");
            email.Senha = config.GetAttribute("Senha");
            // Login, Senha and Porta are copied without checks, so they may be empty.
            email.Porta = config.GetAttribute("Porta");

            // Counts the messages that were passed to EnviaEmailSeldetia. It appears only in the
            // success message, which a failure skips.
            int enviados = 0;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Only checked rows are visited. With nothing checked, the loop does nothing and
                // the success message reports 0 documents.
                foreach (ListViewItem item in frmPrincipal.GetInstance().listView1.CheckedItems)
                {
                    // Each message uses column 2 of the row and the body from MontaCorpo, and the
                    // configured address is passed for two arguments.
                    email.EnviaEmailSeldetia(destino, email.Email, email.Email, item.SubItems[2].Text, MontaCorpo(item));
                    enviados++;
                }
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                // Messages sent before the failure are not recalled, the count is not shown, and
                // the form stays open.
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Erro - Enviar para");
                return;
            }
            MessageBox.Show(enviados + " documento(s) enviado(s) para " + destino + ".", "Sucesso!");
            this.Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Colunas da lista (Tipo, Título, Chave, Cód. do Documento, Data) e, de um arquivo XML, o
        /// texto do documento.
        /// </summary>
        private string MontaCorpo(ListViewItem item)
        {
            StringBuilder corpo = new StringBuilder();
            corpo.Append("<table>");
            // Indices 1, 2, 3, 5 and 7 pick columns of the main list, and the header text is read
            // from item.ListView. Only the cell value goes through SecurityElement.Escape, so a
            // value such as "A&B" becomes "A&amp;B", while header texts are inserted unchanged.
            foreach (int coluna in new int[] { 1, 2, 3, 5, 7 })
            {
                corpo.Append("<tr><td><b>" + item.ListView.Columns[coluna].Text + "</b></td><td>"
                    + System.Security.SecurityElement.Escape(item.SubItems[coluna].Text) + "</td></tr>");
            }
            corpo.Append("</table>");

            // Tag must hold the document's file path. The extension is upper-cased before the
            // comparison, so "doc1.xml" gives ".XML" and its text is added; other extensions get
            // only the table.
            string arquivo = item.Tag.ToString();
            if (Path.GetExtension(arquivo).ToUpper() == ".XML")
            {
                Documento doc = new Documento();
                // LeDocumentoXML fills doc through ref with the complete document, and its texto
                // is appended after the table without escaping.
                new Comunicador(ConectaApp.AppPath, ConectaApp.ClienteAtual).LeDocumentoXML(Comunicador.TipoLedoc.DocumentoCompleto, arquivo, ref doc);
                corpo.Append(doc.texto);
            }
            return corpo.ToString();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary>
        /// AcceptButton routes Enter to btnEnviar_Click, and CancelButton routes Escape to
        /// btnCancelar_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblEmail = new Label();
            this.txtEmail = new TextBox();
            this.btnEnviar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblEmail
            // 
            this.lblEmail.Location = new Point(12, 12);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new Size(360, 18);
            this.lblEmail.Text = "Enviar os documentos marcados para o e-mail:";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new Point(12, 34);
            this.txtEmail.MaxLength = 100;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new Size(366, 20);
            this.txtEmail.TabIndex = 0;
            // 
            // btnEnviar
            // 
            this.btnEnviar.Location = new Point(112, 70);
            this.btnEnviar.Name = "btnEnviar";
            this.btnEnviar.Size = new Size(81, 25);
            this.btnEnviar.TabIndex = 1;
            this.btnEnviar.Text = "Enviar";
            this.btnEnviar.Click += new EventHandler(this.btnEnviar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(199, 70);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(81, 25);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmEnviarPara
            // 
            this.AcceptButton = this.btnEnviar;
            this.BackColor = Color.FromArgb(190, 224, 222);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(390, 106);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.btnEnviar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEnviarPara";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Enviar para";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
