namespace welmeZo
{
    /// <summary>
    /// 买进: 问买多少, 0 到能买的最多数量 (进来时在 Transfer.tempInt 里)
    /// </summary>
    class frmBuy : BlackMarket.QuestionPage
    {
        /// <summary>
        /// Set tempInt before construction; it is both the shown limit and the upper bound.
        /// </summary>
        public frmBuy()
            : base("buy", "老板: 你最多能买 " + BlackMarket.Transfer.tempInt + " 个, 要买多少?", 0, BlackMarket.Transfer.tempInt)
        {
        }
    }
}
