/*
 * Searches the rows of a document list owned by the caller, copies the matching rows into a
 * checkable result list, and lets the user act on the checked results. The mode string passed to
 * the constructor decides which buttons show and what the lower-right button does: tick the
 * matching rows in the caller's list, or select them in the main window's list. The other button
 * starts a new document from one result, either from a row of the caller's list or from a stored
 * transaction fetched by sequence number. Both paths ask for a PDF, copy it to the image folder
 * and write an XML file to the send folder.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;
using System.Globalization;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using System.Xml;
using WelteTix;
using WelteTix.Dominio;
using WelteTix.Services;

namespace Conecta
{
	public partial class frmLocalizarDoc : System.Windows.Forms.Form
	{
        
        /// <summary>
        /// The caller's list. Searches read its rows, and marking or selecting changes those same
        /// rows, so the results act on the list shown by the caller.
        /// </summary>
        private readonly ListView listviewdoc;
        /// <summary>
        /// Mode string: "" shows both lower buttons, "SLENVIO" includes from stored transactions,
        /// and "SLERRO" makes the lower-right button select rows instead of marking them.
        /// </summary>
        private string __tipo = "";
        /// <summary>
        /// Runs the ObterTransacoes command when a document is included from a stored sequence.
        /// </summary>
        private readonly CommandHandler _handler = new CommandHandler();

        public frmLocalizarDoc(ListView lvwdoc, string tipo)
		{
			InitializeComponent();
            __tipo = tipo;
            // Any mode other than "" or "SLENVIO" relabels the lower-right button but keeps it
            // visible. Only "SLERRO" changes what its click does.
            if (tipo == "")
            {
                BtnMarcaEnvio.Visible = true;
                btnIncluirDocApartir.Visible = true;
            }
            else if (tipo == "SLENVIO")
            {
                BtnMarcaEnvio.Visible = false;
                btnIncluirDocApartir.Visible = true;
            }
            else
            {
                BtnMarcaEnvio.Text = "Selecione";
                btnIncluirDocApartir.Visible = false;
            }
            // Columns are added here, in the order of the sub-items that LocalizaDocumento adds to
            // each result row.
            Colunas_Listview();
            listviewdoc = lvwdoc;
		}
        
        
        private void BtnLocalizar_Click(object sender, EventArgs e)
		{
			LocalizaDocumento();
	    }
		
	    private void LocalizaDocumento()
		{
            // Set on the first match. It decides between the "not found" message and growing the
            // form.
            var encontrou = false;
            try
			{
				lvwLocaliza.BeginUpdate();
				lvwLocaliza.Items.Clear();
				foreach (ListViewItem item in listviewdoc.Items)
				{
                    int posicao;
					// The match is case-insensitive. Title is sub-item 2, document code is
					// sub-item 5, and key tries sub-item 3 first and falls back to sub-item 6 only
					// when 3 has no match.
					if (rdoTitulo.Checked)
					{
                        posicao = item.SubItems[2].Text.ToLower().IndexOf(txtLocalizar.Text.ToLower());
                    }else if (rdoChave.Checked)
                    {
						posicao = item.SubItems[3].Text.ToLower().IndexOf(txtLocalizar.Text.ToLower());
                        if (posicao == -1) { posicao = item.SubItems[6].Text.ToLower().IndexOf(txtLocalizar.Text.ToLower()); }
                    }
                    else
					{
						posicao = item.SubItems[5].Text.ToLower().IndexOf(txtLocalizar.Text.ToLower());
					}

                    if (posicao >= 0)
                    {
                        encontrou = true;
                        // Each result keeps the source row's Tag in both Text and Tag. The
                        // marking, selecting and include handlers use this to find the source row
                        // again.
                        var lvwItem = new ListViewItem
						{
							Tag = item.Tag.ToString(),
							Checked = false,
							Text = item.Tag.ToString()
						};
						lvwItem.SubItems.Add(item.SubItems[2]);
						lvwItem.SubItems.Add(item.SubItems[3]);
						lvwItem.SubItems.Add(item.SubItems[5]);
						lvwLocaliza.Items.Add(lvwItem);
				    }
					lvwLocaliza.Tag = listviewdoc.Tag;
				}
				lvwLocaliza.EndUpdate();
				if (!encontrou) { MessageBox.Show("Texto não localizado!", "Localizar Texto - Atenção"); }
				else
				{
					// The form loads at height 96, which shows only the search controls. It grows
					// only after a search finds something, so the list and the lower buttons
					// appear.
					Size = new Size(Size.Width, 346);
					// The list ends above the buttons, also where the form was scaled (Mono).
					lvwLocaliza.Height = BtnMarcaEnvio.Top - lvwLocaliza.Top - 6;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Localizar Texto - Atenção");
			}
            
		}
		
		private void BtnCancelar_Click(object sender, EventArgs e)
		{
			Close();
		}
		
		private void txtLocalizar_TextChanged(object sender, EventArgs e)
		{
            // Also runs when the text box gets focus. Ok is enabled only when there is text and a
            // field is chosen. No radio button starts checked, so typing alone does not enable it.
            if (txtLocalizar.Text != "" & (rdoTitulo.Checked | rdoChave.Checked | rdoCodDoc.Checked)) BtnLocalizar.Enabled = true;

			else BtnLocalizar.Enabled = false;
		}
		
		private void rdoTitulo_CheckedChanged(object sender, EventArgs e)
		{
            // These handlers only enable Ok. Disabling it when the text is cleared is left to
            // txtLocalizar_TextChanged.
            if (rdoTitulo.Checked & txtLocalizar.Text != "") { BtnLocalizar.Enabled = true; }
		}
		
		private void rdoChave_CheckedChanged(object sender, EventArgs e)
		{
            if (rdoChave.Checked & txtLocalizar.Text != "") { BtnLocalizar.Enabled = true; }
		}
		
		private void rdoCodDoc_CheckedChanged(object sender, EventArgs e)
		{
            if (rdoCodDoc.Checked & txtLocalizar.Text != "") { BtnLocalizar.Enabled = true; }
		}

        private void frmLocalizarDoc_Load(object sender, EventArgs e)
		{
            Size = new Size(Size.Width, 96);
        }

        private void Colunas_Listview()
        {
            // The first, narrow column holds the check box and the source Tag.
            var columnHeader1 = new ColumnHeader
            {
                Text = "",
                ImageIndex = 1,
                Width = 20
            };
            var columnHeader2 = new ColumnHeader
            {
                Text = "Título",
                Width = 260
            };
            var columnHeader3 = new ColumnHeader
            {
                Text = "Chave",
                Width = 90
            };
            var columnHeader4 = new ColumnHeader
            {
                Text = "Cód. do Documento",
                Width = 90
            };
            lvwLocaliza.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3,  columnHeader4 });
        }

        private void BtnMarcaEnvio_Click(object sender, EventArgs e) 
        {
            // Only "SLERRO" selects rows. Every other mode marks them, including modes where the
            // button reads "Selecione".
            if (__tipo == "SLERRO"){ Selecionar(); }
            else MarcarParaEnvio();
        }

        private void MarcarParaEnvio()
        {
            foreach (ListViewItem item in lvwLocaliza.Items)
            {
                if (item.Checked)
                {
                    // The three-argument FindItemWithText does a prefix match on the item text
                    // only. It returns the first row whose Text starts with the stored Tag.
                    ListViewItem itemDoc = listviewdoc.FindItemWithText(item.Tag.ToString(), false, 0);
                    if (itemDoc != null)
                    {
                        itemDoc.Checked = true;
                    }
                }
                
            }
        }

        private void Selecionar()
        {
            // Clears the main window's selection first, so afterwards only rows checked here are
            // selected.
            frmPrincipal.GetInstance().listView1.Focus();
            frmPrincipal.GetInstance().listView1.SelectedItems.Clear(); 
            foreach (ListViewItem item in lvwLocaliza.Items)
            {
                if (item.Checked)
                {
                    // Sub-item 2 of a result row holds the key. It is matched exactly, against the
                    // row text and its sub-items.
                    ListViewItem itemDoc = listviewdoc.FindItemWithText(item.SubItems[2].Text, true, 0, false);
                    if (itemDoc != null)
                    {
                        itemDoc.Selected = true;
                    }
                }
                
            }
            Close();
        }

        private void btnIncluirDocApartir_Click(object sender, EventArgs e)
        {

            int marcados = 0;
            string sequencia;

            foreach(ListViewItem  item in lvwLocaliza.Items)
            {
                // Counting first lets more than one checked row stop the include before anything
                // changes.
                if (item.Checked) { marcados ++; }
            }
 
            if (marcados > 1 )
            {
                MessageBox.Show("Você deve selecionar apenas 1 documento", "Atenção");
                return ;
            }

            // With no row checked, sequencia stays "0". The "SLENVIO" path then asks for sequence
            // 0 and shows "Sequencia não encontrada." if it is not found; the other path searches
            // the caller's list for text starting with "0".
            sequencia = "0";
  
            frmPrincipal.GetInstance().listView1.Focus();
            frmPrincipal.GetInstance().listView1.SelectedItems.Clear(); 
            foreach (ListViewItem item in lvwLocaliza.Items)
            {
                if (item.Checked) { sequencia = item.Tag.ToString(); }
            }

            //Apartir de ENVIADOS 
            if (__tipo == "SLENVIO")
            {
                IncluirDocumentoAPartirDeEnviados(Int32.Parse(sequencia , System.Globalization.CultureInfo.InvariantCulture)); 
            }
            else
            {

                IncluirDocumentoAPartirDeAEnviar(sequencia);
            }

                // The form closes whether or not a document was saved, including when the file
                // dialog was cancelled.
                Close();
        }

        private void IncluirDocumentoAPartirDeAEnviar(string tag)
        {
            var culture = new System.Globalization.CultureInfo("pt-BR");
            string fileimagem = "";
            var partes = new System.Collections.ArrayList();
            var trans = new Transacoes();

            // Prefix search over the row text and its sub-items. If no row matches, nothing
            // happens and the form still closes.
            ListViewItem item = listviewdoc.FindItemWithText(tag, true, 0);
            
            if (item == null) return;
            
            // The row text is split on ";", and its second part is taken as Tpusua.
            partes = WelteTix.Configuracoes.ParseToArray(item.Text, ";");
            
            trans.Arquivo = item.Tag.ToString();
            trans.Servico = item.SubItems[1].Text.Trim();
            trans.Titulo = item.SubItems[2].Text.Trim();
            trans.Chave = item.SubItems[3].Text.Trim();
            trans.Tpusua = partes[1].ToString();
            trans.Senha = item.SubItems[4].Text.Trim();
            trans.Numdoc = item.SubItems[5].Text.Trim();
            trans.Chaveadic = item.SubItems[6].Text.Trim();
            trans.DadosOper =  item.SubItems[10].Text.Trim();
            
            // Only services "RP" and "RE" continue. The chosen PDF and these fields go to
            // SalvaDocumento.
            if (trans.Servico == "RP" | trans.Servico=="RE")
            {
                LocalizaImg.Title = "Selecione o arquivo...";
                LocalizaImg.Filter = "Arquivo Pdf(*.pdf)|*.pdf";
                LocalizaImg.ShowReadOnly = true;
                if (LocalizaImg.ShowDialog() == DialogResult.OK) { fileimagem = LocalizaImg.FileName; }
                else return;
                SalvaDocumento(trans, fileimagem);
                return;
            }

            MessageBox.Show("Apenas documentos PDF e TEXTO podem ser selecionados.", "Atenção");
            return;
        }

        private void IncluirDocumentoAPartirDeEnviados(int sequencia)
        {
            var culture = new System.Globalization.CultureInfo("pt-BR");
            string fileimagem = "";


            var transacoes = new Transacoes();

            var cmd = new ObterTransacoes(sequencia);
            // The handler fills cmd.transacoes. Null means the sequence was not found.
            _handler.Run(cmd);
            transacoes = cmd.transacoes;
            if (transacoes == null) {
                MessageBox.Show("Sequencia não encontrada.", "Atenção");
                return;
            }

            

            if (transacoes.Servico == "RP" | transacoes.Servico == "RE")
            {
                // An "RE" transaction is saved as "RP", so the new document always uses service
                // "RP".
                transacoes.Servico = "RP"; //Transforma em RP
                LocalizaImg.Title = "Selecione o arquivo...";
                LocalizaImg.Filter = "Arquivo Pdf(*.pdf)|*.pdf";
                LocalizaImg.ShowReadOnly = true;
                if (LocalizaImg.ShowDialog() == DialogResult.OK) { fileimagem = LocalizaImg.FileName; }
                else return;
                SalvaDocumento(transacoes, fileimagem);
                return;
            }

            MessageBox.Show("Apenas documentos PDF podem ser selecionados.", "Atenção");
            return;
        }


        private void SalvaDocumento(Transacoes transacoes , string fileimagem)
        {

	        var conteudo = new StringBuilder();
            var chaves = new System.Collections.ArrayList();
            var chaveadic = "";

            try
			{
				chaves = WelteTix.Configuracoes.ParseToArray(transacoes.Chaveadic, ";");

                // Rejoins the parts with ";" and no trailing separator, so parts a, b, c give
                // "a;b;c". With no parts, chaveadic stays "".
                if (chaves.Count > 0)
				{
					for (int i = 0; i <= chaves.Count - 1; i++)
					{
					    if (chaves.Count - 1 == i) { chaveadic = chaveadic + chaves[i]; }
					    else chaveadic = chaveadic + chaves[i] + ";";
					}
				}

				//Evitar erro por causa do extendion maisculo ou minusculo
				var fi = new FileInfo(fileimagem);
				// For Numdoc "123" the copy is "123-1.PDF" in the image folder. An existing file
				// of that name is overwritten, and the XML below is written as "123-1.XML" in the
				// send folder.
				fi.CopyTo(ConectaApp.DirImagem + ("\\" + transacoes.Numdoc + "-1" + ".PDF"), true);

                RetornaConteudoRP(ref conteudo, chaveadic ,transacoes);

				//Gravar arquivo XML
				WelteTix.Configuracoes.GravaLaudo(ConectaApp.DirEnvio + ("\\" + transacoes.Numdoc + "-1.XML"), conteudo , ConectaApp.ClienteAtual.Formato);

                this.Cursor = Cursors.Default;
				MessageBox.Show("Arquivo salvo com sucesso!", "Atenção");
                // Refreshes the main window after both files are written. Any exception is shown
                // instead and skips this refresh.
                frmPrincipal.GetInstance().MostraDocumento(false);

            }
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Erro - Incluir Documento");
			}
		}


        /// <summary>
        /// Builds content for service "RP" with activity type "PDF". The result and the other text
        /// fields stay empty, and the document number gets the same "-1" suffix as the files.
        /// </summary>
        private void RetornaConteudoRP(ref StringBuilder sb, string chaveadic, Transacoes transacoes)
        {
            var dadosOper = new System.Collections.ArrayList();
            var guias = new System.Collections.ArrayList();
            string tpAtiv = "PDF";
            string tpusua = "";
            string resultado = "";
            string regans = "";
            string carteira = "";

            tpusua = transacoes.Tpusua.ToString();
            dadosOper = WelteTix.Configuracoes.ParseToArray(transacoes.DadosOper, ";");

            // A non-empty DadosOper needs at least three parts: RegANS, carteira and one guide.
            // When it is empty, these stay blank and guias stays empty.
            if ((dadosOper.Count > 0))
            {
                regans = dadosOper[0].ToString();
                carteira = dadosOper[1].ToString();
                guias.Add(dadosOper[2].ToString());
            }

            // All data goes through this single call. The client's FlagCripto setting is passed
            // along, and the content is built into sb by reference.
            WelteTix.Configuracoes.MontaArquivo("RP", transacoes.Titulo, tpusua, transacoes.Chave, transacoes.Senha, transacoes.Numdoc + "-1", tpAtiv, chaveadic, resultado, "", "", "", "", regans, carteira, guias, null, ConectaApp.ClienteAtual.FlagCripto, null, ref sb);
        }

        /// <summary>
        /// Loads the XML file and returns the inner text of its first SL_TEXTO element.
        /// </summary>
        private string RetornaTextoLaudo(string filename)
        {
            var xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.Load(filename);
            return xmlDoc.GetElementsByTagName("SL_TEXTO").Item(0).InnerText;
        }
	}
}
