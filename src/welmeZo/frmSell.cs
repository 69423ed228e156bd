namespace welmeZo
{
    /// <summary>
    /// 卖出或扔掉: 问出手多少, 0 到手上的数量 (进来时在 Transfer.tempInt 里)
    /// </summary>
    class frmSell : BlackMarket.QuestionPage
    {
        /// <summary>
        /// The upper bound is the amount held, read from tempInt when the form is built.
        /// </summary>
        public frmSell()
            : base("sell", "你手上有 " + BlackMarket.Transfer.tempInt + " 个, 要出手多少?", 0, BlackMarket.Transfer.tempInt)
        {
        }
    }
}
