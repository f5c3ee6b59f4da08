/*
 * Binding model for one student in a lesson. It raises PropertyChanged for SID, Name and the
 * avatar properties so WPF bindings refresh. Update merges a newer copy of the same student into
 * this instance instead of replacing it. While no image has been loaded, the avatar getter falls
 * back to a default picture.
 */
using Newtonsoft.Json;
using RainData.Properties;
using System.Windows.Media;
using System.ComponentModel;
using RainUtils;

namespace Rain.Data
{
    public class StudentInfo : INotifyPropertyChanged
    {
        #region Server Field
        public int UID { get; internal set; }

        private string _sid;
        public string SID
        {
            get
            {
                return _sid;                
            }
            set
            {
                // Assigning the current value raises nothing. Only SID, Name and the avatar
                // setters raise events; the other properties change silently.
                if(value != _sid)
                {
                    _sid = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("SID"));
                }
            }
        }

        public string Avatar { get; set; }
        public int LessonID { get; set; }
        private string _name;
        public string NickName { get; set; }

        public int Order { get; set; }
        public long DT { get; set; }

        public string Name
        {
            get
            {
                // Falls back to NickName when no real name is set, so it is null or empty only
                // when both are.
                if (string.IsNullOrEmpty(_name))
                {
                    return NickName;
                }
                return _name;
            }
            set
            {
                if (value != _name)
                {
                    _name = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Name"));
                }
            }
        }

        public StudentInfo(int uid, string sid, string name, string nickName, string avatar, int lessonid, int order, long dt)
        {
            UID = uid;
            SID = sid;
            // The backing field is set directly, so no Name event fires here, and an empty name
            // leaves the NickName fallback in effect.
            _name = name;
            NickName = nickName;
            Avatar = avatar;
            LessonID = lessonid;
            Order = order;
            DT = dt;
            _avatarImage = null;
        }
        #endregion Server Fields

        #region DateBinding

        [JsonIgnore]
        public bool Modified_Avatar { get; set; }

        // 不能保存课堂中学生信息的拷贝
        public void Update(StudentInfo student)
        {
            // An instance without a valid id (0 or below) adopts the incoming UID. After that,
            // data is copied only for the same UID, and any other student is ignored.
            if (UID <= 0)
            {
                UID = student.UID;
            }
            if(UID == student.UID)
            {
                SID = student.SID;
                NickName = student.NickName;
                // The incoming Name falls back to its NickName, so equality means it has no
                // separate real name, and the local Name is then kept. For example, an incoming
                // empty name with nickname "A" reads as "A" == NickName, so an existing local name
                // survives.
                if (student.Name != student.NickName)
                {
                    Name = student.Name;
                }
                LessonID = student.LessonID;
                Order = student.Order;
                DT = student.DT;
                // A new avatar URL drops the cached image and sets Modified_Avatar. Assigning
                // AvatarImage also raises both avatar events.
                if (Avatar != student.Avatar)
                {
                    Avatar = student.Avatar;
                    AvatarImage = null;
                    Modified_Avatar = true;
                }

            }
        }
        #endregion

        #region Avatar

        private ImageSource _avatarImage;

        [JsonIgnore]
        public ImageSource AvatarImage
        {
            get
            {
                // While no image is set, each read builds a new ImageSource from the default
                // resource. That image is never stored in _avatarImage, so AvatarImageDN still
                // returns null in that case.
                if (null == _avatarImage)
                {
                    return ImageUtils.BitmapToImageSource(Resources.default_64x);
                }
                return _avatarImage;
            }
            set
            {
                _avatarImage = value;
                OnPropertyChanged(new PropertyChangedEventArgs("AvatarImage"));
                OnPropertyChanged(new PropertyChangedEventArgs("AvatarImageDN"));
            }
        }

        [JsonIgnore]
        //@dynamic_Modify,这个函数只用于对右键图片进行处理
        public ImageSource AvatarImageDN
        {
            get
            {
                return _avatarImage;
            }
            // Shares _avatarImage with AvatarImage but raises only its own event, so bindings to
            // AvatarImage are not told of changes made here.
            set
            {
                _avatarImage = value;
                OnPropertyChanged(new PropertyChangedEventArgs("AvatarImageDN"));
            }
        }
        #endregion

        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Public, so other code can raise a change event for any property name on this object.
        /// </summary>
        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }
        #endregion
    }
}
