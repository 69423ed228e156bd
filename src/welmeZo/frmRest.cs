namespace welmeZo
{
    /// <summary>
    /// 休息: 问休息几天, 0 到 99
    /// </summary>
    class frmRest : BlackMarket.QuestionPage
    {
        /// <summary>
        /// Zero days is allowed, and the largest choice is 99.
        /// </summary>
        public frmRest()
            : base("rest", "累了就歇歇吧, 你要休息几天?", 0, 99)
        {
        }
    }
}
