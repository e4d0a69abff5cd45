namespace com.bribevex.SDK.RedPacket
{
    // 最近一次提现记录 (服务器 redPackDrawRecord)
    public class CashRecord
    {
        public string cashDate;
        public int cashNum;     // 金额(分)
        public string cashID;   // 订单号
        public bool isShenHe;   // 是否已审核完成
    }
}
