/*
 * Enumerates question kinds, numbered from zero in declaration order.
 */
using Newtonsoft.Json;

namespace Rain.PaperGenerateTool
{
    public enum QUESTION_TYPE
    {
        SINGLE_CHOICE = 0,
        /// <summary>
        /// MULTI_CHOICE is 1 and each later member is one more, so POLLING_MULTI is 9.
        /// </summary>
        MULTI_CHOICE,
        GAP_FILLING,
        SUBJECTIVE_TOPIC,
        JUDGEMENT,
        INFORMATION,
        TYPE_INFORMATION,
        PAPER_TITLE,
        POLLING,
        POLLING_MULTI
    }

}
