// Stand-in for the internet as the game sees it (headless): requests made with UnityWebRequest and
// WWW are answered inside this process by the stand-in servers in this folder, chosen by the URL's
// path (the host name or address in the URL is never contacted). No socket is ever opened. Any
// other path answers as an unreachable host. Answers arrive on a later frame (Engine.Later).
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace WebServers
{
    /// <summary>A request as a server receives it.</summary>
    public sealed class WebRequest
    {
        public string Method;
        public string Url;
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] Body;

        /// <summary>The query string's fields (name -> value, decoded).</summary>
        public Dictionary<string, string> Query
        {
            get
            {
                int q = Url == null ? -1 : Url.IndexOf('?');
                return q < 0 ? new Dictionary<string, string>() : WebHosts.ParseUrlEncoded(Url.Substring(q + 1));
            }
        }

        /// <summary>The url-encoded form fields of the body (name -> value, decoded).</summary>
        public Dictionary<string, string> Form
        {
            get { return Body == null ? new Dictionary<string, string>() : WebHosts.ParseUrlEncoded(Encoding.UTF8.GetString(Body)); }
        }
    }

    /// <summary>A server's answer, or a failure to reach any server (NetworkError set).</summary>
    public sealed class WebResponse
    {
        public long StatusCode;
        public string Body = string.Empty;
        public string NetworkError;

        public bool IsHttpError { get { return NetworkError == null && (StatusCode < 200 || StatusCode >= 300); } }

        /// <summary>What Unity reports as the error: the network failure, or "404 Not Found" style.</summary>
        public string Error
        {
            get
            {
                if (NetworkError != null)
                    return NetworkError;
                return IsHttpError ? StatusCode + " " + WebHosts.ReasonPhrase(StatusCode) : null;
            }
        }

        public static WebResponse Http(long statusCode, string body)
        {
            return new WebResponse { StatusCode = statusCode, Body = body ?? string.Empty };
        }

        public static WebResponse CannotConnect()
        {
            return new WebResponse { StatusCode = 0, NetworkError = "Cannot connect to destination host" };
        }
    }

    public static class WebHosts
    {
        /// <summary>Answers the request; complete is called on a later frame (Engine.Later).</summary>
        internal static void Send(WebRequest request, Action<WebResponse> complete)
        {
            Engine.Later(() =>
            {
                WebResponse response;
                try
                {
                    response = Answer(request);
                }
                catch (Exception e)
                {
                    response = WebResponse.Http(500, e.Message);
                }
                complete(response);
            });
        }

        /// <summary>Routes a request to the server that serves its path.</summary>
        public static WebResponse Answer(WebRequest request)
        {
            Uri uri;
            if (request.Url == null || !Uri.TryCreate(request.Url, UriKind.Absolute, out uri)
                || (uri.Scheme != "http" && uri.Scheme != "https"))
                return WebResponse.CannotConnect();
            switch (uri.AbsolutePath)
            {
                case MatchDataStore.Path:
                    return MatchDataStore.Handle(request);
                case SmsGateway.Path:
                    return SmsGateway.Handle(request);
                default:
                    return WebResponse.CannotConnect();
            }
        }

        internal static Dictionary<string, string> ParseUrlEncoded(string text)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (string pair in text.Split('&'))
            {
                if (pair.Length == 0)
                    continue;
                int eq = pair.IndexOf('=');
                string name = eq < 0 ? pair : pair.Substring(0, eq);
                string value = eq < 0 ? string.Empty : pair.Substring(eq + 1);
                fields[Decode(name)] = Decode(value);
            }
            return fields;
        }

        private static string Decode(string s)
        {
            return Uri.UnescapeDataString(s.Replace('+', ' '));
        }

        internal static string ReasonPhrase(long code)
        {
            switch (code)
            {
                case 200: return "OK";
                case 400: return "Bad Request";
                case 401: return "Unauthorized";
                case 404: return "Not Found";
                case 405: return "Method Not Allowed";
                case 500: return "Internal Server Error";
                default: return "Error";
            }
        }
    }
}
