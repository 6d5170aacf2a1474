using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// 名前付きパイプによるプロセス間通信
/// </summary>
internal class clsPipeComm : IDisposable
{
    private CancellationTokenSource m_cts = new CancellationTokenSource();

    /// <summary>
    /// メッセージ受信時のイベント(受信スレッドから発行される)
    /// </summary>
    public event EventHandler Event_ReceiveMessage;

    /// <summary>
    /// 最後に受信したメッセージ
    /// </summary>
    public string ReceiveData { get; private set; }

    /// <summary>
    /// 指定した名前のパイプサーバーをバックグラウンドで起動する
    /// </summary>
    /// <param name="strPipeName">パイプ名</param>
    public void CreatePipeServerTask(string strPipeName)
    {
        Task.Run(async () =>
        {
            // One connection carries one message. A new server instance is made for each until
            // Dispose cancels the wait.
            while (!m_cts.IsCancellationRequested)
            {
                using (NamedPipeServerStream server = new NamedPipeServerStream(strPipeName, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
                {
                    Task taskCancel = Task.Delay(Timeout.Infinite, m_cts.Token);
                    if (await Task.WhenAny(server.WaitForConnectionAsync(), taskCancel) == taskCancel)
                    {
                        return;
                    }
                    using (StreamReader sr = new StreamReader(server))
                    {
                        ReceiveData = sr.ReadToEnd();
                    }
                }
                Event_ReceiveMessage?.Invoke(this, EventArgs.Empty);
            }
        });
    }

    /// <summary>
    /// 指定した名前のパイプへメッセージを1件送信する(呼出し元を待たせない)
    /// </summary>
    /// <param name="strPipeName">パイプ名</param>
    /// <param name="strMessage">メッセージ</param>
    public void CreateClientTask(string strPipeName, string strMessage)
    {
        Task.Run(() =>
        {
            using (NamedPipeClientStream client = new NamedPipeClientStream(".", strPipeName, PipeDirection.Out))
            {
                // Waits until the server exists, e.g. while the receiving program is starting.
                client.Connect();
                using (StreamWriter sw = new StreamWriter(client))
                {
                    sw.Write(strMessage);
                }
            }
        });
    }

    /// <summary>
    /// パイプサーバーを終了する
    /// </summary>
    public void Dispose()
    {
        m_cts.Cancel();
    }
}
