using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using WelteTix;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Conecta.Tests
{
    /// <summary>
    /// Prepara o Conecta.ini ao lado de WelteTix.dll com Caminho_Inst numa pasta nova, com uma
    /// cópia da base vazia SLConecta.sqlite que o build gera.
    /// </summary>
    public static class Ambiente
    {
        public static string BinPath
        {
            get { return Configuracoes.GetInifilePath(); }
        }

        public static string Novo()
        {
            // Mono: o contexto de sincronização do Windows Forms posta numa Control estática, da
            // primeira thread que o usou; cada teste pode correr noutra thread, então ela é
            // recriada nesta, para os BackgroundWorker do programa concluírem.
            FieldInfo marshal = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic);
            if (marshal != null)
            {
                Control controle = new Control();
                IntPtr handle = controle.Handle;
                marshal.SetValue(null, controle);
            }
            // A janela de abrir arquivo do Mono começa na Área de Trabalho e reclama se ela não existe.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            string pasta = Path.Combine(Path.GetTempPath(), "conecta-teste-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(pasta);
            File.Copy(Path.Combine(BinPath, "SLConecta.sqlite"), pasta + "SLConecta.sqlite");
            new Configuracoes().CorrigeConectaINI("5.42");
            string ini = Path.Combine(BinPath, "Conecta.ini");
            File.WriteAllText(ini, File.ReadAllText(ini).Replace("Caminho_Inst=" + BinPath, "Caminho_Inst=" + pasta));
            return pasta;
        }
    }
}
