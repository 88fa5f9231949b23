namespace LorlaRel.NDK
{
    /// <summary>
    ///   Result of an HTTP fetch: the status code (0 when no connection was made, 408 on a
    ///   timeout), the content type and the body.
    /// </summary>
    public struct DRAROVEL_HttpResponse
    {
        public int Status;
        public string ContentType;
        public long ContentLength;
        public System.IO.Stream Stream;
    }
}
