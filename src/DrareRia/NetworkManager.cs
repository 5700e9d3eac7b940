/*
 * Bridges a Network.Transport to Lua. Connect resolves and stores the address and port, and Update
 * drains the transport's queued events each frame and forwards each one to the LuaDispatch
 * function. Reset and OnDestroy close the current transport. Reset also replaces it and clears
 * LuaDispatch, so Lua must assign it again.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using XLua;

namespace DrareRia
{
    public class NetworkManager : SingletonBehaviour<NetworkManager>
    {
        public LuaFunction LuaDispatch;
        private Network.Transport transport_;
        private IPAddress addr_;
        private short port_;

        /// <summary>
        /// Prefers the first IPv6 address returned by DNS, otherwise the first address of any
        /// family. For example, [v4 A, v6 B, v6 C] yields B. An empty result gives null.
        /// </summary>
        private static IPAddress GetIPAddress(string hostNameOrAddress)
        {
            //获取指定域名或者IP地址的IP地址类型(4,6,0，v4,v6)  
            IPAddress[] ipAddressesList = Dns.GetHostAddresses(hostNameOrAddress);
            IPAddress ret = ipAddressesList.FirstOrDefault();
            foreach (var item in ipAddressesList)
            {
                if (item.AddressFamily == AddressFamily.InterNetworkV6)

                {
                    ret = item;
                    break;
                }
            }
            return ret;
        }

        protected override void OnAwake()
        {
            Reset();
        }

        public void Reset()
        {
            if (transport_ != null)
            {
                transport_.Close();
            }
            transport_ = new Network.Transport();
            LuaDispatch = null;
        }

        /// <summary>
        /// Stores the resolved address and port for Reconnect before connecting; any exception from
        /// resolving or connecting is logged and reported as false.
        /// </summary>
        public bool Connect(string host, short port)
        {
            try
            {
                addr_ = GetIPAddress(host);
                port_ = port;
                Reconnect();
                return true;
            }
            catch (System.Exception ex)
            {
                Log.Error(ex.Message ?? "");
                return false;
            }
        }

        /// <summary>
        /// Reuses the address and port from the last Connect.
        /// </summary>
        public void Reconnect()
        {
            transport_.Connect(addr_, port_);
        }

        public void Disconnect()
        {
            transport_.Disconnect();
        }

        public void Send(byte[] buff)
        {
            transport_.Send(buff);
        }

        /// <summary>
        /// Connected and disconnected events pass true or false, kReuseFailed passes nothing, and
        /// completed reads pass the received data; other event types are dropped.
        /// </summary>
        private void DispatchEvent(Network.Event ev)
        {
            switch (ev.type)
            {
                case Network.Event.Type.kConnected:
                    {
                        LuaDispatch.Action<bool>(true);
                        break;
                    }
                case Network.Event.Type.kDisconnected:
                    {
                        LuaDispatch.Action<bool>(false);
                        break;
                    }
                case Network.Event.Type.kReuseFailed:
                    {
                        LuaDispatch.Action();
                        break;
                    }
                case Network.Event.Type.kReadCompleted:
                    {
                        LuaDispatch.Action(ev.data);
                        break;
                    }
            }
        }

        private void Update()
        {
            if (transport_ == null)
            {
                return;
            }

            var evList = transport_.GetEventList();
            if (evList == null)
            {
                return;
            }

            // Each event is dispatched in its own try, so a throwing Lua handler or an unset
            // LuaDispatch only logs, and the remaining events still run.
            foreach (var item in evList)
            {
                try
                {
                    DispatchEvent(item);
                }
                catch (System.Exception ex)
                {
                    Log.Error(ex.Message);
                }
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (transport_ != null)
            {
                transport_.Close();
                transport_ = null;
            }
        }
    }
}
