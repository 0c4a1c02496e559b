-- NPC idle state: StateSystem names the state from get_state and calls the others as it switches.
function get_state()
    return "idle"
end

function on_enter()
    print("[npc] enter idle")
end

function on_tick()
    print("[npc] tick idle")
end

function on_exit()
    print("[npc] exit idle")
end
