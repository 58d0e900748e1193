/*
 * Holds the process-wide HttpClient with a 10-second timeout and rebuilds it for a chosen proxy.
 * SetProxy disposes the old client before swapping, so callers should fetch the client through
 * GetClient for each request, as the APM code does, rather than keep a reference.
 */
using System;
using System.Net;
using System.Net.Http;
using MihaZupan;
using elnevik.src.Comm;

namespace elnevik
{
    class HttpHelper
    {
        private static HttpClient _httpClient = new(){ Timeout = TimeSpan.FromSeconds(10) };

        public static HttpClient GetClient()
        {
            return _httpClient;
        }


        /// <summary>
        /// iProxyType 0 and any unlisted value give a direct client, 1 gives an HTTP proxy and 3 a
        /// SOCKS5 proxy through HttpToSocks5Proxy; a user name, when given, adds credentials. If
        /// building the client throws, a direct client is installed so GetClient does not keep
        /// returning the disposed instance.
        /// </summary>
        public static void SetProxy(int iProxyType, string strProxyIp, int iProxyPort, string strUserName, string strPassword)
        {
            try
            {
                _httpClient?.Dispose();

                if (0 == iProxyType)
                {
                    _httpClient = new HttpClient(){ Timeout = TimeSpan.FromSeconds(10) };
                }
                else if (1 == iProxyType)
                {
                    var httpClientHandler = new HttpClientHandler
                    {
                        Proxy = new WebProxy(strProxyIp, iProxyPort)
                    };

                    if (!string.IsNullOrEmpty(strUserName))
                    {
                        httpClientHandler.Proxy.Credentials = new NetworkCredential(strUserName, strPassword);
                        httpClientHandler.UseDefaultCredentials = true;
                    }

                    // Passing true gives the client ownership of the handler, so disposing the
                    // client on the next SetProxy also disposes the handler.
                    _httpClient = new HttpClient(httpClientHandler, true){ Timeout = TimeSpan.FromSeconds(10) };
                }
                else if (3 == iProxyType)
                {
                    HttpClientHandler httpClientHandler = null;
                    if (string.IsNullOrEmpty(strUserName))
                    {
                        httpClientHandler = new HttpClientHandler
                        {
                            Proxy = new HttpToSocks5Proxy(strProxyIp, iProxyPort)
                        };
                    }
                    else
                    {
                        httpClientHandler = new HttpClientHandler
                        {
                            Proxy = new HttpToSocks5Proxy(strProxyIp, iProxyPort, strUserName, strPassword)
                        };
                    }

                    _httpClient = new HttpClient(httpClientHandler, true){ Timeout = TimeSpan.FromSeconds(10) };
                }
                else
                {
                    _httpClient = new HttpClient(){Timeout = TimeSpan.FromSeconds(10) };
                }

                LogHelper.Info($"设置代理信息成功，代理类型是{iProxyType}");
            }
            catch (Exception e)
            {
                LogHelper.Error(@"代理信息设置失败，" + e.Message);
                _httpClient = new HttpClient(){ Timeout = TimeSpan.FromSeconds(10) };
            }
        }
    }
}
