/// <summary>
/// 注册表权限辅助方法
/// </summary>
public static class PermissionHelper
{
}
