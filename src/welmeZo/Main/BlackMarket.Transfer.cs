partial class BlackMarket
{
    /// <summary>
    /// 用来在主窗口和对话框之间传递参数用的
    /// </summary>
    public class Transfer
    {
        /// <summary>
        /// 静态变量 _str
        /// </summary>
        private static string _str = "";
        /// <summary>
        /// Being static, every reader and writer in the process sees the same string; it starts
        /// empty and keeps the last value assigned until overwritten.
        /// </summary>
        public static string tempStr
        {
            get { return _str; }
            set { _str = value; }
        }
        /// <summary>
        /// 静态变量 _int
        /// </summary>
        private static int _int = -1;
        /// <summary>
        /// Shared in the same way as tempStr; reads return -1 until some caller assigns a value.
        /// </summary>
        public static int tempInt
        {
            get { return _int; }
            set { _int = value; }
        }
        /// <summary>
        /// 静态变量 _moosdauTimeBack
        /// 用人头来换游戏时间的时间回溯值.
        /// </summary>
        private static int _moosdauTimeBack = 0;
        /// <summary>
        /// Starts at 0 and holds whatever was last set; the setter accepts any int without checks.
        /// </summary>
        public static int MoosdauTimeBack
        {
            get { return _moosdauTimeBack; }
            set { _moosdauTimeBack = value; }
        }
    }
}
