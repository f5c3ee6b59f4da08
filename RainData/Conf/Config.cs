/*
 * Holds the client's build-time and startup configuration. A product index and a protocol index
 * pick entries out of parallel per-product arrays to form server, bucket and websocket addresses.
 * Long lists of constant relative API paths and setting-key names are kept beside them, to be
 * joined to those hosts or used as lookup names. The host properties are recomputed on each read,
 * so a change to the public static SERVER_INDEX takes effect on the next access. FuncStatus, in
 * the same file, reports feature switches, most fixed in their getters, and resolves two
 * install-relative paths through RegistryHelpers, caching a path only once one is found.
 */
using System;
using System.Windows;
using System.IO;
using Rain.Data;

namespace Rain.Conf
{
    /// <summary>
    /// All members are static or const. CONFIG_INDEX is the one index into every per-product array
    /// below, and SERVER_INDEX chooses between the HTTPS and HTTP array sets.
    /// </summary>
    public class Config
    {
        /// <summary>
        /// Product indices 0 to 4 match the positions of each product's entry in productID, bucket,
        /// qiniuBucketURL and the four host arrays, so a new product needs an entry at the same
        /// position in every one of them.
        /// </summary>
        public const int RAIN = 0;
        public const int THUNDER = 1;
        public const int ULTIMATE = 2;
        public const int GLOBAL = 3;
        public const int U199 = 4;
        /// <summary>
        /// Being const, this is fixed at build time. With RAIN (0), PRODUCT_ID gives "Rain",
        /// RIBBON_ID gives "RainRibbon" and BUCKET gives "rain".
        /// </summary>
        public const int CONFIG_INDEX = RAIN;

        public const int HTTPS = 0; // the index of the https host
        public const int HTTP = 1; // the index of the http host

        public const string VERSION = "1.5";
        public const string PRODUCT_VERSION = "4.0.0.794";
        public const string README_FILENAME = "V4.0.pptx";
        public const string LOGO_STARTLESSON = "special_logo.png";
        public const string LOGO_FILE = "custom";

        private static string[] productID = new[] { "Rain", "Thunder", "Ultimate", "Global", "Ultimate199" };
        public static string PRODUCT_ID { get { return productID[CONFIG_INDEX]; } }
        /// <summary>
        /// Derived from PRODUCT_ID by appending "Ribbon", so renaming a product entry also renames
        /// its ribbon id.
        /// </summary>
        public static string RIBBON_ID { get { return PRODUCT_ID + "Ribbon"; } }

