namespace welmeZo
{
    /// <summary>
    /// 租房中介: 确认花 Transfer.tempInt 元多租10个位置, 不问数字
    /// </summary>
    class frmAgency : BlackMarket.QuestionPage
    {
        /// <summary>
        /// Transfer.tempInt must hold the price before this form is built, since it is read only
        /// here.
        /// </summary>
        public frmAgency()
            : base("agency", "中介: 再租10个位置要 " + BlackMarket.Transfer.tempInt + " 元, 租不租?", 0, 0)
        {
        }
    }
}
