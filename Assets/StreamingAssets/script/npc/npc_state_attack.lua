-- NPC attack state: runs in the same Lua state as the idle one, hence the "_1" names.
function get_state_1()
    return "attack"
end

function on_enter_1()
    print("[npc] enter attack")
end

function on_tick_1()
    print("[npc] tick attack")
end

function on_exit_1()
    print("[npc] exit attack")
end
