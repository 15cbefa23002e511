/*
 * Connects to a named pipe on the local machine, keeps retrying until it succeeds, then reads
 * newline-delimited text from the server into ServerMessages and writes PipeMessage objects as
 * JSON lines. ConnectToServer opens the stream, then starts ReceiveMessages, which reads until the
 * server closes or an IOException occurs. After that it cleans up, sets IsExit and calls
 * ConnectToServer again, so connect and receive form an endless reconnect cycle. IsExit is false
 * only between a successful connect and the next cleanup. Both methods are async void, so callers
 * start them and cannot await them.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.IO;
using System.Security.Cryptography;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace Torsatia.Common.IPC
{
    public class PipeClient
    {
        public Queue<string> ServerMessages;

        /// <summary>
        /// Starts true because no connection exists until ConnectToServer succeeds.
        /// </summary>
        public bool IsExit = true;

        private NamedPipeClientStream? _pipeClient;

        private StreamReader? _reader;

        private StreamWriter? _writer;

        private string _pipeName;

        public PipeClient(string pipeName)
        {
            _pipeName = pipeName;
            ServerMessages = new Queue<string>();
        }

        /// <summary>
        /// Disposes the reader, the writer and then the pipe, each in its own try, so a failure in
        /// one still lets the rest be disposed; the fields keep their references until the next
        /// connect replaces them.
        /// </summary>
        public void Cleanup()
        {
            try { _reader?.Dispose(); }
            catch { }

            try { _writer?.Dispose(); }
            catch { }

            try { _pipeClient?.Dispose(); }
            catch { }
        }

        /// <summary>
        /// 尝试连接, 如果失败则循环重试
        /// </summary>
        public async void ConnectToServer()
        {
            while (true)
            {
                try
                {
                    _pipeClient = new NamedPipeClientStream(
                        ".",
                        _pipeName,
                        PipeDirection.InOut,
                        PipeOptions.Asynchronous);

                    // On a 1000 ms timeout ConnectAsync throws, the catch waits 2000 ms, and the
                    // loop runs again, so a missing server is retried about every 3 s.
                    await _pipeClient.ConnectAsync(1000); // 1s

                    if (_pipeClient.IsConnected)
                    {
                        _reader = new StreamReader(_pipeClient);
                        _writer = new StreamWriter(_pipeClient) { AutoFlush = true };
                        IsExit = false;
                        // Not awaited: the receive loop runs on its own and, when it ends,
                        // restarts ConnectToServer itself, so the break here does not leave the
                        // client idle.
                        ReceiveMessages();
                        break;
                    }
                }
                catch
                {
                    await Task.Delay(2000);
                }
                Cleanup();
                IsExit = true;
            }
        }

        /// <summary>
        /// 连接断开时会退出
        /// </summary>
        private async void ReceiveMessages()
        {
            try
            {
                while (_pipeClient is not null && _pipeClient.IsConnected)
                {
                    // A null result means the server closed its end, which ends the loop without
                    // an exception.
                    string? line = await _reader.ReadLineAsync();
                    if (line is null)
                        break;
                    ServerMessages.Enqueue(line);
                }
            }
            catch (IOException) { }
            finally
            {
                // Runs on normal end and on IOException alike, so every disconnect leads back into
                // a fresh connect attempt.
                Cleanup();
                IsExit = true;
                ConnectToServer();
            }
        }

        /// <summary>
        /// 已连接时序列化并直接写入管道
        /// </summary>
        public async void SendMessage(PipeMessage pipeMessage)
        {
            try
            {
                // The null-conditional check also covers a client that has never connected; in
                // that case the message is dropped, not queued.
                if (_pipeClient?.IsConnected is true)
                {
                    string message = JsonConvert.SerializeObject(pipeMessage);
                    // Sends one JSON object per line, matching the line-based reader on the
                    // server; AutoFlush sends it out at once.
                    await _writer.WriteLineAsync(message);
                }
            }
            catch { } // 写入断开检测
        }
    }
}
