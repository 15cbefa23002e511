namespace Torsatia.Common.Models;

public class Pepper
{
    public string Salt { get; set; }
    public string Chilly { get; set; }
}
