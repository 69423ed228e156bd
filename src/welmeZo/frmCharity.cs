namespace welmeZo
{
    /// <summary>
    /// 慈善基金会: 问买几点名声, 每点100000元, 0 到 100
    /// </summary>
    class frmCharity : BlackMarket.QuestionPage
    {
        /// <summary>
        /// At most 100 points per visit, that is up to 10,000,000 yuan.
        /// </summary>
        public frmCharity()
            : base("charity", "每捐10万元, 名声加一点.\n你要买几点名声?", 0, 100)
        {
        }
    }
}