        /// <summary>
        /// Four of the five products share one bucket name and one bucket URL; only RAIN has its
        /// own.
        /// </summary>
        private static string[] bucket = new[] { "rain", "thunder", "thunder", "thunder", "thunder" };
        private static string[] qiniuBucketURL = new[] { "https://qn-s0.classroom-host.example/", "https://qn-st0.classroom-host.example/", "https://qn-st0.classroom-host.example/", "https://qn-st0.classroom-host.example/", "https://qn-st0.classroom-host.example/" };
        /// <summary>
        /// For the first four products the HTTP and HTTPS server arrays differ only in scheme. The
        /// U199 entry is the same plain-HTTP string in both, so SERVER_INDEX makes no difference
        /// for that product.
        /// </summary>
        private static string[] serverHost_HTTP = new[] { "http://www.classroom-host.example", "http://b.classroom-host.example", "http://pro.classroom-host.example", "http://g.classroom-host.example", "http://10.0.0.199:8686" };
        private static string[] serverHost_HTTPS = new[] { "https://www.classroom-host.example", "https://b.classroom-host.example", "https://pro.classroom-host.example", "https://g.classroom-host.example", "http://10.0.0.199:8686" };
        /// <summary>
        /// The websocket arrays mirror the server arrays with ws or wss schemes. Their U199 entry
        /// is the same as the ULTIMATE entry.
        /// </summary>
        private static string[] wsHost_HTTP = new[] { "ws://www.classroom-host.example/wsapp/", "ws://b.classroom-host.example/wsapp/", "ws://pro.classroom-host.example/wsapp/", "ws://g.classroom-host.example/wsapp/", "ws://pro.classroom-host.example/wsapp/" };
        private static string[] wsHost_HTTPS = new[] { "wss://www.classroom-host.example/wsapp/", "wss://b.classroom-host.example/wsapp/", "wss://pro.classroom-host.example/wsapp/", "wss://g.classroom-host.example/wsapp/", "wss://pro.classroom-host.example/wsapp/" };
        /// <summary>
        /// Public and mutable, unlike CONFIG_INDEX. Only HTTPS and HTTP are handled by the
        /// serverHost and wsHost switches; any other value makes them return null, and every
        /// property that indexes them then throws NullReferenceException.
        /// </summary>
        public static int SERVER_INDEX = HTTPS;
        /// <summary>
        /// Returns the same value as SERVER_HOST: the bare host for the current product and
        /// protocol.
        /// </summary>
        public static string DOWNLOAD_PAGE { get { return serverHost[CONFIG_INDEX]; } }
		public static string BUCKET { get { return bucket[CONFIG_INDEX]; } }
		public static string QINIU_BUCKET_URL { get { return qiniuBucketURL[CONFIG_INDEX]; } }
		/// <summary>
		/// Picks a whole array by protocol, which callers then index by CONFIG_INDEX. The choice is
		/// made fresh on every read.
		/// </summary>
		private static string[] serverHost { get { switch (SERVER_INDEX) { case HTTPS: return serverHost_HTTPS; case HTTP: return serverHost_HTTP; default: return null; } } }
        private static string[] wsHost { get { switch (SERVER_INDEX) { case HTTPS: return wsHost_HTTPS; case HTTP: return wsHost_HTTP; default: return null; } } }
        public static string SERVER_HOST { get { return serverHost[CONFIG_INDEX]; } }
        /// <summary>
        /// These URLs are already joined to the host and hold numbered placeholders.
        /// RAIN_COURSE_MARKET takes id, crypt and ver at {0} to {2}. ADD_LINK adds lang at {3}.
        /// BORV_RAIN_COURSEWARE takes type at {3} and rc at {4}. Whoever formats them must supply
        /// that many arguments.
        /// </summary>
        public static string RAIN_COURSE_MARKET { get { return serverHost[CONFIG_INDEX] + "/api/rain_courseware/ppt_redirect?id={0}&crypt={1}&ver={2}&type=market"; } }
        public static string ADD_LINK { get { return serverHost[CONFIG_INDEX] + "/link/add_links?id={0}&crypt={1}&ver={2}&lang={3}"; } }
        public static string BORV_RAIN_COURSEWARE { get { return serverHost[CONFIG_INDEX] + "/api/rain_courseware/ppt_redirect?id={0}&crypt={1}&ver={2}&type={3}&rc={4}"; } }
        public static string XTCOURSE_LIST_URL { get { return serverHost[CONFIG_INDEX] + "/xtcourse/course_list"; } }
        /// <summary>
        /// With SERVER_INDEX at its HTTPS default this yields a wss address ending in a slash; with
        /// HTTP it yields the ws form.
        /// </summary>
        public static string WS_HOST { get { return wsHost[CONFIG_INDEX]; } }

        #region First Batch
        /// <summary>
        /// Relative paths that start with a slash and carry no host. They fit after SERVER_HOST,
        /// whose entries have no trailing slash.
        /// </summary>
        public const string NEW_COLLECTION = "/api/new_collection";
		public const string MY_COURSE = "/api/my_course";
        public const string NEW_LESSON = "/api/new_lesson";
        public const string NEW_PRESENTATION = "/api/new_presentation";
		public const string UPDATE_PRESENTATION = "/api/update_presentation";
		public const string CHANGE_PRESENTATION = "/api/lesson/change_presentation";
		public const string SHOW_TEACHER_PPT = "/api/show_teacher_ppt";
        public const string NEW_PAPER = "/api/new_paper";
		public const string END_LESSON = "/api/end_lesson";
		public const string END_PRESENTATION = "/api/end_presentation";
		public const string QUIZ_RESULT = "/api/lesson_quiz_results";
        public const string PROBLEM_RESULT = "/api/lesson_problem_results";
        public const string NEW_CLASSROOM = "/api/new_classroom";
        /// <summary>
        /// Carries an id={0} placeholder, so it must be formatted before use.
        /// </summary>
        public const string XTVIDEO_INFO = "/api/XTVideoInfo?id={0}";
        #endregion

