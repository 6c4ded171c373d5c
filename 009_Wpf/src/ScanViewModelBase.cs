using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Threading;
using static Mibetix.Common.Wpf.Core.Language.License;

/// <summary>
/// Implementa el componente común de la ventana principal.
/// </summary>
public abstract partial class ScanViewModelBase : CancellableWindowBase
{
    /// <summary>
    /// Temporizador para suavizar el contador visible durante el proceso de escaneo.
    /// </summary>
    private readonly DispatcherTimer _timer;

    /// <summary>
    /// The session whose OnScan, OnProcess and OnCancel events drive this view model; assigned once
    /// in the constructor.
    /// </summary>
    protected ScanSession Scanner;

    private string _lastScanDate = string.Empty;
    private long _scanCount;
    private bool _scanning = false;
    private bool _canceling = false;
    private bool _successOnAction = false;
    private bool _failOnAction = false;
    private bool _repairModeVisible = false;
    private long _resultCount;
    private long _resultFixedCount;
    private long _totalResultFixedCount;
    private bool _diskSpaceVisible = false;
    private string _diskSpace = string.Empty;
    private string _freedDiskSpace = string.Empty;
    private string _totalFreedDiskSpace = string.Empty;
    private bool _repairing = false;
    private bool _successOnRepair = false;
    private string _scanTypeName;
    private bool _restoreCenterVisible = false;
    private bool _hasScanTypeNotification = false;
    private bool _hasConfigurationNotification = false;
    private bool _hasAboutNotification = false;

    /// <summary>
    /// Constructor que crea e inicializa un componente de ventana principal.
    /// </summary>
    /// <param name="window">Componente raiz de ventana que le sirve de base.</param>
    /// <param name="scanner">Sesión de escaneo que notifica el progreso del análisis.</param>
    public ScanViewModelBase(BaseWindow window, ScanSession scanner) : base(window)
    {
        // Inicializamos el temporizador para suavizar el contador visible durante el proceso de escaneo.
        _timer = new DispatcherTimer()
        {
            Interval = TimeSpan.FromMilliseconds(333.33 /*1/3 segundo*/)
        };
        // Each tick, about three times per second, refreshes the visible counter, so fast scans do
        // not flood the UI with updates.
        _timer.Tick += EventOnScanCount;

        Scanner = scanner;
        // Subscribing keeps this view model reachable from the session for as long as the session
        // lives.
        Scanner.OnScan += EventOnBegin;
        Scanner.OnProcess += EventOnScanning;
        Scanner.OnCancel += EventOnCancel;

        // With no previous scans the date shows the None text instead of a formatted date.
        LastScanDate = Scanner.CurrentScan.LastScanCount == 0 ? None : DateDisplayHelpers.ToCurrentCountry(Scanner.CurrentScan.LastScanDate);
        ScanCount = 0;
        IsScanning = false;
        IsCanceling = false;
        IsResultSuccess = false;
        IsResultFailure = false;
        // Repair mode, disk space and the restore center each show only for the matching product
        // edition.
        IsRepairModeVisible = ProductEdition.GetCleanerKind() == CleanerKind.SystemRepair;
        ResultCount = 0;
        ResultFixedCount = 0;
        // Running totals start from the stored session values, while the per-scan counters start
        // at zero.
        TotalResultFixedCount = Scanner.CurrentScan.TotalResultFixedCount;
        IsDiskSpaceVisible = ProductEdition.GetCleanerKind() == CleanerKind.DiskCleaner;
        DiskSpace = string.Empty;
        FreedDiskSpace = string.Empty;
        // The stored total is formatted for display once here; it is not reformatted unless this
        // property is set again.
        TotalFreedDiskSpace = EmptyMarker.FormatSize(Scanner.CurrentScan.TotalFreedDiskSpace, 0);
        // Both the registry and malware editions show the restore center button.
        IsRestoreCenterVisible = ProductEdition.GetCleanerKind() == CleanerKind.RegistryCleaner || ProductEdition.GetCleanerKind() == CleanerKind.MalwareCleaner;
        IsRepairing = false;
        IsRepairSuccess = false;

        // Called once up front so the counter holds a value before the first timer tick.
        EventOnScanCount();

        // Both notification badges start on; the scan type badge stays off.
        HasConfigurationNotification = true;
        HasAboutNotification = true;

        // Cancel, Scan and Repair enable through their can-execute handlers; the Show commands
        // pass null and are always enabled.
        CancelCommand = new RelayCommand(EventOnScanCount, CanCancelHandler);
        ScanCommand = new RelayCommand(EventOnBegin, CanScanHandler);
        RepairCommand = new RelayCommand(EventOnScanning, CanRepairHandler);
        ShowScanTypeCommand = new RelayCommand(EventOnCancel, null);
        ShowScanCategoryCommand = new RelayCommand(EventOnScanResult, null);
        ShowAboutCommand = new RelayCommand(EventOnScanRepair, null);
        ShowRestoreCenterCommand = new RelayCommand(EventOnScanResultRepair, null);
        ShowConfigurationCommand = new RelayCommand(EventOnScanReport, null);
        ShowUpdateCommand = new RelayCommand(EventOnScanReportRepair, null);
    }

