/*
 * Constants for an SDK bridge. They cover integer function codes for init, login, logout,
 * purchase, exit, real-name and account binding, string keys for message fields, request codes,
 * and the result codes 0, -1 and -2. Only FuncInit through FuncBindAccount are compile-time
 * constants. The rest are mutable static fields, read at run time, that code can reassign.
 */
using UnityEngine;

    public class QCSDKPucConst
    {
        public const int FuncInit = 1;
        public const int FuncLogin = 2;
        public const int FuncLogout = 3;
        public const int FuncPurchase = 4;
        public const int FuncExit = 5;
        public const int FuncRealName = 10;
        public const int FuncBindAccount = 11;
        /// <summary>
        /// Being static rather than const, this value cannot serve as a switch case label, and
        /// readers see any reassignment.
        /// </summary>
        public static int FuncCustomerService = 22;
        public static int CategoryMsgCntChg = 1;
        /// <summary>
        /// Field names used to read and write SDK request and result data.
        /// </summary>
        public static string kRequest = "request";
        public static string kResult = "result";
        public static string kGameId = "game_id";
        public static string kUserId = "user_id";
        public static string kChannel = "channel";
        public static string kGameOrderId = "gameOrderId";
        public static string kProductId = "productId";
        public static string kExtra = "extra";

        public static string kAccessToken = "access_token";
        public static string kAccessTokenExpire = "token_expire";
        public static string kMessage = "message";

        public static string kCategory = "category";
        public static string kCount = "count";

        public static string kAge = "age";
        public static string kGuestMode = "guest_mode";
        public static string kQQSwitch = "qq_switch";

        public static string kOaidEnabled = "oaid_enabled";
        public static string kGameVersion = "game_version";
        public static string kGuestThreshold = "guest_threshold";
        public static string kGuestAlertThreshold = "guest_alert_threshold";

        public static string kLoginAfterInit = "login_after_init";

        public static string kPermissionHint = "permission_hint";
        public static string kPermissions = "permissions";
        public static string kRequiredPermissions = "required_permissions";

        /// <summary>
        /// Keys for the single payment limit, the monthly limit and the remaining allowance.
        /// </summary>
        public static string kPayLimitOnce = "single_pay";
        public static string kPayLimitMonth = "month_pay";
        public static string kPayLimitLeft = "remainder_pay";

        public static string kPlayQuota = "play_duration";

        public static int RC_LoginPermission = 450;
        public static int RC_Register = 451;
        public static int RC_Protocol_Dialog = 452;
        public static int RC_WelcomePermission = 453;
        public static int RC_GuestNotification = 454;
        public static int RC_GuestStorage = 455;

        public static int RC_ReLogin = 45050;

        public static int RC_RegisterClause = 222;
        public static int RC_BindSelect = 888;
        public static int RC_RealName = 444;
        public static int RC_Payment = 8848;
        public static int RC_MsgDialog = 555;

        public static int ID_GuestNotification = 1000;

        /// <summary>
        /// Zero is success; the negative values mark cancel and failure.
        /// </summary>
        public static int ResultSuccess = 0;
        public static int ResultCancelled = -1;
        public static int ResultFailed = -2;
    }
