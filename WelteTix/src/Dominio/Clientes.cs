/*
 * Holds one client record as plain settable properties, with no logic of its own. Initializers
 * give each text "" and each date DateTime.MinValue, so a new instance carries no null text. The
 * commands in ClientesCommands read a record through ClientesDAO by Chave, change it, and write
 * every property back.
 */
using System;

namespace WelteTix.Dominio
{
    /// <summary>
    /// Um cliente (laboratório) cadastrado: linha da tabela CLIENTE. Os textos começam vazios,
    /// pois ClientesDAO grava todas as propriedades como parâmetros.
    /// </summary>
    public class Clientes
    {
        public Clientes()
        {
        }

        /// <summary>
        /// ObterClientesPelaChave looks up the record by this value.
        /// </summary>
        public string Chave { get; set; } = "";
        public string Senha { get; set; } = "";
        public string DirEnvio { get; set; } = "";
        public string DirEnvioImagem { get; set; } = "";
        public string DirEnvioPDF { get; set; } = "";
        public string Criptografia { get; set; } = "";
        public string Formato { get; set; } = "";
        public string IdInstall { get; set; } = "";
        public string EnvioTexto { get; set; } = "";
        public string EnvioImagem { get; set; } = "";
        public string EnvioPdf { get; set; } = "";
        /// <summary>
        /// MinValue stands for no date, which matches what Conversor.ConverterParaData gives for
        /// empty or invalid text. AtualizaDataConexao overwrites it.
        /// </summary>
        public DateTime DataUltimoLog { get; set; } = DateTime.MinValue;
        public string LinhasPorPagina { get; set; } = "";
        public string NomeSMS { get; set; } = "";
        public string FlagCripto { get; set; } = "";
        public string HoraInicioSms { get; set; } = "";
        public string HoraFimSms { get; set; } = "";
        public string Site { get; set; } = "";
        public DateTime DataUltChaveCad { get; set; } = DateTime.MinValue;
        public string EnvioAutoChaveCad { get; set; } = "";
        public string EnvioAutoChaveCadSms { get; set; } = "";
        public string EnvioAutoMsgSms { get; set; } = "";
        public string EnvioAutoPath { get; set; } = "";
        public string CopiaPdf { get; set; } = "";
        public string CopiaPdfPath { get; set; } = "";
        public string SenhaProtecao { get; set; } = "";
        public string PathRecebeRespostaSms { get; set; } = "";
    }
}
