using System.ComponentModel;

namespace WelveVio
{
    /// <summary>
    /// Value and name of one entry in a bound list; combo boxes show Name and select by Value.
    /// </summary>
    public class NVP : INotifyPropertyChanged
    {
        private int value;
        private string name;

        public event PropertyChangedEventHandler PropertyChanged;

        public NVP(int value, string name)
        {
            this.value = value;
            this.name = name;
        }

        public int Value
        {
            get { return value; }
            set { this.value = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value))); }
        }

        public string Name
        {
            get { return name; }
            set { name = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Name))); }
        }
    }
}
