using Microsoft.Win32;
using System.Windows.Media.Imaging;

/// <summary>
/// 启动项模型类
/// </summary>
public sealed record StartupEntry : IEquatable<StartupEntry>
{
    /// <summary>
    /// Record equality compares every backing field declared here, so two entries are equal only if
    /// all of them match. Every property has a public setter, so changing one after an entry is in
    /// a hash set or dictionary changes its hash code. A parameterless entry starts as a registry
    /// entry.
    /// </summary>
    private StartupKind startupType = StartupKind.Registry;

    private bool isAdvanced = false;

    private bool isProtected = false;

    /// <summary>
    /// Holds only what the constructor or setter was given; nothing in this type reads the state
    /// from Windows.
    /// </summary>
    private bool isEnabled = false;

    /// <summary>
    /// Only the package-task constructor sets this; every other path leaves it false, so a caller
    /// that needs a fallback state must set it itself.
    /// </summary>
    private bool isDefaultEnabled = false;

    /// <summary>
    /// Text members start empty rather than null, so a fresh entry needs no null checks; the
    /// setters themselves do not reject null.
    /// </summary>
    private string name = string.Empty;

    private string publisher = string.Empty;

    private string installLocation = string.Empty;

    private string description = string.Empty;

    private string displayIcon = string.Empty;

    /// <summary>
    /// Stays null on a parameterless entry; the constructors that take an icon store it as given.
    /// </summary>
    private BitmapSource? icon = null;

    /// <summary>
    /// Set only by the task-scheduler constructor and expected to hold the task's full path
    /// including its name.
    /// </summary>
    private string taskScheduler = string.Empty;

    /// <summary>
    /// These three package members are set together, and only by the package-task constructor.
    /// </summary>
    private string packageTaskId = string.Empty;

    private string packageName = string.Empty;

    private string packageFamilyName = string.Empty;

    /// <summary>
    /// Hive and view have no initializer, so they keep their enum defaults until a registry
    /// constructor or setter assigns them; check StartupType before relying on them.
    /// </summary>
    private RegistryHive registryHive;

    /// <summary>
    /// Key path and value name are relative to RegistryHive and RegistryView and mean nothing
    /// without them.
    /// </summary>
    private string registryKey = string.Empty;

    private string registryValue = string.Empty;

    private RegistryView registryView;

    /// <summary>
    /// 无参构造函数
    /// </summary>
    public StartupEntry()
    {

    }

    /// <summary>
    /// 有参构造函数
    /// </summary>
    /// <param name="regHive">Windows 注册表配置单元枚举，用于确定要在哪一个注册表层次结构下预置根项</param>
    /// <param name="regKey">Windows 注册表项路径</param>
    /// <param name="regValue">Windows 注册表项值名</param>
    /// <param name="regView">Windows 注册表视图枚举，用于确定是否在平台不同的注册表视图上操作，有助于解决与子系统有关的问题</param>
    private StartupEntry(RegistryHive regHive,
                         string regKey,
                         string regValue,
                         RegistryView regView) => (RegistryHive, RegistryKey, RegistryValue, RegistryView) = (regHive, regKey, regValue, regView);

    /// <summary>
    /// 有参构造函数
    /// </summary>
    /// <param name="type">预定义的启动方式枚举</param>
    /// <param name="isAdv">指示是否应该将此程序视为高级程序，建议在提权后操作此启动程序</param>
    /// <param name="isProt">指示此启动程序是否被 Windows 设为受保护（系统保护），对受保护的启动程序建议使用登记表方式直接操作（已知的 UWP 应用）</param>
    /// <param name="isEn">指示此启动程序是否处于激活状态（Windows 任务计划程序认定其状态是激活）</param>
    /// <param name="nm">启动程序的显示名称（又或称作应用程序人性化名称——效果拔群）</param>
    /// <param name="publish">启动程序的制作商/发行者/作者/链接，一般情况下对于 Windows 程序为其公司名称</param>
    /// <param name="location">启动程序的安装位置</param>
    /// <param name="desc">启动程序的功能、说明或者介绍信息</param>
    /// <param name="displayIco">启动程序图标路径——支持非标扩展语法，如语言资源占位符</param>
    /// <param name="displayIcon">启动程序图标的最终 <see cref="BitmapSource"/> 镜像表达式</param>
    private StartupEntry(StartupKind type,
                         bool isAdv,
                         bool isProt,
                         bool isEn,
                         string nm,
                         string publish,
                         string location,
                         string desc,
                         string displayIco,
                         BitmapSource displayIcon)
    {
        // Shared constructor: each overload that takes display data chains here first and assigns
        // its kind-specific members afterwards, so those always win over anything set here.
        StartupType = type;
        IsAdvanced = isAdv;
        IsProtected = isProt;
        // Assignments go through the properties, so any logic later added to a setter also runs
        // during construction.
        IsEnabled = isEn;
        Name = nm;
        Publisher = publish;
        InstallLocation = location;
        Description = desc;
        DisplayIcon = displayIco;
        // The parameter is non-nullable, but the property allows null for entries built without an
        // icon.
        Icon = displayIcon;
    }

