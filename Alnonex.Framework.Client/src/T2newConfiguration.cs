
/*
 * Holds the connection settings for a counter client: server address, buffer and queue sizes,
 * reconnect timing, thread pool, proxy, security authentication, license, and the function numbers
 * used for trading and market data. Nearly every public property is a plain pass-through to a
 * private field that carries a default, or an auto-property that starts at the type default, so a
 * new instance is usable before anything is set. PieceSize is the only property that checks or
 * reshapes what it is given. There are no methods and no required order of assignment.
 */
namespace Alnonex.Framework.Client
{
	public class T2newConfiguration
	{
		/// <summary>
		/// 登录名
		/// </summary>
		private string loginName = "";
		/// <summary>
		/// 柜台license号
		/// </summary>
		private string licenseNo = "";

		#region 柜台license设定
        /// <summary>
        /// 证书路径
        /// </summary>
        public string LicenseDir
        { set; get; }
		/// <summary>
		/// 证书文件名
		/// </summary>
        public string LicenseFile
        { set; get; }
		#endregion

		/// <summary>
		/// 柜台服务器
		/// </summary>
		private string server = "127.0.0.1" + 8001.ToString();
		/// <summary>
		/// 通讯缓冲区
		/// </summary>
		private int initRecvBufSize = 102400;
		/// <summary>
		/// 通讯发送缓冲区
		/// </summary>
		private int initSendBufSize = 102400;
		/// <summary>
		/// 缓冲区大小
		/// </summary>
		private int sendQueueSize   = 1000;
		/// <summary>
		/// Kept as an int rather than a bool and returned unchanged by AutoReconnect; nothing in
		/// this class gives meaning to particular values beyond the default of 1.
		/// </summary>
		private int auto_reconnect = 1;
        /// <summary>
        /// The reconnect interval, reconnect timeout and send timeout are unsigned, so they cannot
        /// hold negative values, but no upper or lower bound is enforced on them.
        /// </summary>
        private uint auto_reconnect_interval = 5000;
        private uint auto_reconnect_timeout = 3000;
        private uint sendTimeout = 10000;

        //线程池个数
        public bool UseThreadPool
        { set; get; }
        /// <summary>
        /// Auto-properties with no initializer, so both thread counts start at 0 and UseThreadPool
        /// at false; neither count is checked against the other when set.
        /// </summary>
        public int ThreadPoolMinThreads
        { set; get; }
        public int ThreadPoolMaxThreads
        { set; get; }
        //代理
        private string proxyType = "";
        /// <summary>
        /// Proxy settings are stored and returned exactly as given; ProxyType starts as an empty
        /// string, and the other proxy fields keep these defaults until overwritten.
        /// </summary>
        private string proxyServer = "127.0.0.1";
        private int proxyPort = 9001;
        private string proxyUserame = "guest";
        private string proxyPassword = "888888";

        //安全认证
        private string safeLevel = "none";
        /// <summary>
        /// The security properties return these defaults until a caller overwrites them, and their
        /// setters accept any string, null included.
        /// </summary>
        private string clientId = "123456";
        private string commPwd = "888888";
        private string certFile = "xxx.pfx";
        private string certPwd = "888888";
        private string filePath = "./";

        //交易
        private int functionId = 60000;
		/// <summary>
		/// 传输包的大小
		/// </summary>
        private uint pieceSize = 32*1024;//传输包的大小

        //行情
        private int heartbeatFuncID = 620000;
        /// <summary>
        /// The subscribe, cancel-subscribe and publish function numbers are separate fields, so
        /// changing HeartbeatFuncID or any one of them leaves the others unchanged.
        /// </summary>
        private int subFuncID = 620001;
        private int cancelsubFuncID = 620002;
        private int pubFuncID = 620003;
		/// <summary>
		/// 断线重连先是否自动重新订阅
		/// </summary>
        private int autoReSubscribe = 1;
               
        #region 通用属性设置
		/// <summary>
		/// 登录名
		/// </summary>
        public string LoginName
        {
            // Starts as an empty string rather than null, so reading it before assignment gives
            // "".
            get { return loginName; }
            set { loginName = value; }
        }
		/// <summary>
		/// 柜台license
		/// </summary>
        public string LicenseNo
        {
            get { return licenseNo; }
            set { licenseNo = value; }
        }
		/// <summary>
		/// 柜台服务器
		/// </summary>
        public string Server
        {
            get { return server; }
            set { server = value; }
        }
		/// <summary>
		/// 通讯接受缓冲区
		/// </summary>
        public int InitRecvBufSize
        {
            get { return initRecvBufSize; }
            set { initRecvBufSize = value; }
        }
		/// <summary>
		/// 通讯发送缓冲区
		/// </summary>
        public int InitSendBufSize
        {
            get { return initSendBufSize; }
            set { initSendBufSize = value; }
        }
		/// <summary>
		/// 发送缓冲区大小
		/// </summary>
        public int SendQueueSize
        {
            get { return sendQueueSize; }
            set { sendQueueSize = value; }
        }
		/// <summary>
		/// 语言
		/// </summary>
        public int Lang
        { set; get; }
        public int AutoReconnect
        {
            get { return auto_reconnect; }
            set { auto_reconnect = value; }
        }
		/// <summary>
		/// 断线重连处理
		/// </summary>
        public uint AutoReconnectInterval
        {
            get { return auto_reconnect_interval; }
            set { auto_reconnect_interval = value; }
        }
        public uint AutoReconnectTimeout
        {
            get { return auto_reconnect_timeout; }
            set { auto_reconnect_timeout = value; }
        }
        public uint SendTimeout
        {
            get { return sendTimeout; }
            set { sendTimeout = value; }
        }
		#endregion

