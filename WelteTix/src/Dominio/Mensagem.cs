/*
 * Keeps three strings, cd_cliente, tipo_sms and ds_mensagem, in one plain object with settable
 * properties and no validation.
 */
using System.Data.SQLite;

namespace WelteTix.Dominio
{
    public class Mensagem 
    {       
        /// <summary>
        /// Starts empty, so the parameterless constructor yields empty strings rather than null.
        /// </summary>
        private string cd_cliente  = "";
        public string Cd_cliente
        {
          get{ return cd_cliente; }
          set { cd_cliente = value; }
        }

        private string tipo_sms = "";
        public string Tipo_sms
        {
          get{ return tipo_sms; }
          set { tipo_sms = value; }
        }
       

        private string ds_mensagem = "" ;
        public string Ds_mensagem
        {
          get{ return ds_mensagem; }
          set { ds_mensagem = value; }
        }

   
        public Mensagem()
        {
        }
       
        /// <summary>
        /// Arguments are stored in order: client, then type, then message. All three are strings,
        /// so a swap still compiles.
        /// </summary>
        public Mensagem(string Cliente, string Tipo, string Mensagem)
        {
            this.cd_cliente = Cliente;
            this.tipo_sms = Tipo;
            this.ds_mensagem = Mensagem;            
        }


    }
}
