/*
 * Creates the clients for two web services, envioservidor and EnvioSmsSline, and configures their
 * proxy from an optional Conecta.proxy.xml in the application folder. Each Get call builds a new
 * client, stores it and the proxy objects in the instance fields, overwriting whatever an earlier
 * call left there, and returns it. DisposeInstance releases only the envioservidor client. The
 * static GetProxyCredentials reads the same file without touching any field and returns just the
 * proxy. When the file is absent, the clients come back with neither a proxy nor default
 * credentials set.
 */
using System.Globalization;
using System.IO;
using System.Net;
using System.Xml;
using WelteTix.enviosms;

namespace WelteTix
{
    using global::WelteTix.resultados;
    using System.Web.Services.Protocols;

    /// <summary>
    /// Classe que retorna o serviço WS
    /// </summary>
    public class ServicoWS
    {
        #region Construtor
        /// <summary>
        /// Creates nothing; the clients only exist after GetService or GetServiceSMS has been
        /// called.
        /// </summary>
        public ServicoWS()
        {
            
        }
        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Método que retorna configurações do servico WS
        /// </summary>
        /// <returns></returns>
        public envioservidor GetService()
        {
            _instanceWS = new envioservidor();
            
            // This client is pinned to SOAP 1.1, while the SMS client is given no version here.
            _instanceWS.SoapVersion = SoapProtocolVersion.Soap11;

            if (File.Exists(Configuracoes.PegaCaminhoApp() + "Conecta.proxy.xml"))
            {
                XmlDocument xmlproxy = new XmlDocument();
                xmlproxy.XmlResolver = null;
                xmlproxy.Load(Configuracoes.PegaCaminhoApp() + "Conecta.proxy.xml");

                // The settings are the attributes of the first child of the first ProxySettings
                // element. If that element is missing, the indexer yields null and reading
                // FirstChild throws NullReferenceException, and so does reading any absent
                // attribute below.
                XmlNode xnProxySettings = xmlproxy.GetElementsByTagName("ProxySettings")[0].FirstChild;

                // Only the exact value "S" turns the proxy on; anything else, including "s", takes
                // the else branch.
                if (xnProxySettings.Attributes["UsaProxy"].Value == "S")
                {
                    // Porta is parsed with the current culture here, unlike the SMS path, and a
                    // non-numeric value throws FormatException.
                    _proxy = new WebProxy(xnProxySettings.Attributes["HTTP"].Value,
                                          int.Parse(xnProxySettings.Attributes["Porta"].Value));
                    // Credentials are attached only when Usuario is non-empty, whereas
                    // GetServiceSMS always attaches them, even when blank.
                    if (xnProxySettings.Attributes["Usuario"].Value != string.Empty)
                    {
                        _credential = new NetworkCredential(xnProxySettings.Attributes["Usuario"].Value,
                                                            xnProxySettings.Attributes["Senha"].Value);
                        _proxy.Credentials = _credential;
                    }

                    _instanceWS.Proxy = _proxy;
                }
                else
                {
                    // Without a proxy, the client authenticates with the default Windows
                    // credentials of the running process.
                    _instanceWS.UseDefaultCredentials = true;
                }
            }

            return _instanceWS;
        }

        /// <summary>
        /// Método que retorna configurações do servico WS
        /// </summary>
        /// <returns></returns>
        public enviosms.EnvioSmsSline GetServiceSMS()
        {
            _enviosmsWS = new EnvioSmsSline();

            if (File.Exists(Configuracoes.PegaCaminhoApp() + "Conecta.proxy.xml"))
            {
                XmlDocument xmlproxy = new XmlDocument();
                xmlproxy.XmlResolver = null;
                xmlproxy.Load(Configuracoes.PegaCaminhoApp() + "Conecta.proxy.xml");

                XmlNode xnProxySettings = xmlproxy.GetElementsByTagName("ProxySettings")[0].FirstChild;

                if (xnProxySettings.Attributes["UsaProxy"].Value == "S")
                {
                    _credential = new NetworkCredential(xnProxySettings.Attributes["Usuario"].Value,
                                                        xnProxySettings.Attributes["Senha"].Value);

                    _proxy = new WebProxy(xnProxySettings.Attributes["HTTP"].Value,
                                          int.Parse(xnProxySettings.Attributes["Porta"].Value,
                                                    CultureInfo.InvariantCulture));

                    _proxy.Credentials = _credential;
                    _enviosmsWS.Proxy = _proxy;
                }
                else
                {
                    _enviosmsWS.UseDefaultCredentials = true;
                }
            }
           
            return _enviosmsWS;
        }


        /// <summary>
        /// Returns null when the file is absent or UsaProxy is not "S", so callers must check the
        /// result before using it. When a proxy is returned, it always carries credentials, even
        /// with an empty Usuario.
        /// </summary>
        public static WebProxy GetProxyCredentials()
        {
            NetworkCredential credential = null;
            WebProxy proxy = null; 
            
            if (File.Exists(Configuracoes.PegaCaminhoApp() + "Conecta.proxy.xml"))
            {
                XmlDocument xmlproxy = new XmlDocument();
                xmlproxy.XmlResolver = null;
                xmlproxy.Load(Configuracoes.PegaCaminhoApp() + "Conecta.proxy.xml");

                XmlNode xnProxySettings = xmlproxy.GetElementsByTagName("ProxySettings")[0].FirstChild;

                if (xnProxySettings.Attributes["UsaProxy"].Value == "S")
                {
                    credential = new NetworkCredential(xnProxySettings.Attributes["Usuario"].Value,
                                                        xnProxySettings.Attributes["Senha"].Value);

                    proxy = new WebProxy(xnProxySettings.Attributes["HTTP"].Value,
                                          int.Parse(xnProxySettings.Attributes["Porta"].Value,
                                                    CultureInfo.InvariantCulture));

                    proxy.Credentials = credential;

                }
            }

            return proxy;
        }

        /// <summary>
        /// Disposes and clears only the envioservidor client; the SMS client and the proxy fields
        /// keep their values. A second call does nothing, because the field is already null after
        /// the first.
        /// </summary>
        public void DisposeInstance()
        {
            if (_instanceWS!=null)
            {
                _instanceWS.Dispose();
                _instanceWS = null;
            }
        }
        #endregion


        #region VARIABLES
        /// <summary>
        /// Guarda as credencias de proxy do WS caso seja necessario.
        /// </summary>
        private NetworkCredential _credential;
        /// <summary>
        /// Guarda as configurações de proxy do WS caso seja necessario.
        /// </summary>
        private WebProxy _proxy;
        private envioservidor _instanceWS;
        private enviosms.EnvioSmsSline _enviosmsWS;
        #endregion
    }
}