    /// <summary>
    /// Obtiene o establece la fecha del la última vez que se escaneo el sistema.
    /// </summary>
    public string LastScanDate
    {
        get => _lastScanDate;
        set
        {
            if (_lastScanDate != value)
            {
                _lastScanDate = value;
                OnPropertyChanged(nameof(LastScanDate));
            }
        }
    }

    /// <summary>
    /// Obtiene o establece el contador de ciclos ejecutados.
    /// </summary>
    public long ScanCount
    {
        get => _scanCount;
        set
        {
            // Every setter in this class notifies only when the value actually changes, which
            // avoids redundant UI refreshes from the timer.
            if (_scanCount != value)
            {
                _scanCount = value;
                OnPropertyChanged(nameof(ScanCount));
            }
        }
    }

    /// <summary>
    /// Obtiene o establece si hay un escaneo en curso.
    /// </summary>
    public bool IsScanning
    {
        get => _scanning;
        set
        {
            if (_scanning != value)
            {
                _scanning = value;
                OnPropertyChanged(nameof(IsScanning));
            }
        }
    }

    /// <summary>
    /// Obtiene o establece si hay una cancelación en curso.
    /// </summary>
    public bool IsCanceling
    {
        get => _canceling;
        set
        {
            if (_canceling != value)
            {
                _canceling = value;
                OnPropertyChanged(nameof(IsCanceling));
            }
        }
    }

    /// <summary>
    /// Obtiene o establece el estado del controlador cuando el análisis se ha realizado con éxito.
    /// </summary>
    public bool IsResultSuccess
    {
        get => _successOnAction;
        set
        {
            if (_successOnAction != value)
            {
                _successOnAction = value;
                OnPropertyChanged(nameof(IsResultSuccess));
            }
        }
    }

    /// <summary>
    /// Obtiene o establece el estado del controlador cuando el análisis se ha realizado sin éxito.
    /// </summary>
    public bool IsResultFailure
    {
        get => _failOnAction;
        set
        {
            if (_failOnAction != value)
            {
                _failOnAction = value;
                OnPropertyChanged(nameof(IsResultFailure));
            }
        }
    }

    /// <summary>
    /// Obtiene o establece un valor booleano que indica si el dialogo esta en modo reparación o solo análisis de errores
    /// </summary>
    public bool IsRepairModeVisible
    {
        get => _repairModeVisible;
        set
        {
            if (_repairModeVisible != value)
            {
                _repairModeVisible = value;
                OnPropertyChanged(nameof(IsRepairModeVisible));
            }
        }
    }

