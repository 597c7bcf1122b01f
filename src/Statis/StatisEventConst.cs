/*
 * Holds the fixed identifiers used when reporting statistics: integer event ids plus a few string
 * codes. The ids fall into blocks that share their leading digits and a naming theme. Being const,
 * each value is compiled into the code that reads it. Because the class is internal, only this
 * assembly can read them.
 */
namespace ApkUtil.Statis
{
    using System;

    /// <summary>
    /// Only constants are declared here, so callers read them through the class name, and no
    /// instance is needed.
    /// </summary>
    internal class StatisEventConst
    {
        private const int ItemsCountThreshold = 10;

        #region 统计对比

        /// <summary>
        /// 进来统计渠道
        /// </summary>
        public const string APP_CHANEL_PELRERIA = "PelreRia";

        /// <summary>
        /// Web页面入口-手机界面同步推荐-推荐游戏-点击四个位置
        /// </summary>
        public const string PAGE_POP_GAME = "100101";

        /// <summary>
        /// Web页面入口-手机界面同步推荐-推荐应用-点击四个位置
        /// </summary>
        public const string PAGE_POP_APP = "100102";

        /// <summary>
        /// Web页面入口-手机端同步-大图推荐-推荐游戏-点击按钮
        /// </summary>
        public const string PAGE_BIG_GAME = "100103";

        /// <summary>
        /// Web页面入口-手机端同步-大图推荐-Nav按钮
        /// </summary>
        public const string PAGE_NAV_MAP = "100104";

        /// <summary>
        /// Web页面入口-手机端同步-大图推荐-推荐游戏-点击Nav按钮
        /// </summary>
        public const string PAGE_BIGMGAME_NAVMAP = "100105";

        /// <summary>
        /// PAGE_WEB_HOME continues the six-digit PAGE_ series after 100105. These codes are
        /// strings, unlike the integer event ids below, so they cannot be passed as the int id of
        /// StaticService.Action.
        /// </summary>
        public const string PAGE_WEB_HOME = "100106";

        /// <summary>
        /// 手机上一键安装应用个数
        /// </summary>
        public const int EV_ACTION_APK_UTIL_ONEKEY_INSTALL_APP_COUNT = 22004;

        /// <summary>
        /// Declaration order does not follow value order anywhere in this class. For example, 22004
        /// sits above this line and 10009 sits near the end. Before adding an id, check the whole
        /// class so that no value is reused.
        /// </summary>
        public const int EV_ACTION_HOME_PAGE_LOADED = 11001;

        /// <summary>
        /// The home-page ids run from 11001 to 11013, one per constant. No constant here has the
        /// value 11006, the only gap in this block.
        /// </summary>
        public const int EV_ACTION_PAGEHOME_ONEKEY_UPGRADE_BTN_CLICK = 11002;

        public const int EV_ACTION_PAGEHOME_VIEW_MORE_BTN_CLICK = 11003;

        public const int EV_ACTION_PAGEHOME_SCREEN_SHOT_BTN_CLICK = 11004;

        public const int EV_ACTION_PAGEHOME_SCREEN_REFRESH_BTN_CLICK = 11005;

        public const int EV_ACTION_PAGEHOME_APP_MANAGER_BTN_CLICK = 11007;

        public const int EV_ACTION_PAGEHOME_FILE_MANAGER_BTN_CLICK = 11008;

        public const int EV_ACTION_PAGEHOME_PHOTO_MANAGER_BTN_CLICK = 11009;

        public const int EV_ACTION_PAGEHOME_VIDEO_MANAGER_BTN_CLICK = 11010;

        public const int EV_ACTION_PAGEHOME_MUSIC_MANAGER_BTN_CLICK = 11011;

        public const int EV_ACTION_PAGEHOME_BACKUP_BTN_CLICK = 11012;

        public const int EV_ACTION_PAGEHOME_RESTORE_BTN_CLICK = 11013;

        /// <summary>
        /// The 12xxx block holds the online-store events from 12001 to 12004, with no gaps.
        /// </summary>
        public const int EV_ACTION_ONLINE_STORE_PAGE_LOADED = 12001;

        public const int EV_ACTION_DOWNLOAD_BTN_CLICK = 12002;

        public const int EV_ACTION_CLICK_APP_URL = 12003;

        public const int EV_ACTION_CLICK_GAME_URL = 12004;

