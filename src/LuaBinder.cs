/*
 * Builds the Lua namespace for the C# types. Each listed wrapper adds its class table, and nested
 * BeginModule/EndModule pairs place framework types under dotted paths such as DG.Tweening and
 * System.Collections.Generic. Modules close in reverse order of opening, and the seven opens here
 * are matched by seven closes.
 */
using LuaInterface;

/// <summary>
/// Registers every generated *Wrap class with the Lua state; LuaClient calls Bind while it builds
/// the state.
/// </summary>
public static class LuaBinder
{
	public static void Bind(LuaState L)
	{
		// A null name opens the global table, so the classes registered next become top-level Lua
		// globals; the final EndModule closes it.
		L.BeginModule(null);
		// The Singleton_* wrappers are registered first, ahead of the classes that name them as
		// base types in BeginClass.
		Singleton_ABResourcesWrap.Register(L);
		Singleton_AssetManagerWrap.Register(L);
		Singleton_FightManagerWrap.Register(L);
		Singleton_FightMusicManagerWrap.Register(L);
		Singleton_GameLoaderWrap.Register(L);
		Singleton_GameSaveManagerWrap.Register(L);
		Singleton_LogWriteerWrap.Register(L);
		Singleton_MiddleApiWrap.Register(L);
		Singleton_NetworkManagerWrap.Register(L);
		Singleton_UIManagerWrap.Register(L);
		Singleton_UIPackageManagerWrap.Register(L);
		AppMidManagerWrap.Register(L);
		AssetManagerWrap.Register(L);
		FightBowlingWrap.Register(L);
		FightManagerWrap.Register(L);
		FightMusicManagerWrap.Register(L);
		ServerDataDictWrap.Register(L);
		TriggerEventWrap.Register(L);
		GameLoaderWrap.Register(L);
		MiddleApiWrap.Register(L);
		GameSaveManagerWrap.Register(L);
		LogWriteerWrap.Register(L);
		NetworkManagerWrap.Register(L);
		HttpClentsWrap.Register(L);
		SocketWrap.Register(L);
		UIManagerWrap.Register(L);
		ABResourcesWrap.Register(L);
		FightMemberWrap.Register(L);
		FightObstacleWrap.Register(L);
		FightCoinWrap.Register(L);
		FightPropWrap.Register(L);
		FightEffectWrap.Register(L);
		L.BeginModule("DG");
		L.BeginModule("Tweening");
		DG_Tweening_TweenWrap.Register(L);
		L.EndModule();
		L.EndModule();
		L.BeginModule("FairyGUI");
		FairyGUI_GObjectWrap.Register(L);
		FairyGUI_GComponentWrap.Register(L);
		L.EndModule();
		L.BeginModule("System");
		L.BeginModule("Collections");
		L.BeginModule("Generic");
		System_Collections_Generic_List_intWrap.Register(L);
		System_Collections_Generic_List_stringWrap.Register(L);
		L.EndModule();
		L.EndModule();
		L.EndModule();
		L.EndModule();
	}
}
