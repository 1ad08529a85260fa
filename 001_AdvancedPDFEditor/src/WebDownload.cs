/*
 * WebClient subclass that applies its Timeout, in milliseconds, to every request it creates; the
 * parameterless constructor sets 300000 ms, which is five minutes.
 */
using System;
using System.Net;

namespace AdvancedPDFEditor
{
    public class WebDownload : WebClient
    {
        private int timeout;

        public int Timeout
        {
            get => this.timeout;
            set => this.timeout = value;
        }

        public WebDownload()
          : this(300000)
        {
        }

        public WebDownload(int timeout) => this.Timeout = timeout;

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest webRequest = base.GetWebRequest(address);
            // A null request from the base class is passed through unchanged.
            if (webRequest != null)
                webRequest.Timeout = this.Timeout;
            return webRequest;
        }
    }
}
