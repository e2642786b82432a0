/*
 * Extends WebClient so that every request it creates shares one CookieContainer, which keeps
 * cookies set by one response available for later calls. Requests can optionally go through a
 * proxy chosen with SetProxy. GetWebRequest also makes each request a POST with keep-alive,
 * automatic redirects and a zero content length.
 */
using System;
using System.Net;

namespace DravoDex.Net.Web
{
    public class WebClientWithCookies : WebClient
    {
        private WebProxy _proxy;
        private CookieContainer _cookieContainer = new CookieContainer();
        public CookieContainer CookieContainer { get => _cookieContainer; set => _cookieContainer = value; }

        public void UnsetProxy()
        {
            _proxy = null;
        }

        public void SetProxy(string address)
        {
            _proxy = new WebProxy(address);
        }

        public void SetProxy(string address, string userName, string password)
        {
            SetProxy(address);
            _proxy.Credentials = new NetworkCredential(userName, password);
        }

        protected override WebRequest GetWebRequest(Uri uri)
        {
            var result = base.GetWebRequest(uri) as HttpWebRequest;
            result.CookieContainer = CookieContainer;
            result.Method = "POST";
            result.AllowAutoRedirect = true;
            result.KeepAlive = true;
            result.ContentLength = 0;

            // Without SetProxy, the request keeps whatever proxy WebClient assigned to it.
            if (_proxy != null)
            {
                result.Proxy = _proxy;
            }

            return result;
        }
    }
}