		#region 代理相关的配置
		/// <summary>
		/// 代理类型
		/// </summary>
        public string ProxyType
        {
            get { return proxyType; }
            set { proxyType = value; }
        }
		/// <summary>
		/// 代理服务器
		/// </summary>
        public string ProxyServer
        {
            get { return proxyServer; }
            set { proxyServer = value; }
        }
		/// <summary>
		/// 代理服务器端口
		/// </summary>
        public int ProxyPort
        {
            get { return proxyPort; }
            set { proxyPort = value; }
        }
		/// <summary>
		/// 代理用户名
		/// </summary>
        public string ProxyUsername
        {
            get { return proxyUserame; }
            set { proxyUserame = value; }
        }
		/// <summary>
		/// 代理密码
		/// </summary>
        public string ProxyPassword
        {
            get { return proxyPassword; }
            set { proxyPassword = value; }
        }
        #endregion

		#region 交易相关配置
        public int FunctionId
        {
            get { return functionId; }
            set { functionId = value; }
        }
        /// <summary>
        /// Accepts only 0 or a size from 1024 to 1048576 bytes, stored rounded down to whole
        /// kilobytes; any other value is silently ignored.
        /// </summary>
        public uint PieceSize
        {
            get { return pieceSize; }
            set
            {
                // Zero is taken as is and skips the range check and the rounding.
                if (value == 0)
                {
                    pieceSize = value;
                }
                else if ((1024 <= value) && (value <= 1048576))//1M
                {
                    // Integer division drops the remainder below 1024, so 5000 becomes 4 * 1024 =
                    // 4096, while 1048576 stays unchanged; a value from 1 to 1023, or above
                    // 1048576, matches neither branch and leaves the previous size, initially 32 *
                    // 1024 = 32768.
                    pieceSize = (value / 1024) * 1024;
                }
            }
        }
		#endregion

		#region 行情相关配置
		/// <summary>
		/// 心跳消息的功能号
		/// </summary>
        public int HeartbeatFuncID
        {
            get { return heartbeatFuncID; }
            set { heartbeatFuncID = value; }
        }
		/// <summary>
		/// 订阅消息的功能号
		/// </summary>
        public int SubFuncID
        {
            get { return subFuncID; }
            set { subFuncID = value; }
        }
		/// <summary>
		/// 取消订阅消息的功能号
		/// </summary>
        public int CancelsubFuncID
        {
            get { return cancelsubFuncID; }
            set { cancelsubFuncID = value; }
        }
		/// <summary>
		/// 推送消息的功能号
		/// </summary>
        public int PubFuncID
        {
            get { return pubFuncID; }
            set { pubFuncID = value; }
        }
		/// <summary>
		/// 断线重连先是否自动重新订阅
		/// </summary>
        public int AutoReSubscribe
        {
            // An int flag with default 1, returned unchanged; the setter takes any int.
            get { return autoReSubscribe; }
            set { autoReSubscribe = value; }
        }
        #endregion

        /// <summary>
        /// 客户端应用名称
        /// </summary>
        public string ClienName
        { set; get; }
		#region 安全认证
		/// <summary>
		/// 安全认证
		/// </summary>
        public string SafeLevel
        {
            // Defaults to "none"; the setter stores any string without checking it against a set
            // of levels.
            get { return safeLevel; }
            set { safeLevel = value; }
        }
		/// <summary>
		/// 客户端ID
		/// </summary>
        public string ClientId
        {
            get { return clientId; }
            set { clientId = value; }
        }
		/// <summary>
		/// 通讯密码
		/// </summary>
        public string CommPwd
        {
            get { return commPwd; }
            set { commPwd = value; }
        }
		/// <summary>
		/// 证书文件
		/// </summary>
        public string CertFile
        {
            get { return certFile; }
            set { certFile = value; }
        }
		/// <summary>
		/// 证书密码
		/// </summary>
        public string CertPwd
        {
            get { return certPwd; }
            set { certPwd = value; }
        }
		/// <summary>
		/// 证书路径
		/// </summary>
        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }
        #endregion
	}
}