    /// <summary>
    /// 有参构造函数
    /// </summary>
    /// <param name="type">预定义的启动方式枚举</param>
    /// <param name="isAdv">指示是否应该将此程序视为高级程序，建议在提权后操作此启动程序</param>
    /// <param name="isProt">指示此启动程序是否被 Windows 设为受保护（系统保护），对受保护的启动程序建议使用登记表方式直接操作（已知的 UWP 应用）</param>
    /// <param name="isEn">指示此启动程序是否处于激活状态（Windows 任务计划程序认定其状态是激活）</param>
    /// <param name="nm">启动程序的显示名称（又或称作应用程序人性化名称——效果拔群）</param>
    /// <param name="publish">启动程序的制作商/发行者/作者/链接，一般情况下对于 Windows 程序为其公司名称</param>
    /// <param name="location">启动程序的安装位置</param>
    /// <param name="desc">启动程序的功能、说明或者介绍信息</param>
    /// <param name="displayIco">启动程序图标路径——支持非标扩展语法，如语言资源占位符</param>
    /// <param name="displayIcon">启动程序图标的最终 <see cref="BitmapSource"/> 镜像表达式</param>
    /// <param name="regHive">Windows 注册表配置单元枚举，用于确定要在哪一个注册表层次结构下预置根项</param>
    /// <param name="regKey">Windows 注册表项路径</param>
    /// <param name="regValue">Windows 注册表项值名</param>
    /// <param name="regView">Windows 注册表视图枚举，用于确定是否在平台不同的注册表视图上操作，有助于解决与子系统有关的问题</param>
    private StartupEntry(StartupKind type,
                         bool isAdv,
                         bool isProt,
                         bool isEn,
                         string nm,
                         string publish,
                         string location,
                         string desc,
                         string displayIco,
                         BitmapSource displayIcon,
                         RegistryHive regHive,
                         string regKey,
                         string regValue,
                         RegistryView regView)
        : this(type, isAdv, isProt, isEn, nm, publish, location, desc, displayIco, displayIcon) => (RegistryHive, RegistryKey, RegistryValue, RegistryView) = (regHive, regKey, regValue, regView);

    /// <summary>
    /// 有参构造函数
    /// </summary>
    /// <param name="type">预定义的启动方式枚举</param>
    /// <param name="isAdv">指示是否应该将此程序视为高级程序，建议在提权后操作此启动程序</param>
    /// <param name="isProt">指示此启动程序是否被 Windows 设为受保护（系统保护），对受保护的启动程序建议使用登记表方式直接操作（已知的 UWP 应用）</param>
    /// <param name="isEn">指示此启动程序是否处于激活状态（Windows 任务计划程序认定其状态是激活）</param>
    /// <param name="nm">启动程序的显示名称（又或称作应用程序人性化名称——效果拔群）</param>
    /// <param name="publish">启动程序的制作商/发行者/作者/链接，一般情况下对于 Windows 程序为其公司名称</param>
    /// <param name="location">启动程序的安装位置</param>
    /// <param name="desc">启动程序的功能、说明或者介绍信息</param>
    /// <param name="taskSch">Windows 任务计划程序计划任务唯一路径（含任务名），<see cref="StartupKind.TaskScheduler"/> 启动项依赖</param>
    /// <param name="displayIco">启动程序图标路径——支持非标扩展语法，如语言资源占位符</param>
    /// <param name="displayIcon">启动程序图标的最终 <see cref="BitmapSource"/> 镜像表达式</param>
    private StartupEntry(StartupKind type,
                         bool isAdv,
                         bool isProt,
                         bool isEn,
                         string nm,
                         string publish,
                         string location,
                         string desc,
                         string taskSch,
                         string displayIco,
                         BitmapSource displayIcon)
        : this(type, isAdv, isProt, isEn, nm, publish, location, desc, displayIco, displayIcon) => TaskScheduler = taskSch;

    /// <summary>
    /// 有参构造函数
    /// </summary>
    /// <param name="type">预定义的启动方式枚举</param>
    /// <param name="isAdv">指示是否应该将此程序视为高级程序，建议在提权后操作此启动程序</param>
    /// <param name="isProt">指示此启动程序是否被 Windows 设为受保护（系统保护），对受保护的启动程序建议使用登记表方式直接操作（已知的 UWP 应用）</param>
    /// <param name="isEn">指示此启动程序是否处于激活状态（Windows 任务计划程序认定其状态是激活）</param>
    /// <param name="isDefEn">指示如果没有预先保存的状态时，则将此启动项默认设为开启还是关闭</param>
    /// <param name="nm">启动程序的显示名称（又或称作应用程序人性化名称——效果拔群）</param>
    /// <param name="publish">启动程序的制作商/发行者/作者/链接，一般情况下对于 Windows 程序为其公司名称</param>
    /// <param name="location">启动程序的安装位置</param>
    /// <param name="desc">启动程序的功能、说明或者介绍信息</param>
    /// <param name="packageTId">Microsoft 应用商店应用程序任务唯一标识符，<see cref="StartupKind.PackageTask"/> 启动项专封</param>
    /// <param name="packageNm">Microsoft 应用商店应用程序 AppX 包名称，用于生成 Windows 任务计划程序计划任务</param>
    /// <param name="packageFamilyNm">Microsoft 应用商店应用程序 AppX 包程序系列名称，用于生成 Windows 任务计划程序计划任务</param>
    /// <param name="displayIco">启动程序图标路径——支持非标扩展语法，如语言资源占位符</param>
    /// <param name="displayIcon">启动程序图标的最终 <see cref="BitmapSource"/> 镜像表达式</param>
    private StartupEntry(StartupKind type,
                         bool isAdv,
                         bool isProt,
                         bool isEn,
                         bool isDefEn,
                         string nm,
                         string publish,
                         string location,
                         string desc,
                         string packageTId,
                         string packageNm,
                         string packageFamilyNm,
                         string displayIco,
                         BitmapSource displayIcon)
        : this(type, isAdv, isProt, isEn, nm, publish, location, desc, displayIco, displayIcon) => (IsDefaultEnabled, PackageTaskId, PackageName, PackageFamilyName) = (isDefEn, packageTId, packageNm, packageFamilyNm);

