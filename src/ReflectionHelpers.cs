/// <summary>
/// 反射辅助方法
/// </summary>
public static class ReflectionHelpers
{
}
