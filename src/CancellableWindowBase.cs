using System.ComponentModel;
using System.Threading;

/// <summary>
/// Es el componente básico para la comunicación entre ventanas e implementación general de todos los controladores.
/// </summary>
public abstract partial class CancellableWindowBase : ClosableViewModel
{
    /// <summary>
    /// Origen de cancelación para poder cancelar los procesos en curso.
    /// </summary>
    protected CancellationTokenSource CancellationSource => shutdownSource;

    /// <summary>
    /// Inicializamos el componente base para vistas.
    /// </summary>
    /// <param name="window">Componente visual raiz de ventana que le sirve de base.</param>
    public CancellableWindowBase(BaseWindow window) : base(window)
    {
    }
}
