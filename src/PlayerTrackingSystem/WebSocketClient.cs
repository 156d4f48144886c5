/*
 * Keeps a WebSocket client to the server's "/User" endpoint on a background thread that reconnects
 * by itself. connect builds the socket and starts Run, which polls every 500 ms; OnClose is the
 * only handler that does anything, and it re-arms the reconnect.
 */
using strange.extensions.context.api;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using strange.extensions.pool.api;
using System;
using System.Threading;
using UnityEngine;
using Json;

namespace PlayerTrackingSystem
{
    public class WebSocketClient
    {
        private WebSocketSharp.WebSocket ws;
        private MessageQueue sendQueue;
        public Thread myThread;
        private volatile bool _shouldStop;
        private bool connecting;

        public WebSocketClient()
        {
        }

        public void connect(string ServerIP)
        {
            if (myThread != null)
            {
                // A new connect first stops the earlier thread and closes its socket.
                _shouldStop = true;
                myThread.Join();
                ws.Close();
                _shouldStop = false;
            }
            // Every handler is attached before the thread starts, so OnClose can already clear
            // connecting during the thread's first Connect.
            ws = new WebSocketSharp.WebSocket(ServerIP + "/User");
            ws.OnOpen += OnOpen;
            ws.OnClose += OnClose;
            ws.OnError += OnError;
            ws.OnMessage += OnMessage;
            ws.WaitTime = TimeSpan.FromSeconds(30);
            sendQueue = new MessageQueue();
            myThread = new Thread(new ThreadStart(Run));
            // A background thread, so it does not keep the application running.
            myThread.IsBackground = true;
            myThread.Start();
        }

        private void Run()
        {
            // The loop ends only when connect sets _shouldStop to replace this thread; each pass
            // sends at most one queued message.
            while (!_shouldStop)
            {
                if (ws.IsAlive)
                {
                    if (sendQueue.Count() > 0)
                    {
                        ws.Send((string)sendQueue.Dequeue());
                    }
                }
                else if (!connecting)
                {
                    // Set before Connect so later passes start no second attempt while one is
                    // outstanding; only OnClose clears it, so a dropped link is retried on the
                    // next pass.
                    connecting = true;
                    ws.Connect();
                }
                Thread.Sleep(500);
            }
        }

        private void OnOpen(object sender, EventArgs e)
        {
        }

        private void OnMessage(object sender, WebSocketSharp.MessageEventArgs e)
        {
        }

        private void OnClose(object sender, WebSocketSharp.CloseEventArgs e)
        {
            connecting = false;
        }

        private void OnError(object sender, WebSocketSharp.ErrorEventArgs e)
        {
        }

        /// <summary>
        /// Writes straight to the socket, bypassing sendQueue and Run.
        /// </summary>
        public void SendData(string data)
        {
            ws.Send(data);
        }
    }
}
