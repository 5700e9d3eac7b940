/*
 * Sits between game code and QCSDKAndroid, keeping SDK state in static fields. Init creates a
 * persistent host GameObject with this component and starts the SDK with CallBack as the delegate.
 * CallBack runs when the SDK reports back: on a successful login it stores the user id from the
 * JSON and requests real-name authentication, then it queues every callback in a ConcurrentQueue.
 * Update drains that queue on Unity's main thread and raises SDKCallBack for handlers added
 * through SetCallBack. The Enable flag gates Init, LoginIn, LoginOut and OpenCenter; PayProduct
 * calls the SDK without checking it.
 */
using UnityEngine;
using simplejson;
using System.Collections.Concurrent;

public class QCSDKManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the latest instance; Init uses it to avoid creating a second host.
    /// </summary>
    public static QCSDKManager Instance;

    ///接入SDK的标记 
    private static bool Enable = false;


    ///用户ID
    private static string m_userID = "";

    ///回调队列 
    private static ConcurrentQueue<CallBackData> callBackQueue = new ConcurrentQueue<CallBackData>();


	/// <summary>
	/// Copy of one SDK callback's arguments, held until Update delivers it.
	/// </summary>
	private class CallBackData
	{
		public int reuqest;
		public int result;
		public string jsonParas;
	}

    

    void Awake()
    {
        Instance = this;
        // Keeps the host alive across scene loads, so queued callbacks are still drained.
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// SDK 是否开启 部分功能开关 和SDK生命周期相关
    /// </summary>
    /// <returns></returns>
    public static bool SDKEnable()
    {
        return Enable;
    }

    public static void Init()
    {
        // AddComponent runs Awake at once, which sets Instance, so later Init calls create no
        // further host.
        if (Enable && Instance == null)
        {
            GameObject go = new GameObject();

            go.name = "QCSDKManager";
            go.AddComponent<QCSDKManager>();
        }


        if (SDKEnable())
        {
            QCSDKAndroid.InitSDK(CallBack);
        }

    }

    


    /// <summary>
    /// SDK 回调
    /// </summary>
    /// <param name="request"></param>
    /// <param name="result"></param>
    /// <param name="jsonParams"></param>
    private static void CallBack(int request, int result, string jsonParams)
    {
        Debug.Log("QC Request:" + request + " Result:" + result + " JsonParams:" + jsonParams);
        // Only login results get handling here; every request still falls through to the queue
        // below.
        switch (request)
        {
            case QCSDKPucConst.FuncLogin:
                {
                    if (result == QCSDKPucConst.ResultSuccess)
                    {
                        // Expects a JSON object with a user_id field; that value becomes the
                        // account passed to later payments.
                        JSONNode jsonObject = JSONNode.Parse(jsonParams);
                        m_userID = jsonObject.AsObject["user_id"];
						Debug.Log("QC UserID is " + m_userID);

						//登录请求后续实名认证请求 和游戏逻辑无关 手动拉起SDK的实名认证界面即可 					
						QCSDKAndroid.RealNameAuth();
					}
                }
                break;
            default:
                break;

        }

		// Every callback is queued, including login, so subscribers see the same results after
		// this method's own handling.
		CallBackData d = new CallBackData();
		d.reuqest = request;
		d.result = result;
		d.jsonParas = jsonParams;
		callBackQueue.Enqueue(d);
    }

    /// <summary>
    /// SDK 回调
    /// </summary>
    /// <param name="call"></param>
    public static void SetCallBack(System.Action<int, int, string> call)
    {
        // Handlers accumulate with +=; adding the same handler twice makes it run twice per
        // callback.
        SDKCallBack += call;
    }

    private static event System.Action<int, int, string> SDKCallBack;

    

	/// <summary>
	/// 拉起支付界面
	/// </summary>
	public static void PayProduct(string productID,string desc,string price)
    {

 
            // Uses whatever user id the last successful login stored, which starts as an empty
            // string.
            QCSDKAndroid.Pay(productID, price,desc, m_userID);
    }

    /// <summary>
    /// 退出登陆
    /// </summary>
    public static void LoginOut()
    {
        if (SDKEnable())
        {
            QCSDKAndroid.Logout();
        }
    }

    /// <summary>
    /// 登录
    /// </summary>
    public static void LoginIn()
    {

        if (SDKEnable())
        {
            QCSDKAndroid.Login();
        }
    }

    /// <summary>
    /// 启动用户中心
    /// </summary>
    public static void OpenCenter()
    {
        if (SDKEnable())
        {
            QCSDKAndroid.ShowUserCenter();
        }
    }

    /// <summary>
    /// 获取用户ID
    /// </summary>
    /// <returns></returns>
    public static string GetUserID()
    {
        return m_userID;
    }


    // Update is called once per frame
    void Update()
    {

		if (callBackQueue.Count > 0)
		{
			// Only the items present at this moment are drained, so callbacks that arrive during
			// the loop wait for the next frame.
			int count = callBackQueue.Count;
			while(count > 0)
			{
				count--;
				CallBackData d;
				if(callBackQueue.TryDequeue(out d))
				{
					// With no subscribers, dequeued callbacks are dropped.
					if(SDKCallBack != null)
					{
						SDKCallBack(d.reuqest,d.result,d.jsonParas);
					}
				}
			}
		}
    }


}
