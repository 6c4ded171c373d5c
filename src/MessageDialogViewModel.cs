using static Mibetix.Common.Wpf.Core.Language.Global;

/// <summary>
/// Implementa el componente de dialogo que se comunica con la ventana MessageBox.
/// </summary>
internal sealed partial class MessageDialogViewModel : CancellableWindowBase
{
    private string _title;
    private string _message;
    private bool _cancelButtonVisible;

    /// <summary>
    /// Constructor que crea un componente de confirmación.
    /// </summary>
    /// <param name="window">Componente padre, es decir, la ventana misma donde se usará el componente.</param>
    /// <param name="message">Mensaje secundario que puede ser un texto aclaratorio u opcional. Puede pasarse vacío.</param>
    /// <param name="confirmation">Puede establecerse si el componente de dialogo es de confirmación.</param>
    public MessageDialogViewModel(BaseWindow window, string message, bool confirmation = false) : base(window)
    {
        // A confirmation dialog uses the Confirmation title; any other dialog uses Information.
        Title = confirmation ? Confirmation : Information;
        // The window title is copied once here, so later changes to Title do not reach the window.
        window.Title = Title;
        Message = message;
        // The cancel button appears only in confirmation mode, so an information dialog offers a
        // single accept choice.
        IsCancelButtonVisible = confirmation;
        // Both commands pass a null can-execute predicate, so they are always enabled.
        AcceptCommand = new RelayCommand(AcceptHandler, null);
        CancelCommand = new RelayCommand(CancelHandler, null);
    }

    /// <summary>
    /// Obtiene o establece el titulo a mostrar en la ventana de dialogo.
    /// </summary>
    public string Title
    {
        get => _title;
        set
        {
            // Notifies only on a real change, so assigning the same text does not refresh
            // bindings.
            if (_title != value)
            {
                _title = value;
                OnPropertyChanged(nameof(Title));
            }
        }
    }

    /// <summary>
    /// Obtiene o establece el mensaje a mostrar en la ventana de mensaje.
    /// </summary>
    public string Message
    {
        get => _message;
        set
        {
            if (_message != value)
            {
                _message = value;
                OnPropertyChanged(nameof(Message));
            }
        }
    }

    /// <summary>
    /// Obtiene o establece la visibilidad del botón cancelar de la ventana de dialogo.
    /// </summary>
    public bool IsCancelButtonVisible
    {
        get => _cancelButtonVisible;
        set
        {
            if (_cancelButtonVisible != value)
            {
                _cancelButtonVisible = value;
                OnPropertyChanged(nameof(IsCancelButtonVisible));
            }
        }
    }

    /// <summary>
    /// Comando que manipula el evento aceptar dentro de la ventana MessageBox.
    /// </summary>
    public RelayCommand AcceptCommand { get; }

    /// <summary>
    /// Comando que manipula el evento cancelar dentro de la ventana MessageBox.
    /// </summary>
    public RelayCommand CancelCommand { get; }

    /// <summary>
    /// Accept answers true and cancel false; setting the dialog result closes the window.
    /// </summary>
    private void AcceptHandler(object parameter) => Owner.DialogResult = true;

    private void CancelHandler(object parameter) => Owner.DialogResult = false;
}
