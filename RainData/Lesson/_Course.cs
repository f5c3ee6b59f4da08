/*
 * A course with its classrooms, read from JSON. CurrentClassroom and the logo image exist only at
 * run time, and JsonIgnore keeps both out of serialization.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using Rain.Data;
using Rain.Conf;
using Newtonsoft.Json;
using Rain.Data.Lesson;

namespace Rain.Lesson
{
    public class _Course
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public bool Is_Pro { get; set; }
        public string University_Logo { get; set; }
        public string University_ID { get; set; }
        public string University_Name { get; set; }
        public string UpdateTime { get; set; }

        public List<_Classroom> Classrooms { get; set; }

		[JsonIgnore]
		public _Classroom CurrentClassroom { get; set; }

		[JsonIgnore]
		public Image UniversityLogoImage
		{
			get
			{
				// With no logo loaded, the Pro resource image is returned instead, so this getter
				// never yields null. Assigning null restores that fallback.
				if (null == _universityLogoImage)
				{
					return RainData.Properties.Resources.Pro;
				}
				else
				{
					return _universityLogoImage;
				}
			}
			set
			{
				_universityLogoImage = value;
			}
		}

		#region private
		private Image _universityLogoImage = null;
		#endregion

		public _Course(int id, string name)
        {
            ID = id;
            Name = name;
        }
	}
}
