using System.ComponentModel;
using System.Threading;

/// <summary>
/// Es el componente básico para la comunicación entre ventanas e implementación general de todos los controladores.
/// </summary>
public abstract partial class CancellableWindowBase : NotifyingModel
{
    /// <summary>
    /// Ventana raiz que sirve de base al componente.
    /// </summary>
    protected readonly BaseWindow Host;

    /// <summary>
    /// Origen de cancelación para poder cancelar los procesos en curso.
    /// </summary>
    protected CancellationTokenSource CancellationSource = new CancellationTokenSource();

    /// <summary>
    /// Inicializamos el componente base para vistas.
    /// </summary>
    /// <param name="window">Componente visual raiz de ventana que le sirve de base.</param>
    public CancellableWindowBase(BaseWindow window)
    {
        Host = window;
        // The handler is attached to a static event and never detached here, so every instance
        // stays reachable from it.
        ApplicationPropertyChangedEvent.WriteMessage += WriteMessage;
    }

    /// <summary>
    /// Método necesario para detectar cuando se ocurre el evento Closing en la ventana principal con el fin de cancelar cualquier proceso.
    /// </summary>
    /// <param name="sender">Parámetro no utilizado.</param>
    /// <param name="e">Evento Closing de la ventana principal.</param>
    public virtual void OnWindowClosing(object sender, CancelEventArgs e)
    {
        // Signals every operation holding this token; the source is never recreated here, so later
        // tokens start already cancelled.
        CancellationSource.Cancel();
    }
}
