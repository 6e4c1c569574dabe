/*
 * Shows a confirmation dialog listing the documents checked in the main window's list, then
 * deletes their files from disk. On load it copies each checked row of frmPrincipal's listView1
 * into its own checked list, keeping the row's Tag, which holds a file path. Excluir deletes that
 * path for every row still checked, plus any PDF or image files tied to the row's code. It then
 * reports the count, and both buttons refresh the main list and close the dialog.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using WelteTix;
using System.IO;

namespace Conecta
{
  public class frmExcluirDoc : Form
  {
    private readonly Container components;

    internal ListView listviewEx;
    internal ColumnHeader col1;
    internal ColumnHeader col2;
    internal ColumnHeader col3;
    internal Button btnExcluir;
    internal Button btnCancelar;
    internal ColumnHeader ColumnHeader1;
    internal Label label;

    public frmExcluirDoc()
    {
      this.InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    [DebuggerStepThrough]
    private void InitializeComponent()
    {
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (frmExcluirDoc));
      this.label = new Label();
      this.listviewEx = new ListView();
      this.ColumnHeader1 = new ColumnHeader();
      this.col1 = new ColumnHeader();
      this.col2 = new ColumnHeader();
      this.col3 = new ColumnHeader();
      this.btnExcluir = new Button();
      this.btnCancelar = new Button();
      this.SuspendLayout();
      this.label.BackColor = Color.Transparent;
      this.label.Font = new Font("Trebuchet MS", 10f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.label.Location = new Point(8, 8);
      this.label.Name = "label";
      this.label.Size = new Size(584, 40);
      this.label.TabIndex = 0;
      this.label.TextAlign = ContentAlignment.MiddleCenter;
      this.listviewEx.BackColor = SystemColors.Window;
      this.listviewEx.BorderStyle = BorderStyle.FixedSingle;
      this.listviewEx.CheckBoxes = true;
      this.listviewEx.Columns.AddRange(new ColumnHeader[4]
      {
        this.ColumnHeader1,
        this.col1,
        this.col2,
        this.col3
      });
      this.listviewEx.GridLines = true;
      this.listviewEx.Location = new Point(6, 8);
      this.listviewEx.MultiSelect = false;
      this.listviewEx.Name = "listviewEx";
      this.listviewEx.Size = new Size(584, 236);
      this.listviewEx.TabIndex = 1;
      this.listviewEx.UseCompatibleStateImageBehavior = false;
      this.listviewEx.View = View.Details;
      this.ColumnHeader1.Text = "";
      this.ColumnHeader1.Width = 21;
      this.col1.Text = "Título";
      this.col1.Width = 316;
      this.col2.Text = "Chave";
      this.col2.Width = 107;
      this.col3.Text = "Cód. Documento";
      this.col3.Width = 117;
      this.btnExcluir.BackColor = SystemColors.ButtonFace;
      this.btnExcluir.Font = new Font("Trebuchet MS", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.btnExcluir.ImageAlign = ContentAlignment.MiddleLeft;
      this.btnExcluir.Location = new Point(215, 256);
      this.btnExcluir.Name = "btnExcluir";
      this.btnExcluir.Size = new Size(81, 25);
      this.btnExcluir.TabIndex = 2;
      this.btnExcluir.Text = "Excluir";
      this.btnExcluir.UseVisualStyleBackColor = true;
      this.btnExcluir.Click += new EventHandler(this.btnExcluir_Click);
      this.btnCancelar.BackColor = SystemColors.ButtonFace;
      this.btnCancelar.DialogResult = DialogResult.Cancel;
      this.btnCancelar.Font = new Font("Trebuchet MS", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.btnCancelar.ImageAlign = ContentAlignment.MiddleLeft;
      this.btnCancelar.Location = new Point(302, 256);
      this.btnCancelar.Name = "btnCancelar";
      this.btnCancelar.Size = new Size(81, 25);
      this.btnCancelar.TabIndex = 3;
      this.btnCancelar.Text = "Cancelar";
      this.btnCancelar.UseVisualStyleBackColor = true;
      this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
      this.AcceptButton = this.btnExcluir;
      this.AutoScaleBaseSize = new Size(5, 13);
      this.BackColor = SystemColors.ButtonFace;
      this.BackColor = Color.FromArgb(190, 224, 222);
      this.CancelButton = this.btnCancelar;
      this.ClientSize = new Size(598, 289);
      this.Controls.Add(this.btnCancelar);
      this.Controls.Add(this.btnExcluir);
      this.Controls.Add(this.listviewEx);
      this.Controls.Add(this.label);
      this.Icon = (Icon) componentResourceManager.GetObject("$this.Icon");
      this.MaximumSize = new Size(614, 328);
      this.MinimizeBox = false;
      this.MinimumSize = new Size(614, 328);
      this.Name = "frmExcluirDoc";
      this.ShowInTaskbar = false;
      this.SizeGripStyle = SizeGripStyle.Show;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "Excluir Documento";
      this.Load += new EventHandler(this.frmExcluirDoc_Load);
      this.ResumeLayout(false);
    }

    private void frmExcluirDoc_Load(object sender, EventArgs e)
    {
      int quantidade = 0;
      foreach (ListViewItem listViewItem in frmPrincipal.GetInstance().listView1.Items)
      {
        if (listViewItem.Checked)
        {
          // The empty first column carries the checkbox. The main list's columns 2, 3, 5 and 1
          // become SubItems 1 to 4 here, which is why btnExcluir_Click reads the document code
          // from SubItems[3] and the type code from SubItems[4].
          ListViewItem listItem = this.listviewEx.Items.Add("");
          listItem.SubItems.Add(listViewItem.SubItems[2]);
          listItem.SubItems.Add(listViewItem.SubItems[3]);
          listItem.SubItems.Add(listViewItem.SubItems[5]);
          listItem.SubItems.Add(listViewItem.SubItems[1]);
          listItem.Checked = true;
          listItem.Tag = listViewItem.Tag;
          ++quantidade;
        }
      }
      // Only a count of exactly one gets the singular wording; zero falls into the plural branch.
      if (quantidade == 1)
        this.label.Text = "Confirma a exclusão de " + quantidade.ToString() + " documento listado abaixo ?";
      else
        this.label.Text = "Confirma a exclusão dos " + quantidade.ToString() + " documentos listados abaixo ?";
    }

    private void btnCancelar_Click(object sender, EventArgs e)
    {
        // Cancel refreshes the main window the same way a finished deletion does before closing.
        frmPrincipal.GetInstance().MostraDocumento(false);
        frmPrincipal.GetInstance().listView1.Refresh();
        this.Close();
    }

    private void btnExcluir_Click(object sender, EventArgs e)
    {
      int quantidade = 0;
      // Rows the user unchecks in this dialog are skipped entirely. File.Delete does not fail on a
      // missing file, so such rows still count. Any other failure throws out of the loop, leaving
      // earlier deletions done and showing no message.
      foreach (ListViewItem listViewItem in this.listviewEx.Items)
      {
        if (listViewItem.Checked)
        {
            File.Delete(listViewItem.Tag.ToString());
          ++quantidade;
        }
        // SubItems[4] holds the main list's column 1, a type code. "RP" removes one PDF named by
        // the document code; "RI" removes every image file whose name starts with that code + "$".
        if (listViewItem.Checked && listViewItem.SubItems[4].Text == "RP")
          File.Delete(ConectaApp.DirImagem + "\\" + listViewItem.SubItems[3].Text + ".PDF");
        if (listViewItem.Checked && listViewItem.SubItems[4].Text == "RI")
        {
            string codigoDoc = listViewItem.SubItems[3].Text;
            ExcluiImagem(codigoDoc);
        }
      }
      if (quantidade == 1)
        MessageBox.Show("Foi excluído " + quantidade.ToString() + " documento com sucesso.", "Excluir Documentos - Sucesso!");
      else
        MessageBox.Show("Foram excluídos " + quantidade.ToString() + " documentos com sucesso.", "Excluir Documentos - Sucesso!");

        frmPrincipal.GetInstance().MostraDocumento(false);
        frmPrincipal.GetInstance().listView1.Refresh();
        this.Close();
    }

    /// <summary>
    /// Scans only the files directly inside DirImagem, not its subfolders.
    /// </summary>
    internal static void ExcluiImagem(string codigoDoc)
    {
      string dirImagem = ConectaApp.DirImagem;
      foreach (string file in Directory.GetFiles(dirImagem))
      {
        // The substring skips the directory and one separator, so DirImagem must not end in a
        // separator. The document's images are named code + "$" + original name, so only names
        // starting with that prefix are deleted.
        if (file.Substring(dirImagem.Length + 1, file.Length - dirImagem.Length - 1).IndexOf(codigoDoc + "$") == 0)
          File.Delete(file);
      }
    }
  }
}
