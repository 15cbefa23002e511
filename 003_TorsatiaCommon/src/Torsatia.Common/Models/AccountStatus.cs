/*
 * Carries an account's key, selection flag, Cnn byte and symbol list; Symbols stays null until
 * assigned.
 */
namespace Torsatia.Common.Models
{
    public class AccountStatus
    {
        public string Key { get; set; }
        public bool IsSelected { get; set; } = false;
        
        public byte Cnn { get; set; } = 0; // 0 - 3
        public List<string> Symbols {  get; set; }
    }
}
