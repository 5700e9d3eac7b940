/*
 * Exercises several service wrappers in turn. The purchase manager runs over LocalStore, whose
 * prices, approvals and pending and confirmed lists the tests set and read. The notification
 * manager persists to a file in a per-test temporary folder. QCSDKManager and its Android bridge
 * are observed through the recorded AndroidJavaObject.Calls. The AWS Signature Version 4 helper is
 * checked by recomputing each step with SHA-256 and HMAC-SHA256. The ad SDK's sample slot getters
 * are read by reflection. Purchase and SDK answers are checked only after engine steps, and the
 * SDK test shows its results reaching the game in a later frame rather than at the call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DrareRia;
using NotificationSamples;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>In-app purchase, notifications, the QC SDK bridge, request signing and the ad sample slots.</summary>
    public class ServicesTests : EngineTest
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets its own folder; the
        /// Guid keeps folders of concurrent runs apart.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "services-" + Guid.NewGuid().ToString("N"));

        public ServicesTests() => Directory.CreateDirectory(folder);

        public override void Dispose()
        {
            base.Dispose();
            // Recursive delete removes the folder together with the pending.bin the notification
            // test writes into it.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void PurchasesAreUnpaidUnlessApprovedAndStayPendingUntilConfirmed()
        {
            // The price is set in the store before initialization; LocalizedPrice copies it into
            // the Text after a step.
            LocalStore.SetPrice("gem_60", "¥6.00");
            var iap = new GameObject("iap").AddComponent<UnityIapManager>();
            // Both ids are given type value 0, but only gem_60 has a price in LocalStore, and the
            // purchase below expects "unknown" to be refused.
            iap.Initialize(new Dictionary<string, int> { { "gem_60", (int)ProductType.Consumable }, { "unknown", 0 } }, false);
            var label = new GameObject("price");
            var text = label.AddComponent<Text>();
            label.AddComponent<LocalizedPrice>().ProductId = "gem_60";
            Engine.Step();
            Assert.True(iap.IsInitialized);
            Assert.Equal("¥6.00", text.text);

            var results = new List<string>();
            // A null error means the purchase was paid, so each result is recorded as "id:paid" or
            // "id:error".
            UnityIapManager.PurchaseProductCompleted done = (store, product, error) => results.Add(product.definition.id + ":" + (error ?? "paid"));
            Assert.False(iap.PurchaseProduct("unknown", "", done));
            // True only means the purchase was started; without an approval LocalStore declines
            // it, and the result arrives after the step.
            Assert.True(iap.PurchaseProduct("gem_60", "order-1", done));
            Engine.Step();
            Assert.Equal(new[] { "gem_60:PaymentDeclined" }, results);

            LocalStore.Approve("gem_60");
            Assert.True(iap.PurchaseProduct("gem_60", "order-2", done));
            Engine.Step();
            Assert.Equal("gem_60:paid", results[1]);
            // A paid purchase stays pending in the store until ConfirmPurchase acknowledges it.
            Assert.Equal(new[] { "gem_60" }, LocalStore.Pending);
            // A second purchase of the same product waits for the first to be confirmed.
            Assert.True(iap.PurchaseProduct("gem_60", "order-3", done));
            Engine.Step();
            Assert.Equal("gem_60:ExistingPurchasePending", results[2]);

            // Confirming moves the product from Pending to Confirmed.
            Assert.True(iap.ConfirmPurchase("gem_60"));
            Assert.Empty(LocalStore.Pending);
            Assert.Equal(new[] { "gem_60" }, LocalStore.Confirmed);
        }

        [Fact]
        public void APurchaseStartedFromAPurchaseCallbackIsAnswered()
        {
            LocalStore.SetPrice("gem_60", "¥6.00");
            LocalStore.SetPrice("gem_300", "¥30.00");
            var iap = new GameObject("iap").AddComponent<UnityIapManager>();
            iap.Initialize(new Dictionary<string, int> { { "gem_60", 0 }, { "gem_300", 0 } }, false);
            Engine.Step();
            var results = new List<string>();
            // Two follow-up purchases, each started from inside the previous result callback,
            // check that a purchase begun during a callback still gets its own answer.
            var next = new Queue<string>(new[] { "gem_300", "gem_300" });
            UnityIapManager.PurchaseProductCompleted done = null;
            done = (store, product, error) =>
            {
                results.Add(product.definition.id + ":" + (error ?? "paid"));
                if (next.Count > 0) iap.PurchaseProduct(next.Dequeue(), "", done);
            };
            // The paid one is answered from ProcessPurchase, the unpaid ones from OnPurchaseFailed.
            LocalStore.Approve("gem_60");
            Assert.True(iap.PurchaseProduct("gem_60", "", done));
            // Several frames give the chained purchases time to complete one after another.
            Engine.Run(5);
            Assert.Equal(new[] { "gem_60:paid", "gem_300:PaymentDeclined", "gem_300:PaymentDeclined" }, results);
        }

        [Fact]
        public void NotificationsAreScheduledReplacedCancelledAndReadBack()
        {
            var center = new GameObject("notifications").AddComponent<NotificationCenter>();
            var manager = center.NotificationManager;
            var file = Path.Combine(folder, "pending.bin");
            // The serializer stores pending notifications in the file that the second manager
            // reads back below.
            manager.Initialize(new DefaultSerializer(file));
            var at = DateTime.Now.AddHours(2);

            // Every notification gets the same body pattern, data and delivery time; only title
            // and badge vary.
            IGameNotification Make(string title, int? badge)
            {
                var n = manager.CreateNotification();
                n.Title = title; n.Body = "body " + title; n.Data = "{\"reward\":1}"; n.BadgeNumber = badge; n.DeliveryTime = at;
                return n;
            }

            // Scheduling assigns the id, read back here so it can be reused and cancelled.
            int energy = manager.ScheduleNotification(Make("energy full", 1)).Notification.Id.Value;
            int chest = manager.ScheduleNotification(Make("chest ready", null)).Notification.Id.Value;
            var replacement = Make("energy full again", 2);
            // Reusing the scheduled id makes the next schedule replace "energy full" rather than
            // add a second notification.
            replacement.Id = energy;
            manager.ScheduleNotification(replacement);
            manager.CancelNotification(chest);
            Assert.Equal(new[] { "energy full again" }, manager.PendingNotifications.Select(p => p.Notification.Title));

            // A fresh manager reading the same file plays the next launch of the game.
            var reader = new GameObject("next run").AddComponent<GameNotificationsManager>();
            reader.Initialize(new DefaultSerializer(file));
            var back = Assert.Single(reader.PendingNotifications).Notification;
            Assert.Equal(energy, back.Id);
            // Subtitle was never set and is expected back as an empty string; the badge comes back
            // as the replacement's 2.
            Assert.Equal(("energy full again", "body energy full again", "", "{\"reward\":1}", 2), (back.Title, back.Body, back.Subtitle, back.Data, back.BadgeNumber));
            // DateTime equality compares ticks, so the file must keep the delivery time at full
            // precision.
            Assert.Equal(at, back.DeliveryTime);
        }

        [Fact]
        public void QcSdkCallsReachTheAndroidSideAndItsResultsReachTheGame()
        {
            // The call log is static and would otherwise carry calls over from earlier tests.
            AndroidJavaObject.Calls.Clear();
            new GameObject("sdk host").AddComponent<QCSDKManager>();
            var heard = new List<string>();
            // Every SDK result the game hears is recorded as request/result/json.
            QCSDKManager.SetCallBack((request, result, json) => heard.Add(request + "/" + result + "/" + json));

            // The flag stays as the code sets it (off): Init and login reach nothing.
            QCSDKManager.Init();
            QCSDKManager.LoginIn();
            Assert.False(QCSDKManager.SDKEnable());
            Assert.DoesNotContain(AndroidJavaObject.Calls, c => c.Member == "initSDK" || c.Member == "login");

            // What Init does when the flag is on: the bridge hands the SDK a proxy to QCSDKManager's callback.
            var callBack = (Action<int, int, string>)Delegate.CreateDelegate(typeof(Action<int, int, string>),
                typeof(QCSDKManager).GetMethod("CallBack", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static));
            // Called directly, as Init would call it with the flag on, so the initSDK call and its
            // proxy are recorded.
            QCSDKAndroid.InitSDK(callBack);
            var init = AndroidJavaObject.Calls.Single(c => c.Member == "initSDK");
            // The second argument carries the init settings as JSON.
            Assert.Equal("{\"game_version\":\"0.0.1\",\"qq_switch\":false}", init.Args[1]);

            // The SDK answers a login from its own thread; the game hears it on the main thread, in Update.
            var proxy = (AndroidJavaProxy)init.Args[2];
            // The proxy is invoked on a pool thread and awaited, as the SDK would answer from its
            // own thread.
            Task.Run(() => proxy.Invoke("callback", new object[] { QCSDKPucConst.FuncLogin, QCSDKPucConst.ResultSuccess, "{\"user_id\":\"u42\"}" })).Wait();
            // The login is applied at once: the user id is stored and a realNameAuth call is made,
            // while the game callback is held back.
            Assert.Equal("u42", QCSDKManager.GetUserID());
            Assert.Contains(AndroidJavaObject.Calls, c => c.Member == "realNameAuth");
            Assert.Empty(heard);
            Engine.Step();
            // The queued result is delivered during the step; FuncLogin and ResultSuccess print as
            // 2 and 0.
            Assert.Equal(new[] { "2/0/{\"user_id\":\"u42\"}" }, heard);

            QCSDKManager.PayProduct("gem_60", "60 gems", "6");
            // The first argument of pay is a JSON object; its account field is the user id stored
            // by the login above.
            var pay = simplejson.JSONNode.Parse((string)AndroidJavaObject.Calls.Last(c => c.Member == "pay").Args[0]).AsObject;
            Assert.Equal(("gem_60", "60 gems", "6", "CNY", "u42"), ((string)pay["productId"], (string)pay["productDesc"], (string)pay["price"], (string)pay["currency"], (string)pay["account"]));
        }

        /// <summary>
        /// Lowercase hex with BitConverter's dashes removed, as the signature format uses.
        /// </summary>
        static string Hex(byte[] b) => BitConverter.ToString(b).Replace("-", "").ToLowerInvariant();
        /// <summary>
        /// HMAC-SHA256 of the UTF-8 bytes of data under key, used for each step of the signing-key
        /// chain.
        /// </summary>
        static byte[] Hmac(byte[] key, string data) { using (var h = new HMACSHA256(key)) return h.ComputeHash(Encoding.UTF8.GetBytes(data)); }

        [Fact]
        public void AwsV4SignatureFollowsThePublishedSteps()
        {
            const string body = "{\"requestId\":\"1\"}", date = "20220301", amzDate = "20220301T122204Z";
            // The first argument is the query as JSON; its value "x/y" must come out
            // percent-encoded in the canonical query string.
            var headers = Sdk.AWSV4Auth.GetAwsv4Sign("{\"a\":\"1\",\"b\":\"x/y\"}", body, "/api/market/game/v1/nft/games/action", "POST",
                amzDate, date, "AKIDEXAMPLE", "wJalrXUtnFEMI/K7MDENG+bPxRfiCYEXAMPLEKEY", "us-east-1", "service");

            // Task 1: canonical request; task 2: string to sign; task 3: signing key; task 4: signature.
            string canonical = "POST\n/api/market/game/v1/nft/games/action\na=1&b=x%2Fy\nx-amz-date:" + amzDate + "\n\nx-amz-date\n"
                               + Hex(SHA256.HashData(Encoding.UTF8.GetBytes(body)));
            // The credential scope joins date, region, service and the fixed terminator.
            string scope = date + "/us-east-1/service/aws4_request";
            string toSign = "AWS4-HMAC-SHA256\n" + amzDate + "\n" + scope + "\n" + Hex(SHA256.HashData(Encoding.UTF8.GetBytes(canonical)));
            // The signing key is the chain of HMACs that starts from "AWS4" plus the secret and
            // folds in date, region, service and "aws4_request".
            var key = Hmac(Hmac(Hmac(Hmac(Encoding.UTF8.GetBytes("AWS4wJalrXUtnFEMI/K7MDENG+bPxRfiCYEXAMPLEKEY"), date), "us-east-1"), "service"), "aws4_request");
            string signature = Hex(Hmac(key, toSign));

            Assert.Equal(amzDate, headers["x-amz-date"]);
            // The only signed header is x-amz-date, so SignedHeaders names just that header.
            Assert.Equal("AWS4-HMAC-SHA256 Credential=AKIDEXAMPLE/" + scope + ", SignedHeaders=x-amz-date, Signature=" + signature, headers["Authorization"]);
        }

        [Fact]
        public void MyTargetSampleSlotsGiveTheirIds()
        {
            // The sample classes are found by name in the SDK's assembly; each getter is static
            // and takes no arguments.
            var assembly = typeof(Mycom.Target.Unity.SDKVersion).Assembly;
            uint Slot(string type, string method) => (uint)assembly.GetType("Mycom.Target.Unity.Samples." + type).GetMethod(method).Invoke(null, null);
            Assert.Equal(new uint[] { 6481, 6896, 10138, 38837 },
                new[] { "GetImageSlotId", "GetPromoSlotId", "GetPromoVideoSlotId", "GetVideoStyleSlotId" }.Select(m => Slot("FullscreenSlots", m)));
            Assert.Equal(new uint[] { 93231, 794557, 794557, 93231, 794557, 794557 },
                new[] { "GetNative300x250Slot", "GetNative320x50Slot", "GetNative728x90Slot", "GetWeb300x250Slot", "GetWeb320x50Slot", "GetWeb728x90Slot" }.Select(m => Slot("StandardAdSlots", m)));
            Assert.Equal(("1.2.2", "127"), (Mycom.Target.Unity.SDKVersion.Version, Mycom.Target.Unity.SDKVersion.Build));
        }
    }
}
