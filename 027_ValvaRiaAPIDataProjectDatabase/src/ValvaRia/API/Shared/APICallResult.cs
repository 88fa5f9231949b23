namespace ValvaRia.API.Shared
{
    /// <summary>
    /// Outcome of an API call: the value on success, otherwise a message and, where one was
    /// caught, the exception. Calls report failures through this instead of throwing.
    /// </summary>
    public class APICallResult<T>
    {
        public APICallResult(bool success, T result)
        {
            Success = success;
            Result = result;
        }

        public APICallResult(bool success, string message)
        {
            Success = success;
            Message = message;
        }

        public APICallResult(bool success, ValvaRiaAPIException exception)
        {
            Success = success;
            Exception = exception;
            Message = exception?.Message;
        }

        public bool Success { get; private set; }
        public T Result { get; private set; }
        public string Message { get; private set; }
        public ValvaRiaAPIException Exception { get; private set; }

        /// <summary>
        /// Hands out the value and tells whether the call succeeded; on failure the value is the
        /// type's default.
        /// </summary>
        public bool IsSuccess(out T result)
        {
            result = Success ? Result : default(T);
            return Success;
        }
    }
}
