/*
 * Downloads a URL into a stream with HttpWebRequest and returns the status, content type, length
 * and data in a DRAROVEL_HttpResponse. The request is set up from the parameters. A non-empty
 * _post turns it into a POST with a UTF-8 body. The response body is copied in 64 KB reads, and
 * after each read the busy callback may stop the copy. Network failures come back as status 408 on
 * timeout or 0 otherwise, not as exceptions. The stream is rewound only when the copy finishes
 * without one.
 */
using System;
using System.IO;
using System.Net;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Web access helpers.
    /// </summary>
    public static class DRAROVEL_WebUtils
    {
        /// <summary>
        ///   Fetches _url (GET, or POST of _post when given) into _strm, or into a new memory stream
        ///   when _strm is null. The busy event receives the bytes read so far and may abort.
        /// </summary>
        public static DRAROVEL_HttpResponse HttpFetch(
            string _url, Stream _strm, DRAROVEL_BusyEvent _busy, bool _redirect, int _timeout,
            string _agent, string _post, string _user, string _pass, bool _decompress
        )
        {
            // A null _strm gets a new MemoryStream, so the result has a stream even when the fetch
            // fails.
            var res = new DRAROVEL_HttpResponse { Stream = _strm ?? new MemoryStream() };
            try
            {
                var rq = (HttpWebRequest)WebRequest.Create( _url );
                rq.AllowAutoRedirect = _redirect;
                rq.Timeout = _timeout;
                rq.UserAgent = _agent;
                if ( _decompress )
                    rq.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                if ( !String.IsNullOrEmpty( _user ) )
                    rq.Credentials = new NetworkCredential( _user, _pass );
                if ( !String.IsNullOrEmpty( _post ) )
                {
                    rq.Method = "POST";
                    byte[] body = System.Text.Encoding.UTF8.GetBytes( _post );
                    // The body must be written before GetResponse, because asking for the response
                    // sends the request.
                    using ( var rs = rq.GetRequestStream() )
                        rs.Write( body, 0, body.Length );
                }

                HttpWebResponse rp;
                // Error replies such as 404 throw a WebException that still carries the response.
                // Taking it keeps their status and body (Status becomes 404) instead of falling to
                // the status 0 branch.
                try { rp = (HttpWebResponse)rq.GetResponse(); }
                catch ( WebException e ) when ( e.Response is HttpWebResponse )
                {
                    rp = (HttpWebResponse)e.Response;
                }
                using ( rp )
                {
                    res.Status = (int)rp.StatusCode;
                    res.ContentType = rp.ContentType;
                    res.ContentLength = rp.ContentLength;
                    using ( var src = rp.GetResponseStream() )
                    {
                        var buf = new byte[ 65536 ];
                        long total = 0;
                        int n;
                        while ( ( n = src.Read( buf, 0, buf.Length ) ) > 0 )
                        {
                            res.Stream.Write( buf, 0, n );
                            total += n;
                            if ( _busy == null ) continue;
                            // ContentLength is -1 when the server gives no length, so the callback
                            // cannot always work out a fraction.
                            var e = new DRAROVEL_BusyEventArgs( total, rp.ContentLength );
                            _busy( null, e );
                            // An abort keeps the bytes already written and the response status.
                            if ( e.Abort ) break;
                        }
                    }
                }
                // Rewinding lets the caller read from the start. It requires a seekable stream.
                res.Stream.Position = 0;
            }
            catch ( WebException e ) when ( e.Status == WebExceptionStatus.Timeout )
            {
                res.Status = 408;
            }
            catch ( WebException )
            {
                // Other failures, such as a refused connection, give status 0. Any bytes already
                // written stay in the stream.
                res.Status = 0;
            }
            return res;
        }
    }
}
