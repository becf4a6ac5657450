/*
 * WebClient whose requests time out after 300000 ms, five minutes, instead of the default 100
 * seconds.
 */
using System;
using System.Net;

namespace PBP_App
{
    public class WebClientWithTimeout : WebClient
    {
        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest wr = base.GetWebRequest(address);

            wr.Timeout = 300000; // milliseconds

            return wr;
        }
    }
}