    /// <summary>
    /// 预定义的启动方式枚举
    /// </summary>
    public StartupKind StartupType { get => startupType; set => startupType = value; }

    /// <summary>
    /// 指示是否应该将此程序视为高级程序，建议在提权后操作此启动程序
    /// </summary>
    public bool IsAdvanced { get => isAdvanced; set => isAdvanced = value; }

    /// <summary>
    /// 指示此启动程序是否被 Windows 设为受保护（系统保护），对受保护的启动程序建议使用登记表方式直接操作（已知的 UWP 应用）
    /// </summary>
    public bool IsProtected { get => isProtected; set => isProtected = value; }

    /// <summary>
    /// 指示此启动程序是否处于激活状态（Windows 任务计划程序认定其状态是激活）
    /// </summary>
    public bool IsEnabled { get => isEnabled; set => isEnabled = value; }

    /// <summary>
    /// 指示如果没有预先保存的状态时，则将此启动项默认设为开启还是关闭
    /// </summary>
    public bool IsDefaultEnabled { get => isDefaultEnabled; set => isDefaultEnabled = value; }

    /// <summary>
    /// 启动程序的显示名称（又或称作应用程序人性化名称——效果拔群）
    /// </summary>
    public string Name { get => name; set => name = value; }

    /// <summary>
    /// 启动程序的制作商/发行者/作者/链接，一般情况下对于 Windows 程序为其公司名称
    /// </summary>
    public string Publisher { get => publisher; set => publisher = value; }

    /// <summary>
    /// 启动程序的安装位置
    /// </summary>
    public string InstallLocation { get => installLocation; set => installLocation = value; }

    /// <summary>
    /// 启动程序的功能、说明或者介绍信息
    /// </summary>
    public string Description { get => description; set => description = value; }

    /// <summary>
    /// 启动程序图标路径——支持非标扩展语法，如语言资源占位符
    /// </summary>
    public string DisplayIcon { get => displayIcon; set => displayIcon = value; }

    /// <summary>
    /// 启动程序图标的最终 <see cref="BitmapSource"/> 镜像表达式
    /// </summary>
    public BitmapSource? Icon { get => icon; set => icon = value; }

    /// <summary>
    /// Windows 任务计划程序计划任务唯一路径（含任务名），<see cref="StartupKind.TaskScheduler"/> 启动项依赖
    /// </summary>
    public string TaskScheduler { get => taskScheduler; set => taskScheduler = value; }

    /// <summary>
    /// Microsoft 应用商店应用程序任务唯一标识符，<see cref="StartupKind.PackageTask"/> 启动项专封
    /// </summary>
    public string PackageTaskId { get => packageTaskId; set => packageTaskId = value; }

    /// <summary>
    /// Microsoft 应用商店应用程序 AppX 包名称，用于生成 Windows 任务计划程序计划任务
    /// </summary>
    public string PackageName { get => packageName; set => packageName = value; }

    /// <summary>
    /// Microsoft 应用商店应用程序 AppX 包程序系列名称，用于生成 Windows 任务计划程序计划任务
    /// </summary>
    public string PackageFamilyName { get => packageFamilyName; set => packageFamilyName = value; }

    /// <summary>
    /// Windows 注册表配置单元枚举，用于确定要在哪一个注册表层次结构下预置根项
    /// </summary>
    public RegistryHive RegistryHive { get => registryHive; set => registryHive = value; }

    /// <summary>
    /// Windows 注册表项路径
    /// </summary>
    public string RegistryKey { get => registryKey; set => registryKey = value; }

    /// <summary>
    /// Windows 注册表项值名
    /// </summary>
    public string RegistryValue { get => registryValue; set => registryValue = value; }

    /// <summary>
    /// Windows 注册表视图枚举，用于确定是否在平台不同的注册表视图上操作，有助于解决与子系统有关的问题
    /// </summary>
    public RegistryView RegistryView { get => registryView; set => registryView = value; }
}
