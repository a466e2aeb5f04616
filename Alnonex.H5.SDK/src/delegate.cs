namespace Alnonex.H5.SDK
{
    /// <summary>
    /// 连接事件通知（表示已经成功连接到服务器）
    /// </summary>
    /// <remarks>当底层成功连接到后台时触发此事件，报告本端和对端的IP地址和端口号。</remarks>
    /// <param name="session">SDK向应用程序提供的IH5Session指针对象</param>
    /// <param name="peerIp">对端（后台）ip地址</param>
    /// <param name="peerPort">对端（后台）端口号</param>
    /// <param name="localIp">本端（即客户端）ip地址</param>
    /// <param name="localPort">本端（即客户端）端口号</param>
    public delegate void OnConnectEventHandler(ISession session, string peerIp, int peerPort, string localIp, int localPort);

    /// <summary>
    /// 握手通知事件通知（表示已经通过后台服务器的验证，SDK已经完成平台内部的握手等初始化工作），交易平台（即SDK本身）初始化成功，应用程序可在此后声明订阅合同。
    /// </summary>
    /// <remarks>当SDK握手成功时触发此事件。</remarks>
    /// <param name="session">SDK向应用程序提供的IH5Session指针对象</param>
    public delegate void OnSdkLoginEventHandler(ISession session);
}
