/*
 * Classroom models. _Classroom is for in-app use; the rest are JSON reply shapes, extending
 * RainRet, for creating a classroom or presentation and describing a presentation. Their
 * constructors seed sentinel values, so a reply that lacks a field can be told apart.
 */
using System.Collections.Generic;
using Rain.Data;
using Rain.Conf;
using Rain.Data.Lesson;

namespace Rain.Lesson
{
    public class _Classroom
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int PeopleCount { get; set; }
        public string BarCode { get; set; }
        public string InviteCode { get; set; }
        public string Time { get; set; }
        public string CreateTime { get; set; }

        /// <summary>
        /// The url argument is stored as BarCode. PeopleCount, InviteCode and both time strings
        /// stay unset.
        /// </summary>
        public _Classroom(int id, string name, string url)
        {
            ID = id;
            Name = name;
            BarCode = url;
        }
    }


    #region RESTful Message, do not include fields not needed to be serialized ot deserialized
    public class NewClassroomRet : RainRet
    {
        public ClassroomRet Classroom { get; set; }
        public NewClassroomRet()
        {
            // Status starts at 0, so OK stays false unless the reply sets Status to 200 or Success
            // to true.
            Status = 0;
        }
    }

    public class ClassroomRet
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int CourseId { get; set; }
        public string CourseName { get; set; }
        public string BarCode { get; set; }
        public ClassroomRet()
        {
            // -1 marks an id that the reply did not supply.
            Id = -1;
            CourseId = -1;
        }
    }

	public class NewPresentationRet : RainRet
	{
		public int PresentationID { get; set; }
		public List<string> SlidesID { get; set; }
		public NewPresentationRet()
		{
			// SlidesID starts as an empty list rather than null, so it can be enumerated even when
			// the reply omits it.
			Status = 0;
			PresentationID = -1;
			SlidesID = new List<string>();
		}
	}

    public class PresentationInfoRet : RainRet
    {
        public string PresentationTitle { get; set; }
        public int PresentationID { get; set; }

        public List<SlideInfo> LessonSlides { get; set; }
        
        public PresentationInfoRet()
        {
        }
    }
    #endregion
}