        /// <summary>
        /// Both EV_FUNCTION_ and EV_ACTION_ prefixes appear in this app-manager block, so the
        /// prefix does not mark the block. No constant here has the value 13003.
        /// </summary>
        public const int EV_FUNCTION_APPMGR_PAGE_LOADED = 13001;

        public const int EV_FUNCTION_APPMGR_LOCAL_APK_INSTALL = 13002;

        public const int EV_ACTION_CLICK_IN_APPMGR = 13004;

        public const int EV_FUNCTION_APPMGR_APK_UPGRADE = 13005;

        public const int EV_FUNCTION_APPMGR_APK_UNINSTALL = 13006;

        /// <summary>
        /// Mainframe_ButtonClick opens the 14xxx block despite its different naming style. No
        /// constants here have the values 14002 to 14005, 14009 or 14011.
        /// </summary>
        public const int Mainframe_ButtonClick = 14001;

        public const int EV_ACTION_CLICK_OPEN_DOWNLOAD_FLORD = 14006;

        public const int EV_ACTION_CLICK_REMOVE_ALL_RECORDS = 14007;

        public const int EV_LAUNCH_INSTALL_APP = 14008;

        public const int EV_LAUNCH_DOWNLOAD_APP = 14012;

        /// <summary>
        /// 14010 is declared after 14012, another place where declaration order differs from value
        /// order.
        /// </summary>
        public const int EV_LAUNCH_INSTALL_APK_TIME = 14010;


        public const int EV_ACTION_CLICK_PAUSE_ALL_DOWNLOAD_TASKS = 14013;

        public const int EV_ACTION_CLICK_REMOVE_ALL_MOBILE_TASKS = 14014;

        public const int EV_ACTION_CLICK_SELECTED_ALL_MOBILE_TASKS = 14015;

        public const int EV_ACTION_CLICK_SELECTED_ALL_DOWNLOAD_TASKS = 14016;

        /// <summary>
        /// From 14013 to 14020 the ids run without gaps.
        /// </summary>
        public const int EV_LAUNCH_UPLOAD_FAILED_SUCCEED = 14017;

        public const int EV_LAUNCH_DOWNLOAD_APP_FAILED_PACKAGENAME = 14018;

        public const int EV_DUPLICAT_PACKAGE_WITH_PACKET_STATIC = 14019;

        public const int EV_REMOVE_PHONE_APP_RESULT = 14020;

        /// <summary>
        /// In the SD-card file-manager block, EV_ACTION_ names go with loading, refreshing, view
        /// style and clicks, while EV_LAUNCH_ names end in _RESULT. The values run from 15001 to
        /// 15010 without gaps.
        /// </summary>
        public const int EV_ACTION_SDCARD_FILE_MANAGER_LOADED = 15001;

        public const int EV_ACTION_SDCARD_FILE_MANAGER_REFRESH = 15002;

        public const int EV_LAUNCH_SDCARD_FILE_MANAGER_IMPORT_RESULT = 15003;

        public const int EV_LAUNCH_SDCARD_FILE_MANAGER_EXPORT_RESULT = 15004;

        public const int EV_LAUNCH_SDCARD_FILE_MANAGER_DELETE_RESULT = 15005;

        public const int EV_LAUNCH_SDCARD_FILE_MANAGER_COPY_RESULT = 15006;

        public const int EV_LAUNCH_SDCARD_FILE_MANAGER_IMPORT_FOLDER_RESULT = 15007;

        public const int EV_LAUNCH_SDCARD_FILE_MANAGER_NEW_FOLDER_RESULT = 15008;

        public const int EV_ACTION_SDCARD_FILE_MANAGER_VIEW_STYLE = 15009;

        public const int EV_ACTION_SDCARD_FILE_MANAGER_BTN_CLICK = 15010;


        /// <summary>
        /// The photo-manager ids use each value from 16001 to 16017 once, with no gaps.
        /// </summary>
        public const int EV_ACTION_PHOTO_MANAGER_LOADED = 16001;

        public const int EV_ACTION_PHOTO_MANAGER_REFRESH = 16002;

        public const int EV_LAUNCH_PHOTO_MANAGER_IMPORT_RESULT = 16003;

        public const int EV_LAUNCH_PHOTO_MANAGER_EXPORT_RESULT = 16004;

        public const int EV_LAUNCH_PHOTO_MANAGER_DELETE_RESULT = 16005;