    /// <summary>
    /// Obtiene o establece el contador de resultados exitosos al realizar un escaneo.
    /// </summary>
    public long ResultCount
    {
        get => _resultCount;
        set
        {
            if (_resultCount != value)
            {
                _resultCount = value;
                OnPropertyChanged(nameof(ResultCount));
            }
        }
    }

    /// <summary>
    /// Obtiene o establece el contador de elementos que han sido reparados usando la aplicación.
    /// </summary>
    public long ResultFixedCount
    {
        get => _resultFixedCount;
        set
        {
            if (_resultFixedCount != value)
            {
                _resultFixedCount = value;
                OnPropertyChanged(nameof(ResultFixedCount));
            }
        }
    }

    /// <summary>
    /// Obtiene o establece la suma total de elementos que han sido reparados usando la aplicación.
    /// </summary>
    public long TotalResultFixedCount
    {
        get => _totalResultFixedCount;
        set
        {
            if (_totalResultFixedCount != value)
            {
                _totalResultFixedCount = value;
                OnPropertyChanged(nameof(TotalResultFixedCount));
            }
        }
    }

    /// <summary>
    /// Obtiene o establece la visibilidad del estado espacio de disco.
    /// </summary>
    public bool IsDiskSpaceVisible
    {
        get => _diskSpaceVisible;
        set
        {
            if (_diskSpaceVisible != value)
            {
                _diskSpaceVisible = value;
                OnPropertyChanged(nameof(IsDiskSpaceVisible));
            }
        }
    }

    /// <summary>
    /// Obtiene o establece el espacio de disco.
    /// </summary>
    public string DiskSpace
    {
        get => _diskSpace;
        set
        {
            if (_diskSpace != value)
            {
                _diskSpace = value;
                OnPropertyChanged(nameof(DiskSpace));
            }
        }
    }

    /// <summary>
    /// Obtiene o establece el espacio de disco recuperado.
    /// </summary>
    public string FreedDiskSpace
    {
        get => _freedDiskSpace;
        set
        {
            if (_freedDiskSpace != value)
            {
                _freedDiskSpace = value;
                OnPropertyChanged(nameof(FreedDiskSpace));
            }
        }
    }

    /// <summary>
    /// Obtiene o establece el espacio de disco total recuperado.
    /// </summary>
    public string TotalFreedDiskSpace
    {
        get => _totalFreedDiskSpace;
        set
        {
            if (_totalFreedDiskSpace != value)
            {
                _totalFreedDiskSpace = value;
                OnPropertyChanged(nameof(TotalFreedDiskSpace));
            }
        }
    }

    /// <summary>
    /// Obtiene o establece si hay una reparación en curso.
    /// </summary>
    public bool IsRepairing
    {
        get => _repairing;
        set
        {
            if (_repairing != value)
            {
                _repairing = value;
                OnPropertyChanged(nameof(IsRepairing));
            }
        }
    }

    /// <summary>
    /// Obtiene o establece el estado del controlador cuando la reparación se ha realizado con éxito.
    /// </summary>
    public bool IsRepairSuccess
    {
        get => _successOnRepair;
        set
        {
            if (_successOnRepair != value)
            {
                _successOnRepair = value;
                OnPropertyChanged(nameof(IsRepairSuccess));
            }
        }
    }

    /// <summary>
    /// Obtiene o establece el nombre de tipo de escaneo que aparece en el botón escanear y en el menú.
    /// </summary>
    public string ScanTypeName
    {
        get => _scanTypeName;
        set
        {
            if (_scanTypeName != value)
            {
                _scanTypeName = value;
                OnPropertyChanged(nameof(ScanTypeName));
            }
        }
    }

    /// <summary>
    /// Obtiene o establece la visibilidad del botón de Centro de Restauración.
    /// </summary>
    public bool IsRestoreCenterVisible
    {
        get => _restoreCenterVisible;
        set
        {
            if (_restoreCenterVisible != value)
            {
                _restoreCenterVisible = value;
                OnPropertyChanged(nameof(IsRestoreCenterVisible));
            }
        }
    }