        #region New Version
        public const string NOW = "/api/now";
        public const string LESSON_UNLOCK_PROBLEM = "/api/lesson_unlock_problem";
        public const string Get_QINIU_TOKEN = "/api/get_qiniu_token";
        public const string GET_VERSION_INFO = "/api/get_version_info";
        #endregion

        public const string PPT_CONFIG = "/api/ppt_config";
		public const string VIDEO_REGULAR_EXPRESSIONS = "/api/ppt_global_config/video_re_ex";
		public const string VIDEO_REGULAR_SUPPORTEDSITES = "/api/ppt_global_config/video_ss";
        public const string SOFTWARE_CONFLICT_PROMPT = "/api/ppt_global_config/software_conflict_prompt";
		public const string SIGN_IN_LIST = "/api/lesson_participations";
		public const string DANMU_LIST = "/api/danmu/danmu_list";
		/// <summary>
		/// One of the few paths with a {0} placeholder. Like RAIN_COURSEWARE, START_LIVE, END_LIVE,
		/// CLASSROOM_GROUP_LIST and TEACHER_START_LESSON_NOTIFY, it ends in a slash, while most
		/// other paths do not.
		/// </summary>
		public const string LESSON_QUIZ_LIST = "/api/mina/lesson_quiz_list_pc/{0}/";
		public const string PUBLISH_LESSON_PAPER = "/api/publish_lesson_paper_pc";
		public const string QUIZ_FINISH = "/api/quiz/quiz_finish_pc";
		public const string RAIN_COURSEWARE = "/api/rain_courseware/verify_rain_courseware/";
        public const string SUBJECTIVE_PROBLEM_RESULTS = "/api/subjective_problem_result_list_pc";
        public const string LESSON_DELAY_PROBLEM= "/api/lesson/ppt_delay_problem";
		public const string COP_CHANGE_DIRECTORY = "/api/cop/ppt_change_directory";
		/// <summary>
		/// Not every path lives under /api: this one sits under /edu_admin, and later ones sit
		/// under /pc, /v, /group and /reporter.
		/// </summary>
		public const string CHECK_PRO = "/edu_admin/api/check_pro_ppt_valid";
        public const string FILL_BLANK_RESULT = "/api/lesson/fill_blank_problem_statistics_pc";
        public const string SHARE_SCREENSHOT = "/api/lesson/file_sharing/share_screenshot";
		public const string SHARE_BOARD = "/api/lesson/file_sharing/share_board";
		public const string MINIP_QRCODE_URL = "/api/ppt_global_config/minip_qrcode_url";
        public const string HELP_CENTER_URL = "/api/ppt_global_config/help_center_url";
        public const string HELP_TEL = "/api/ppt_global_config/help_tel";
        public const string LOGIN_SENDSMSCODE = "/pc/login/send_sms_login_code";
        public const string LOGIN_VERIFYPWD = "/pc/login/verify_pwd_login_pc";
        public const string POST_LIST = "/v/api/tougao/teacher_pc/list";
        public const string POST_UNREAD_NUM = "/v/api/tougao/teacher_pc/unread_num";
        public const string OWN_PAPERS = "/v/quiz/ppt_own_papers";
        public const string OWN_CARDS = "/v/cards/ppt_own_collections";
        public const string WORDCLOUD_DANMU = "/api/open/wordcloud/danmu/list";
        public const string WORDCLOUD_DANMU_DETAIL = "/api/open/wordcloud/danmu/detail";
        public const string WORDCLOUD_POST = "/api/open/wordcloud/tougao/list";
        public const string WORDCLOUD_POST_DETAIL = "/api/open/wordcloud/tougao/detail";
        public const string WORDCLOUD_SUBJ = "/api/open/wordcloud/subjectiveproblem/list";
        public const string WORDCLOUD_SUBJ_DETAIL = "/api/open/wordcloud/subjectiveproblem/detail";
        public const string START_LIVE = "/api/lesson/live/start_live/";
        public const string CHECK_PERMISSION = "/api/lesson/pc_check_permission";
        public const string END_LIVE = "/api/lesson/live/end_live/";
        public const string CLASSROOM_GROUP_LIST = "/group/get_classroom_group_list_to_plugin/";
        public const string CREATE_BOARD_COVER = "/api/lesson/file_sharing/create_board_cover";
        public const string SAVE_BOARD_COVER = "/api/lesson/file_sharing/save_board_cover";
        public const string CHECK_BOARD_PERMISSION = "/api/lesson/pc_check_board_permission";
        public const string CHECK_WHITEBOARD_PERMISSION = "/api/lesson/pc_check_vip";
        public const string TEACHER_START_LESSON_NOTIFY = "/api/lesson/teacher_start_lesson_notify/";
        public const string REPORTER_COLLECT = "/reporter/addinerror";


