/*
 * Bridges the game to the Java class com.qcplay.qcsdk.QCPlatform through Unity's Android JNI
 * wrappers. InitSDK hands the SDK the current Unity activity, a JSON string holding the game
 * version and QQ switch, and a QCSDKCallback proxy. The Java side later calls that proxy's
 * callback method, which forwards request code, result and JSON text to the C# delegate given to
 * InitSDK. The remaining methods fetch the platform singleton through getInstance and call login,
 * logout, showUserCenter, realNameAuth or pay, passing any parameters as serialized JSON strings.
 */
using simplejson;

using UnityEngine;

public class QCSDKAndroid
{
    // ---- private ---

    private static AndroidJavaClass m_qcPlatform = new AndroidJavaClass("com.qcplay.qcsdk.QCPlatform");

    /// <summary>
    /// Unix epoch, used by Pay to turn the current time into an order id.
    /// </summary>
    private static System.DateTime time = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);

    // ---- internal ----
    public static void Clear()
    {
    }

    ///初始化 初始化时 把游戏版本号和QQ登录开关发送给SDK
    public static void InitSDK(System.Action<int, int, string> callBack)
    {
        // Unity exposes the running activity as the static field currentActivity of this Java
        // class.
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        JSONObject jsonParams = new JSONObject()
        {
           [QCSDKPucConst.kGameVersion] = "0.0.1",
           [QCSDKPucConst.kQQSwitch] = false
        };

        // The proxy keeps callBack, so SDK results reach it when Java calls back, possibly on a
        // Java thread other than Unity's main thread.
        QCSDKCallback proxy = new QCSDKCallback(callBack);
        m_qcPlatform.CallStatic("initSDK", new object[] { activity, jsonParams.ToString(), proxy });
    }

    /// <summary>
    /// 调用SDK登录接口 GuestMode传int类型 如果传0或者BOOL类型FALSE是账号登录模式  会跳PID登录界面 
    /// 想调用游客登录 GuestMode传整数 小于等于0的都是账号登录模式 只有传大于0的值才会进入游客登录模式
    /// </summary>

    public static void Login()
    {
        // The SDK instance is looked up again on each call; nothing is cached.
        AndroidJavaObject instance = m_qcPlatform.CallStatic<AndroidJavaObject>("getInstance");
        JSONObject jsonParams = new JSONObject()
        {
            [QCSDKPucConst.kGuestMode] = 0
        };
        instance.Call("login", new object[] { jsonParams.ToString() });
    }

    public static void Logout()
    {
        AndroidJavaObject instance = m_qcPlatform.CallStatic<AndroidJavaObject>("getInstance");
        instance.Call("logout");
    }

    public static void ShowUserCenter()
    {
        AndroidJavaObject instance = m_qcPlatform.CallStatic<AndroidJavaObject>("getInstance");
        instance.Call("showUserCenter");
    }

    public static void RealNameAuth()
    {
        AndroidJavaObject instance = m_qcPlatform.CallStatic<AndroidJavaObject>("getInstance");
        instance.Call("realNameAuth");
    }

    /// <summary>
    /// 调用SDK拉起支付界面
    /// </summary>
    /// <param name="productID"> 商品ID 会在Unity发送的时候调整为商城对接的ID</param>
    /// <param name="price"> 价格</param>
    /// <param name="desc">商品描述</param>
    /// <param name="userID">用户ID</param>
    public static void Pay(string productID, string price,string desc, string userID)
    {

        Debug.LogError("ProductID is " + productID + "price is " + price + " desc is " + desc + " useID is " + userID);
        AndroidJavaObject instance = m_qcPlatform.CallStatic<AndroidJavaObject>("getInstance");


        // Seconds since the epoch from local time, converted to a whole number; Convert.ToInt64
        // rounds, so 1.6 seconds past the epoch gives "2".
        string gameOrderId = System.Convert.ToInt64((System.DateTime.Now - time).TotalSeconds).ToString();


        // Currency is fixed to CNY and roleId to a constant string; only product, description,
        // order id, price and account vary.
        JSONObject jsonParams = new JSONObject()
        {
            [QCSDKPucConst.kProductId] = productID,
            ["productDesc"] = desc,
            [QCSDKPucConst.kGameOrderId] = gameOrderId,
            ["price"] = price,
            ["currency"] = "CNY",
            ["account"] = userID,
            ["roleId"] = "abcde"
        };

        Debug.Log("Request pay is " + jsonParams.ToString());
        instance.Call("pay", new object[] { jsonParams.ToString() });
    }
}

/// <summary>
/// 回调
/// </summary>
public class QCSDKCallback : AndroidJavaProxy
{
    /// <summary>
    /// Target of every SDK callback received by this proxy.
    /// </summary>
    private System.Action<int, int, string> _callback;

    /// <summary>
    /// 'request' - SDK接口的请求码，标识一次SDK接口请求
    ///'result'  - 结果，成功或者失败
    ///'jsonParams' - 回调结果中的详细信息，可以是一个json字符串，也可以为null
    /// </summary>
	public void callback(int request, int result, string jsonParams)
    {

        // A null delegate makes the callback a no-op.
        _callback?.Invoke(request, result, jsonParams);
    }

    /// <summary>
    /// The base name must be the Java interface the SDK calls, and the method name callback must
    /// match that interface's method, because AndroidJavaProxy dispatches by name.
    /// </summary>
    public QCSDKCallback(System.Action<int, int, string> callBack) : base("com.qcplay.qcsdk.misc.QCSDKCallback")
    {
        _callback = callBack;
    }

}
