/*
 * Exposes FightMember's instance methods to Lua scripts through the tolua runtime. Register opens
 * a class table for FightMember, binds each Lua name to one static callback, adds a zero-argument
 * constructor and a string conversion, then closes the table. Each method callback reads the
 * FightMember from stack slot 1 and converts the remaining Lua values to C# types. It then calls
 * the FightMember method of the same name, pushes any result and returns how many values it
 * pushed. Callbacks with optional trailing parameters pick an overload from the stack height and
 * fill in fixed defaults, and any C# exception is turned into a Lua error.
 */
using System;
using LuaInterface;

/// <summary>Binds FightMember, the fight member FightManager.CreateFightMember hands to Lua.</summary>
public class FightMemberWrap
{
	/// <summary>
	/// Each RegFunction call here sits between BeginClass and EndClass, which open and close the
	/// FightMember class table the functions are added to. The Lua-visible name is the string
	/// literal, not the C# method identifier. Changing a string therefore breaks every script that
	/// calls the old name, while renaming a static callback changes nothing for Lua.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(FightMember), typeof(System.Object));
		// Scripts call these with colon syntax, such as member:Initialize(...), which puts the
		// member itself at stack index 1 and shifts the real arguments to index 2 onward; every
		// argument index in the callbacks below follows that layout.
		L.RegFunction("Initialize", new LuaCSFunction(Initialize));
		L.RegFunction("AddEffect", new LuaCSFunction(AddEffect));
		L.RegFunction("GetEffectObj", new LuaCSFunction(GetEffectObj));
		L.RegFunction("SetMaxLeftRight", new LuaCSFunction(SetMaxLeftRight));
		L.RegFunction("SetBowlingTouch", new LuaCSFunction(SetBowlingTouch));
		L.RegFunction("GetBowlingTouchState", new LuaCSFunction(GetBowlingTouchState));
		L.RegFunction("SetShadowListObject", new LuaCSFunction(SetShadowListObject));
		L.RegFunction("SetFace", new LuaCSFunction(SetFace));
		L.RegFunction("PlayAudio", new LuaCSFunction(PlayAudio));
		L.RegFunction("SetDie", new LuaCSFunction(SetDie));
		L.RegFunction("SetDieFly", new LuaCSFunction(SetDieFly));
		L.RegFunction("Dispose", new LuaCSFunction(Dispose));
		L.RegFunction("SetSpeed", new LuaCSFunction(SetSpeed));
		L.RegFunction("SetPosition", new LuaCSFunction(SetPosition));
		L.RegFunction("SetEulerAngles", new LuaCSFunction(SetEulerAngles));
		L.RegFunction("SetScale", new LuaCSFunction(SetScale));
		L.RegFunction("GetScale", new LuaCSFunction(GetScale));
		L.RegFunction("Stop", new LuaCSFunction(Stop));
		L.RegFunction("GotoPosition", new LuaCSFunction(GotoPosition));
		L.RegFunction("ReachedCallBack", new LuaCSFunction(ReachedCallBack));
		L.RegFunction("TouchBegin", new LuaCSFunction(TouchBegin));
		L.RegFunction("TouchEnd", new LuaCSFunction(TouchEnd));
		L.RegFunction("GetPosition", new LuaCSFunction(GetPosition));
		L.RegFunction("GetBodyPosition", new LuaCSFunction(GetBodyPosition));
		L.RegFunction("GetCenterPosition", new LuaCSFunction(GetCenterPosition));
		L.RegFunction("GetHeightPosition", new LuaCSFunction(GetHeightPosition));
		L.RegFunction("GetRotation", new LuaCSFunction(GetRotation));
		L.RegFunction("GetForward", new LuaCSFunction(GetForward));
		L.RegFunction("GetRight", new LuaCSFunction(GetRight));
		L.RegFunction("GetPosToMemberEuler", new LuaCSFunction(GetPosToMemberEuler));
		L.RegFunction("PlayAnimation", new LuaCSFunction(PlayAnimation));
		L.RegFunction("FireBullet", new LuaCSFunction(FireBullet));
		L.RegFunction("SetAI", new LuaCSFunction(SetAI));
		L.RegFunction("GetMemberId", new LuaCSFunction(GetMemberId));
		L.RegFunction("GetGameObject", new LuaCSFunction(GetGameObject));
		L.RegFunction("LookAtTarget", new LuaCSFunction(LookAtTarget));
		L.RegFunction("GetMemberChild", new LuaCSFunction(GetMemberChild));
		L.RegFunction("OnTriggerEnter", new LuaCSFunction(OnTriggerEnter));
		L.RegFunction("OnTriggerStay", new LuaCSFunction(OnTriggerStay));
		L.RegFunction("SetAttackRange", new LuaCSFunction(SetAttackRange));
		L.RegFunction("GetAttackRange", new LuaCSFunction(GetAttackRange));
		L.RegFunction("DoFlash", new LuaCSFunction(DoFlash));
		L.RegFunction("Tween", new LuaCSFunction(Tween));
		L.RegFunction("SetGhostTrail", new LuaCSFunction(SetGhostTrail));
		L.RegFunction("AddChild", new LuaCSFunction(AddChild));
		L.RegFunction("RemoveChild", new LuaCSFunction(RemoveChild));
		L.RegFunction("CreateModel", new LuaCSFunction(CreateModel));
		L.RegFunction("SetModelActive", new LuaCSFunction(SetModelActive));
		L.RegFunction("SetActive", new LuaCSFunction(SetActive));
		L.RegFunction("IsActive", new LuaCSFunction(IsActive));
		L.RegFunction("CreateNode", new LuaCSFunction(CreateNode));
		L.RegFunction("SetNodeActive", new LuaCSFunction(SetNodeActive));
		L.RegFunction("SetNpcFlag", new LuaCSFunction(SetNpcFlag));
		L.RegFunction("SetTriggerStayInterval", new LuaCSFunction(SetTriggerStayInterval));
		L.RegFunction("GetRelativePosition", new LuaCSFunction(GetRelativePosition));
		L.RegFunction("MoveLookAtPosition", new LuaCSFunction(MoveLookAtPosition));
		L.RegFunction("OnWeaponTriggerStay", new LuaCSFunction(OnWeaponTriggerStay));
		L.RegFunction("SetWeaponTriggerStayInterval", new LuaCSFunction(SetWeaponTriggerStayInterval));
		L.RegFunction("SetLockWeaponTrigger", new LuaCSFunction(SetLockWeaponTrigger));
		L.RegFunction("SetLockTrigger", new LuaCSFunction(SetLockTrigger));
		// The Lua name is spelled CreatLight, the same as the C# method it reaches, so scripts
		// must use exactly this spelling.
		L.RegFunction("CreatLight", new LuaCSFunction(CreatLight));
		L.RegFunction("StopMoveToMember", new LuaCSFunction(StopMoveToMember));
		L.RegFunction("GetColliderRect", new LuaCSFunction(GetColliderRect));
		L.RegFunction("HitBack", new LuaCSFunction(HitBack));
		L.RegFunction("InitSequence", new LuaCSFunction(InitSequence));
		L.RegFunction("AddShake", new LuaCSFunction(AddShake));
		L.RegFunction("AddMove", new LuaCSFunction(AddMove));
		L.RegFunction("AddScale", new LuaCSFunction(AddScale));
		L.RegFunction("PlaySequence", new LuaCSFunction(PlaySequence));
		L.RegFunction("UpdateAroundChild", new LuaCSFunction(UpdateAroundChild));
		L.RegFunction("GetChildPosition", new LuaCSFunction(GetChildPosition));
		L.RegFunction("DoJump", new LuaCSFunction(DoJump));
		L.RegFunction("SetAimPosition", new LuaCSFunction(SetAimPosition));
		L.RegFunction("CreateAimLine", new LuaCSFunction(CreateAimLine));
		L.RegFunction("ClearAimLine", new LuaCSFunction(ClearAimLine));
		L.RegFunction("SetHitBackFlag", new LuaCSFunction(SetHitBackFlag));
		L.RegFunction("SetHitBackData", new LuaCSFunction(SetHitBackData));
		L.RegFunction("DoRotate", new LuaCSFunction(DoRotate));
		L.RegFunction("SetShadowActive", new LuaCSFunction(SetShadowActive));
		L.RegFunction("TranslateToTarget", new LuaCSFunction(TranslateToTarget));
		// New is bound to the constructor callback without the explicit LuaCSFunction wrapper used
		// above; the method group converts to the same delegate type, so the registration works
		// the same way.
		L.RegFunction("New", _CreateFightMember);
		// __tostring is the Lua metamethod consulted by tostring(member); the shared
		// ToLua.op_ToString handler supplies it rather than a FightMember-specific callback.
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the static method as callable from native code, which
	/// ahead-of-time compiled platforms such as IL2CPP need for functions handed to the native Lua
	/// library; the same attribute precedes every callback in the class.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFightMember(IntPtr L)
	{
		try
		{
			// lua_gettop returns the number of values on the stack, which for a C function called
			// from Lua is the number of arguments it received.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				FightMember obj = new FightMember();
				// PushObject wraps the new instance so Lua can hold it; returning 1 tells Lua that
				// one result, the new member, is on top of the stack.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises the error inside Lua; its int result only satisfies the
				// callback's return type.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: FightMember.New");
			}
		}
		catch(Exception e)
		{
			// A C# exception is converted into a Lua error here instead of being left to travel
			// through the native Lua frames that invoked this callback; the same try and catch
			// wrap every callback below.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Needs exactly nine stack values: the member plus an integer, a string and six numbers in
	/// that order. For member:Initialize(3.7, s, 1, 2, 3, 4, 5, 6) the first argument becomes 3,
	/// because the double read from Lua is cast to int and loses its fraction.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Initialize(IntPtr L)
	{
		try
		{
			// CheckArgsCount counts the receiver as well, so a colon call with eight arguments
			// gives nine and passes; a dot call that leaves out the member gives eight and raises
			// an error.
			ToLua.CheckArgsCount(L, 9);
			// Slot 1 must hold a FightMember; any other value makes CheckObject raise an error
			// before any other slot is read.
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			// luaL_checknumber yields a double, and the int cast truncates toward zero, so 2.9
			// becomes 2 and -2.5 becomes -2.
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			// Narrowing to float keeps about seven significant digits, so a Lua number such as
			// 123456789 arrives as 123456792.
			System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
			System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
			System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
			System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
			System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
			System.Single arg7 = (float)LuaDLL.luaL_checknumber(L, 9);
			// The member method is called only after all eight conversions succeed; a bad value in
			// any slot raises the Lua error first, so the member is never called with a partial
			// argument list.
			obj.Initialize(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7);
			// Returning 0 tells Lua that the call produced no results, so a script that assigns
			// the result gets nil.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a GameObject in slot 2 and three numbers in slots 3 to 5. Slot 2 is checked by Type
	/// against UnityEngine.GameObject, so a component or other userdata there raises an error
	/// instead of being converted.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddEffect(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 5);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			// This CheckObject overload returns object, hence the explicit cast; a value of the
			// wrong type has already raised an error, so the cast does not fail on it.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
			System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
			obj.AddEffect(arg0,arg1,arg2,arg3);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// PushSealed fits here because UnityEngine.GameObject is a sealed type, so the pushed value
	/// needs no lookup of a more derived runtime type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEffectObj(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			UnityEngine.GameObject o = obj.GetEffectObj();
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The single number is narrowed to float and passed through as is; this binding checks no
	/// range or sign.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMaxLeftRight(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.SetMaxLeftRight(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Slot 2 must be a Lua boolean and slot 3 a number that is truncated to int. Passing 1 in
	/// place of true is a type error, not a truthy value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBowlingTouch(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			System.Int32 arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			obj.SetBowlingTouch(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The int result goes out through lua_pushinteger, so scripts receive an integer value rather
	/// than a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBowlingTouchState(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Int32 o = obj.GetBowlingTouchState();
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Uses the same Type-based GameObject check as AddEffect, with exactly two stack values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetShadowListObject(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.SetShadowListObject(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Three numbers, each narrowed to float, and exactly four stack values counting the member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFace(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
			obj.SetFace(arg0,arg1,arg2);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Slot 2 is read with ToLua.CheckString and slot 3 must be a real boolean; both are required,
	/// because this callback has no shorter form.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayAudio(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			System.Boolean arg1 = LuaDLL.luaL_checkboolean(L, 3);
			obj.PlayAudio(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Accepts only the member. An extra value such as member:SetDie(true) makes the count three
	/// and fails CheckArgsCount.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDie(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			obj.SetDie();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Eight numbers, all narrowed to float and passed in the order the script lists them; a
	/// missing one fails the nine-value count instead of taking a default.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDieFly(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 9);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
			System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
			System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
			System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
			System.Single arg6 = (float)LuaDLL.luaL_checknumber(L, 8);
			System.Single arg7 = (float)LuaDLL.luaL_checknumber(L, 9);
			obj.SetDieFly(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Only calls the member's Dispose; this callback does not clear or release the Lua reference
	/// to the member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			obj.Dispose();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The speed is passed as an int, so a Lua value of 1.5 becomes 1 and 0.9 becomes 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSpeed(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SetSpeed(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The position comes in as three separate numbers, not a Vector3 table. GetPosToMemberEuler
	/// and SetAI, by contrast, read a single Vector3 from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPosition(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
			obj.SetPosition(arg0,arg1,arg2);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The three angles are narrowed to float and passed in slot order 2, 3, 4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEulerAngles(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
			obj.SetEulerAngles(arg0,arg1,arg2);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes three separate floats, while GetScale below returns one Vector3, so a script reading
	/// the scale back indexes its x, y and z fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetScale(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
			obj.SetScale(arg0,arg1,arg2);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Vector3 is a struct, so ToLua.Push sends a copy to Lua; changing the returned value in a
	/// script leaves the member's own value as it was.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetScale(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			UnityEngine.Vector3 o = obj.GetScale();
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Accepts only the member; any argument makes the count check fail.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Stop(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			obj.Stop();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Picks one of three call shapes by stack height. Four values pass a null callback and true,
	/// five add an Action&lt;int&gt; callback and still pass true, and six also take the boolean
	/// from slot 6. Any other height, such as three, raises the invalid-arguments error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GotoPosition(IntPtr L)
	{
		try
		{
			// The height includes the member itself, so member:GotoPosition(x, y, z) gives 4.
			int count = LuaDLL.lua_gettop(L);

			if (count == 4)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				// The defaults for the left-out parameters are written into this call: a null
				// callback and true.
				obj.GotoPosition(arg0,arg1,arg2,null,true);
				return 0;
			}
			else if (count == 5)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				// CheckDelegate turns the Lua function in slot 5 into an Action<int>, so
				// FightMember can later invoke it from C# with an int argument.
				System.Action<System.Int32> arg3 = (System.Action<System.Int32>)ToLua.CheckDelegate<System.Action<System.Int32>>(L, 5);
				obj.GotoPosition(arg0,arg1,arg2,arg3,true);
				return 0;
			}
			else if (count == 6)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Action<System.Int32> arg3 = (System.Action<System.Int32>)ToLua.CheckDelegate<System.Action<System.Int32>>(L, 5);
				// With six values the boolean comes from the script instead of the default true.
				System.Boolean arg4 = LuaDLL.luaL_checkboolean(L, 6);
				obj.GotoPosition(arg0,arg1,arg2,arg3,arg4);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightMember.GotoPosition");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the member; whatever FightMember.ReachedCallBack does runs synchronously inside
	/// this Lua call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReachedCallBack(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			obj.ReachedCallBack();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Two numbers, narrowed to float. TouchEnd below takes no arguments besides the member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TouchBegin(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			obj.TouchBegin(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TouchEnd(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			obj.TouchEnd();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes the single Vector3 result and returns 1. GetBodyPosition, GetCenterPosition,
	/// GetHeightPosition, GetRotation, GetForward and GetRight below have the same one-in, one-out
	/// shape.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPosition(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			UnityEngine.Vector3 o = obj.GetPosition();
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBodyPosition(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			UnityEngine.Vector3 o = obj.GetBodyPosition();
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCenterPosition(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			UnityEngine.Vector3 o = obj.GetCenterPosition();
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHeightPosition(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			UnityEngine.Vector3 o = obj.GetHeightPosition();
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRotation(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			UnityEngine.Vector3 o = obj.GetRotation();
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetForward(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			UnityEngine.Vector3 o = obj.GetForward();
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRight(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			UnityEngine.Vector3 o = obj.GetRight();
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Slot 2 is converted with ToLua.ToVector3 rather than a Check call, and the Vector3 result is
	/// pushed back as the single return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPosToMemberEuler(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
			UnityEngine.Vector3 o = obj.GetPosToMemberEuler(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// When the script passes only the name, the second parameter defaults to 100, so
	/// member:PlayAnimation(name) equals member:PlayAnimation(name, 100).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayAnimation(IntPtr L)
	{
		try
		{
			// No CheckArgsCount is used in the overloaded callbacks; the height test itself
			// rejects any count that matches no branch.
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				obj.PlayAnimation(arg0,100);
				return 0;
			}
			else if (count == 3)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.PlayAnimation(arg0,arg1);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightMember.PlayAnimation");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The argument order is string, integer, string, number. The integer in slot 3 is truncated,
	/// so 7.8 becomes 7.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FireBullet(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 5);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			System.Int32 arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
			obj.FireBullet(arg0,arg1,arg2,arg3);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// With only the Vector3, the second parameter is 2, so member:SetAI(v) equals member:SetAI(v,
	/// 2); a third value replaces it after narrowing to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAI(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
				obj.SetAI(arg0,2);
				return 0;
			}
			else if (count == 3)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				obj.SetAI(arg0,arg1);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightMember.SetAI");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes the id with lua_pushinteger, so it arrives in Lua as an integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMemberId(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Int32 o = obj.GetMemberId();
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes the member's GameObject using the sealed GameObject type, so scripts receive the
	/// ordinary GameObject binding.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGameObject(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			UnityEngine.GameObject o = obj.GetGameObject();
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Among the callbacks that take a GameObject, only this one also returns a value: the Vector3
	/// from FightMember.LookAtTarget, pushed as the single result. Slot 3 must be a real boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LookAtTarget(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			System.Boolean arg1 = LuaDLL.luaL_checkboolean(L, 3);
			UnityEngine.Vector3 o = obj.LookAtTarget(arg0,arg1);
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The string in slot 2 is passed to GetMemberChild, and the GameObject it returns is pushed
	/// back with PushSealed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMemberChild(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			UnityEngine.GameObject o = obj.GetMemberChild(arg0);
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Slot 2 must be a UnityEngine.Collider, checked with the generic CheckObject. This lets a
	/// script call the trigger handler directly with a collider value. OnTriggerStay and
	/// OnWeaponTriggerStay below use the same check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnTriggerEnter(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			UnityEngine.Collider arg0 = (UnityEngine.Collider)ToLua.CheckObject<UnityEngine.Collider>(L, 2);
			obj.OnTriggerEnter(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnTriggerStay(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			UnityEngine.Collider arg0 = (UnityEngine.Collider)ToLua.CheckObject<UnityEngine.Collider>(L, 2);
			obj.OnTriggerStay(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The range is truncated to int, so a script passing 3.6 sets 3; GetAttackRange below pushes
	/// an int back with lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAttackRange(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SetAttackRange(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAttackRange(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Int32 o = obj.GetAttackRange();
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Three shapes: no arguments pass 0.2 and 1, one number keeps 1 for the second parameter, and
	/// two numbers pass both. The second is truncated to int, so member:DoFlash(0.5, 2.7) calls
	/// DoFlash(0.5f, 2).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoFlash(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				obj.DoFlash(0.2f,1);
				return 0;
			}
			else if (count == 2)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				obj.DoFlash(arg0,1);
				return 0;
			}
			else if (count == 3)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Int32 arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
				obj.DoFlash(arg0,arg1);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightMember.DoFlash");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Two strings, then four numbers narrowed to float, for exactly seven stack values; there is
	/// no shorter form, so every number must be supplied.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Tween(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 7);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
			System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
			System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
			System.Single arg5 = (float)LuaDLL.luaL_checknumber(L, 7);
			obj.Tween(arg0,arg1,arg2,arg3,arg4,arg5);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes one real boolean; a number or nil in slot 2 fails the boolean check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGhostTrail(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.SetGhostTrail(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// A GameObject, a string and a boolean, in that order, for exactly four stack values.
	/// RemoveChild below takes only the GameObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddChild(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			System.String arg1 = ToLua.CheckString(L, 3);
			System.Boolean arg2 = LuaDLL.luaL_checkboolean(L, 4);
			obj.AddChild(arg0,arg1,arg2);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveChild(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.RemoveChild(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Both slots must hold strings, read with ToLua.CheckString, and both are passed in script
	/// order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateModel(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			obj.CreateModel(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// When the script gives only the name and the flag, the third parameter is false, so
	/// member:SetModelActive(name, true) calls SetModelActive(name, true, false).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetModelActive(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 3)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Boolean arg1 = LuaDLL.luaL_checkboolean(L, 3);
				obj.SetModelActive(arg0,arg1,false);
				return 0;
			}
			else if (count == 4)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Boolean arg1 = LuaDLL.luaL_checkboolean(L, 3);
				System.Boolean arg2 = LuaDLL.luaL_checkboolean(L, 4);
				obj.SetModelActive(arg0,arg1,arg2);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightMember.SetModelActive");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Called with no arguments, this passes true, so member:SetActive() equals
	/// member:SetActive(true); only a second value of false passes false.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActive(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				obj.SetActive(true);
				return 0;
			}
			else if (count == 2)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
				obj.SetActive(arg0);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightMember.SetActive");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The result is pushed with lua_pushboolean, so scripts get a Lua boolean they can test
	/// directly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsActive(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Boolean o = obj.IsActive();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same two-string shape as CreateModel.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateNode(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			obj.CreateNode(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Mirrors SetModelActive: with three values the last parameter defaults to false, and with
	/// four the script supplies it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetNodeActive(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 3)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Boolean arg1 = LuaDLL.luaL_checkboolean(L, 3);
				obj.SetNodeActive(arg0,arg1,false);
				return 0;
			}
			else if (count == 4)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Boolean arg1 = LuaDLL.luaL_checkboolean(L, 3);
				System.Boolean arg2 = LuaDLL.luaL_checkboolean(L, 4);
				obj.SetNodeActive(arg0,arg1,arg2);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightMember.SetNodeActive");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes one real boolean in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetNpcFlag(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.SetNpcFlag(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The interval is narrowed to float and passed through with no range check in this binding;
	/// SetWeaponTriggerStayInterval below has the same shape.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTriggerStayInterval(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.SetTriggerStayInterval(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Two floats in and one Vector3 out, pushed as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRelativePosition(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			UnityEngine.Vector3 o = obj.GetRelativePosition(arg0,arg1);
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Four numbers, all narrowed to float, for exactly five stack values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveLookAtPosition(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 5);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
			System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
			obj.MoveLookAtPosition(arg0,arg1,arg2,arg3);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnWeaponTriggerStay(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			UnityEngine.Collider arg0 = (UnityEngine.Collider)ToLua.CheckObject<UnityEngine.Collider>(L, 2);
			obj.OnWeaponTriggerStay(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetWeaponTriggerStayInterval(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.SetWeaponTriggerStayInterval(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The number is truncated to int before the call, so 1.9 arrives as 1; SetLockTrigger below
	/// converts its argument the same way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLockWeaponTrigger(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SetLockWeaponTrigger(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLockTrigger(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SetLockTrigger(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a string and pushes the returned GameObject back to the script as one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreatLight(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			UnityEngine.GameObject o = obj.CreatLight(arg0);
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopMoveToMember(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			obj.StopMoveToMember();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes the whole Vector3[] as one Lua value; this binding adds no length check, so its size
	/// is whatever GetColliderRect returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetColliderRect(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			UnityEngine.Vector3[] o = obj.GetColliderRect();
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// With three numbers the fourth parameter is 1, so member:HitBack(a, b, c) calls HitBack(a, b,
	/// c, 1); a fourth value replaces it after narrowing to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HitBack(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 4)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.HitBack(arg0,arg1,arg2,1);
				return 0;
			}
			else if (count == 5)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				obj.HitBack(arg0,arg1,arg2,arg3);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightMember.HitBack");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// With no arguments this passes true; a second value must be a real boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitSequence(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				obj.InitSequence(true);
				return 0;
			}
			else if (count == 2)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
				obj.InitSequence(arg0);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightMember.InitSequence");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// With three numbers the count parameter defaults to 20. A fourth value is truncated to int,
	/// so member:AddShake(a, b, c, 12.5) passes 12.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddShake(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 4)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.AddShake(arg0,arg1,arg2,20);
				return 0;
			}
			else if (count == 5)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Int32 arg3 = (int)LuaDLL.luaL_checknumber(L, 5);
				obj.AddShake(arg0,arg1,arg2,arg3);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightMember.AddShake");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// With three numbers the fourth parameter is 1; a fourth value is passed as a float without
	/// truncation, unlike AddShake's int count.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddMove(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 4)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.AddMove(arg0,arg1,arg2,1);
				return 0;
			}
			else if (count == 5)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				obj.AddMove(arg0,arg1,arg2,arg3);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightMember.AddMove");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Two numbers, narrowed to float, for exactly three stack values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddScale(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			obj.AddScale(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Accepts only the member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlaySequence(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			obj.PlaySequence();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// With no arguments the child name passed is the literal "Around"; a script-supplied string in
	/// slot 2 replaces it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateAroundChild(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				obj.UpdateAroundChild("Around");
				return 0;
			}
			else if (count == 2)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				obj.UpdateAroundChild(arg0);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightMember.UpdateAroundChild");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The string in slot 2 is passed to GetChildPosition, and the resulting Vector3 is pushed as
	/// one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChildPosition(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			UnityEngine.Vector3 o = obj.GetChildPosition(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Four values pass 1 for both trailing parameters, five fill only the last with 1, and six
	/// pass all of them. For example, member:DoJump(0, 2, 5) calls DoJump(0, 2, 5, 1, 1).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoJump(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 4)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.DoJump(arg0,arg1,arg2,1,1);
				return 0;
			}
			else if (count == 5)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				obj.DoJump(arg0,arg1,arg2,arg3,1);
				return 0;
			}
			else if (count == 6)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.Single arg4 = (float)LuaDLL.luaL_checknumber(L, 6);
				obj.DoJump(arg0,arg1,arg2,arg3,arg4);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightMember.DoJump");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAimPosition(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
			obj.SetAimPosition(arg0,arg1,arg2);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Six call shapes keyed on stack heights 1 to 6. Each extra argument replaces the next default
	/// in the list "Public_VFX/aimline", "Bullet", 100, 0.1, "line", from left to right. Arguments
	/// cannot be skipped, so supplying the last string requires all four values before it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateAimLine(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				obj.CreateAimLine("Public_VFX/aimline","Bullet",100,0.1f,"line");
				return 0;
			}
			else if (count == 2)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				obj.CreateAimLine(arg0,"Bullet",100,0.1f,"line");
				return 0;
			}
			else if (count == 3)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.String arg1 = ToLua.CheckString(L, 3);
				obj.CreateAimLine(arg0,arg1,100,0.1f,"line");
				return 0;
			}
			else if (count == 4)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.String arg1 = ToLua.CheckString(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				obj.CreateAimLine(arg0,arg1,arg2,0.1f,"line");
				return 0;
			}
			else if (count == 5)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.String arg1 = ToLua.CheckString(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				obj.CreateAimLine(arg0,arg1,arg2,arg3,"line");
				return 0;
			}
			else if (count == 6)
			{
				FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.String arg1 = ToLua.CheckString(L, 3);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				System.String arg4 = ToLua.CheckString(L, 6);
				obj.CreateAimLine(arg0,arg1,arg2,arg3,arg4);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FightMember.CreateAimLine");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Accepts only the member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearAimLine(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			obj.ClearAimLine();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes one real boolean in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHitBackFlag(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.SetHitBackFlag(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Three numbers, narrowed to float, for exactly four stack values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHitBackData(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
			obj.SetHitBackData(arg0,arg1,arg2);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Four numbers, narrowed to float, with no shorter form.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoRotate(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 5);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
			System.Single arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
			obj.DoRotate(arg0,arg1,arg2,arg3);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes one real boolean in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetShadowActive(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.SetShadowActive(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// A GameObject in slot 2, checked by Type, and a number in slot 3 narrowed to float; exactly
	/// three stack values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TranslateToTarget(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			FightMember obj = (FightMember)ToLua.CheckObject<FightMember>(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			obj.TranslateToTarget(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
