function get_state_1() return "attack" end
function on_enter_1() print("npc enter attack") end
function on_tick_1() attack_ticks = (attack_ticks or 0) + 1 end
function on_exit_1() print("npc exit attack") end
