namespace Torsatia.Common.Models;

public class SymbolsMapping_Follower2
{
    public Dictionary
    <
       string,//1: Broker [Key]
       Dictionary
       <
            string,  // 2: Master_SymbolCode
            SymbolMap // SymbolMap
            >
    > Mappeds = [];

}
