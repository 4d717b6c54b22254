using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.ListPage.Models
{
    /// <summary>
    /// Base of the list row models: raises PropertyChanged for the property a setter names, so a
    /// bound row follows its model.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