        public const int EV_ACTION_PHOTO_MANAGER_VIEW_PHOTO_DETAIL = 16006;

        public const int EV_ACTION_PHOTO_MANAGER_PHOTO_GALLERY_SUBTAB_CLICK = 16007;

        public const int EV_ACTION_PHOTO_MANAGER_SCREEM_SHOT_SUBTAB_CLICK = 16008;

        public const int EV_ACTION_PHOTO_MANAGER_OTHER_PHOTO_SUBTAB_CLICK = 16009;

        public const int EV_ACTION_PHOTO_MANAGER_PHOTO_NUMBER = 16010;

        public const int EV_ACTION_PHOTO_MANAGER_PHOTO_GALLERY_NUMBER = 16011;

        public const int EV_ACTION_PHOTO_MANAGER_SCREEM_SHOT_NUMBER = 16012;

        public const int EV_ACTION_PHOTO_MANAGER_OTHER_PHOTO_NUMBER = 16013;

        public const int EV_ACTION_PHOTO_MANAGER_LOAD_RESULT = 16014;

        public const int EV_ACTION_PHOTO_MANAGER_LOAD_THUMB_FAILED_NUMBER = 16015;

        public const int EV_ACTION_PHOTO_MANAGER_VIEW_PHOTO_DETAIL_RESULT = 16016;

        /// <summary>
        /// The 17xxx popup ids that follow are the only ones in this part of the class that carry
        /// summaries.
        /// </summary>
        public const int EV_ACTION_PHOTO_MANAGER_BTN_CLICK = 16017;

        /// <summary>
        /// 首页推荐弹层一键升级
        /// </summary>
        public const int EV_ACTION_CLICK_POPUP_ONEKEYUPDATE = 17001;

        /// <summary>
        /// 首页推荐弹层垃圾清理
        /// </summary>
        public const int EV_ACTION_CLICK_POPUP_GARBAGECLEAN = 17002;

        /// <summary>
        /// 首页推荐弹层下载应用
        /// </summary>
        public const int EV_ACTION_CLICK_POPUP_DOWNLOADAPP = 17003;

        /// <summary>
        /// 首页推荐弹层文件管理
        /// </summary>
        public const int EV_ACTION_CLICK_POPUP_FILEMANAGE = 17004;

        /// <summary>
        /// 首页推荐弹层关闭
        /// </summary>
        public const int EV_ACTION_CLICK_POPUP_CLOSE = 17005;

        /// <summary>
        /// The music block runs from 18001 to 18006 and the video block from 19001 to 19011, each
        /// without gaps.
        /// </summary>
        public const int EV_ACTION_MUSIC_MANAGER_LOADED = 18001;

        public const int EV_ACTION_MUSIC_MANAGER_REFRESH = 18002;

        public const int EV_LAUNCH_MUSIC_MANAGER_IMPORT_RESULT = 18003;

        public const int EV_LAUNCH_MUSIC_MANAGER_EXPORT_RESULT = 18004;

        public const int EV_LAUNCH_MUSIC_MANAGER_DELETE_RESULT = 18005;

        public const int EV_ACTION_MUSIC_MANAGER_BTN_CLICK = 18006;

        public const int EV_ACTION_VIDEO_MANAGER_LOADED = 19001;

        public const int EV_ACTION_VIDEO_MANAGER_REFRESH = 19002;

        public const int EV_LAUNCH_VIDEO_MANAGER_IMPORT_RESULT = 19003;

        public const int EV_LAUNCH_VIDEO_MANAGER_GENERAL_VIDEO_EXPORT_RESULT = 19004;

        public const int EV_LAUNCH_VIDEO_MANAGER_DELETE_RESULT = 19005;

        public const int EV_ACTION_VIDEO_MANAGER_BTN_CLICK = 19006;

        /// <summary>
        /// Video export results are split by source into three ids, 19004, 19007 and 19008. Detail
        /// queries are split the same way into 19009 to 19011.
        /// </summary>
        public const int EV_LAUNCH_VIDEO_MANAGER_WECHAT_VIDEO_EXPORT_RESULT = 19007;

        public const int EV_LAUNCH_VIDEO_MANAGER_MEIPAI_VIDEO_EXPORT_RESULT = 19008;

        public const int EV_LAUNCH_VIDEO_MANAGER_QUERT_GENERAL_VIDEO_DETAIL = 19009;

