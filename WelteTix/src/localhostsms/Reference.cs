namespace WelteTix.localhostsms {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="EnvioSmsSlineSoap", Namespace="http://www.resultados.com.br/")]
    public class EnvioSmsSline : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback AutenticacaoOperationCompleted;
        
        private System.Threading.SendOrPostCallback PegaConfiguracaoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ServicoAtivoOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnvioSmsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExisteMensagemSmsOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnvioSmsDiretoOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnvioSmsDiretoScheduleOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnvioSmsDiretoScheduleTipoOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnvioSmsDiretoScheduleTipoParmOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetornaArquivoRespostaSMSOperationCompleted;
        
        private System.Threading.SendOrPostCallback RespostaSMSAtualizaControleOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public EnvioSmsSline() {
            this.Url = global::WelteTix.Properties.Settings.Default.WelteTix_localhostsms_EnvioSmsSline;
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
        
        public event PegaConfiguracaoCompletedEventHandler PegaConfiguracaoCompleted;
        
        public event ServicoAtivoCompletedEventHandler ServicoAtivoCompleted;
        
        public event EnvioSmsCompletedEventHandler EnvioSmsCompleted;
        
        public event ExisteMensagemSmsCompletedEventHandler ExisteMensagemSmsCompleted;
        
        public event EnvioSmsDiretoCompletedEventHandler EnvioSmsDiretoCompleted;
        
        public event EnvioSmsDiretoScheduleCompletedEventHandler EnvioSmsDiretoScheduleCompleted;
        
        public event EnvioSmsDiretoScheduleTipoCompletedEventHandler EnvioSmsDiretoScheduleTipoCompleted;
        
        public event EnvioSmsDiretoScheduleTipoParmCompletedEventHandler EnvioSmsDiretoScheduleTipoParmCompleted;
        
        public event RetornaArquivoRespostaSMSCompletedEventHandler RetornaArquivoRespostaSMSCompleted;
        
        public event RespostaSMSAtualizaControleCompletedEventHandler RespostaSMSAtualizaControleCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.resultados.com.br/Autenticacao", RequestNamespace="http://www.resultados.com.br/", ResponseNamespace="http://www.resultados.com.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Autenticacao(string cliente, string senha, ref string cripto) {
            object[] results = this.Invoke("Autenticacao", new object[] {
                        cliente,
                        senha,
                        cripto});
            cripto = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginAutenticacao(string cliente, string senha, string cripto, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Autenticacao", new object[] {
                        cliente,
                        senha,
                        cripto}, callback, asyncState);
        }
        
        public string EndAutenticacao(System.IAsyncResult asyncResult, out string cripto) {
            object[] results = this.EndInvoke(asyncResult);
            cripto = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        public void AutenticacaoAsync(string cliente, string senha, string cripto) {
            this.AutenticacaoAsync(cliente, senha, cripto, null);
        }
        
        public void AutenticacaoAsync(string cliente, string senha, string cripto, object userState) {
            if ((this.AutenticacaoOperationCompleted == null)) {
                this.AutenticacaoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAutenticacaoOperationCompleted);
            }
            this.InvokeAsync("Autenticacao", new object[] {
                        cliente,
                        senha,
                        cripto}, this.AutenticacaoOperationCompleted, userState);
        }
        
        private void OnAutenticacaoOperationCompleted(object arg) {
            if ((this.AutenticacaoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AutenticacaoCompleted(this, new AutenticacaoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.resultados.com.br/PegaConfiguracao", RequestNamespace="http://www.resultados.com.br/", ResponseNamespace="http://www.resultados.com.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool PegaConfiguracao(string cripto, ref string broker, ref string account, ref string code, ref string erro) {
            object[] results = this.Invoke("PegaConfiguracao", new object[] {
                        cripto,
                        broker,
                        account,
                        code,
                        erro});
            broker = ((string)(results[1]));
            account = ((string)(results[2]));
            code = ((string)(results[3]));
            erro = ((string)(results[4]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginPegaConfiguracao(string cripto, string broker, string account, string code, string erro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PegaConfiguracao", new object[] {
                        cripto,
                        broker,
                        account,
                        code,
                        erro}, callback, asyncState);
        }
        
        public bool EndPegaConfiguracao(System.IAsyncResult asyncResult, out string broker, out string account, out string code, out string erro) {
            object[] results = this.EndInvoke(asyncResult);
            broker = ((string)(results[1]));
            account = ((string)(results[2]));
            code = ((string)(results[3]));
            erro = ((string)(results[4]));
            return ((bool)(results[0]));
        }
        
        public void PegaConfiguracaoAsync(string cripto, string broker, string account, string code, string erro) {
            this.PegaConfiguracaoAsync(cripto, broker, account, code, erro, null);
        }
        
        public void PegaConfiguracaoAsync(string cripto, string broker, string account, string code, string erro, object userState) {
            if ((this.PegaConfiguracaoOperationCompleted == null)) {
                this.PegaConfiguracaoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPegaConfiguracaoOperationCompleted);
            }
            this.InvokeAsync("PegaConfiguracao", new object[] {
                        cripto,
                        broker,
                        account,
                        code,
                        erro}, this.PegaConfiguracaoOperationCompleted, userState);
        }
        
        private void OnPegaConfiguracaoOperationCompleted(object arg) {
            if ((this.PegaConfiguracaoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PegaConfiguracaoCompleted(this, new PegaConfiguracaoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.resultados.com.br/ServicoAtivo", RequestNamespace="http://www.resultados.com.br/", ResponseNamespace="http://www.resultados.com.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ServicoAtivo(string cripto, string servico, ref string erro) {
            object[] results = this.Invoke("ServicoAtivo", new object[] {
                        cripto,
                        servico,
                        erro});
            erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginServicoAtivo(string cripto, string servico, string erro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ServicoAtivo", new object[] {
                        cripto,
                        servico,
                        erro}, callback, asyncState);
        }
        
        public bool EndServicoAtivo(System.IAsyncResult asyncResult, out string erro) {
            object[] results = this.EndInvoke(asyncResult);
            erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void ServicoAtivoAsync(string cripto, string servico, string erro) {
            this.ServicoAtivoAsync(cripto, servico, erro, null);
        }
        
        public void ServicoAtivoAsync(string cripto, string servico, string erro, object userState) {
            if ((this.ServicoAtivoOperationCompleted == null)) {
                this.ServicoAtivoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnServicoAtivoOperationCompleted);
            }
            this.InvokeAsync("ServicoAtivo", new object[] {
                        cripto,
                        servico,
                        erro}, this.ServicoAtivoOperationCompleted, userState);
        }
        
        private void OnServicoAtivoOperationCompleted(object arg) {
            if ((this.ServicoAtivoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ServicoAtivoCompleted(this, new ServicoAtivoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.resultados.com.br/EnvioSms", RequestNamespace="http://www.resultados.com.br/", ResponseNamespace="http://www.resultados.com.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool EnvioSms(string cripto, string numcelular, string mensagem, ref string erro) {
            object[] results = this.Invoke("EnvioSms", new object[] {
                        cripto,
                        numcelular,
                        mensagem,
                        erro});
            erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginEnvioSms(string cripto, string numcelular, string mensagem, string erro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EnvioSms", new object[] {
                        cripto,
                        numcelular,
                        mensagem,
                        erro}, callback, asyncState);
        }
        
        public bool EndEnvioSms(System.IAsyncResult asyncResult, out string erro) {
            object[] results = this.EndInvoke(asyncResult);
            erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void EnvioSmsAsync(string cripto, string numcelular, string mensagem, string erro) {
            this.EnvioSmsAsync(cripto, numcelular, mensagem, erro, null);
        }
        
        public void EnvioSmsAsync(string cripto, string numcelular, string mensagem, string erro, object userState) {
            if ((this.EnvioSmsOperationCompleted == null)) {
                this.EnvioSmsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnvioSmsOperationCompleted);
            }
            this.InvokeAsync("EnvioSms", new object[] {
                        cripto,
                        numcelular,
                        mensagem,
                        erro}, this.EnvioSmsOperationCompleted, userState);
        }
        
        private void OnEnvioSmsOperationCompleted(object arg) {
            if ((this.EnvioSmsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnvioSmsCompleted(this, new EnvioSmsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.resultados.com.br/ExisteMensagemSms", RequestNamespace="http://www.resultados.com.br/", ResponseNamespace="http://www.resultados.com.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ExisteMensagemSms(string cripto, string cliente, string numcelular, string mensagem, ref string erro) {
            object[] results = this.Invoke("ExisteMensagemSms", new object[] {
                        cripto,
                        cliente,
                        numcelular,
                        mensagem,
                        erro});
            erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginExisteMensagemSms(string cripto, string cliente, string numcelular, string mensagem, string erro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExisteMensagemSms", new object[] {
                        cripto,
                        cliente,
                        numcelular,
                        mensagem,
                        erro}, callback, asyncState);
        }
        
        public bool EndExisteMensagemSms(System.IAsyncResult asyncResult, out string erro) {
            object[] results = this.EndInvoke(asyncResult);
            erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void ExisteMensagemSmsAsync(string cripto, string cliente, string numcelular, string mensagem, string erro) {
            this.ExisteMensagemSmsAsync(cripto, cliente, numcelular, mensagem, erro, null);
        }
        
        public void ExisteMensagemSmsAsync(string cripto, string cliente, string numcelular, string mensagem, string erro, object userState) {
            if ((this.ExisteMensagemSmsOperationCompleted == null)) {
                this.ExisteMensagemSmsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExisteMensagemSmsOperationCompleted);
            }
            this.InvokeAsync("ExisteMensagemSms", new object[] {
                        cripto,
                        cliente,
                        numcelular,
                        mensagem,
                        erro}, this.ExisteMensagemSmsOperationCompleted, userState);
        }
        
        private void OnExisteMensagemSmsOperationCompleted(object arg) {
            if ((this.ExisteMensagemSmsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExisteMensagemSmsCompleted(this, new ExisteMensagemSmsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.resultados.com.br/EnvioSmsDireto", RequestNamespace="http://www.resultados.com.br/", ResponseNamespace="http://www.resultados.com.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool EnvioSmsDireto(string cripto, string remetente, string numcelular, string mensagem, ref string erro) {
            object[] results = this.Invoke("EnvioSmsDireto", new object[] {
                        cripto,
                        remetente,
                        numcelular,
                        mensagem,
                        erro});
            erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginEnvioSmsDireto(string cripto, string remetente, string numcelular, string mensagem, string erro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EnvioSmsDireto", new object[] {
                        cripto,
                        remetente,
                        numcelular,
                        mensagem,
                        erro}, callback, asyncState);
        }
        
        public bool EndEnvioSmsDireto(System.IAsyncResult asyncResult, out string erro) {
            object[] results = this.EndInvoke(asyncResult);
            erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void EnvioSmsDiretoAsync(string cripto, string remetente, string numcelular, string mensagem, string erro) {
            this.EnvioSmsDiretoAsync(cripto, remetente, numcelular, mensagem, erro, null);
        }
        
        public void EnvioSmsDiretoAsync(string cripto, string remetente, string numcelular, string mensagem, string erro, object userState) {
            if ((this.EnvioSmsDiretoOperationCompleted == null)) {
                this.EnvioSmsDiretoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnvioSmsDiretoOperationCompleted);
            }
            this.InvokeAsync("EnvioSmsDireto", new object[] {
                        cripto,
                        remetente,
                        numcelular,
                        mensagem,
                        erro}, this.EnvioSmsDiretoOperationCompleted, userState);
        }
        
        private void OnEnvioSmsDiretoOperationCompleted(object arg) {
            if ((this.EnvioSmsDiretoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnvioSmsDiretoCompleted(this, new EnvioSmsDiretoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.resultados.com.br/EnvioSmsDiretoSchedule", RequestNamespace="http://www.resultados.com.br/", ResponseNamespace="http://www.resultados.com.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool EnvioSmsDiretoSchedule(string cripto, string remetente, string numcelular, string mensagem, string schedule, ref string erro) {
            object[] results = this.Invoke("EnvioSmsDiretoSchedule", new object[] {
                        cripto,
                        remetente,
                        numcelular,
                        mensagem,
                        schedule,
                        erro});
            erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginEnvioSmsDiretoSchedule(string cripto, string remetente, string numcelular, string mensagem, string schedule, string erro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EnvioSmsDiretoSchedule", new object[] {
                        cripto,
                        remetente,
                        numcelular,
                        mensagem,
                        schedule,
                        erro}, callback, asyncState);
        }
        
        public bool EndEnvioSmsDiretoSchedule(System.IAsyncResult asyncResult, out string erro) {
            object[] results = this.EndInvoke(asyncResult);
            erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void EnvioSmsDiretoScheduleAsync(string cripto, string remetente, string numcelular, string mensagem, string schedule, string erro) {
            this.EnvioSmsDiretoScheduleAsync(cripto, remetente, numcelular, mensagem, schedule, erro, null);
        }
        
        public void EnvioSmsDiretoScheduleAsync(string cripto, string remetente, string numcelular, string mensagem, string schedule, string erro, object userState) {
            if ((this.EnvioSmsDiretoScheduleOperationCompleted == null)) {
                this.EnvioSmsDiretoScheduleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnvioSmsDiretoScheduleOperationCompleted);
            }
            this.InvokeAsync("EnvioSmsDiretoSchedule", new object[] {
                        cripto,
                        remetente,
                        numcelular,
                        mensagem,
                        schedule,
                        erro}, this.EnvioSmsDiretoScheduleOperationCompleted, userState);
        }
        
        private void OnEnvioSmsDiretoScheduleOperationCompleted(object arg) {
            if ((this.EnvioSmsDiretoScheduleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnvioSmsDiretoScheduleCompleted(this, new EnvioSmsDiretoScheduleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.resultados.com.br/EnvioSmsDiretoScheduleTipo", RequestNamespace="http://www.resultados.com.br/", ResponseNamespace="http://www.resultados.com.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool EnvioSmsDiretoScheduleTipo(string cripto, tipoSMS tiposms, string remetente, string numcelular, string mensagem, string schedule, ref string erro) {
            object[] results = this.Invoke("EnvioSmsDiretoScheduleTipo", new object[] {
                        cripto,
                        tiposms,
                        remetente,
                        numcelular,
                        mensagem,
                        schedule,
                        erro});
            erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginEnvioSmsDiretoScheduleTipo(string cripto, tipoSMS tiposms, string remetente, string numcelular, string mensagem, string schedule, string erro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EnvioSmsDiretoScheduleTipo", new object[] {
                        cripto,
                        tiposms,
                        remetente,
                        numcelular,
                        mensagem,
                        schedule,
                        erro}, callback, asyncState);
        }
        
        public bool EndEnvioSmsDiretoScheduleTipo(System.IAsyncResult asyncResult, out string erro) {
            object[] results = this.EndInvoke(asyncResult);
            erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void EnvioSmsDiretoScheduleTipoAsync(string cripto, tipoSMS tiposms, string remetente, string numcelular, string mensagem, string schedule, string erro) {
            this.EnvioSmsDiretoScheduleTipoAsync(cripto, tiposms, remetente, numcelular, mensagem, schedule, erro, null);
        }
        
        public void EnvioSmsDiretoScheduleTipoAsync(string cripto, tipoSMS tiposms, string remetente, string numcelular, string mensagem, string schedule, string erro, object userState) {
            if ((this.EnvioSmsDiretoScheduleTipoOperationCompleted == null)) {
                this.EnvioSmsDiretoScheduleTipoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnvioSmsDiretoScheduleTipoOperationCompleted);
            }
            this.InvokeAsync("EnvioSmsDiretoScheduleTipo", new object[] {
                        cripto,
                        tiposms,
                        remetente,
                        numcelular,
                        mensagem,
                        schedule,
                        erro}, this.EnvioSmsDiretoScheduleTipoOperationCompleted, userState);
        }
        
        private void OnEnvioSmsDiretoScheduleTipoOperationCompleted(object arg) {
            if ((this.EnvioSmsDiretoScheduleTipoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnvioSmsDiretoScheduleTipoCompleted(this, new EnvioSmsDiretoScheduleTipoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.resultados.com.br/EnvioSmsDiretoScheduleTipoParm", RequestNamespace="http://www.resultados.com.br/", ResponseNamespace="http://www.resultados.com.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool EnvioSmsDiretoScheduleTipoParm(string cripto, tipoSMS tiposms, string remetente, string numcelular, string mensagem, string schedule, string[] parms, ref string erro) {
            object[] results = this.Invoke("EnvioSmsDiretoScheduleTipoParm", new object[] {
                        cripto,
                        tiposms,
                        remetente,
                        numcelular,
                        mensagem,
                        schedule,
                        parms,
                        erro});
            erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginEnvioSmsDiretoScheduleTipoParm(string cripto, tipoSMS tiposms, string remetente, string numcelular, string mensagem, string schedule, string[] parms, string erro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EnvioSmsDiretoScheduleTipoParm", new object[] {
                        cripto,
                        tiposms,
                        remetente,
                        numcelular,
                        mensagem,
                        schedule,
                        parms,
                        erro}, callback, asyncState);
        }
        
        public bool EndEnvioSmsDiretoScheduleTipoParm(System.IAsyncResult asyncResult, out string erro) {
            object[] results = this.EndInvoke(asyncResult);
            erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void EnvioSmsDiretoScheduleTipoParmAsync(string cripto, tipoSMS tiposms, string remetente, string numcelular, string mensagem, string schedule, string[] parms, string erro) {
            this.EnvioSmsDiretoScheduleTipoParmAsync(cripto, tiposms, remetente, numcelular, mensagem, schedule, parms, erro, null);
        }
        
        public void EnvioSmsDiretoScheduleTipoParmAsync(string cripto, tipoSMS tiposms, string remetente, string numcelular, string mensagem, string schedule, string[] parms, string erro, object userState) {
            if ((this.EnvioSmsDiretoScheduleTipoParmOperationCompleted == null)) {
                this.EnvioSmsDiretoScheduleTipoParmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnvioSmsDiretoScheduleTipoParmOperationCompleted);
            }
            this.InvokeAsync("EnvioSmsDiretoScheduleTipoParm", new object[] {
                        cripto,
                        tiposms,
                        remetente,
                        numcelular,
                        mensagem,
                        schedule,
                        parms,
                        erro}, this.EnvioSmsDiretoScheduleTipoParmOperationCompleted, userState);
        }
        
        private void OnEnvioSmsDiretoScheduleTipoParmOperationCompleted(object arg) {
            if ((this.EnvioSmsDiretoScheduleTipoParmCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnvioSmsDiretoScheduleTipoParmCompleted(this, new EnvioSmsDiretoScheduleTipoParmCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.resultados.com.br/RetornaArquivoRespostaSMS", RequestNamespace="http://www.resultados.com.br/", ResponseNamespace="http://www.resultados.com.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool RetornaArquivoRespostaSMS(string cripto, ref string lista, ref long ultimoid, ref string erro) {
            object[] results = this.Invoke("RetornaArquivoRespostaSMS", new object[] {
                        cripto,
                        lista,
                        ultimoid,
                        erro});
            lista = ((string)(results[1]));
            ultimoid = ((long)(results[2]));
            erro = ((string)(results[3]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginRetornaArquivoRespostaSMS(string cripto, string lista, long ultimoid, string erro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetornaArquivoRespostaSMS", new object[] {
                        cripto,
                        lista,
                        ultimoid,
                        erro}, callback, asyncState);
        }
        
        public bool EndRetornaArquivoRespostaSMS(System.IAsyncResult asyncResult, out string lista, out long ultimoid, out string erro) {
            object[] results = this.EndInvoke(asyncResult);
            lista = ((string)(results[1]));
            ultimoid = ((long)(results[2]));
            erro = ((string)(results[3]));
            return ((bool)(results[0]));
        }
        
        public void RetornaArquivoRespostaSMSAsync(string cripto, string lista, long ultimoid, string erro) {
            this.RetornaArquivoRespostaSMSAsync(cripto, lista, ultimoid, erro, null);
        }
        
        public void RetornaArquivoRespostaSMSAsync(string cripto, string lista, long ultimoid, string erro, object userState) {
            if ((this.RetornaArquivoRespostaSMSOperationCompleted == null)) {
                this.RetornaArquivoRespostaSMSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetornaArquivoRespostaSMSOperationCompleted);
            }
            this.InvokeAsync("RetornaArquivoRespostaSMS", new object[] {
                        cripto,
                        lista,
                        ultimoid,
                        erro}, this.RetornaArquivoRespostaSMSOperationCompleted, userState);
        }
        
        private void OnRetornaArquivoRespostaSMSOperationCompleted(object arg) {
            if ((this.RetornaArquivoRespostaSMSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetornaArquivoRespostaSMSCompleted(this, new RetornaArquivoRespostaSMSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.resultados.com.br/RespostaSMSAtualizaControle", RequestNamespace="http://www.resultados.com.br/", ResponseNamespace="http://www.resultados.com.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool RespostaSMSAtualizaControle(string cripto, long noControle, ref string erro) {
            object[] results = this.Invoke("RespostaSMSAtualizaControle", new object[] {
                        cripto,
                        noControle,
                        erro});
            erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginRespostaSMSAtualizaControle(string cripto, long noControle, string erro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RespostaSMSAtualizaControle", new object[] {
                        cripto,
                        noControle,
                        erro}, callback, asyncState);
        }
        
        public bool EndRespostaSMSAtualizaControle(System.IAsyncResult asyncResult, out string erro) {
            object[] results = this.EndInvoke(asyncResult);
            erro = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void RespostaSMSAtualizaControleAsync(string cripto, long noControle, string erro) {
            this.RespostaSMSAtualizaControleAsync(cripto, noControle, erro, null);
        }
        
        public void RespostaSMSAtualizaControleAsync(string cripto, long noControle, string erro, object userState) {
            if ((this.RespostaSMSAtualizaControleOperationCompleted == null)) {
                this.RespostaSMSAtualizaControleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRespostaSMSAtualizaControleOperationCompleted);
            }
            this.InvokeAsync("RespostaSMSAtualizaControle", new object[] {
                        cripto,
                        noControle,
                        erro}, this.RespostaSMSAtualizaControleOperationCompleted, userState);
        }
        
        private void OnRespostaSMSAtualizaControleOperationCompleted(object arg) {
            if ((this.RespostaSMSAtualizaControleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RespostaSMSAtualizaControleCompleted(this, new RespostaSMSAtualizaControleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AutenticacaoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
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
        
        public string cripto {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.resultados.com.br/")]
    public enum tipoSMS {
        
        API,
        
        Laudo,
        
        Propria,
        
        Resposta,
        
        Outro,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void AutenticacaoCompletedEventHandler(object sender, AutenticacaoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void PegaConfiguracaoCompletedEventHandler(object sender, PegaConfiguracaoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PegaConfiguracaoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal PegaConfiguracaoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string broker {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        public string account {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
        
        public string code {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
        
        public string erro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[4]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void ServicoAtivoCompletedEventHandler(object sender, ServicoAtivoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ServicoAtivoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ServicoAtivoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string erro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void EnvioSmsCompletedEventHandler(object sender, EnvioSmsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EnvioSmsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal EnvioSmsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string erro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void ExisteMensagemSmsCompletedEventHandler(object sender, ExisteMensagemSmsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ExisteMensagemSmsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ExisteMensagemSmsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string erro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void EnvioSmsDiretoCompletedEventHandler(object sender, EnvioSmsDiretoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EnvioSmsDiretoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal EnvioSmsDiretoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string erro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void EnvioSmsDiretoScheduleCompletedEventHandler(object sender, EnvioSmsDiretoScheduleCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EnvioSmsDiretoScheduleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal EnvioSmsDiretoScheduleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string erro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void EnvioSmsDiretoScheduleTipoCompletedEventHandler(object sender, EnvioSmsDiretoScheduleTipoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EnvioSmsDiretoScheduleTipoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal EnvioSmsDiretoScheduleTipoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string erro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void EnvioSmsDiretoScheduleTipoParmCompletedEventHandler(object sender, EnvioSmsDiretoScheduleTipoParmCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EnvioSmsDiretoScheduleTipoParmCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal EnvioSmsDiretoScheduleTipoParmCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string erro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void RetornaArquivoRespostaSMSCompletedEventHandler(object sender, RetornaArquivoRespostaSMSCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RetornaArquivoRespostaSMSCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal RetornaArquivoRespostaSMSCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string lista {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        public long ultimoid {
            get {
                this.RaiseExceptionIfNecessary();
                return ((long)(this.results[2]));
            }
        }
        
        public string erro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void RespostaSMSAtualizaControleCompletedEventHandler(object sender, RespostaSMSAtualizaControleCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RespostaSMSAtualizaControleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal RespostaSMSAtualizaControleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string erro {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
}
