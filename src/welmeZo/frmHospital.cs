namespace welmeZo
{
    /// <summary>
    /// 医院: 问治几点健康, 每点5000元, 0 到缺的健康 (进来时在 Transfer.tempInt 里)
    /// </summary>
    class frmHospital : BlackMarket.QuestionPage
    {
        /// <summary>
        /// The upper bound is the missing health, so the cost is at most tempInt times 5000 yuan.
        /// </summary>
        public frmHospital()
            : base("hospital", "大夫: 治一点健康要5000元, 你还差 " + BlackMarket.Transfer.tempInt + " 点,\n要治几点?", 0, BlackMarket.Transfer.tempInt)
        {
        }
    }
}