        public const int EV_LAUNCH_VIDEO_MANAGER_QUERT_WECHAT_VIDEO_DETAIL = 19010;

        public const int EV_LAUNCH_VIDEO_MANAGER_QUERT_MEIPAI_VIDEO_DETAIL = 19011;

        /// <summary>
        /// The 20xxx block pairs one-key scan and clean events. No constant here has the value
        /// 20012, so 20011 is followed directly by 20013.
        /// </summary>
        public const int EV_ACTION_PAGEHOME_ONEKEY_SCAN_BTN_CLICK = 20001;

        public const int EV_ACTION_PAGEHOME_ONEKEY_CLEAN_BTN_CLICK = 20002;

        public const int EV_ACTION_PAGEHOME_ONEKEY_SCAN_TIME_RESULT = 20003;

        public const int EV_ACTION_PAGEHOME_ONEKEY_CLEAN_TIME_RESULT = 20004;

        public const int EV_ACTION_PAGEHOME_ONEKEY_RESCAN_BTN_CLICK = 20005;

        public const int EV_ACTION_PAGEHOME_ONEKEY_CANCELSCAN_BTN_CLICK = 20006;

        public const int EV_ACTION_PAGEHOME_ONEKEY_SCAN_CACHE_VOLUME = 20007;

        public const int EV_ACTION_PAGEHOME_ONEKEY_SCAN_USELESSAPKS_NUMBER = 20008;

        public const int EV_ACTION_PAGEHOME_ONEKEY_SCAN_USELESSAPKS_VOLUME = 20009;

        public const int EV_ACTION_PAGEHOME_ONEKEY_SCAN_BIGFILES_NUMBER = 20010;

        public const int EV_ACTION_PAGEHOME_ONEKEY_SCAN_BIGFILES_VOLUME = 20011;

        public const int EV_ACTION_PAGEHOME_ONEKEY_SCAN_MEMORY_VOLUME = 20013;

        public const int EV_ACTION_PAGEHOME_ONEKEY_SCAN_BACKUP_NUMBER = 20014;

        public const int EV_ACTION_PAGEHOME_ONEKEY_SCAN_VIRUS_NUMBER = 20015;

        public const int EV_ACTION_PAGEHOME_ONEKEY_SCAN_SYSTEM_ISNEW = 20016;

        public const int EV_ACTION_PAGEHOME_ONEKEY_SCAN_UPDATABLE_NUMBER = 20017;

        public const int EV_ACTION_PAGEHOME_ONEKEY_CLEAN_CACHE_VOLUME = 20018;

        public const int EV_ACTION_PAGEHOME_ONEKEY_CLEAN_USELESSAPKS_NUMBER = 20019;

        public const int EV_ACTION_PAGEHOME_ONEKEY_CLEAN_USELESSAPKS_VOLUME = 20020;

        public const int EV_ACTION_PAGEHOME_ONEKEY_CLEAN_MEMORY_VOLUME = 20021;

        public const int EV_ACTION_PAGEHOME_ONEKEY_CLEAN_BACKUP_NUMBER = 20022;

        public const int EV_ACTION_PAGEHOME_ONEKEY_CLEAN_APPUPDATE_NUMBER = 20023;

        public const int EV_ACTION_PAGEHOME_ONEKEY_CLEAN_VIRUS_NUMBER = 20024;

        /// <summary>
        /// Backup and restore share the 21xxx block: 21001 to 21004 are backup names and 21005 to
        /// 21007 are restore names.
        /// </summary>
        public const int EV_ACTION_BACKUP_WINDOW_LOADED = 21001;

        public const int EV_LAUNCH_BACKUP_FAILED_REASON = 21002;

        public const int EV_LAUNCH_BACKUP_RESULT = 21003;

        public const int EV_LAUNCH_AUTO_BACKUP_RESULT = 21004;

        public const int EV_ACTION_RESTORE_WINDOW_LOADED = 21005;

        public const int EV_LAUNCH_RESTORE_FAILED_REASON = 21006;

        public const int EV_LAUNCH_RESTORE_RESULT = 21007;

        /// <summary>
        /// 22001 to 22003 continue into 22004, which is declared near the top of the class.
        /// </summary>
        public const int EV_ACTION_LAUNCH_APK_UTIL = 22001;

        public const int EV_ACTION_APK_UTIL_ONEKEY_INSTALL_BTN_CLICK = 22002;

