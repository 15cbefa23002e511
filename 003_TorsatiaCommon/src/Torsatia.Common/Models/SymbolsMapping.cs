using System.Collections.Concurrent;

namespace Torsatia.Common.Models;

public class SymbolsMapping
{
    public ConcurrentDictionary
    <
        string //1=Broker Key
        , Dictionary<string, string> //2=SymbolCode List
    >
    Master_SymbolsMapping_List = [];


    public ConcurrentDictionary
    <
        string //1=Name of signal
        , SymbolsMapping_Follower2
    >
    Follower_SymbolsMapping_List = [];
}