		/// <summary>
		/// Public mutable switches, both off by default. As plain static fields, any code can
		/// change them at run time.
		/// </summary>
		public static bool USEIEPROXY = false;
        public static bool USELOCALHOST4SOCKETBETWEENPROCS = false;

        /// <summary>
        /// APPSETTINGPRE is a public prefix string. The internal keys below are plain names, most
        /// of them paired with a *_DATE key named after the value key it sits beside.
        /// </summary>
        public const string APPSETTINGPRE = "APPSETTING__";
        internal const string HELPCENTER_MINIP_QRCODE_IMAGE = "HELPCENTER_MINIP_QRCODE_IMAGE";
        internal const string HELPCENTER_MINIP_QRCODE_DATE = "HELPCENTER_MINIP_QRCODE_DATE";
        internal const string HELPCENTER_URL = "HELPCENTER_URL";
        internal const string HELPCENTER_URL_DATE = "HELPCENTER_URL_DATE";
        internal const string HELPCENTER_TELDIC = "HELPCENTER_TELDIC";
        internal const string HELPCENTER_TELDIC_DATE = "HELPCENTER_TELDIC_DATE";
        internal const string SOFTWARE_CONFLICT_PROMPT_DATE = "SOFTWARE_CONFLICT_PROMPT_DATE";
        internal const string SOFTWARE_CONFLICT_PROMPT_KEY = "SOFTWARE_CONFLICT_PROMPT";
        /// <summary>
        /// A single VIDEO_REGULAR_DATE key sits beside two value keys, the expressions and the
        /// sites.
        /// </summary>
        internal const string VIDEO_REGULAR_DATE = "VIDEO_REGULAR_DATE";
        internal const string VIDEO_REGULAR_EXPRESSIONS_KEY = "VIDEO_REGULAR_EXPRESSIONS";
        internal const string VIDEO_REGULAR_SITES_KEY = "VIDEO_REGULAR_SITES";

        /// <summary>
        /// These four keys have no _DATE partner.
        /// </summary>
        internal const string PRODUCTVERSION_KEY = "PRODUCTVERSION";
        internal const string SHAREDDESKTOP_CONFIGKEY = "SHARED_DESKTOP";
        internal const string REMEMBEREDUSER_CONFIGKEY = "REMEMBEREDUSER";
        internal const string VERSIONIGNORE_CONFIGKEY = "VERSIONIGNORE";

        #region Log

        /// <summary>
        /// Debugging starts off and the log level starts at Info, while SAVEFILEFORDEBUGLOG starts
        /// true. All four are mutable statics.
        /// </summary>
        public static bool IS_DEBUG = false;
        public static bool SAVEFILEFORDEBUGLOG = true;
        internal static Definations.LogLevel LOG_LEVEL = Definations.LogLevel.Info;
		public static string LOG_URL = "http://log.classroom-cdn.example:5048/";

		#endregion
	}

    /// <summary>
    /// Feature switches and install-relative paths. Most getters return a fixed true or false; the
    /// path and date getters go through RegistryHelpers.
    /// </summary>
    public class FuncStatus
    {
        internal const int TRIALPERIOD_POT = 0;

        /// <summary>
        /// These switches are properties whose getters return a constant, so changing one means
        /// editing its getter.
        /// </summary>
        public static bool CloseExeWithoutClient
        {
            get { return true; }
        }
        public static bool WriteServerConfigToFileOnDisk
        {
            get { return false; }
        }
        public static bool DeployedForCurUser
        {
            get { return false; }
        }
        public static bool IsCloneClassesSupported
        {
            get { return false; }
        }

