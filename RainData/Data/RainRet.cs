/*
 * Base for server replies. OK accepts either a 200 Status or a true Success, and JsonIgnore keeps
 * OK out of serialized JSON.
 */
using Rain.Conf;
using Newtonsoft.Json;

namespace Rain.Data
{
    public class RainRet
    {
        public int Status { set; get; }
        public string Msg { set; get; }
		public bool Success { set; get; }
		[JsonIgnore]
		public bool OK
		{
			get
			{
				if (Status == 200 || Success)
				{
					return true;
				}
				return false;
			}
		}
    }
}
