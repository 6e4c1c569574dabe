namespace WelteTix.servidorsline {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.Data;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4161.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="envioservidorSoap", Namespace="http://localhost/bancoresultados/EnvioServidor/Envio")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DictionaryEntry[]))]
    public class envioservidor : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback AutenticacaoOperationCompleted;
        
        private System.Threading.SendOrPostCallback AutenticacaoParmOperationCompleted;
        
        private System.Threading.SendOrPostCallback AutenticacaoParmJSONOperationCompleted;
        
        private System.Threading.SendOrPostCallback PegaParmPosmsOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsereLaudoOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsereLaudoTamanhoOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsereLaudoCompressOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsereLaudoCompressDtRealOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsereLaudoCompressDtRealOperOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsereLaudoCompressDtRealOperExameOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsereLaudoVersao500OperationCompleted;
        
        private System.Threading.SendOrPostCallback InsereLaudoResultadoAbertoOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsereLaudoVersao550OperationCompleted;
        
        private System.Threading.SendOrPostCallback BuscaTransacoesDocumentoOperationCompleted;
        
        private System.Threading.SendOrPostCallback BuscaListaPacientesDoClienteOperationCompleted;
        
        private System.Threading.SendOrPostCallback atualizaVersaoClienteOperationCompleted;
        
        private System.Threading.SendOrPostCallback verificarVersaoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getVersaoConectaOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback ManutencaoChavePermOperationCompleted;
        
        private System.Threading.SendOrPostCallback BeginUploadFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadChunkOperationCompleted;
        
        private System.Threading.SendOrPostCallback EndUploadFileOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;
        
        public envioservidor() {
            this.Url = global::WelteTix.Properties.Settings.Default.WelteTix_servidorsline_envioservidor;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event AutenticacaoCompletedEventHandler AutenticacaoCompleted;
        
        public event AutenticacaoParmCompletedEventHandler AutenticacaoParmCompleted;
        
        public event AutenticacaoParmJSONCompletedEventHandler AutenticacaoParmJSONCompleted;
        
        public event PegaParmPosmsCompletedEventHandler PegaParmPosmsCompleted;
        
        public event InsereLaudoCompletedEventHandler InsereLaudoCompleted;
        
        public event InsereLaudoTamanhoCompletedEventHandler InsereLaudoTamanhoCompleted;
        
        public event InsereLaudoCompressCompletedEventHandler InsereLaudoCompressCompleted;
        
        public event InsereLaudoCompressDtRealCompletedEventHandler InsereLaudoCompressDtRealCompleted;
        
        public event InsereLaudoCompressDtRealOperCompletedEventHandler InsereLaudoCompressDtRealOperCompleted;
        
        public event InsereLaudoCompressDtRealOperExameCompletedEventHandler InsereLaudoCompressDtRealOperExameCompleted;
        
        public event InsereLaudoVersao500CompletedEventHandler InsereLaudoVersao500Completed;
        
        public event InsereLaudoResultadoAbertoCompletedEventHandler InsereLaudoResultadoAbertoCompleted;
        
        public event InsereLaudoVersao550CompletedEventHandler InsereLaudoVersao550Completed;
        
        public event BuscaTransacoesDocumentoCompletedEventHandler BuscaTransacoesDocumentoCompleted;
        
        public event BuscaListaPacientesDoClienteCompletedEventHandler BuscaListaPacientesDoClienteCompleted;
        
        public event atualizaVersaoClienteCompletedEventHandler atualizaVersaoClienteCompleted;
        
        public event verificarVersaoCompletedEventHandler verificarVersaoCompleted;
        
        public event getVersaoConectaCompletedEventHandler getVersaoConectaCompleted;
        
        public event UploadFileCompletedEventHandler UploadFileCompleted;
        
        public event ManutencaoChavePermCompletedEventHandler ManutencaoChavePermCompleted;
        
        public event BeginUploadFileCompletedEventHandler BeginUploadFileCompleted;
        
        public event UploadChunkCompletedEventHandler UploadChunkCompleted;
        
        public event EndUploadFileCompletedEventHandler EndUploadFileCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/bancoresultados/EnvioServidor/Envio/Autenticacao", RequestNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", ResponseNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Autenticacao(string strCliente, string strSenha, string strSenhaAntiga, ref string strCripto) {
            object[] results = this.Invoke("Autenticacao", new object[] {
                        strCliente,
                        strSenha,
                        strSenhaAntiga,
                        strCripto});
            strCripto = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginAutenticacao(string strCliente, string strSenha, string strSenhaAntiga, string strCripto, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Autenticacao", new object[] {
                        strCliente,
                        strSenha,
                        strSenhaAntiga,
                        strCripto}, callback, asyncState);
        }
        
        public string EndAutenticacao(System.IAsyncResult asyncResult, out string strCripto) {
            object[] results = this.EndInvoke(asyncResult);
            strCripto = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        public void AutenticacaoAsync(string strCliente, string strSenha, string strSenhaAntiga, string strCripto) {
            this.AutenticacaoAsync(strCliente, strSenha, strSenhaAntiga, strCripto, null);
        }
        
        public void AutenticacaoAsync(string strCliente, string strSenha, string strSenhaAntiga, string strCripto, object userState) {
            if ((this.AutenticacaoOperationCompleted == null)) {
                this.AutenticacaoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAutenticacaoOperationCompleted);
            }
            this.InvokeAsync("Autenticacao", new object[] {
                        strCliente,
                        strSenha,
                        strSenhaAntiga,
                        strCripto}, this.AutenticacaoOperationCompleted, userState);
        }
        
        private void OnAutenticacaoOperationCompleted(object arg) {
            if ((this.AutenticacaoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AutenticacaoCompleted(this, new AutenticacaoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/bancoresultados/EnvioServidor/Envio/AutenticacaoParm", RequestNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", ResponseNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AutenticacaoParm(string strCliente, string strSenha, string strSenhaAntiga, ref string strCripto, [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)] ref DictionaryEntry[] parms) {
            object[] results = this.Invoke("AutenticacaoParm", new object[] {
                        strCliente,
                        strSenha,
                        strSenhaAntiga,
                        strCripto,
                        parms});
            strCripto = ((string)(results[1]));
            parms = ((DictionaryEntry[])(results[2]));
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginAutenticacaoParm(string strCliente, string strSenha, string strSenhaAntiga, string strCripto, DictionaryEntry[] parms, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AutenticacaoParm", new object[] {
                        strCliente,
                        strSenha,
                        strSenhaAntiga,
                        strCripto,
                        parms}, callback, asyncState);
        }
        
        public string EndAutenticacaoParm(System.IAsyncResult asyncResult, out string strCripto, out DictionaryEntry[] parms) {
            object[] results = this.EndInvoke(asyncResult);
            strCripto = ((string)(results[1]));
            parms = ((DictionaryEntry[])(results[2]));
            return ((string)(results[0]));
        }
        
        public void AutenticacaoParmAsync(string strCliente, string strSenha, string strSenhaAntiga, string strCripto, DictionaryEntry[] parms) {
            this.AutenticacaoParmAsync(strCliente, strSenha, strSenhaAntiga, strCripto, parms, null);
        }
        
        public void AutenticacaoParmAsync(string strCliente, string strSenha, string strSenhaAntiga, string strCripto, DictionaryEntry[] parms, object userState) {
            if ((this.AutenticacaoParmOperationCompleted == null)) {
                this.AutenticacaoParmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAutenticacaoParmOperationCompleted);
            }
            this.InvokeAsync("AutenticacaoParm", new object[] {
                        strCliente,
                        strSenha,
                        strSenhaAntiga,
                        strCripto,
                        parms}, this.AutenticacaoParmOperationCompleted, userState);
        }
        
        private void OnAutenticacaoParmOperationCompleted(object arg) {
            if ((this.AutenticacaoParmCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AutenticacaoParmCompleted(this, new AutenticacaoParmCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/bancoresultados/EnvioServidor/Envio/AutenticacaoParmJSON", RequestNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", ResponseNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AutenticacaoParmJSON(string strCliente, string strSenha, ref string strCripto, ref string parmjson) {
            object[] results = this.Invoke("AutenticacaoParmJSON", new object[] {
                        strCliente,
                        strSenha,
                        strCripto,
                        parmjson});
            strCripto = ((string)(results[1]));
            parmjson = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginAutenticacaoParmJSON(string strCliente, string strSenha, string strCripto, string parmjson, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AutenticacaoParmJSON", new object[] {
                        strCliente,
                        strSenha,
                        strCripto,
                        parmjson}, callback, asyncState);
        }
        
        public string EndAutenticacaoParmJSON(System.IAsyncResult asyncResult, out string strCripto, out string parmjson) {
            object[] results = this.EndInvoke(asyncResult);
            strCripto = ((string)(results[1]));
            parmjson = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        public void AutenticacaoParmJSONAsync(string strCliente, string strSenha, string strCripto, string parmjson) {
            this.AutenticacaoParmJSONAsync(strCliente, strSenha, strCripto, parmjson, null);
        }
        
        public void AutenticacaoParmJSONAsync(string strCliente, string strSenha, string strCripto, string parmjson, object userState) {
            if ((this.AutenticacaoParmJSONOperationCompleted == null)) {
                this.AutenticacaoParmJSONOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAutenticacaoParmJSONOperationCompleted);
            }
            this.InvokeAsync("AutenticacaoParmJSON", new object[] {
                        strCliente,
                        strSenha,
                        strCripto,
                        parmjson}, this.AutenticacaoParmJSONOperationCompleted, userState);
        }
        
        private void OnAutenticacaoParmJSONOperationCompleted(object arg) {
            if ((this.AutenticacaoParmJSONCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AutenticacaoParmJSONCompleted(this, new AutenticacaoParmJSONCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/bancoresultados/EnvioServidor/Envio/PegaParmPosms", RequestNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", ResponseNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool PegaParmPosms(string strCripto, [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)] ref DictionaryEntry[] listaparm, ref string erro) {
            object[] results = this.Invoke("PegaParmPosms", new object[] {
                        strCripto,
                        listaparm,
                        erro});
            listaparm = ((DictionaryEntry[])(results[1]));
            erro = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginPegaParmPosms(string strCripto, DictionaryEntry[] listaparm, string erro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PegaParmPosms", new object[] {
                        strCripto,
                        listaparm,
                        erro}, callback, asyncState);
        }
        
        public bool EndPegaParmPosms(System.IAsyncResult asyncResult, out DictionaryEntry[] listaparm, out string erro) {
            object[] results = this.EndInvoke(asyncResult);
            listaparm = ((DictionaryEntry[])(results[1]));
            erro = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        public void PegaParmPosmsAsync(string strCripto, DictionaryEntry[] listaparm, string erro) {
            this.PegaParmPosmsAsync(strCripto, listaparm, erro, null);
        }
        
        public void PegaParmPosmsAsync(string strCripto, DictionaryEntry[] listaparm, string erro, object userState) {
            if ((this.PegaParmPosmsOperationCompleted == null)) {
                this.PegaParmPosmsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPegaParmPosmsOperationCompleted);
            }
            this.InvokeAsync("PegaParmPosms", new object[] {
                        strCripto,
                        listaparm,
                        erro}, this.PegaParmPosmsOperationCompleted, userState);
        }
        
        private void OnPegaParmPosmsOperationCompleted(object arg) {
            if ((this.PegaParmPosmsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PegaParmPosmsCompleted(this, new PegaParmPosmsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/bancoresultados/EnvioServidor/Envio/InsereLaudo", RequestNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", ResponseNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsereLaudo(string strCripto, string[] strChaves, string strSenha, string strCdLaudo, string strServico, string strTitulo, string strFormatacao, string strTexto, string idInst, ref string strErro) {
            object[] results = this.Invoke("InsereLaudo", new object[] {
                        strCripto,
                        strChaves,
                        strSenha,
                        strCdLaudo,
                        strServico,
                        strTitulo,
                        strFormatacao,
                        strTexto,
                        idInst,
                        strErro});
            strErro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginInsereLaudo(string strCripto, string[] strChaves, string strSenha, string strCdLaudo, string strServico, string strTitulo, string strFormatacao, string strTexto, string idInst, string strErro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsereLaudo", new object[] {
                        strCripto,
                        strChaves,
                        strSenha,
                        strCdLaudo,
                        strServico,
                        strTitulo,
                        strFormatacao,
                        strTexto,
                        idInst,
                        strErro}, callback, asyncState);
        }
        
        public bool EndInsereLaudo(System.IAsyncResult asyncResult, out string strErro) {
            object[] results = this.EndInvoke(asyncResult);
            strErro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void InsereLaudoAsync(string strCripto, string[] strChaves, string strSenha, string strCdLaudo, string strServico, string strTitulo, string strFormatacao, string strTexto, string idInst, string strErro) {
            this.InsereLaudoAsync(strCripto, strChaves, strSenha, strCdLaudo, strServico, strTitulo, strFormatacao, strTexto, idInst, strErro, null);
        }
        
        public void InsereLaudoAsync(string strCripto, string[] strChaves, string strSenha, string strCdLaudo, string strServico, string strTitulo, string strFormatacao, string strTexto, string idInst, string strErro, object userState) {
            if ((this.InsereLaudoOperationCompleted == null)) {
                this.InsereLaudoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsereLaudoOperationCompleted);
            }
            this.InvokeAsync("InsereLaudo", new object[] {
                        strCripto,
                        strChaves,
                        strSenha,
                        strCdLaudo,
                        strServico,
                        strTitulo,
                        strFormatacao,
                        strTexto,
                        idInst,
                        strErro}, this.InsereLaudoOperationCompleted, userState);
        }
        
        private void OnInsereLaudoOperationCompleted(object arg) {
            if ((this.InsereLaudoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsereLaudoCompleted(this, new InsereLaudoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/bancoresultados/EnvioServidor/Envio/InsereLaudoTamanho", RequestNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", ResponseNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsereLaudoTamanho(string strCripto, string[] strChaves, string strSenha, string strCdLaudo, string strServico, string strTitulo, string strFormatacao, string strTexto, string idInst, int tamanhoArq, char tpUsu, ref string strErro) {
            object[] results = this.Invoke("InsereLaudoTamanho", new object[] {
                        strCripto,
                        strChaves,
                        strSenha,
                        strCdLaudo,
                        strServico,
                        strTitulo,
                        strFormatacao,
                        strTexto,
                        idInst,
                        tamanhoArq,
                        tpUsu,
                        strErro});
            strErro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginInsereLaudoTamanho(string strCripto, string[] strChaves, string strSenha, string strCdLaudo, string strServico, string strTitulo, string strFormatacao, string strTexto, string idInst, int tamanhoArq, char tpUsu, string strErro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsereLaudoTamanho", new object[] {
                        strCripto,
                        strChaves,
                        strSenha,
                        strCdLaudo,
                        strServico,
                        strTitulo,
                        strFormatacao,
                        strTexto,
                        idInst,
                        tamanhoArq,
                        tpUsu,
                        strErro}, callback, asyncState);
        }
        
        public bool EndInsereLaudoTamanho(System.IAsyncResult asyncResult, out string strErro) {
            object[] results = this.EndInvoke(asyncResult);
            strErro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void InsereLaudoTamanhoAsync(string strCripto, string[] strChaves, string strSenha, string strCdLaudo, string strServico, string strTitulo, string strFormatacao, string strTexto, string idInst, int tamanhoArq, char tpUsu, string strErro) {
            this.InsereLaudoTamanhoAsync(strCripto, strChaves, strSenha, strCdLaudo, strServico, strTitulo, strFormatacao, strTexto, idInst, tamanhoArq, tpUsu, strErro, null);
        }
        
        public void InsereLaudoTamanhoAsync(string strCripto, string[] strChaves, string strSenha, string strCdLaudo, string strServico, string strTitulo, string strFormatacao, string strTexto, string idInst, int tamanhoArq, char tpUsu, string strErro, object userState) {
            if ((this.InsereLaudoTamanhoOperationCompleted == null)) {
                this.InsereLaudoTamanhoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsereLaudoTamanhoOperationCompleted);
            }
            this.InvokeAsync("InsereLaudoTamanho", new object[] {
                        strCripto,
                        strChaves,
                        strSenha,
                        strCdLaudo,
                        strServico,
                        strTitulo,
                        strFormatacao,
                        strTexto,
                        idInst,
                        tamanhoArq,
                        tpUsu,
                        strErro}, this.InsereLaudoTamanhoOperationCompleted, userState);
        }
        
        private void OnInsereLaudoTamanhoOperationCompleted(object arg) {
            if ((this.InsereLaudoTamanhoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsereLaudoTamanhoCompleted(this, new InsereLaudoTamanhoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/bancoresultados/EnvioServidor/Envio/InsereLaudoCompress", RequestNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", ResponseNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsereLaudoCompress(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, ref string Erro) {
            object[] results = this.Invoke("InsereLaudoCompress", new object[] {
                        Cripto,
                        Chaves,
                        Senha,
                        CdLaudo,
                        Servico,
                        Titulo,
                        Formatacao,
                        textoCompress,
                        idInst,
                        tamanhoArq,
                        tpUsu,
                        Erro});
            Erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginInsereLaudoCompress(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, string Erro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsereLaudoCompress", new object[] {
                        Cripto,
                        Chaves,
                        Senha,
                        CdLaudo,
                        Servico,
                        Titulo,
                        Formatacao,
                        textoCompress,
                        idInst,
                        tamanhoArq,
                        tpUsu,
                        Erro}, callback, asyncState);
        }
        
        public bool EndInsereLaudoCompress(System.IAsyncResult asyncResult, out string Erro) {
            object[] results = this.EndInvoke(asyncResult);
            Erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void InsereLaudoCompressAsync(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, string Erro) {
            this.InsereLaudoCompressAsync(Cripto, Chaves, Senha, CdLaudo, Servico, Titulo, Formatacao, textoCompress, idInst, tamanhoArq, tpUsu, Erro, null);
        }
        
        public void InsereLaudoCompressAsync(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, string Erro, object userState) {
            if ((this.InsereLaudoCompressOperationCompleted == null)) {
                this.InsereLaudoCompressOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsereLaudoCompressOperationCompleted);
            }
            this.InvokeAsync("InsereLaudoCompress", new object[] {
                        Cripto,
                        Chaves,
                        Senha,
                        CdLaudo,
                        Servico,
                        Titulo,
                        Formatacao,
                        textoCompress,
                        idInst,
                        tamanhoArq,
                        tpUsu,
                        Erro}, this.InsereLaudoCompressOperationCompleted, userState);
        }
        
        private void OnInsereLaudoCompressOperationCompleted(object arg) {
            if ((this.InsereLaudoCompressCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsereLaudoCompressCompleted(this, new InsereLaudoCompressCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/bancoresultados/EnvioServidor/Envio/InsereLaudoCompressDtReal", RequestNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", ResponseNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsereLaudoCompressDtReal(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, string dtReal, ref string Erro) {
            object[] results = this.Invoke("InsereLaudoCompressDtReal", new object[] {
                        Cripto,
                        Chaves,
                        Senha,
                        CdLaudo,
                        Servico,
                        Titulo,
                        Formatacao,
                        textoCompress,
                        idInst,
                        tamanhoArq,
                        tpUsu,
                        dtReal,
                        Erro});
            Erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginInsereLaudoCompressDtReal(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, string dtReal, string Erro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsereLaudoCompressDtReal", new object[] {
                        Cripto,
                        Chaves,
                        Senha,
                        CdLaudo,
                        Servico,
                        Titulo,
                        Formatacao,
                        textoCompress,
                        idInst,
                        tamanhoArq,
                        tpUsu,
                        dtReal,
                        Erro}, callback, asyncState);
        }
        
        public bool EndInsereLaudoCompressDtReal(System.IAsyncResult asyncResult, out string Erro) {
            object[] results = this.EndInvoke(asyncResult);
            Erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void InsereLaudoCompressDtRealAsync(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, string dtReal, string Erro) {
            this.InsereLaudoCompressDtRealAsync(Cripto, Chaves, Senha, CdLaudo, Servico, Titulo, Formatacao, textoCompress, idInst, tamanhoArq, tpUsu, dtReal, Erro, null);
        }
        
        public void InsereLaudoCompressDtRealAsync(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, string dtReal, string Erro, object userState) {
            if ((this.InsereLaudoCompressDtRealOperationCompleted == null)) {
                this.InsereLaudoCompressDtRealOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsereLaudoCompressDtRealOperationCompleted);
            }
            this.InvokeAsync("InsereLaudoCompressDtReal", new object[] {
                        Cripto,
                        Chaves,
                        Senha,
                        CdLaudo,
                        Servico,
                        Titulo,
                        Formatacao,
                        textoCompress,
                        idInst,
                        tamanhoArq,
                        tpUsu,
                        dtReal,
                        Erro}, this.InsereLaudoCompressDtRealOperationCompleted, userState);
        }
        
        private void OnInsereLaudoCompressDtRealOperationCompleted(object arg) {
            if ((this.InsereLaudoCompressDtRealCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsereLaudoCompressDtRealCompleted(this, new InsereLaudoCompressDtRealCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/bancoresultados/EnvioServidor/Envio/InsereLaudoCompressDtRealOper", RequestNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", ResponseNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsereLaudoCompressDtRealOper(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, string dtReal, string regAns, string numCarteira, string[] numGuia, ref string Erro) {
            object[] results = this.Invoke("InsereLaudoCompressDtRealOper", new object[] {
                        Cripto,
                        Chaves,
                        Senha,
                        CdLaudo,
                        Servico,
                        Titulo,
                        Formatacao,
                        textoCompress,
                        idInst,
                        tamanhoArq,
                        tpUsu,
                        dtReal,
                        regAns,
                        numCarteira,
                        numGuia,
                        Erro});
            Erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginInsereLaudoCompressDtRealOper(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, string dtReal, string regAns, string numCarteira, string[] numGuia, string Erro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsereLaudoCompressDtRealOper", new object[] {
                        Cripto,
                        Chaves,
                        Senha,
                        CdLaudo,
                        Servico,
                        Titulo,
                        Formatacao,
                        textoCompress,
                        idInst,
                        tamanhoArq,
                        tpUsu,
                        dtReal,
                        regAns,
                        numCarteira,
                        numGuia,
                        Erro}, callback, asyncState);
        }
        
        public bool EndInsereLaudoCompressDtRealOper(System.IAsyncResult asyncResult, out string Erro) {
            object[] results = this.EndInvoke(asyncResult);
            Erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void InsereLaudoCompressDtRealOperAsync(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, string dtReal, string regAns, string numCarteira, string[] numGuia, string Erro) {
            this.InsereLaudoCompressDtRealOperAsync(Cripto, Chaves, Senha, CdLaudo, Servico, Titulo, Formatacao, textoCompress, idInst, tamanhoArq, tpUsu, dtReal, regAns, numCarteira, numGuia, Erro, null);
        }
        
        public void InsereLaudoCompressDtRealOperAsync(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, string dtReal, string regAns, string numCarteira, string[] numGuia, string Erro, object userState) {
            if ((this.InsereLaudoCompressDtRealOperOperationCompleted == null)) {
                this.InsereLaudoCompressDtRealOperOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsereLaudoCompressDtRealOperOperationCompleted);
            }
            this.InvokeAsync("InsereLaudoCompressDtRealOper", new object[] {
                        Cripto,
                        Chaves,
                        Senha,
                        CdLaudo,
                        Servico,
                        Titulo,
                        Formatacao,
                        textoCompress,
                        idInst,
                        tamanhoArq,
                        tpUsu,
                        dtReal,
                        regAns,
                        numCarteira,
                        numGuia,
                        Erro}, this.InsereLaudoCompressDtRealOperOperationCompleted, userState);
        }
        
        private void OnInsereLaudoCompressDtRealOperOperationCompleted(object arg) {
            if ((this.InsereLaudoCompressDtRealOperCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsereLaudoCompressDtRealOperCompleted(this, new InsereLaudoCompressDtRealOperCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/bancoresultados/EnvioServidor/Envio/InsereLaudoCompressDtRealOperExame", RequestNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", ResponseNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsereLaudoCompressDtRealOperExame(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, string dtReal, string regAns, string numCarteira, string[] numGuia, string[] exameGuia, ref string Erro) {
            object[] results = this.Invoke("InsereLaudoCompressDtRealOperExame", new object[] {
                        Cripto,
                        Chaves,
                        Senha,
                        CdLaudo,
                        Servico,
                        Titulo,
                        Formatacao,
                        textoCompress,
                        idInst,
                        tamanhoArq,
                        tpUsu,
                        dtReal,
                        regAns,
                        numCarteira,
                        numGuia,
                        exameGuia,
                        Erro});
            Erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginInsereLaudoCompressDtRealOperExame(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, string dtReal, string regAns, string numCarteira, string[] numGuia, string[] exameGuia, string Erro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsereLaudoCompressDtRealOperExame", new object[] {
                        Cripto,
                        Chaves,
                        Senha,
                        CdLaudo,
                        Servico,
                        Titulo,
                        Formatacao,
                        textoCompress,
                        idInst,
                        tamanhoArq,
                        tpUsu,
                        dtReal,
                        regAns,
                        numCarteira,
                        numGuia,
                        exameGuia,
                        Erro}, callback, asyncState);
        }
        
        public bool EndInsereLaudoCompressDtRealOperExame(System.IAsyncResult asyncResult, out string Erro) {
            object[] results = this.EndInvoke(asyncResult);
            Erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void InsereLaudoCompressDtRealOperExameAsync(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, string dtReal, string regAns, string numCarteira, string[] numGuia, string[] exameGuia, string Erro) {
            this.InsereLaudoCompressDtRealOperExameAsync(Cripto, Chaves, Senha, CdLaudo, Servico, Titulo, Formatacao, textoCompress, idInst, tamanhoArq, tpUsu, dtReal, regAns, numCarteira, numGuia, exameGuia, Erro, null);
        }
        
        public void InsereLaudoCompressDtRealOperExameAsync(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, string dtReal, string regAns, string numCarteira, string[] numGuia, string[] exameGuia, string Erro, object userState) {
            if ((this.InsereLaudoCompressDtRealOperExameOperationCompleted == null)) {
                this.InsereLaudoCompressDtRealOperExameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsereLaudoCompressDtRealOperExameOperationCompleted);
            }
            this.InvokeAsync("InsereLaudoCompressDtRealOperExame", new object[] {
                        Cripto,
                        Chaves,
                        Senha,
                        CdLaudo,
                        Servico,
                        Titulo,
                        Formatacao,
                        textoCompress,
                        idInst,
                        tamanhoArq,
                        tpUsu,
                        dtReal,
                        regAns,
                        numCarteira,
                        numGuia,
                        exameGuia,
                        Erro}, this.InsereLaudoCompressDtRealOperExameOperationCompleted, userState);
        }
        
        private void OnInsereLaudoCompressDtRealOperExameOperationCompleted(object arg) {
            if ((this.InsereLaudoCompressDtRealOperExameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsereLaudoCompressDtRealOperExameCompleted(this, new InsereLaudoCompressDtRealOperExameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/bancoresultados/EnvioServidor/Envio/InsereLaudoVersao500", RequestNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", ResponseNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsereLaudoVersao500(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, string dtReal, string regAns, string numCarteira, string[] numGuia, string[] exameGuia, string examesJson, ref string Erro) {
            object[] results = this.Invoke("InsereLaudoVersao500", new object[] {
                        Cripto,
                        Chaves,
                        Senha,
                        CdLaudo,
                        Servico,
                        Titulo,
                        Formatacao,
                        textoCompress,
                        idInst,
                        tamanhoArq,
                        tpUsu,
                        dtReal,
                        regAns,
                        numCarteira,
                        numGuia,
                        exameGuia,
                        examesJson,
                        Erro});
            Erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginInsereLaudoVersao500(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, string dtReal, string regAns, string numCarteira, string[] numGuia, string[] exameGuia, string examesJson, string Erro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsereLaudoVersao500", new object[] {
                        Cripto,
                        Chaves,
                        Senha,
                        CdLaudo,
                        Servico,
                        Titulo,
                        Formatacao,
                        textoCompress,
                        idInst,
                        tamanhoArq,
                        tpUsu,
                        dtReal,
                        regAns,
                        numCarteira,
                        numGuia,
                        exameGuia,
                        examesJson,
                        Erro}, callback, asyncState);
        }
        
        public bool EndInsereLaudoVersao500(System.IAsyncResult asyncResult, out string Erro) {
            object[] results = this.EndInvoke(asyncResult);
            Erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void InsereLaudoVersao500Async(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, string dtReal, string regAns, string numCarteira, string[] numGuia, string[] exameGuia, string examesJson, string Erro) {
            this.InsereLaudoVersao500Async(Cripto, Chaves, Senha, CdLaudo, Servico, Titulo, Formatacao, textoCompress, idInst, tamanhoArq, tpUsu, dtReal, regAns, numCarteira, numGuia, exameGuia, examesJson, Erro, null);
        }
        
        public void InsereLaudoVersao500Async(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, string dtReal, string regAns, string numCarteira, string[] numGuia, string[] exameGuia, string examesJson, string Erro, object userState) {
            if ((this.InsereLaudoVersao500OperationCompleted == null)) {
                this.InsereLaudoVersao500OperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsereLaudoVersao500OperationCompleted);
            }
            this.InvokeAsync("InsereLaudoVersao500", new object[] {
                        Cripto,
                        Chaves,
                        Senha,
                        CdLaudo,
                        Servico,
                        Titulo,
                        Formatacao,
                        textoCompress,
                        idInst,
                        tamanhoArq,
                        tpUsu,
                        dtReal,
                        regAns,
                        numCarteira,
                        numGuia,
                        exameGuia,
                        examesJson,
                        Erro}, this.InsereLaudoVersao500OperationCompleted, userState);
        }
        
        private void OnInsereLaudoVersao500OperationCompleted(object arg) {
            if ((this.InsereLaudoVersao500Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsereLaudoVersao500Completed(this, new InsereLaudoVersao500CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/bancoresultados/EnvioServidor/Envio/InsereLaudoResultadoAberto", RequestNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", ResponseNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsereLaudoResultadoAberto(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, string dtReal, string regAns, string numCarteira, string[] numGuia, string[] exameGuia, string examesJson, string laudoAberto, string tipoLA, ref string Erro) {
            object[] results = this.Invoke("InsereLaudoResultadoAberto", new object[] {
                        Cripto,
                        Chaves,
                        Senha,
                        CdLaudo,
                        Servico,
                        Titulo,
                        Formatacao,
                        textoCompress,
                        idInst,
                        tamanhoArq,
                        tpUsu,
                        dtReal,
                        regAns,
                        numCarteira,
                        numGuia,
                        exameGuia,
                        examesJson,
                        laudoAberto,
                        tipoLA,
                        Erro});
            Erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginInsereLaudoResultadoAberto(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, string dtReal, string regAns, string numCarteira, string[] numGuia, string[] exameGuia, string examesJson, string laudoAberto, string tipoLA, string Erro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsereLaudoResultadoAberto", new object[] {
                        Cripto,
                        Chaves,
                        Senha,
                        CdLaudo,
                        Servico,
                        Titulo,
                        Formatacao,
                        textoCompress,
                        idInst,
                        tamanhoArq,
                        tpUsu,
                        dtReal,
                        regAns,
                        numCarteira,
                        numGuia,
                        exameGuia,
                        examesJson,
                        laudoAberto,
                        tipoLA,
                        Erro}, callback, asyncState);
        }
        
        public bool EndInsereLaudoResultadoAberto(System.IAsyncResult asyncResult, out string Erro) {
            object[] results = this.EndInvoke(asyncResult);
            Erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void InsereLaudoResultadoAbertoAsync(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, string dtReal, string regAns, string numCarteira, string[] numGuia, string[] exameGuia, string examesJson, string laudoAberto, string tipoLA, string Erro) {
            this.InsereLaudoResultadoAbertoAsync(Cripto, Chaves, Senha, CdLaudo, Servico, Titulo, Formatacao, textoCompress, idInst, tamanhoArq, tpUsu, dtReal, regAns, numCarteira, numGuia, exameGuia, examesJson, laudoAberto, tipoLA, Erro, null);
        }
        
        public void InsereLaudoResultadoAbertoAsync(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, string dtReal, string regAns, string numCarteira, string[] numGuia, string[] exameGuia, string examesJson, string laudoAberto, string tipoLA, string Erro, object userState) {
            if ((this.InsereLaudoResultadoAbertoOperationCompleted == null)) {
                this.InsereLaudoResultadoAbertoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsereLaudoResultadoAbertoOperationCompleted);
            }
            this.InvokeAsync("InsereLaudoResultadoAberto", new object[] {
                        Cripto,
                        Chaves,
                        Senha,
                        CdLaudo,
                        Servico,
                        Titulo,
                        Formatacao,
                        textoCompress,
                        idInst,
                        tamanhoArq,
                        tpUsu,
                        dtReal,
                        regAns,
                        numCarteira,
                        numGuia,
                        exameGuia,
                        examesJson,
                        laudoAberto,
                        tipoLA,
                        Erro}, this.InsereLaudoResultadoAbertoOperationCompleted, userState);
        }
        
        private void OnInsereLaudoResultadoAbertoOperationCompleted(object arg) {
            if ((this.InsereLaudoResultadoAbertoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsereLaudoResultadoAbertoCompleted(this, new InsereLaudoResultadoAbertoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/bancoresultados/EnvioServidor/Envio/InsereLaudoVersao550", RequestNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", ResponseNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsereLaudoVersao550(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, string dtReal, string regAns, string numCarteira, string[] numGuia, string[] exameGuia, string examesJson, string laudoAberto, string tipoLA, string fileHandler, ref string Erro) {
            object[] results = this.Invoke("InsereLaudoVersao550", new object[] {
                        Cripto,
                        Chaves,
                        Senha,
                        CdLaudo,
                        Servico,
                        Titulo,
                        Formatacao,
                        textoCompress,
                        idInst,
                        tamanhoArq,
                        tpUsu,
                        dtReal,
                        regAns,
                        numCarteira,
                        numGuia,
                        exameGuia,
                        examesJson,
                        laudoAberto,
                        tipoLA,
                        fileHandler,
                        Erro});
            Erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginInsereLaudoVersao550(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, string dtReal, string regAns, string numCarteira, string[] numGuia, string[] exameGuia, string examesJson, string laudoAberto, string tipoLA, string fileHandler, string Erro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsereLaudoVersao550", new object[] {
                        Cripto,
                        Chaves,
                        Senha,
                        CdLaudo,
                        Servico,
                        Titulo,
                        Formatacao,
                        textoCompress,
                        idInst,
                        tamanhoArq,
                        tpUsu,
                        dtReal,
                        regAns,
                        numCarteira,
                        numGuia,
                        exameGuia,
                        examesJson,
                        laudoAberto,
                        tipoLA,
                        fileHandler,
                        Erro}, callback, asyncState);
        }
        
        public bool EndInsereLaudoVersao550(System.IAsyncResult asyncResult, out string Erro) {
            object[] results = this.EndInvoke(asyncResult);
            Erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void InsereLaudoVersao550Async(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, string dtReal, string regAns, string numCarteira, string[] numGuia, string[] exameGuia, string examesJson, string laudoAberto, string tipoLA, string fileHandler, string Erro) {
            this.InsereLaudoVersao550Async(Cripto, Chaves, Senha, CdLaudo, Servico, Titulo, Formatacao, textoCompress, idInst, tamanhoArq, tpUsu, dtReal, regAns, numCarteira, numGuia, exameGuia, examesJson, laudoAberto, tipoLA, fileHandler, Erro, null);
        }
        
        public void InsereLaudoVersao550Async(string Cripto, string[] Chaves, string Senha, string CdLaudo, string Servico, string Titulo, string Formatacao, byte[] textoCompress, string idInst, int tamanhoArq, char tpUsu, string dtReal, string regAns, string numCarteira, string[] numGuia, string[] exameGuia, string examesJson, string laudoAberto, string tipoLA, string fileHandler, string Erro, object userState) {
            if ((this.InsereLaudoVersao550OperationCompleted == null)) {
                this.InsereLaudoVersao550OperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsereLaudoVersao550OperationCompleted);
            }
            this.InvokeAsync("InsereLaudoVersao550", new object[] {
                        Cripto,
                        Chaves,
                        Senha,
                        CdLaudo,
                        Servico,
                        Titulo,
                        Formatacao,
                        textoCompress,
                        idInst,
                        tamanhoArq,
                        tpUsu,
                        dtReal,
                        regAns,
                        numCarteira,
                        numGuia,
                        exameGuia,
                        examesJson,
                        laudoAberto,
                        tipoLA,
                        fileHandler,
                        Erro}, this.InsereLaudoVersao550OperationCompleted, userState);
        }
        
        private void OnInsereLaudoVersao550OperationCompleted(object arg) {
            if ((this.InsereLaudoVersao550Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsereLaudoVersao550Completed(this, new InsereLaudoVersao550CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/bancoresultados/EnvioServidor/Envio/BuscaTransacoesDocumento", RequestNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", ResponseNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool BuscaTransacoesDocumento(string strCripto, string Chave, string Senha, System.DateTime Data, ref System.Data.DataSet listatradoc, ref string Erro) {
            object[] results = this.Invoke("BuscaTransacoesDocumento", new object[] {
                        strCripto,
                        Chave,
                        Senha,
                        Data,
                        listatradoc,
                        Erro});
            listatradoc = ((System.Data.DataSet)(results[1]));
            Erro = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginBuscaTransacoesDocumento(string strCripto, string Chave, string Senha, System.DateTime Data, System.Data.DataSet listatradoc, string Erro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BuscaTransacoesDocumento", new object[] {
                        strCripto,
                        Chave,
                        Senha,
                        Data,
                        listatradoc,
                        Erro}, callback, asyncState);
        }
        
        public bool EndBuscaTransacoesDocumento(System.IAsyncResult asyncResult, out System.Data.DataSet listatradoc, out string Erro) {
            object[] results = this.EndInvoke(asyncResult);
            listatradoc = ((System.Data.DataSet)(results[1]));
            Erro = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        public void BuscaTransacoesDocumentoAsync(string strCripto, string Chave, string Senha, System.DateTime Data, System.Data.DataSet listatradoc, string Erro) {
            this.BuscaTransacoesDocumentoAsync(strCripto, Chave, Senha, Data, listatradoc, Erro, null);
        }
        
        public void BuscaTransacoesDocumentoAsync(string strCripto, string Chave, string Senha, System.DateTime Data, System.Data.DataSet listatradoc, string Erro, object userState) {
            if ((this.BuscaTransacoesDocumentoOperationCompleted == null)) {
                this.BuscaTransacoesDocumentoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBuscaTransacoesDocumentoOperationCompleted);
            }
            this.InvokeAsync("BuscaTransacoesDocumento", new object[] {
                        strCripto,
                        Chave,
                        Senha,
                        Data,
                        listatradoc,
                        Erro}, this.BuscaTransacoesDocumentoOperationCompleted, userState);
        }
        
        private void OnBuscaTransacoesDocumentoOperationCompleted(object arg) {
            if ((this.BuscaTransacoesDocumentoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BuscaTransacoesDocumentoCompleted(this, new BuscaTransacoesDocumentoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/bancoresultados/EnvioServidor/Envio/BuscaListaPacientesDoCliente", RequestNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", ResponseNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool BuscaListaPacientesDoCliente(string strCripto, string Chave, string Senha, System.DateTime Data, ref System.Data.DataSet lista, ref string Erro) {
            object[] results = this.Invoke("BuscaListaPacientesDoCliente", new object[] {
                        strCripto,
                        Chave,
                        Senha,
                        Data,
                        lista,
                        Erro});
            lista = ((System.Data.DataSet)(results[1]));
            Erro = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginBuscaListaPacientesDoCliente(string strCripto, string Chave, string Senha, System.DateTime Data, System.Data.DataSet lista, string Erro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BuscaListaPacientesDoCliente", new object[] {
                        strCripto,
                        Chave,
                        Senha,
                        Data,
                        lista,
                        Erro}, callback, asyncState);
        }
        
        public bool EndBuscaListaPacientesDoCliente(System.IAsyncResult asyncResult, out System.Data.DataSet lista, out string Erro) {
            object[] results = this.EndInvoke(asyncResult);
            lista = ((System.Data.DataSet)(results[1]));
            Erro = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        public void BuscaListaPacientesDoClienteAsync(string strCripto, string Chave, string Senha, System.DateTime Data, System.Data.DataSet lista, string Erro) {
            this.BuscaListaPacientesDoClienteAsync(strCripto, Chave, Senha, Data, lista, Erro, null);
        }
        
        public void BuscaListaPacientesDoClienteAsync(string strCripto, string Chave, string Senha, System.DateTime Data, System.Data.DataSet lista, string Erro, object userState) {
            if ((this.BuscaListaPacientesDoClienteOperationCompleted == null)) {
                this.BuscaListaPacientesDoClienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBuscaListaPacientesDoClienteOperationCompleted);
            }
            this.InvokeAsync("BuscaListaPacientesDoCliente", new object[] {
                        strCripto,
                        Chave,
                        Senha,
                        Data,
                        lista,
                        Erro}, this.BuscaListaPacientesDoClienteOperationCompleted, userState);
        }
        
        private void OnBuscaListaPacientesDoClienteOperationCompleted(object arg) {
            if ((this.BuscaListaPacientesDoClienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BuscaListaPacientesDoClienteCompleted(this, new BuscaListaPacientesDoClienteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/bancoresultados/EnvioServidor/Envio/atualizaVersaoCliente", RequestNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", ResponseNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool atualizaVersaoCliente(string strCripto, string cliente, string versao, int idSiscom, ref string strErro) {
            object[] results = this.Invoke("atualizaVersaoCliente", new object[] {
                        strCripto,
                        cliente,
                        versao,
                        idSiscom,
                        strErro});
            strErro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginatualizaVersaoCliente(string strCripto, string cliente, string versao, int idSiscom, string strErro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("atualizaVersaoCliente", new object[] {
                        strCripto,
                        cliente,
                        versao,
                        idSiscom,
                        strErro}, callback, asyncState);
        }
        
        public bool EndatualizaVersaoCliente(System.IAsyncResult asyncResult, out string strErro) {
            object[] results = this.EndInvoke(asyncResult);
            strErro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void atualizaVersaoClienteAsync(string strCripto, string cliente, string versao, int idSiscom, string strErro) {
            this.atualizaVersaoClienteAsync(strCripto, cliente, versao, idSiscom, strErro, null);
        }
        
        public void atualizaVersaoClienteAsync(string strCripto, string cliente, string versao, int idSiscom, string strErro, object userState) {
            if ((this.atualizaVersaoClienteOperationCompleted == null)) {
                this.atualizaVersaoClienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnatualizaVersaoClienteOperationCompleted);
            }
            this.InvokeAsync("atualizaVersaoCliente", new object[] {
                        strCripto,
                        cliente,
                        versao,
                        idSiscom,
                        strErro}, this.atualizaVersaoClienteOperationCompleted, userState);
        }
        
        private void OnatualizaVersaoClienteOperationCompleted(object arg) {
            if ((this.atualizaVersaoClienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.atualizaVersaoClienteCompleted(this, new atualizaVersaoClienteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/bancoresultados/EnvioServidor/Envio/verificarVersao", RequestNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", ResponseNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool verificarVersao(string strCripto, string cliente, ref string versao, int idSiscom, ref string strErro) {
            object[] results = this.Invoke("verificarVersao", new object[] {
                        strCripto,
                        cliente,
                        versao,
                        idSiscom,
                        strErro});
            versao = ((string)(results[1]));
            strErro = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginverificarVersao(string strCripto, string cliente, string versao, int idSiscom, string strErro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("verificarVersao", new object[] {
                        strCripto,
                        cliente,
                        versao,
                        idSiscom,
                        strErro}, callback, asyncState);
        }
        
        public bool EndverificarVersao(System.IAsyncResult asyncResult, out string versao, out string strErro) {
            object[] results = this.EndInvoke(asyncResult);
            versao = ((string)(results[1]));
            strErro = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        public void verificarVersaoAsync(string strCripto, string cliente, string versao, int idSiscom, string strErro) {
            this.verificarVersaoAsync(strCripto, cliente, versao, idSiscom, strErro, null);
        }
        
        public void verificarVersaoAsync(string strCripto, string cliente, string versao, int idSiscom, string strErro, object userState) {
            if ((this.verificarVersaoOperationCompleted == null)) {
                this.verificarVersaoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnverificarVersaoOperationCompleted);
            }
            this.InvokeAsync("verificarVersao", new object[] {
                        strCripto,
                        cliente,
                        versao,
                        idSiscom,
                        strErro}, this.verificarVersaoOperationCompleted, userState);
        }
        
        private void OnverificarVersaoOperationCompleted(object arg) {
            if ((this.verificarVersaoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.verificarVersaoCompleted(this, new verificarVersaoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/bancoresultados/EnvioServidor/Envio/getVersaoConecta", RequestNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", ResponseNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool getVersaoConecta(string strGuidKey, ref string versaoAtual, ref string strErro) {
            object[] results = this.Invoke("getVersaoConecta", new object[] {
                        strGuidKey,
                        versaoAtual,
                        strErro});
            versaoAtual = ((string)(results[1]));
            strErro = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BegingetVersaoConecta(string strGuidKey, string versaoAtual, string strErro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getVersaoConecta", new object[] {
                        strGuidKey,
                        versaoAtual,
                        strErro}, callback, asyncState);
        }
        
        public bool EndgetVersaoConecta(System.IAsyncResult asyncResult, out string versaoAtual, out string strErro) {
            object[] results = this.EndInvoke(asyncResult);
            versaoAtual = ((string)(results[1]));
            strErro = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        public void getVersaoConectaAsync(string strGuidKey, string versaoAtual, string strErro) {
            this.getVersaoConectaAsync(strGuidKey, versaoAtual, strErro, null);
        }
        
        public void getVersaoConectaAsync(string strGuidKey, string versaoAtual, string strErro, object userState) {
            if ((this.getVersaoConectaOperationCompleted == null)) {
                this.getVersaoConectaOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetVersaoConectaOperationCompleted);
            }
            this.InvokeAsync("getVersaoConecta", new object[] {
                        strGuidKey,
                        versaoAtual,
                        strErro}, this.getVersaoConectaOperationCompleted, userState);
        }
        
        private void OngetVersaoConectaOperationCompleted(object arg) {
            if ((this.getVersaoConectaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getVersaoConectaCompleted(this, new getVersaoConectaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/bancoresultados/EnvioServidor/Envio/UploadFile", RequestNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", ResponseNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UploadFile(string strCripto, string strCliente, string strFileName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] objFile, ref string strErro) {
            object[] results = this.Invoke("UploadFile", new object[] {
                        strCripto,
                        strCliente,
                        strFileName,
                        objFile,
                        strErro});
            strErro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginUploadFile(string strCripto, string strCliente, string strFileName, byte[] objFile, string strErro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UploadFile", new object[] {
                        strCripto,
                        strCliente,
                        strFileName,
                        objFile,
                        strErro}, callback, asyncState);
        }
        
        public bool EndUploadFile(System.IAsyncResult asyncResult, out string strErro) {
            object[] results = this.EndInvoke(asyncResult);
            strErro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void UploadFileAsync(string strCripto, string strCliente, string strFileName, byte[] objFile, string strErro) {
            this.UploadFileAsync(strCripto, strCliente, strFileName, objFile, strErro, null);
        }
        
        public void UploadFileAsync(string strCripto, string strCliente, string strFileName, byte[] objFile, string strErro, object userState) {
            if ((this.UploadFileOperationCompleted == null)) {
                this.UploadFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadFileOperationCompleted);
            }
            this.InvokeAsync("UploadFile", new object[] {
                        strCripto,
                        strCliente,
                        strFileName,
                        objFile,
                        strErro}, this.UploadFileOperationCompleted, userState);
        }
        
        private void OnUploadFileOperationCompleted(object arg) {
            if ((this.UploadFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadFileCompleted(this, new UploadFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/bancoresultados/EnvioServidor/Envio/ManutencaoChavePerm", RequestNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", ResponseNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ManutencaoChavePerm(string strCripto, string strCliente, string strOperacao, string strChave, string strSenha, string strNome, string strTipo, string strSexo, string strEmail, string strNovaChave, ref string strErro) {
            object[] results = this.Invoke("ManutencaoChavePerm", new object[] {
                        strCripto,
                        strCliente,
                        strOperacao,
                        strChave,
                        strSenha,
                        strNome,
                        strTipo,
                        strSexo,
                        strEmail,
                        strNovaChave,
                        strErro});
            strErro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginManutencaoChavePerm(string strCripto, string strCliente, string strOperacao, string strChave, string strSenha, string strNome, string strTipo, string strSexo, string strEmail, string strNovaChave, string strErro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ManutencaoChavePerm", new object[] {
                        strCripto,
                        strCliente,
                        strOperacao,
                        strChave,
                        strSenha,
                        strNome,
                        strTipo,
                        strSexo,
                        strEmail,
                        strNovaChave,
                        strErro}, callback, asyncState);
        }
        
        public bool EndManutencaoChavePerm(System.IAsyncResult asyncResult, out string strErro) {
            object[] results = this.EndInvoke(asyncResult);
            strErro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void ManutencaoChavePermAsync(string strCripto, string strCliente, string strOperacao, string strChave, string strSenha, string strNome, string strTipo, string strSexo, string strEmail, string strNovaChave, string strErro) {
            this.ManutencaoChavePermAsync(strCripto, strCliente, strOperacao, strChave, strSenha, strNome, strTipo, strSexo, strEmail, strNovaChave, strErro, null);
        }
        
        public void ManutencaoChavePermAsync(string strCripto, string strCliente, string strOperacao, string strChave, string strSenha, string strNome, string strTipo, string strSexo, string strEmail, string strNovaChave, string strErro, object userState) {
            if ((this.ManutencaoChavePermOperationCompleted == null)) {
                this.ManutencaoChavePermOperationCompleted = new System.Threading.SendOrPostCallback(this.OnManutencaoChavePermOperationCompleted);
            }
            this.InvokeAsync("ManutencaoChavePerm", new object[] {
                        strCripto,
                        strCliente,
                        strOperacao,
                        strChave,
                        strSenha,
                        strNome,
                        strTipo,
                        strSexo,
                        strEmail,
                        strNovaChave,
                        strErro}, this.ManutencaoChavePermOperationCompleted, userState);
        }
        
        private void OnManutencaoChavePermOperationCompleted(object arg) {
            if ((this.ManutencaoChavePermCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ManutencaoChavePermCompleted(this, new ManutencaoChavePermCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/bancoresultados/EnvioServidor/Envio/BeginUploadFile", RequestNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", ResponseNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string BeginUploadFile(string cripto, string filename, out int maxChunkSize, out string strErro) {
            object[] results = this.Invoke("BeginUploadFile", new object[] {
                        cripto,
                        filename});
            maxChunkSize = ((int)(results[1]));
            strErro = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginBeginUploadFile(string cripto, string filename, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BeginUploadFile", new object[] {
                        cripto,
                        filename}, callback, asyncState);
        }
        
        public string EndBeginUploadFile(System.IAsyncResult asyncResult, out int maxChunkSize, out string strErro) {
            object[] results = this.EndInvoke(asyncResult);
            maxChunkSize = ((int)(results[1]));
            strErro = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        public void BeginUploadFileAsync(string cripto, string filename) {
            this.BeginUploadFileAsync(cripto, filename, null);
        }
        
        public void BeginUploadFileAsync(string cripto, string filename, object userState) {
            if ((this.BeginUploadFileOperationCompleted == null)) {
                this.BeginUploadFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBeginUploadFileOperationCompleted);
            }
            this.InvokeAsync("BeginUploadFile", new object[] {
                        cripto,
                        filename}, this.BeginUploadFileOperationCompleted, userState);
        }
        
        private void OnBeginUploadFileOperationCompleted(object arg) {
            if ((this.BeginUploadFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BeginUploadFileCompleted(this, new BeginUploadFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/bancoresultados/EnvioServidor/Envio/UploadChunk", RequestNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", OneWay=true, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UploadChunk(string cripto, string fileHandle, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data, long startAt) {
            this.Invoke("UploadChunk", new object[] {
                        cripto,
                        fileHandle,
                        data,
                        startAt});
        }
        
        public System.IAsyncResult BeginUploadChunk(string cripto, string fileHandle, byte[] data, long startAt, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UploadChunk", new object[] {
                        cripto,
                        fileHandle,
                        data,
                        startAt}, callback, asyncState);
        }
        
        public void EndUploadChunk(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UploadChunkAsync(string cripto, string fileHandle, byte[] data, long startAt) {
            this.UploadChunkAsync(cripto, fileHandle, data, startAt, null);
        }
        
        public void UploadChunkAsync(string cripto, string fileHandle, byte[] data, long startAt, object userState) {
            if ((this.UploadChunkOperationCompleted == null)) {
                this.UploadChunkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadChunkOperationCompleted);
            }
            this.InvokeAsync("UploadChunk", new object[] {
                        cripto,
                        fileHandle,
                        data,
                        startAt}, this.UploadChunkOperationCompleted, userState);
        }
        
        private void OnUploadChunkOperationCompleted(object arg) {
            if ((this.UploadChunkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadChunkCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/bancoresultados/EnvioServidor/Envio/EndUploadFile", RequestNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", ResponseNamespace="http://localhost/bancoresultados/EnvioServidor/Envio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("strErro")]
        public string EndUploadFile(string cripto, string fileHandle, string filename, bool quitUpload) {
            object[] results = this.Invoke("EndUploadFile", new object[] {
                        cripto,
                        fileHandle,
                        filename,
                        quitUpload});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginEndUploadFile(string cripto, string fileHandle, string filename, bool quitUpload, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EndUploadFile", new object[] {
                        cripto,
                        fileHandle,
                        filename,
                        quitUpload}, callback, asyncState);
        }
        
        public string EndEndUploadFile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void EndUploadFileAsync(string cripto, string fileHandle, string filename, bool quitUpload) {
            this.EndUploadFileAsync(cripto, fileHandle, filename, quitUpload, null);
        }
        
        public void EndUploadFileAsync(string cripto, string fileHandle, string filename, bool quitUpload, object userState) {
            if ((this.EndUploadFileOperationCompleted == null)) {
                this.EndUploadFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEndUploadFileOperationCompleted);
            }
            this.InvokeAsync("EndUploadFile", new object[] {
                        cripto,
                        fileHandle,
                        filename,
                        quitUpload}, this.EndUploadFileOperationCompleted, userState);
        }
        
        private void OnEndUploadFileOperationCompleted(object arg) {
            if ((this.EndUploadFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EndUploadFileCompleted(this, new EndUploadFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://localhost/bancoresultados/EnvioServidor/Envio")]
    public partial class DictionaryEntry {
        
        private object keyField;
        
        private object valueField;
        
        public object Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        public object Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void AutenticacaoCompletedEventHandler(object sender, AutenticacaoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AutenticacaoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AutenticacaoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public string strCripto {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void AutenticacaoParmCompletedEventHandler(object sender, AutenticacaoParmCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AutenticacaoParmCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AutenticacaoParmCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public string strCripto {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        public DictionaryEntry[] parms {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DictionaryEntry[])(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void AutenticacaoParmJSONCompletedEventHandler(object sender, AutenticacaoParmJSONCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AutenticacaoParmJSONCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AutenticacaoParmJSONCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public string strCripto {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        public string parmjson {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void PegaParmPosmsCompletedEventHandler(object sender, PegaParmPosmsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PegaParmPosmsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal PegaParmPosmsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public DictionaryEntry[] listaparm {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DictionaryEntry[])(this.results[1]));
            }
        }
        
        public string erro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void InsereLaudoCompletedEventHandler(object sender, InsereLaudoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsereLaudoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsereLaudoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string strErro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void InsereLaudoTamanhoCompletedEventHandler(object sender, InsereLaudoTamanhoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsereLaudoTamanhoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsereLaudoTamanhoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string strErro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void InsereLaudoCompressCompletedEventHandler(object sender, InsereLaudoCompressCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsereLaudoCompressCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsereLaudoCompressCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string Erro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void InsereLaudoCompressDtRealCompletedEventHandler(object sender, InsereLaudoCompressDtRealCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsereLaudoCompressDtRealCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsereLaudoCompressDtRealCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string Erro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void InsereLaudoCompressDtRealOperCompletedEventHandler(object sender, InsereLaudoCompressDtRealOperCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsereLaudoCompressDtRealOperCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsereLaudoCompressDtRealOperCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string Erro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void InsereLaudoCompressDtRealOperExameCompletedEventHandler(object sender, InsereLaudoCompressDtRealOperExameCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsereLaudoCompressDtRealOperExameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsereLaudoCompressDtRealOperExameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string Erro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void InsereLaudoVersao500CompletedEventHandler(object sender, InsereLaudoVersao500CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsereLaudoVersao500CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsereLaudoVersao500CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string Erro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void InsereLaudoResultadoAbertoCompletedEventHandler(object sender, InsereLaudoResultadoAbertoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsereLaudoResultadoAbertoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsereLaudoResultadoAbertoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string Erro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void InsereLaudoVersao550CompletedEventHandler(object sender, InsereLaudoVersao550CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsereLaudoVersao550CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsereLaudoVersao550CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string Erro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void BuscaTransacoesDocumentoCompletedEventHandler(object sender, BuscaTransacoesDocumentoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class BuscaTransacoesDocumentoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal BuscaTransacoesDocumentoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public System.Data.DataSet listatradoc {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[1]));
            }
        }
        
        public string Erro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void BuscaListaPacientesDoClienteCompletedEventHandler(object sender, BuscaListaPacientesDoClienteCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class BuscaListaPacientesDoClienteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal BuscaListaPacientesDoClienteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public System.Data.DataSet lista {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[1]));
            }
        }
        
        public string Erro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void atualizaVersaoClienteCompletedEventHandler(object sender, atualizaVersaoClienteCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class atualizaVersaoClienteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal atualizaVersaoClienteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string strErro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void verificarVersaoCompletedEventHandler(object sender, verificarVersaoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class verificarVersaoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal verificarVersaoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string versao {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        public string strErro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void getVersaoConectaCompletedEventHandler(object sender, getVersaoConectaCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getVersaoConectaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getVersaoConectaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string versaoAtual {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        public string strErro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void UploadFileCompletedEventHandler(object sender, UploadFileCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UploadFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UploadFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string strErro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void ManutencaoChavePermCompletedEventHandler(object sender, ManutencaoChavePermCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ManutencaoChavePermCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ManutencaoChavePermCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string strErro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void BeginUploadFileCompletedEventHandler(object sender, BeginUploadFileCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class BeginUploadFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal BeginUploadFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public int maxChunkSize {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[1]));
            }
        }
        
        public string strErro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void UploadChunkCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void EndUploadFileCompletedEventHandler(object sender, EndUploadFileCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EndUploadFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal EndUploadFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
