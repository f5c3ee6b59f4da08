/*
 * Holds the signed-in user's profile, version info, settings and recent lessons. The object is
 * filled from server JSON by update and reset to a logged-out state by Logout. update compares the
 * incoming UserID with the current one and logs out first when they differ, then populates this
 * same instance in place. IsLogined depends only on Auth being non-null, which Logout clears.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Newtonsoft.Json;
using Rain.Conf;
using Rain.Data.Conf;

namespace Rain.Data
{
    public class RainUserBase
    {

        #region private fields
        private string _auth;
		#endregion

		#region public fields
		[JsonIgnore]
		public bool ProductVersion_UpToDate;
		public ProductVersion Stable;
		public ProductVersion Beta;

        [JsonIgnore]
        public bool IsLogined
        {
            get
            {
                return _auth != null;
            }
        }
        #endregion

        public string Auth{ set { _auth = value; } get { return _auth; } }
        public string AppOpenID { get; set; }
        public string WeixinUnionID { get; set; }

        public string School { get; set; }
        public string Department { get; set; }
        public string Position { get; set; }

        public int UserID { get; set; }
        public string Name { get; set; }
        public string Nickname { get; set; }
        public int Gender { get; set; }

        public DateTime? YearOfBirth { get; set; }

        public DateTime DateJoined { get; set; }
        public string LastLoginIP { get; set; }
        public DateTime? LastLogin { get; set; }
        public string Avatar { get; set; }

		[JsonIgnore]
		public Image avatarImage{ get; set; }

        public int Role { get; set; }

		//CO课堂PC客户端功能：教师个人配置
		public RainUserConfig PPT_Config_Data { get; private set; }

		//教师进入和退出过的课堂列表
		public List<UserOnLesson> User_On_Lessons { get; private set; }

        public RainUserBase()
        {
            // Logout runs before Stable, Beta and PPT_Config_Data exist, so its null checks skip
            // them here. It still sets UserID to -1, the logged-out name and an empty
            // User_On_Lessons list.
            Logout();
			Stable = new ProductVersion();
			Beta = new ProductVersion();
			PPT_Config_Data = new RainUserConfig();
        }

		public virtual void update(string json)
		{
            // A user already loaded (UserID above 0) is compared with the UserID in the incoming
            // JSON. A different id triggers Logout, so fields the JSON lacks are reset rather than
            // kept from the previous user.
            if (UserID > 0)
            {
                RainUserBase user = Newtonsoft.Json.JsonConvert.DeserializeObject<RainUserBase>(json);
                if (null != user && user.UserID != UserID)
                {
                    // 断开当前用户，同时去加载用户
                    Logout();
                }
            }

			// PopulateObject adds into the existing list behind the private setter instead of
			// replacing it. Clearing first keeps old entries from piling up under the new ones.
			// The "s" format is the sortable yyyy-MM-ddTHH:mm:ss pattern.
			User_On_Lessons.Clear();
			Newtonsoft.Json.JsonConvert.PopulateObject(json, this, new Newtonsoft.Json.JsonSerializerSettings
			{
				DateFormatString = "s"
			});

			//从服务器端更新系统配置
			if (PPT_Config_Data != null)
			{
				// Reset after loading, so the values just read from the server start out
				// unmodified.
				PPT_Config_Data.IsModified = false;
			}
		}
        public virtual void Logout()
        {
            // UserID must become -1 before ApplyResources, which writes the logged-out name only
            // when UserID is negative.
            UserID = -1;
            Auth = null;
			ProductVersion_UpToDate = false;
			if (Stable != null)
			{
				Stable.Clear();
			}
			if (Beta != null)
			{
				Beta.Clear();
			}
			ApplyResources();
            Gender = 0;
            Role = (int)RainRole.Student;
            Avatar = "http://sy.classroom-cdn.example/defaultuser.png";
			avatarImage = null;

			if (PPT_Config_Data != null)
			{
				PPT_Config_Data.Reset();
			}
			// A new list is created rather than the old one cleared, so a reference held elsewhere
			// keeps its old contents.
			User_On_Lessons = new List<UserOnLesson>();
		}

        private void ApplyResources()
        {
			if (UserID < 0)
			{
				Name = Nickname = RainData.Properties.Resources.String_LOGIN_USERNAMEWHENLOGOUT;
			}
        }

		//最近在过的课堂
		public class UserOnLesson
		{
			public string Title { get; set; }
			public int ID { get; set; }
			public int Classroom_ID { get; set; }
			public string QR_Code { get; set; }
			public string QR_Code_Text { get; set; }
			public string Invite_Code { get; set; }
			public int User_ID { get; set; }
			public string Start { get; set; }
		  
			public List<int> CloneClassrooms = new List<int>(); //实际使用时，该参数必须转换为真正的班级信息
			public int Clone;
			public UserOnLesson() { }
		}

	}
}