        public const int EV_ACTION_APK_UTIL_START_UP_CLIENT = 22003;

        /// <summary>
        /// Ids from 10001 to 10026 are each used exactly once, but they are spread through the rest
        /// of the class out of order.
        /// </summary>
        public const int EV_ACTION_MODEL_CONNECT_COUNT = 10008;

        /// <summary>
        /// These three values fall between 10009 and 10013 but are declared apart from both.
        /// </summary>
        public const int EV_ACTION_ODB_OR_ADB_COUNT = 10010;
        public const int EV_ACTION_NEED_OPEN_USB_COUNT = 10011;
        public const int EV_ACTION_DRIVER_FAIL_COUNT = 10012;
        public const int EV_ACTION_INSTALL_ASSISTANT = 10017;
        public const int EV_ACTION_UNINSTALL_ASSISTANT = 10018;

        /// <summary>
        /// App启动统计
        /// </summary>
        public const Int32 EV_ACTION_LAUNCH_CLIENT = 10001; // 启动客户端统计事件

        /// <summary>
        /// AP持续统计
        /// </summary>
        public const Int32 EV_ACTION_DURATION_CLIENT = 10002;  // 客户端运行持续性统计事件

        /// <summary>
        /// App崩溃统计
        /// </summary>
        public const int EV_ACTION_CRASH_CLIENT = 10003;  //  客户端崩溃事件

        /// <summary>
        /// 应用人工发起搜索，使用漫游搜索统计事件
        /// </summary>
        public const int EV_FUNCTION_SEARCH = 10004;  //  应用人工发起搜索，使用漫游搜索统计事件

        /// <summary>
        /// 应用内反馈统计
        /// </summary>
        public const int EV_FUNCTION_FEEDBACK = 10005;  //  应用启动反馈窗口统计事件
        /// <summary>
        /// Int32 and int are the same type, so the Int32 constants above mix freely with the rest.
        /// This id's failure-reason partner is 10013, declared next despite the gap in value.
        /// </summary>
        public const int EV_LAUNCH_CONNECT_MOBILE = 10006;

        public const int EV_LAUNCH_CONNECT_MOBILE_FAILREASON = 10013;

        /// <summary>
        /// 设置界面展现
        /// </summary>
        public const int EV_FUNCTION_SETTING = 10007;  //  应用设置启动统计事件


        /// <summary>
        /// These four codes are strings like the PAGE_ codes above. Two have six digits and two
        /// have four, so code that compares them should not assume a single length.
        /// </summary>
        public const string MANUAL_UPDATE_AND_INSTALL = "400101";

        public const string AUTO_ALL_UPDATE_AND_INSTALL = "400102";

        public const string SEARCH_AND_INSTALL = "5001";

        public const string APK_SUBSIDIARY_INSTALL = "8001";

        public const int EV_LAUNCH_NEED_DOWNLOAD_DRIVER_COUNT = 10014;

        public const int EV_LAUNCH_DEVICE_CHECK_FAILED = 10015;

        public const int EV_LAUNCH_DEVICE_CHECK_TIMEOUT_FAILED = 10016;

        /// <summary>
        /// 10009 is declared this far down even though its value falls between 10008 and 10010
        /// above.
        /// </summary>
        public const int EV_ACTION_UNCOMPLETED_TIP_ONEKEY_INSTALL_BTN_CLICK = 10009;

        /// <summary>
        /// 10019 and 10022 to 10025 each name a failure at a separate connection step, split into
        /// first and second passes. 10020 and 10021 count successful and cancelled connections.
        /// </summary>
        public const int EV_LAUNCH_CONNECT_FIRST_PUTFILE_FAILED = 10019;

        public const int EV_LAUNCH_CONNECT_SUCCEED_COUNT = 10020;

        public const int EV_LAUNCH_CANCEL_CONNECT_COUNT = 10021;

        public const int EV_LAUNCH_CONNECT_FIRST_READBRAND_FAILED = 10022;

        public const int EV_LAUNCH_CONNECT_FIRST_READMODEL_FAILED = 10023;

        public const int EV_LAUNCH_CONNECT_FIRST_INSTALLAPK_FAILED = 10024;

        public const int EV_LAUNCH_CONNECT_SECOND_READBRAND_FAILED = 10025;

        public const int EV_LAUNCH_ODB_CONNECT_PERFORMANCE = 10026;//ODB连接速度

        #endregion

    }
}