        public static bool IsPCLoginSupported
        {
            get { return true; }
        }

        internal static bool StylusTouchOptimized
        {
            get { return false; }
        }

        public static bool IsWhiteBoardSupported
        {
            get { return true; }
        }

        private static string _potExePath = null;
        /// <summary>
        /// Tries the Pot folder under GetInstallPath() first, then under GetInstallPath2(). The
        /// first folder that exists gets UIPaint.exe appended, and the result is cached in
        /// _potExePath. If neither folder exists, or any step throws, the result is null and
        /// nothing is cached, so the registry is read again on every later access.
        /// </summary>
        public static string PotExePath
        {
            get
            {
                if (string.IsNullOrEmpty(_potExePath))
                {
                    string potInstallPath = null;
                    try
                    {
                        string installPath = RegistryHelpers.GetInstallPath();
                        // An empty install path gives null here, and Directory.Exists(null)
                        // returns false, so control falls through to the second location.
                        potInstallPath = string.IsNullOrEmpty(installPath) ? null : Path.Combine(installPath, "RainClassroom", "Pot");
                        if (!Directory.Exists(potInstallPath))
                        {
                            // If GetInstallPath2 returns null, Path.Combine throws
                            // ArgumentNullException, and the catch turns that into a null path.
                            potInstallPath = Path.Combine(RegistryHelpers.GetInstallPath2(), "RainClassroom", "Pot");
                            if (!Directory.Exists(potInstallPath))
                            {
                                potInstallPath = null;
                            }
                        }
                    }
                    catch  { potInstallPath = null; }

                    // At this point only the folder has been checked; whether the executable
                    // exists is left to IsPotSupported.
                    if (!string.IsNullOrEmpty(potInstallPath))
                    {
                        _potExePath = Path.Combine(potInstallPath, "UIPaint.exe");
                    }
                }
                return _potExePath;
            }
        }
        public static bool IsPotSupported
        {
            // File.Exists returns false for a null path, so an unresolved PotExePath reports
            // false. The file itself is checked anew on every read, even though the path is
            // cached.
            get { return File.Exists(PotExePath); }
        }


		private static string _customFilePath = null;
        /// <summary>
        /// Like PotExePath, this caches only a non-empty result. Unlike it, it consults only
        /// GetInstallPath, has no try/catch and no fallback, and puts Config.LOGO_FILE directly
        /// under the install folder.
        /// </summary>
        public static string CustomFilePath
        {
            get
            {
                if (string.IsNullOrEmpty(_customFilePath))
                {
                    string customInstallPath = RegistryHelpers.GetInstallPath();
                    if (!string.IsNullOrEmpty(customInstallPath))
                    {
                        _customFilePath = Path.Combine(customInstallPath, Config.LOGO_FILE);
                    }
                }
                return _customFilePath;
            }
        }
        public static bool IsCustom
        {
            // File.Exists is false for a directory, so a folder with the LOGO_FILE name does not
            // count. The check runs on every read.
            get { return File.Exists(CustomFilePath); }
        }
        public static bool IsPersonal
        {
            get { return true; }
        }

        public static DateTime? RainInstallDateTime
        {
            // Not cached: each read goes to RegistryHelpers.
            get { return RegistryHelpers.GetInstallDateTime(); }
        }

        //定义免费试用Board的时间
        internal static DateTime FreeTrialStart_Board = new DateTime(2019, 7, 4, 0, 0, 0, DateTimeKind.Utc);

        public static bool FreeTrialForBoard
        {
            get { return false; }
        }

        public static DateTime? LastInstallDateTime
        {
            // Uses the same reader as RainInstallDateTime but passes "LastDateTime", and is also
            // read fresh each time.
            get { return RegistryHelpers.GetInstallDateTime("LastDateTime"); }
        }



        public static bool HDLive
        {
            get { return false; }
        }

        public static bool AutoBroadcast
        {
            get { return false; }
        }
        public static bool IsLorderaSupported
        {
            get { return false; }
        }


    }
}
