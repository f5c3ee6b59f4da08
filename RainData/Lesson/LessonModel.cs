/*
 * Plain structs for blank answers with total and answered counts, and labeled integer values.
 */
using RainUtils;

namespace Rain.Lesson
{
    public struct BlankResultData
    {
        public string answer;
        public int count;
        public int answered_count;
    }
    public struct ProblemRusultData
    {
        public string label;
        public int value;
    }
}
