using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Rain.Data.Conf
{
    /// <summary>
    /// The teacher's own settings as the server sends them in the user's JSON.
    /// </summary>
    public class RainUserConfig
    {
        [JsonExtensionData]
        public IDictionary<string, JToken> Values { get; private set; }

        [JsonIgnore]
        public bool IsModified { get; set; }

        public RainUserConfig()
        {
            Values = new Dictionary<string, JToken>();
        }

        public void Reset()
        {
            Values.Clear();
            IsModified = false;
        }
    }
}
