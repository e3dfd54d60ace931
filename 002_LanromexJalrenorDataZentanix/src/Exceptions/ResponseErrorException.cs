using System;
using Lanromex.Jalrenor.Data.Zentanix.Models;

namespace Lanromex.Jalrenor.Data.Zentanix.Exceptions
{
    /// <summary>
    /// A service answered with a JSON error reply; its message becomes the exception's message.
    /// </summary>
    public class ResponseErrorException : Exception
    {
        public ResponseError ResponseError { get; }

        public ResponseErrorException(ResponseError responseError, Exception innerException)
            : base(responseError?.Message, innerException)
        {
            ResponseError = responseError;
        }
    }
}
