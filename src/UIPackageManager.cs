/// <summary>
/// The UI package singleton that Lua reaches as Singleton_UIPackageManager.
/// </summary>
public class UIPackageManager : Singleton<UIPackageManager>
{
}
