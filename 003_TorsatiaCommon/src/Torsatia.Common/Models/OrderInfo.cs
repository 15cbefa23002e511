namespace Torsatia.Common.Models;

public class OrderInfo : ICloneable
{
    public object Clone()
    {
        OrderInfo clone = new()
        {
            OpenTime = this.OpenTime,
            CloseTime = this.CloseTime,
            InstrumentCode = this.InstrumentCode,
            Ticket = this.Ticket,
            PositionId = this.PositionId,
            OrderId = this.OrderId,
            Operation = this.Operation,
            PositionVolume = this.PositionVolume,
            Volume = this.Volume,
            NewVolume = this.NewVolume,
            NewVolumeInPerc = this.NewVolumeInPerc,
            Lots = this.Lots,
            OpenPrice = this.OpenPrice,
            ClosePrice = this.ClosePrice,
            StopLoss = this.StopLoss,
            TakeProfit = this.TakeProfit,
            Swap = this.Swap,
            Commission = this.Commission,
            Profit = this.Profit,
            GrossProfit = this.GrossProfit,
            Comment = this.Comment,
            Magic = this.Magic,
            PlacedType = this.PlacedType,
            Created = this.Created,
            IsNewTrade = this.IsNewTrade,
            Copy_Pre_Existing_Order_TrackerNumber = this.Copy_Pre_Existing_Order_TrackerNumber,
            Copy_Pre_Existing_Order_Activiate = this.Copy_Pre_Existing_Order_Activiate,
            Copy_Pre_Existing_Order_ByForce = this.Copy_Pre_Existing_Order_ByForce,
            Copy_Pre_Existing_Order_AddDelayInMs = this.Copy_Pre_Existing_Order_AddDelayInMs,
            Copy_Pre_Existing_Order_IgnoreMaster_DoNotCopy_OlderThan = this.Copy_Pre_Existing_Order_IgnoreMaster_DoNotCopy_OlderThan,
            Door = this.Door,
            IsModifyBusy = this.IsModifyBusy,
            IsPushDone_Open = this.IsPushDone_Open,
            IsPushDone_Close = this.IsPushDone_Close,
            Flag = this.Flag,
        };

        return clone;
    }

    public long Ticket { get; set; }
    public long PositionId { get; set; }
    public long OrderId { get; set; }
    public long PositionVolume { get; set; }
    public DateTime OpenTime { get; set; } = DateTime.MinValue;
    public DateTime CloseTime { get; set; } = DateTime.MinValue;
    public string InstrumentCode { get; set; } = "";
    public Enums.Op Operation { get; set; } = Enums.Op.None;
    public decimal Volume { get; set; }
    public decimal NewVolume { get; set; }
    public decimal NewVolumeInPerc { get; set; }
    public decimal Lots { get; set; }
    public decimal OpenPrice { get; set; }
    public decimal ClosePrice { get; set; }
    public decimal StopLoss { get; set; }
    public decimal TakeProfit { get; set; }
    public decimal Swap { get; set; }
    public decimal Commission { get; set; }
    public decimal Profit { get; set; }
    public decimal GrossProfit { get; set; }
    public string Comment { get; set; } = "";
    public long Magic { get; set; }
    public Enums.PlacedType PlacedType { get; set; }
    public DateTime Created { get; set; } = DateTime.Now;
    public bool IsNewTrade { get; set; }
    public long Copy_Pre_Existing_Order_TrackerNumber { get; set; }
    public bool Copy_Pre_Existing_Order_Activiate { get; set; }
    public bool Copy_Pre_Existing_Order_ByForce { get; set; }
    public long Copy_Pre_Existing_Order_AddDelayInMs { get; set; }
    public bool Copy_Pre_Existing_Order_IgnoreMaster_DoNotCopy_OlderThan { get; set; }
    public Enums.Door Door { get; set; }
    public bool IsModifyBusy { get; set; }
    public bool IsPushDone_Open { get; set; }
    public bool IsPushDone_Close { get; set; }
    public byte Flag { get; set; } = 1;
}
