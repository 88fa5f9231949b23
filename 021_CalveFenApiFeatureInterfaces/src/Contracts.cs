namespace CalveFen.Api.FeatureInterfaces;

/// <summary>
/// Represents an API request with a unique ID.
/// </summary>
[ApiDataContract]
public sealed class ApiRequest
{
    /// <summary>
    /// The id is incremented automatically for every new request 
    /// </summary>
    public ApiRequest()
    {
        // Interlocked keeps ids unique across threads within one process; the first request gets 2
        // because the counter starts at 1 and is incremented before use.
        Id = Interlocked.Increment(ref _nextRequestId);
    }

    /// <summary>
    /// Gets the unique ID of the request.
    /// </summary>
    [ApiDataMember(1)]
    public int Id { get; }
    /// <summary>
    /// The counter is per process and wraps to negative after int.MaxValue increments.
    /// </summary>
    private static int _nextRequestId = 1;
}

/// <summary>
/// Represents an API response.
/// </summary>
[ApiDataContract]
public sealed class ApiResponse
{
    /// <summary>
    /// Gets or sets a value indicating whether the API call was successful.
    /// </summary>
    [ApiDataMember(1)]
    public bool IsSuccess { get; set; }

    /// <summary>
    /// Gets or sets the message associated with the API response.
    /// </summary>
    [ApiDataMember(2)]
    public string Message { get; set; }

    /// <summary>
    /// Gets or sets the unique ID of the request associated with the response.
    /// </summary>
    [ApiDataMember(3)]
    public int RequestId { get; set; }
}
