// Stand-in for the HttpToSocks5Proxy package (not served here): an IWebProxy that hands
// every request on to .NET's own SOCKS5 support (a socks5:// proxy address).
using System;
using System.Net;

namespace MihaZupan
{
    public class HttpToSocks5Proxy : IWebProxy
    {
        private readonly WebProxy _proxy;

        public HttpToSocks5Proxy(string socks5Hostname, int socks5Port)
        {
            _proxy = new WebProxy(new Uri($"socks5://{socks5Hostname}:{socks5Port}"));
        }

        public HttpToSocks5Proxy(string socks5Hostname, int socks5Port, string username, string password)
            : this(socks5Hostname, socks5Port)
        {
            _proxy.Credentials = new NetworkCredential(username, password);
        }

        public ICredentials Credentials
        {
            get => _proxy.Credentials;
            set => _proxy.Credentials = value;
        }

        public Uri GetProxy(Uri destination) => _proxy.GetProxy(destination);

        public bool IsBypassed(Uri host) => _proxy.IsBypassed(host);
    }
}