    /// <summary>
    /// Actualiza o obtiene el estado de un indicador booleano para su uso en la ventana.
    /// </summary>
    public bool HasScanTypeNotification
    {
        get => _hasScanTypeNotification;
        set
        {
            if (_hasScanTypeNotification != value)
            {
                _hasScanTypeNotification = value;
                OnPropertyChanged(nameof(HasScanTypeNotification));
            }
        }
    }

    /// <summary>
    /// Actualiza o obtiene el estado de un indicador booleano para su uso en la ventana.
    /// </summary>
    public bool HasConfigurationNotification
    {
        get => _hasConfigurationNotification;
        set
        {
            if (_hasConfigurationNotification != value)
            {
                _hasConfigurationNotification = value;
                OnPropertyChanged(nameof(HasConfigurationNotification));
            }
        }
    }

    /// <summary>
    /// Actualiza o obtiene el estado de un indicador booleano para su uso en la ventana.
    /// </summary>
    public bool HasAboutNotification
    {
        get => _hasAboutNotification;
        set
        {
            if (_hasAboutNotification != value)
            {
                _hasAboutNotification = value;
                OnPropertyChanged(nameof(HasAboutNotification));
            }
        }
    }

    /// <summary>
    /// Obtiene el comando que manipula el evento Cancelar dentro de la ventana principal.
    /// </summary>
    public RelayCommand CancelCommand { get; }

    /// <summary>
    /// Obtiene el comando que manipula el evento Escanear dentro de la ventana principal.
    /// </summary>
    public RelayCommand ScanCommand { get; }

    /// <summary>
    /// Obtiene el comando que manipula el evento Reparar dentro de la ventana principal.
    /// </summary>
    public RelayCommand RepairCommand { get; }

    /// <summary>
    /// Obtiene el comando que manipula el evento de Mostrar Tipo de Escaneo dentro de la ventana principal.
    /// </summary>
    public RelayCommand ShowScanTypeCommand { get; }

    /// <summary>
    /// Obtiene el comando que manipula el evento de Mostrar Categoría de Escaneo dentro de la ventana principal.
    /// </summary>
    public RelayCommand ShowScanCategoryCommand { get; }

    /// <summary>
    /// Obtiene el comando que manipula el evento de Mostrar Acerca De Escaneo dentro de la ventana principal.
    /// </summary>
    public RelayCommand ShowAboutCommand { get; }

    /// <summary>
    /// Obtiene el comando que manipula el evento de Mostrar Restaurar Escaneo dentro de la ventana principal.
    /// </summary>
    public RelayCommand ShowRestoreCenterCommand { get; }

    /// <summary>
    /// Obtiene el comando que manipula el evento de Mostrar Configuración Escaneo dentro de la ventana principal.
    /// </summary>
    public RelayCommand ShowConfigurationCommand { get; }

    /// <summary>
    /// Obtiene el comando que manipula el evento de Mostrar Actualización Escaneo dentro de la ventana principal.
    /// </summary>
    public RelayCommand ShowUpdateCommand { get; }

    /// <summary>
    /// Método necesario para detectar cuando se ocurre el evento Closing en la ventana principal.
    /// </summary>
    /// <param name="sender">Parámetro no utilizado.</param>
    /// <param name="e">Evento Closing de la ventana principal.</param>
    public override void OnWindowClosing(object sender, CancelEventArgs e)
    {
        // The user is asked only while a scan or repair is running; otherwise closing goes ahead
        // with no prompt.
        if (IsScanning || IsRepairing)
        {
            // A true answer means the user confirmed closing the application.
            if (IoKinds.MessageDialogs.MessageBox(Host, Mibetix.Common.Wpf.Core.Language.Confirmation.CloseApplication))
            {
                // Runs the processing handler before the window goes away.
                EventOnScanning();
                // Blocks the UI thread for two seconds before closing continues.
                Thread.Sleep(2000);
            }
            else
                e.Cancel = true;
        }
    }
}
