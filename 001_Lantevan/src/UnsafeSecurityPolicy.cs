/*
 * Installs a process-wide certificate callback for .NET web requests that accepts a server
 * certificate only when SslPolicyErrors is None, logging each success; Instate replaces any
 * callback set before it.
 */
using UnityEngine;

public class UnsafeSecurityPolicy
{
    public static bool Validator(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
    {
        bool valid = sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        if (valid)
        {
            Debug.Log("Validation successful!");
        }
        return valid;
    }

    public static void Instate()
    {
        System.Net.ServicePointManager.ServerCertificateValidationCallback = Validator;
    }
}
