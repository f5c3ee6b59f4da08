/*
 * Server reply carrying one problem's result statistics; unlike BlankResultsRet, Answer is a
 * single string and Data is a list.
 */
using System.Collections.Generic;
using Rain.Data;
using Rain.Conf;

namespace Rain.Lesson
{
    public class ProblemResultsRet : RainRet
    {
        public int ProblemID { get; set; }
        public int Total { get; set; }
        public int Members { get; set; }
        public string Answer { get; set; }
        public int Participants { get; set; }
        private List<ProblemRusultData> _data;

        /// <summary>
        /// A plain wrapper over _data with no null check or copy, so callers get the very list
        /// instance that was set.
        /// </summary>
        public List<ProblemRusultData> Data
        {
            get { return _data; }
            set { _data = value; }
        }
        public int RightCount { get; set; }
        public ProblemResultsRet()
        {
        }
    }
}
