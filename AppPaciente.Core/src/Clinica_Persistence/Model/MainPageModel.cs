/*
 * View model with a nullable Date that raises change notification through BaseViewModel, and a
 * DateChosen command that writes the chosen value to debug output.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;
using Xamarin.Forms;

namespace AppPaciente.Core.Clinica_Persistence.Model
{
    public class MainPageModel : BaseViewModel
    {
        private DateTime? _date;

        public DateTime? Date
        {
            get
            {
                return _date;
            }

            set
            {
                _date = value;
                // The notification fires after the field is stored, so listeners that read Date
                // get the new value.
                NotifyPropertyChanged(nameof(Date));
            }
        }

        // commands (these are implementations of ICommand)


        public ICommand DateChosen
        {
            // Each get returns a new Command. The argument is cast with "as", so a non-DateTime
            // argument prints an empty line.
            get => new Command((obj) =>
            {
                Debug.WriteLine($"{obj as DateTime?}");
            });
        }

        public MainPageModel()
        {
            Initialize();
        }

        private void Initialize()
        {
           
        }

       
    }
}
