/*
 * Wraps the outcome of an HTTP call: a status code with either a response body or an exception.
 */
using System;
using System.Net;

namespace Rain.Data
{
    public class CallRet
    {
        public HttpStatusCode StatusCode { get; set; }
        public Exception Exception { get; set; }
		public string Response { get; set; }

		public bool OK
		{
			get
			{
				// Integer division keeps only the hundreds digit. 200 and 204 give 2 and count as
				// OK, while 302 gives 3. The parameterless constructor leaves StatusCode at 0,
				// which is not OK.
				return (int)StatusCode/100==2;
			}
		}

		public CallRet(HttpStatusCode statusCode, string response)
        {
			StatusCode = statusCode;
			Response = response;
        }
        public CallRet(HttpStatusCode statusCode, Exception e)
        {
			StatusCode = statusCode;
			Exception = e;
        }
		public CallRet(CallRet ret)
		{
			StatusCode = ret.StatusCode;
			Exception = ret.Exception;
			Response = ret.Response;
		}

		public CallRet()
        {
        }
    }
}
