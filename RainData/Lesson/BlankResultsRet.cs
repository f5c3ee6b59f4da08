/*
 * Server reply carrying fill-in-the-blank statistics for one problem. It adds counts and two
 * int-keyed dictionaries of answers and result data to the status fields inherited from RainRet.
 */
using System.Collections.Generic;
using Rain.Data;
using Rain.Conf;

namespace Rain.Lesson
{
    public class BlankResultsRet : RainRet
    {
        public int ProblemID { get; set; }
        public int Total { get; set; }
        public int Members { get; set; }
        public int Participants { get; set; }
        public Dictionary<int, List<string>> Answer { get; set; }
        public Dictionary<int, BlankResultData> Data { get; set; }
        public int RightCount { get; set; }

        public BlankResultsRet()
        {

        }
    }
}
