/*
 * Replaces the process-wide certificate validation callback with one that accepts a server
 * certificate only when validation found no policy errors.
 */
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace WelteTix
{
    public static class Ssl
    {
        static readonly string[] TrustedHosts = {
                                                    "lab-results.example", "vendor-portal.example"
                                                };

        public static void EnableTrustedHosts()
        {
             // This affects every later HTTPS request in the process.
             ServicePointManager.ServerCertificateValidationCallback =
                    (sender, certificate, chain, errors) => errors == SslPolicyErrors.None;
        }
    }
}
