-- The services as the game's Lua reaches them (entry module `services`): a socket to the local game
-- server stand-in, the store, a local notification, an object kept through OSS, the QC SDK bridge.
-- Quits once the socket has echoed and closed and the second purchase has been answered.
local Debug = CS.UnityEngine.Debug
local waiting = 2
local function done() waiting = waiting - 1; if waiting == 0 then CS.UnityEngine.Application.Quit() end end

-- Sockets: NetworkManager hands connect, data and disconnect events to one Lua function.
local server = CS.GameServer.LocalGameServer(0)
local net = CS.UnityEngine.GameObject("Network"):AddComponent(typeof(CS.DrareRia.NetworkManager))
local port = server.Port > 32767 and server.Port - 65536 or server.Port -- Connect takes a short
net.LuaDispatch = function(...)
    local v = ...
    if select('#', ...) == 0 then
        Debug.Log("socket: reuse failed")
    elseif v == true then
        Debug.Log("socket: connected to 127.0.0.1:" .. server.Port)
        net:Send("ping")
    elseif v == false then
        Debug.Log("socket: disconnected")
        server:Dispose()
        done()
    else
        Debug.Log("socket: received '" .. v .. "'")
        net:Disconnect()
    end
end
net:Connect("127.0.0.1", port)

-- Store: prices come from the local store; every purchase is answered unpaid (Lua cannot approve one).
CS.UnityEngine.Purchasing.LocalStore.SetPrice("gem_60", "¥6.00")
CS.UnityEngine.Purchasing.LocalStore.SetPrice("gem_300", "¥30.00")
Debug.Log("store: LocalStore.Approve from Lua: " .. tostring(CS.UnityEngine.Purchasing.LocalStore.Approve))
local iap = CS.UnityEngine.GameObject("Iap"):AddComponent(typeof(CS.DrareRia.UnityIapManager))
iap:Initialize({ gem_60 = 0, gem_300 = 0 }, false) -- product id -> ProductType (0: consumable)
iap:GetProductAsync("gem_60", function(product)
    Debug.Log("store: gem_60 costs " .. product.metadata.localizedPriceString)
    iap:PurchaseProduct("gem_60", "order-1", function(store, p, err)
        Debug.Log("store: purchase of " .. p.definition.id .. " -> " .. tostring(err))
        -- A purchase started from a purchase's callback gets its own answer.
        iap:PurchaseProduct("gem_300", "order-2", function(store, p, err)
            Debug.Log("store: purchase of " .. p.definition.id .. " (from gem_60's callback) -> " .. tostring(err))
            done()
        end)
    end)
end)

-- Notifications: scheduled in memory and saved with DefaultSerializer.
local center = CS.UnityEngine.GameObject("Notifications"):AddComponent(typeof(CS.DrareRia.NotificationCenter))
local manager = center.NotificationManager
manager:Initialize(CS.NotificationSamples.DefaultSerializer(CS.UnityEngine.Application.persistentDataPath .. "/notifications.bin"))
local n = manager:CreateNotification()
n.Id = 1 -- the same id each run: the saved one is replaced
n.Title = "Energy full"
n.Body = "Come back and play"
n.DeliveryTime = CS.System.DateTime.Now:AddHours(2)
manager:ScheduleNotification(n)
Debug.Log("notifications: " .. manager.PendingNotifications.Count .. " pending, id " .. n.Id)

-- OSS: an object kept in the local folder.
local oss = CS.Aliyun.OSS.OssClient("oss-local.example", "key id", "secret")
if not oss:DoesBucketExist("example-saves") then oss:CreateBucket("example-saves") end
oss:PutObject("example-saves", "slot/1.json", CS.System.IO.MemoryStream(CS.System.Text.Encoding.UTF8:GetBytes('{"level":3}')))
local object = oss:GetObject("example-saves", "slot/1.json")
Debug.Log("oss: slot/1.json = " .. CS.System.IO.StreamReader(object.Content):ReadToEnd())

-- QC SDK: the SDK flag is off in the code, so Init and login do nothing.
CS.QCSDKManager.Init()
Debug.Log("qc sdk: enabled = " .. tostring(CS.QCSDKManager.SDKEnable()))
Debug.Log("qc sdk: login request code " .. CS.QCSDKPucConst.FuncLogin .. ", success " .. CS.QCSDKPucConst.ResultSuccess)

-- myTarget: ad targeting values through the generated CustomParams wrapper.
local params = CS.Mycom.Target.Unity.Ads.CustomParams()
params.Gender = CS.Mycom.Target.Unity.Ads.GenderEnum.Female
params.Age = 30
params:SetCustomParam("level", "3")
Debug.Log("mytarget: " .. tostring(params.Gender) .. ", age " .. tostring(params.Age) .. ", level " .. params:GetCustomParam("level"))
