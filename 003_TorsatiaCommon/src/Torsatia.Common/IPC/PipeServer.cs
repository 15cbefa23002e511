/*
 * Serves any number of clients on one pipe name, each through its own server instance. Start runs
 * the accept loop on the thread pool. Each accepted connection is stored in _clients with its own
 * semaphore and handed to HandleClientAsync. That method queues every incoming line and answers it
 * with an Echo carrying the same Tick. BroadcastAsync writes one JSON line to every connected
 * client, taking the same per-client lock so a broadcast and an echo never write to one pipe at
 * the same time. Stop cancels the token, disposes all pipes and replaces the dictionary.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace Torsatia.Common.IPC;

public class PipeServer
{
    /// <summary>
    /// Concurrent because every client handler enqueues from its own task.
    /// </summary>
    public ConcurrentQueue<string> ClientMessages;

    private string _pipeName;

    /// <summary>
    /// Created once and never replaced, so after Stop a later Start passes an already-cancelled
    /// token and its accept loop returns at once.
    /// </summary>
    private CancellationTokenSource _cts = new CancellationTokenSource();

    // 线程安全的列表, 适合添加/删除
    // 每个 client 一把写锁, 回声和广播不会同时写同一个管道
    private ConcurrentDictionary<NamedPipeServerStream, SemaphoreSlim> _clients = new ConcurrentDictionary<NamedPipeServerStream, SemaphoreSlim>();


    public PipeServer(string pipeName)
    {
        _pipeName = pipeName;
        ClientMessages = new ConcurrentQueue<string>();
    }

    public void Start()
    {
        _ = Task.Run(() => AcceptClientsLoopAsync(_cts.Token));
    }



    public async Task AcceptClientsLoopAsync(CancellationToken token)
    {
        try
        {
            while (!token.IsCancellationRequested)
            {
                // MaxAllowedServerInstances lets a new instance wait for the next client while
                // earlier instances stay connected.
                var server = new NamedPipeServerStream(
                    _pipeName,
                    PipeDirection.InOut,
                    NamedPipeServerStream.MaxAllowedServerInstances,
                    PipeTransmissionMode.Message,
                    PipeOptions.Asynchronous
                );

                try
                {
                    // Cancelling the token throws here; the unconnected instance is disposed and
                    // the exception rethrown, and the outer catch then ends the loop.
                    await server.WaitForConnectionAsync(token);
                }
                catch
                {
                    server.Dispose();
                    throw;
                }

                var writeLock = new SemaphoreSlim(1, 1);
                _clients.TryAdd(server, writeLock);

                // Not awaited, so the loop goes straight back to waiting; from here
                // HandleClientAsync owns the pipe and removes and disposes it.
                _ = HandleClientAsync(server, writeLock, token);
            }
        }
        catch (OperationCanceledException) { }
        catch (Exception) { }
    }

    private async Task HandleClientAsync(NamedPipeServerStream pipe, SemaphoreSlim writeLock, CancellationToken token)
    {
        using var reader = new StreamReader(pipe);
        using var writer = new StreamWriter(pipe) { AutoFlush = true };

        try
        {
            while (pipe.IsConnected && !token.IsCancellationRequested)
            {
                string? line = await reader.ReadLineAsync();
                if (line is null)
                    break;
                ClientMessages.Enqueue(line);
                var pipeMessage = JsonConvert.DeserializeObject<PipeMessage>(line);
                // For example, a line with Tick 12345 gets back a line with Method Echo (an
                // integer under default Newtonsoft settings), Tick 12345, and null Json and
                // ErrorMessage.
                var echoMessage = new PipeMessage { Method = MethodType.Echo, Tick = pipeMessage.Tick };
                await writeLock.WaitAsync();
                try
                {
                    await writer.WriteLineAsync(JsonConvert.SerializeObject(echoMessage));
                }
                finally
                {
                    writeLock.Release();
                }
            }
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
        finally
        {
            // 不管发生什么, 最后都断开
            _clients.TryRemove(pipe, out _);
            // Every exit path removes the pipe before disposing it, so BroadcastAsync stops seeing
            // it.
            pipe.Dispose();
        }
    }

    public void Stop()
    {
        // ReadLineAsync is called without the token, so the pipes are disposed below to end reads
        // that cancellation alone would leave waiting.
        _cts.Cancel();

        // 把当前所有 client 全部 dispose
        foreach (var pipe in _clients.Keys)
        {
            try
            {
                pipe.Dispose();
            }
            catch { }
        }

        // 如果以后还要复用 server, 必须新建列表
        _clients = new ConcurrentDictionary<NamedPipeServerStream, SemaphoreSlim>();
    }

    public async Task BroadcastAsync(PipeMessage pipeMessage)
    {
        string json = JsonConvert.SerializeObject(pipeMessage);

        // Enumerating a ConcurrentDictionary tolerates handlers adding or removing clients during
        // the loop; a client added mid-broadcast may or may not get the line.
        foreach (var (pipe, writeLock) in _clients)
        {
            if (pipe.IsConnected)
            {
                await writeLock.WaitAsync();
                try
                {
                    // A separate writer over the same pipe; AutoFlush makes the line go out before
                    // the lock is released.
                    var writer = new StreamWriter(pipe) { AutoFlush = true };
                    await writer.WriteLineAsync(json);
                }
                catch (IOException) { }            // 对端关闭
                catch (ObjectDisposedException) { } // 流已经被 Dispose
                                                    // 留给 HandleClientAsync 的 finally 去清理
                finally
                {
                    writeLock.Release();
                }
            }
        }
    }
}
