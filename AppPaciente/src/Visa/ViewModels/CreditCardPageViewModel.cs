namespace AppPaciente.Visa.ViewModels
{
    using AppPaciente.Core.Clinica_Persistence.Model;
    using Xamarin.Forms;

    /// <summary>
    /// CreditCard page view model class
    /// </summary>
    public class CreditCardPageViewModel : BaseViewModel
    {
        #region public properties

        /// <summary>
        /// Gets the TestCommand
        /// </summary>
        /// <value>
        /// The TestCommand
        /// </value>
        public Command TestCommand { get; }

        /// <summary>
        /// Gets or sets the CardNumber
        /// </summary>
        /// <value>
        /// The CardNumber
        /// </value>
        public string CardNumber { get; set; }

        /// <summary>
        /// Gets or sets the CardCvv
        /// </summary>
        /// <value>
        /// The CardCvv
        /// </value>
        public string CardCvv { get; set; }

        /// <summary>
        /// Gets or sets the CardExpirationDate
        /// </summary>
        /// <value>
        /// The CardExpirationDate
        /// </value>
        public string CardExpirationDate { get; set; }

        #endregion

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CreditCardPageViewModel"/> class.
        /// </summary>
        public CreditCardPageViewModel()
        {
            // The command is created once here because TestCommand has only a getter, so every
            // binding to it reads this same instance for the view model's lifetime.
            this.TestCommand = new Command(this.OnTest);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Called when [test].
        /// </summary>
        /// <param name="obj">The object.</param>
        private void OnTest(object obj)
        {
        }

        #endregion
    }
}
