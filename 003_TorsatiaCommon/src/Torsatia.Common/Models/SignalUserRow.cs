using System.ComponentModel;
using System.Runtime.CompilerServices;

#pragma warning disable CS8618
namespace Torsatia.Common.Models;

public class SignalUserRow : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler? PropertyChanged;
    private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
    {
        if (PropertyChanged != null)
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }

    public string imgSignalStatus;
    public string ImgSignalStatus
    {
        get => imgSignalStatus;
        set
        {
            imgSignalStatus = value;
            NotifyPropertyChanged();
        }
    }
    
    private string isApproved;
    public string IsApproved
    {
        get => isApproved;
        set
        {
            if (value != isApproved)
            {
                isApproved = value;
                NotifyPropertyChanged();
            }
        }
    }

    private string app_instance;
    public string App_Instance
    {
        get => app_instance;
        set
        {
            if (value != app_instance)
            {
                app_instance = value;
                NotifyPropertyChanged();
            }
        }
    }

    private string isPaid;
    public string IsPaid
    {
        get => isPaid;
        set
        {
            if (value != isPaid)
            {
                isPaid = value;
                NotifyPropertyChanged();
            }
        }
    }

    private string trader_name;
    public string Tradername
    {
        get => trader_name;
        set
        {
            if (value != trader_name)
            {
                trader_name = value;
                NotifyPropertyChanged();
            }
        }
    }

    private string signal_name;
    public string Name
    {
        get => signal_name;
        set
        {
            if (value != signal_name)
            {
                signal_name = value;
                NotifyPropertyChanged();
            }
        }
    }

    private string signal_abbr;
    public string Abbr
    {
        get => signal_abbr;
        set
        {
            if (value != signal_abbr)
            {
                signal_abbr = value;
                NotifyPropertyChanged();
            }
        }
    }

    private string user_name;
    public string Username
    {
        get => user_name;
        set
        {
            if (value != user_name)
            {
                user_name = value;
                NotifyPropertyChanged();
            }
        }
    }

    private string password;
    public string Password
    {
        get => password;
        set
        {
            if (value != password)
            {
                password = value;
                NotifyPropertyChanged();
            }
        }
    }

    private string ipaddress;
    public string IpAddress
    {
        get => ipaddress;
        set
        {
            if (value != ipaddress)
            {
                ipaddress = value;
                NotifyPropertyChanged();
            }
        }
    }

    private string ping;
    public string Ping
    {
        get => ping;
        set
        {
            if (value != ping)
            {
                ping = value;
                NotifyPropertyChanged();
            }
        }
    }

    private string machine_id;
    public string MachineID
    {
        get => machine_id;
        set
        {
            if (value != machine_id)
            {
                machine_id = value;
                NotifyPropertyChanged();
            }
        }
    }

    private string lastMessageFromUser;
    public string LastMessageFromUser
    {
        get => lastMessageFromUser;
        set
        {
            if (value != lastMessageFromUser)
            {
                lastMessageFromUser = value;
                NotifyPropertyChanged();
            }
        }
    }

    private string firststamp;
    public string FirstTimeStamp
    {
        get => firststamp;
        set
        {
            if (value != firststamp)
            {
                firststamp = value;
                NotifyPropertyChanged();
            }
        }
    }
    
    private string laststamp;
    public string LastTimeStamp
    {
        get => laststamp;
        set
        {
            if (value != laststamp)
            {
                laststamp = value;
                NotifyPropertyChanged();
            }
        }
    }
    
    private string last;
    public string Last
    {
        get => last;
        set
        {
            if (value != last)
            {
                last = value;
                NotifyPropertyChanged();
            }
        }
    }

    private string expiryTime;
    public string ExpiryTime
    {
        get => expiryTime;
        set
        {
            if (value != expiryTime)
            {
                expiryTime = value;
                NotifyPropertyChanged();
            }
        }
    }
}
