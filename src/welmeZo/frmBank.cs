using System;

namespace welmeZo
{
    /// <summary>
    /// 银行: 有欠款时问还多少, 没有欠款时问借多少;
    /// 从建议的数目 (Transfer.tempInt) 开始, 不另设上限, 超过现金或1万元由 Form1 回答.
    /// cash 是现金, 多得数不清时为 -1.
    /// </summary>
    class frmBank : BlackMarket.QuestionPage
    {
        public frmBank(int cash)
            : base("bank", BankMessage(cash), 0, int.MaxValue)
        {
            // A negative suggestion is shown as 0, so the box never starts below the lower bound
            // passed above.
            nm1.Value = Math.Max(0, BlackMarket.Transfer.tempInt);
        }

        private static string BankMessage(int cash)
        {
            // -1 marks cash too large to count, so it is shown in words instead of a number.
            string sCash = cash == -1 ? "多得数不清" : cash + " 元";
            // A tempInt of 0 means no debt, so the question switches from repaying to borrowing.
            if (BlackMarket.Transfer.tempInt == 0)
                return "你的现金: " + sCash + ", 现在不欠我们钱.\n要借多少?";
            return "你的现金: " + sCash + ", 欠债总是要还的.\n这回还多少?";
        }
    }
}
